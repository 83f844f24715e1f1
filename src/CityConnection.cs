using System.Windows.Forms;
using System.Net.Sockets;

namespace PowerGrid
{
    /// <summary>
    /// Link to ConnectedCity and its cost; both are fixed at construction, having getters only.
    /// </summary>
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

        public CityConnection(City c1, int cost)
        {
            connectedCity = c1;
            this.cost = cost;
        }
    }
}
