/*
 * Pairs a destination City with an integer cost, both fixed by the constructor and exposed only
 * through read-only properties.
 */
using System.Windows.Forms;

namespace PowerGrid
{
    public class CityConnection
    {
        private int cost;
        private City connectedCity;

        public City ConnectedCity
        {
            get { return connectedCity; }
        }

        public int Cost
        {
            get { return cost; }
        }

        /// <summary>
        /// Keeps both arguments exactly as passed.
        /// </summary>
        public CityConnection(City connectedCity, int cost)
        {
            this.connectedCity = connectedCity;
            this.cost = cost;
        }
    }
}
