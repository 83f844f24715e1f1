using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace PowerGrid
{
    /// <summary>
    /// This is the player class, created by player choice/input, used in leaderboard and
    /// connection costs, poweric print outs, tracking players resources, powerplants, etc.
    /// </summary>
    public class Player : IComparable
    {
        #region Member Variables:_________________________________________

        /// <summary>
        /// This is a player ID.
        /// </summary>
        private int playerNum;

        /// <summary>
        /// This is the color of the player chosen by other player choice/
        /// input.
        /// </summary>
        private Constants.PlayerColor color;

        /// <summary>
        /// This is for whether it is a human or an AI.
        /// </summary>
        private bool isHuman;
        #endregion


        #region Constructor:______________________________________________

        /// <summary>
        /// This is the constructor for the player class.
        /// </summary>
        /// <param name="name">Name choice by player used in output and for
        /// player identification.</param>
        /// <param name="playerNum">This is used for internal representation for
        /// players lists and arrays.</param>
        /// <param name="color">Color of game cubes and amounts of resources and
        /// power spent.</param>
        /// <param name="isHuman">Whether the player is an AI or a human.</param>
        /// <param name="startMoney">Starting money always 50.</param>
        public Player(string name, int playerNum, Constants.PlayerColor color, bool isHuman, int startMoney)
        {
            // Only name, money and the per-game state are reset later; player number, color and
            // the human flag are set here alone and survive resetPlayer.
            this.playerNum = playerNum;
            this.color = color;
            this.isHuman = isHuman;
            // resetPlayer creates the lists and the resource dictionary, so without this call
            // PlantsOwned and Cities would be null and every resource lookup would throw.
            resetPlayer(name, startMoney);
        }
        #endregion


        #region Instance Methods and Properties:__________________________

        /// <summary>
        /// This gets and sets the number of cities powered.
        /// </summary>
        public int NumOfCitiesPowered
        {
            get;
            set;
        }

        /// <summary>
        /// This gets and sets whether it is the player's turn.
        /// </summary>
        public bool IsCurrentPlayer
        {
            get;
            set;
        }

        /// <summary>
        /// This gets the players current money, 50 all in electro if a player
        /// decides to do so.
        /// </summary>
        public int Money
        {
            get;
            set;
        }

        /// <summary>
        /// This gets and sets if the player passed, for the player tuples during
        /// rounds.
        /// </summary>
        public bool HasPassed
        {
            get;
            set;
        }

        /// <summary>
        /// This gets and sets whether the player has 'bought' a plant or bid,
        /// for training and to determine the first player list.
        /// </summary>
        public bool HasPurchasedPlant
        {
            get;
            set;
        }

        /// <summary>
        /// This gets and sets the name of the person in the player class, used to
        /// in the leader board and other output, XP points.
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// This gets and sets the power plant cards the player has, used for resource
        /// burning, removal of cards during discard phase, number of cities supported.
        /// </summary>
        public List<PowerPlantCard> PlantsOwned
        {
            get;
            set;
        }

        /// <summary>
        /// This gets and sets the possible number of cities to power with power
        /// plants owned at the end of a round.
        /// </summary>
        public List<City> Cities
        {
            get;
            set;
        }

        /// <summary>
        /// This gets and sets the player's value for the first player lists, for plant choice.
        /// </summary>
        public int CurrentPlantBid
        {
            get;
            set;
        }

        /// <summary>
        /// This gets the resources that the player owns.
        /// </summary>
        public Dictionary<Constants.ResourceType, int> ResourcesOwned
        {
            get
            {
                return resourcesOwned;
            }
        }

        /// <summary>
        /// This gets the number of cities each player has from the power plants owned.
        /// </summary>
        public int PowerCapacity
        {
            get
            {
                // Sums capacity over all owned plants, so an empty hand gives 0. For example,
                // plants with capacities 2 and 3 give 5.
                int cap = 0;
                foreach (PowerPlantCard plant in PlantsOwned)
                {
                    cap += plant.PowerCapacity;
                }
                return cap;
            }
        }

        /// <summary>
        /// This gets the size of the list of cities and compares them for
        /// purchasing and puts them in the leader board array for the tiebreaker.
        /// </summary>
        public int NumOfCities
        {
            get
            {
                return Cities.Count;
            }
        }

        /// <summary>
        /// This finds the most expensive plant in players 'hand' used to determine
        /// leader board.
        /// </summary>
        public int MostExpensivePlant
        {
            get
            {
                // Starts at 0, so a player with no plants scores 0 in the tiebreak.
                int exPlant = 0;
                foreach (PowerPlantCard plant in PlantsOwned)
                {
                    if (plant.MinimumBid > exPlant)
                        exPlant = plant.MinimumBid;
                }
                return exPlant;
            }
        }


        /// <summary>
        /// This gets the color of the player.
        /// </summary>
        public Constants.PlayerColor Color
        {
            get
            {
                return color;
            }
        }


        /// <summary>
        /// This gets the player number for other iterations in using the lists
        /// and other the other places the number and color are used, like pop ups.
        /// </summary>
        public int Key
        {
            get
            {
                return playerNum;
            }
        }


        #endregion


        #region General Methods:___________________________________________

        public int CompareTo(Object obj)
        {
            // Throws if obj is not a Player, and throws on null when p is first read.
            Player p = (Player)obj;
            // Arguments are compared as p against this, so the order is descending: more cities
            // sorts first, and on equal cities the higher most expensive plant sorts first. For
            // example, 5 cities beats 4 whatever the plants. Equal cities and equal plants return
            // 0.
            if (p.NumOfCities == this.NumOfCities)
            {
                return p.MostExpensivePlant.CompareTo(this.MostExpensivePlant);
            }
            return p.NumOfCities.CompareTo(this.NumOfCities);
        }
        #endregion


        #region Resource Handling:_______________________________________________

        /// <summary>
        /// This resets the players attributes after a game, mainly there for
        /// training.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="startMoney"></param>
        public void resetPlayer(string name, int startMoney)
        {
            Name = name;
            Money = startMoney;
            PlantsOwned = new List<PowerPlantCard>();
            Cities = new List<City>();
            HasPassed = false;
            HasPurchasedPlant = false;
            IsCurrentPlayer = false;
            //build a dictionary of resource types and have players own them (call new player function)
            resourcesOwned = new Dictionary<Constants.ResourceType, int>();
            resourcesOwned[Constants.ResourceType.Coal] = 0;
            resourcesOwned[Constants.ResourceType.Oil] = 0;
            resourcesOwned[Constants.ResourceType.Garbage] = 0;
            resourcesOwned[Constants.ResourceType.Uranium] = 0;
            resourcesOwned[Constants.ResourceType.Green] = 0;

            NumOfCitiesPowered = 0;
        }


        /// <summary>
        /// This list of all resources for players used for buying, burning, etc.
        /// </summary>
        protected Dictionary<Constants.ResourceType, int> resourcesOwned;



        /// <summary>
        /// Nested loops to determine if a player has enough resources to power all the cities they own,
        /// this is a big piece. Used for training.
        /// </summary>
        public bool CanPowerAllPlants
        {
            get
            {
                // This is a working copy, so the check never changes what the player owns.
                Dictionary<Constants.ResourceType, int> remainingResources = new Dictionary<Constants.ResourceType, int>();
                remainingResources[Constants.ResourceType.Coal] = resourcesOwned[Constants.ResourceType.Coal];
                // The hybrid entry starts at 0 and goes negative by the total hybrid burn. It is
                // then covered by whatever coal and oil are left over.
                remainingResources[Constants.ResourceType.CoalOilHybrid] = 0;
                remainingResources[Constants.ResourceType.Garbage] = resourcesOwned[Constants.ResourceType.Garbage];
                remainingResources[Constants.ResourceType.Green] = resourcesOwned[Constants.ResourceType.Green];
                remainingResources[Constants.ResourceType.Oil] = resourcesOwned[Constants.ResourceType.Oil];
                remainingResources[Constants.ResourceType.Uranium] = resourcesOwned[Constants.ResourceType.Uranium];

                foreach (PowerPlantCard plant in PlantsOwned)
                {
                    // Every plant's Resource must be one of the six keys above, or this throws.
                    remainingResources[plant.Resource] -= plant.BurnCost;
                }

                foreach (Constants.ResourceType resourceType in remainingResources.Keys)
                {
                    // Each dedicated type must stay at 0 or above, and the combined coal and oil
                    // leftover must cover the hybrid demand. For example, a coal plant burning 2
                    // and a hybrid burning 2, with 3 coal and 1 oil, leave coal 1, oil 1 and
                    // hybrid -2. Since 1 + 1 >= 2, the result is true.
                    if (resourceType == Constants.ResourceType.CoalOilHybrid && remainingResources[Constants.ResourceType.Coal] + remainingResources[Constants.ResourceType.Oil] < -1 * remainingResources[Constants.ResourceType.CoalOilHybrid])
                        return false;
                    if (resourceType != Constants.ResourceType.CoalOilHybrid && remainingResources[resourceType] < 0)
                        return false;
                }
                return true;
            }
        }

        /// <summary>
        /// This does the operations of buying, powering and tallying the resources
        /// after buyResources() and the a similar method.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="quantity"></param>
        public void addRemoveResource(Constants.ResourceType type, int quantity)
        {
            // A negative quantity removes resources. Nothing here keeps the count at or above
            // zero, so callers check amounts first. The type must already be a key.
            resourcesOwned[type] = resourcesOwned[type] + quantity;
        }

        /// <summary>
        /// This method for resetting the total amount resource and back to 0.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="quantity"></param>
        public void setResourceQuantity(Constants.ResourceType type, int quantity)
        {
            // Overwrites the count rather than adding to it.
            resourcesOwned[type] = quantity;
        }


        /// <summary>
        /// This method gets the total amount of a resource owned, for basic
        /// output and GUI/input operations.
        /// </summary>
        /// <param name="type">Gets resource type from players dictionary.</param>
        /// <returns>the amount of that resource of the player.</returns>
        public int getResourceTypeCount(Constants.ResourceType type)
        {
            return resourcesOwned[type];
        }


        /// <summary>
        /// This method checks if a player can or needs to buy more resources.
        /// </summary>
        /// <param name="type"></param>
        /// <returns>true or false if player needs to buy resources.</returns>
        public bool canBuy(Constants.ResourceType type)
        {
            // Storage is twice the burn cost of the plants of this type, the same limit
            // hasTooManyResources uses.
            int resourcesNeeded = 0;

            foreach (PowerPlantCard c in PlantsOwned)
            {
                if (c.Resource == type)
                {
                    resourcesNeeded += c.BurnCost;
                }
            }

            // This is true when the player holds less than the dedicated storage. For example,
            // coal plants burning 2 and 3 allow 10, so holding 8 returns true. Because
            // resourcesOwned has no CoalOilHybrid key, passing CoalOilHybrid throws here.
            if (resourcesNeeded * 2 > resourcesOwned[type])
                return true;


            // Coal and oil may also fill hybrid storage, so room is checked again with the hybrid
            // plants counted.
            if (type == Constants.ResourceType.Coal || type == Constants.ResourceType.Oil)
            {
                int oilBurnCost = 0;
                int coalBurnCost = 0;
                int hybridBurnCost = 0;

                foreach (PowerPlantCard c in PlantsOwned)
                {
                    if (c.Resource == Constants.ResourceType.Oil)
                        oilBurnCost += c.BurnCost;
                    else if (c.Resource == Constants.ResourceType.Coal)
                        coalBurnCost += c.BurnCost;
                    else if (c.Resource == Constants.ResourceType.CoalOilHybrid)
                        hybridBurnCost += c.BurnCost;
                }
                oilBurnCost *= 2;
                coalBurnCost *= 2;
                hybridBurnCost *= 2;

                if (type == Constants.ResourceType.Coal)
                {
                    // Oil beyond the oil plants' storage already occupies hybrid room. The value
                    // is clamped at 0 so an oil shortfall never adds coal room.
                    int extraOil = resourcesOwned[Constants.ResourceType.Oil] - oilBurnCost > 0 ? resourcesOwned[Constants.ResourceType.Oil] - oilBurnCost : 0;

                    // For example, coal storage 4, hybrid storage 4 and oil storage 2, holding 3
                    // oil and 5 coal, gives extraOil 1. Then 4 + 4 - 1 - 5 = 2 > 0, so coal can
                    // still be bought.
                    if (coalBurnCost + hybridBurnCost - extraOil - resourcesOwned[Constants.ResourceType.Coal] > 0)
                        return true;
                }
                else
                {
                    // This mirrors the coal case, with surplus coal using up hybrid room for oil.
                    int extraCoal = resourcesOwned[Constants.ResourceType.Coal] - coalBurnCost > 0 ? resourcesOwned[Constants.ResourceType.Coal] - coalBurnCost : 0;
                    if (oilBurnCost + hybridBurnCost - extraCoal - resourcesOwned[Constants.ResourceType.Oil] > 0)
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// This is for training, the only resource that can bought in Spain's initial market is uranium.
        /// </summary>
        /// <returns></returns>
        protected bool isAllowedToBidInSpain()
        {
            bool allowed = false;
            // This is true unless the plant up for auction burns uranium on a Spain map.
            // Form1.game.PowerPlantUpForAuction must be set before this is called.
            if (!(Form1.game.PowerPlantUpForAuction.Resource == Constants.ResourceType.Uranium && (Form1.game.MapVariant == Constants.MapVariants.Spain800600 || Form1.game.MapVariant == Constants.MapVariants.Spain1024768)))
            {
                allowed = true;
            }
            else
            {
                // In the uranium case the player needs at least one city outside the Yellow
                // region, so a player with no cities gets false.
                foreach (City c in Cities)
                {
                    if (c.Region != Constants.Regions.Yellow)
                    {
                        allowed = true;
                        break;
                    }
                }
            }
            return allowed;
        }

        #endregion

        #region Connection Costs:__________________________________________

        /// <summary>
        /// Gets the cost to add a city connection, driving connection costs.
        /// Uses traversal between cities to determine cheapest route to connection.
        /// </summary>
        /// <param name="city"></param>
        /// <returns></returns>
        // The current limitations to this method are that the player's network will
        // not combine in such a way that shorter connection costs more.
        // For example, in the exemple map:
        //    Player 1 owns cities A and H
        //    Player 2 owns cities D and F
        //    Player 1 tries to buy city G ...
        // Player 1 will calculate the cheapest route as "G-to-H" = 1
        // Player 1 should calculate the cheapest route as "G-to-F-to-E-to-A" = 1+4+1+2=8
        // This then becomes good strategy, 
        // since Player 1 could wait for Player 2 to buy city G first and then insert the 'free' G between H and F.
        public int getConnectionCost(City city)
        {
            Console.WriteLine(Name + " is trying to connect to " + city.Name);
            // A route cost above this value leaves the result at 100000.
            int totalDist = 100000; //represents a max acceptable cost
            //loop through the current cities owned to find the one leading to "city" with the lowest cost
            foreach (City cityOwned in Cities)
            {
                int newCost = City.cheapestRouteBetweenCities(cityOwned, city);
                if (newCost < totalDist)
                    totalDist = newCost;
            }

            // With no cities owned, the first city costs nothing to connect.
            if (Cities.Count == 0)
                return 0;
            else
                return totalDist;
        }
        #endregion


        /// <summary>
        /// Selects a plant for the auction phase, called in training.
        /// </summary>
        public virtual void selectPlantForAuction()
        {
            AuctionPlantPopup popup = new AuctionPlantPopup();
        }

        /// <summary>
        /// Buying resources operations and uses a popup and actions to complete.
        /// </summary>
        public virtual void buyResources()
        {
            Game.mainForm.enableFinishResourcesButton();
        }

        /// <summary>
        /// Buying cities in phase 1 and 2 only.
        /// </summary>
        public virtual void buyCities()
        {
            Game.mainForm.enableFinishBuyingCitiesButton();
        }

        /// <summary>
        /// Opens the power cities popup, completes powering cities for the player
        /// in burning_resources phase.
        /// </summary>
        public virtual void powerCities()
        {
            BurnResourcesPopup popup = new BurnResourcesPopup();
            // ShowDialog blocks until the popup closes, so powering is finished when this method
            // returns.
            popup.ShowDialog();
        }

        /// <summary>
        /// whether the player needs to discard an extra power plant card or not.
        /// </summary>
        public virtual void discardExtraPowerPlant()
        {
            DiscardPlantPopup popup = new DiscardPlantPopup(this);
            // This player is passed in so the popup acts on this player's hand.
            popup.ShowDialog();


        }
        /// <summary>
        /// whether the player needs to discard any extra resources from the buying phase.
        /// </summary>
        public virtual void discardExtraResources()
        {
            DiscardResourcesPopup popup = new DiscardResourcesPopup(this);
            popup.ShowDialog();

        }

        /// <summary>
        /// This calculates whether a player has too many resources after buying and or discarding
        /// a power plant.
        /// </summary>
        /// <returns></returns>
        public bool hasTooManyResources()
        {
            // Each plant allows twice its burn cost in storage for its resource type.
            Dictionary<Constants.ResourceType, int> maxResources = new Dictionary<Constants.ResourceType, int>();
            maxResources[Constants.ResourceType.Coal] = 0;
            maxResources[Constants.ResourceType.CoalOilHybrid] = 0;
            maxResources[Constants.ResourceType.Garbage] = 0;
            maxResources[Constants.ResourceType.Oil] = 0;
            maxResources[Constants.ResourceType.Uranium] = 0;
            maxResources[Constants.ResourceType.Green] = 0;
            bool containsHybrid = false;

            foreach (PowerPlantCard plant in PlantsOwned)
            {
                maxResources[plant.Resource] += plant.BurnCost * 2;
                if (plant.Resource == Constants.ResourceType.CoalOilHybrid)
                    containsHybrid = true;
            }
            if (!containsHybrid)
            {
                // The hybrid key is removed so the loop below never looks up CoalOilHybrid in
                // resourcesOwned, which has no such key and would throw.
                maxResources.Remove(Constants.ResourceType.CoalOilHybrid);
                foreach (Constants.ResourceType type in maxResources.Keys)
                {
                    if (maxResources[type] < resourcesOwned[type])
                        return true;
                }
            }
            else
            {
                //we need a separate check for hybrids since players are allowed to have (oil_capacity + coal_capacity) of either resource
                //(e.g. 4 coal and 1 oil is allowed if player owns an oil 3 plant, coal 1 plant and a hybrid 2 plant (which allows for 2+1 coal, 1 oil).

                int coalPlusOilResources = 0;
                int hybridBurn = 0;
                // Types other than coal and oil are checked against their own storage. Coal and
                // oil beyond their dedicated storage are added together and must fit in the hybrid
                // storage.
                foreach (Constants.ResourceType type in resourcesOwned.Keys)
                {
                    bool withinLimit;
                    switch (type)
                    {
                        case Constants.ResourceType.CoalOilHybrid:
                        case Constants.ResourceType.Coal:
                        case Constants.ResourceType.Oil:
                            withinLimit = true;
                            break;
                        default:
                            withinLimit = maxResources[type] >= resourcesOwned[type];
                            break;
                    }

                    if (!withinLimit)
                        return true;

                    if (type == Constants.ResourceType.Coal && maxResources[type] < resourcesOwned[type])
                        coalPlusOilResources += resourcesOwned[type] - maxResources[type];
                    else if (type == Constants.ResourceType.Oil && maxResources[type] < resourcesOwned[type])
                        coalPlusOilResources += resourcesOwned[type] - maxResources[type];
                    // The overflow sum only grows, so checking on every pass gives the same answer
                    // as checking once at the end. For example, with oil storage 6, coal storage 2
                    // and hybrid storage 4, holding 5 coal and 7 oil overflows by 3 + 1 = 4, which
                    // is allowed. Holding 8 oil overflows by 5 and returns true.
                    if (coalPlusOilResources + hybridBurn > maxResources[Constants.ResourceType.CoalOilHybrid])
                        return true;

                }
            }
            return false;
        }



    }
}
