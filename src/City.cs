/*
 * Models one map city: its name, drawing position and size, region, links to neighbouring cities,
 * and three player slots. Links are added one at a time and then walked by a recursive search that
 * prices the cheapest path to another city. Both slot checks and the route search read the running
 * game through Form1.game, for its phase and its active regions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace PowerGrid
{
    public class City
    {
        // Data members
        private List<CityConnection> connections;

        private string p_Name;
        private int p_X;
        private int p_Y;
        private int p_SizeX;
        private int p_SizeY;
        private Constants.Regions p_Region;

        private Player[] p_PlayerSlots;


      
        
        // Constructor
        public City(string Name, int X, int Y, int SizeX, int SizeY, Constants.Regions Region)
        {
            this.Name = Name;
            this.X = X;
            this.Y = Y;
            this.SizeX = SizeX;
            this.SizeY = SizeY;
            this.Region = Region;
            this.connections = new List<CityConnection>();

          // A slot's index is the order in which players occupy the city; hasOpenSlot opens index
          // 1 only after phase 1 and index 2 only after phase 2.
          this.PlayerSlots = new Player[3];
        }
        // Accessor methods
        public List<CityConnection> Connections
        {
            get
            {
                return connections;
            }
        }
        public String Name
        {
            get
            {
                return p_Name;
            }
            set
            {
                p_Name = value;
            }
        }
        public int X
        {
            get
            {
                return p_X;
            }
            set
            {
                p_X = value;
            }
        }
        public int Y
        {
            get
            {
                return p_Y;
            }
            set
            {
                p_Y = value;
            }
        }
        public int SizeX
        {
            get
            {
                return p_SizeX;
            }
            set
            {
                p_SizeX = value;
            }
        }
        public int SizeY
        {
            get
            {
                return p_SizeY;
            }
            set
            {
                p_SizeY = value;
            }
        }
        public Constants.Regions Region
        {
            get
            {
                return p_Region;
            }
            set
            {
                p_Region = value;
            }
        }
        
        // Other public methods
        public void addConnection(CityConnection cn)
        {
            // Appends without checking for duplicates, so a link added twice is walked twice by
            // the route search.
            this.connections.Add(cn);
        }

        /// <summary>
        /// Tests the slots in order and returns true at the first empty one that the current phase
        /// allows. Example: in phase 2 with slot 0 taken and slot 1 empty, the second test passes;
        /// in phase 1 the same city reports no open slot.
        /// </summary>
        public bool hasOpenSlot()
        {
            if (this.PlayerSlots[0] == null)
            {
                return true;
            }
            else if (Form1.game.Phase > 1 && PlayerSlots[1] == null)
            {
                return true;
            }
            else if (Form1.game.Phase > 2 && PlayerSlots[2] == null)
            {
                return true;
            }
            return false;
        }

        public Player[] PlayerSlots
        {
            get
            {
                return p_PlayerSlots;
            }
            set
            {
                p_PlayerSlots = value;
            }
        }
        
        public static int cheapestRouteBetweenCities(City originalCity, City destination)
        {
            return cheapestRouteBetweenCities(originalCity, destination, new List<City>());
        }
        private static int cheapestRouteBetweenCities(City originalCity, City destination, List<City> routeSoFar)
        {
            // A null destination prices at 0 instead of throwing.
            if (destination == null)
            {
                return 0;
            }

            // Returned unchanged when neither a direct link nor any explored path reaches the
            // destination.
            int cheapestRoute = 100000;
            if (routeSoFar == null)
            {
                routeSoFar = new List<City>();
            }
            foreach (CityConnection cn in originalCity.Connections)
            {
                // Cities are matched by name. A direct link is one candidate; longer paths below
                // may still be cheaper.
                if (cn.ConnectedCity.Name == destination.Name && cn.Cost < cheapestRoute)
                {
                    cheapestRoute = cn.Cost;
                }
            }
            // Stops searching once six cities are on the path, with the direct link's cost if any.
            // Otherwise the 100000 result outweighs any real total, e.g. 12 + 100000.
            if (routeSoFar.Count > 5)
            {
                return cheapestRoute;
            }
          
            foreach (CityConnection cn in originalCity.Connections)
            {
                // Skipping cities already on the path keeps the recursion from circling a loop;
                // cities outside the active regions are never routed through.
                if (routeSoFar.Contains(cn.ConnectedCity) || !Form1.game.ActiveRegions.Contains(cn.ConnectedCity.Region) )
                {
                    continue;
                }
                
                // Each branch gets its own copy of the path, so cities visited down one
                // neighbour's branch stay available to the next neighbour.
                List<City> newRouteSoFar = new List<City>();
                newRouteSoFar.AddRange(routeSoFar);
                newRouteSoFar.Add(cn.ConnectedCity);
                // Example: with links A–B 10, B–C 8 and A–C 20, the direct link gives 20 and the
                // branch through B gives 10 + 8 = 18, so 18 is returned.
                int routeCost = cn.Cost + cheapestRouteBetweenCities(cn.ConnectedCity, destination, newRouteSoFar);

                if (routeCost < cheapestRoute)
                    cheapestRoute = routeCost;

            }

            return cheapestRoute;

            
        }
    }

}
