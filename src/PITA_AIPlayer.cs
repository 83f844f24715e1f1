/*
 * An AI player that overrides two behaviours of its base class: auction bidding and city building.
 * When bidding, it takes the base decision but raises a live bid by one while that bid stays under
 * 125% of the plant's minimum and isAllowedToBidInSpain permits. When building, it favours free
 * cities bordering non-AI players' cities and makes a random first pick if it owns none. It then
 * keeps buying the cheapest affordable neighbouring city while its power capacity exceeds its city
 * count. The remaining overrides defer to the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace PowerGrid
{
    public class PITA_AIPlayer : NormalAIPlayer
    {
      
        
       
        /// <summary>
        /// Cap on raising: a bid is pushed up only while it stays below the minimum bid × 1.25.
        /// </summary>
        private const double MAX_BID_FACTOR = 1.25;

        public PITA_AIPlayer(string name, int playerNum, Constants.PlayerColor color, bool isHuman, int startMoney)
            : base(name, playerNum, color, isHuman, startMoney)
        {
        }
        public override int decideBid(int currentBid)
        {
            int newBid = base.decideBid(currentBid);
          
       
            // Floor of the scaled minimum. For a plant with minimum 20, maxBid is 25, so bids of
            // 21 to 24 are raised by one, while a bid of exactly 20 keeps the base decision.
            int maxBid = (int)Math.Floor(Form1.game.PowerPlantUpForAuction.MinimumBid * MAX_BID_FACTOR);
         

            if (currentBid > Form1.game.PowerPlantUpForAuction.MinimumBid && currentBid < maxBid)
            {
                if (isAllowedToBidInSpain())
                {
                    newBid = currentBid + 1;
                    Console.WriteLine("PITA Player " + Name + " has increased the bid on " + Form1.game.PowerPlantUpForAuction.MinimumBid + " to " + newBid);
                }

            }

            // Stored whether or not the bid was raised, so CurrentPlantBid always matches the
            // returned value.
            CurrentPlantBid = newBid;
         
            return newBid;
        }
        protected override void executeResourcePurchasing(object sender)
        {
            base.executeResourcePurchasing(sender);
        }
        protected override void executeCityPurchasing(object sender)
        {
            Console.WriteLine("PITA Player " + Name + " is building Cities");
            // unConnectedUnownedCities collects free, active-region neighbours of opponents'
            // cities; connectedUnownedCities later keeps those that also border this player's own
            // cities.
            List<City> connectedUnownedCities = new List<City>();
            List<City> unConnectedUnownedCities = new List<City>();
            List<City> opponentCities = new List<City>();
            foreach (Player p in Form1.game.Players)
            {
                // Only players that are not AIPlayer instances count as opponents, so other AI
                // players' cities are never targeted.
                if (!(p is AIPlayer))
                {
                    opponentCities.AddRange(p.Cities);
                }
             
            }
           
            foreach (City c in opponentCities)
            {
                foreach (CityConnection cn in c.Connections)
                {
                    if (cn.ConnectedCity.hasOpenSlot() && Form1.game.ActiveRegions.Contains(cn.ConnectedCity.Region))
                    {
                        // A city bordering several opponent cities is added once per link, so it
                        // is likelier to be drawn in the random pick below.
                        unConnectedUnownedCities.Add(cn.ConnectedCity);
                    }
                }
            }
              
            Console.WriteLine(Name + " is buying Cities");
            if (Cities == null || Cities.Count == 0)
            {
                if (opponentCities.Count > 0)
                {
                    Random r = new Random();
                    int count = 0;
                    City potentialCity = null;
                    // Bounded to 50 draws; if no draw lands on a city with slot 0 free in an
                    // active region, potentialCity ends as null and nothing is bought.
                    while (count < 50)
                    {
                        if (unConnectedUnownedCities.Count > 0)
                        {
                            potentialCity = unConnectedUnownedCities[r.Next(unConnectedUnownedCities.Count)];
                        }
                        else
                        {
                            // When no free city borders an opponent, any city on the map may be
                            // drawn.
                            potentialCity = Form1.game.Cities[r.Next(Form1.game.Cities.Count)];

                        }

                        if (potentialCity.PlayerSlots[0] == null && Form1.game.ActiveRegions.Contains(potentialCity.Region))
                        {
                            break;
                        }
                        else
                        {
                            potentialCity = null;
                        }

                        count++;
                    }

                    if (potentialCity != null)
                    {
                        Console.WriteLine(Name + " is buying " + potentialCity.Name);
                        Form1.game.buyCity(this, potentialCity);
                    }
                }
            }
            foreach (City targetCity in unConnectedUnownedCities)
            {
                foreach (City c in Cities)
                {
                    foreach (CityConnection cn in c.Connections)
                    {
                        if (cn.ConnectedCity.Equals(targetCity) && targetCity.hasOpenSlot() && Form1.game.ActiveRegions.Contains(targetCity.Region))
                        {
                            connectedUnownedCities.Add(targetCity);
                        }
                    }
                }
            }
            // Stops when the player owns no cities, has 10 or less money (the lowest slot price),
            // or its power capacity no longer exceeds its city count.
            while(Cities != null && Cities.Count > 0 && Money > 10 && PowerCapacity > Cities.Count)
            {

                City cheapestPotentialCity = null;
                // Sentinel meaning no candidate yet, above any money a player holds; a real
                // candidate must undercut it.
                int cost = int.MaxValue;


                foreach (City c in Cities)
                {

                    foreach (CityConnection cn in c.Connections)
                    {

                        City potentialCity = cn.ConnectedCity;
                        int citySlot = 0;
                        int costToThisPoint = 10;
                        // Picks the slot and price (10, 15 or 20) the player would take. Example:
                        // in phase 2 with slot 0 taken, the first test fails and the second
                        // passes, giving slot 1 for 15, or 22 with a link costing 7. If no branch
                        // matches, slot 0 at 10 remains and the null check below rejects the city.
                        if (!(Form1.game.Phase >= 2 && potentialCity.PlayerSlots[0] != null))
                        {
                            citySlot = 0;
                            costToThisPoint = 10;
                        }
                        else if (!(Form1.game.Phase >= 3 && potentialCity.PlayerSlots[1] != null))
                        {
                            citySlot = 1;
                            costToThisPoint = 15;
                        }
                        else if (!(Form1.game.Phase != 3 && potentialCity.PlayerSlots[2] != null))
                        {
                            citySlot = 2;
                            costToThisPoint = 20;
                        }

                        // Candidates must be among the cities bordering both an opponent and this
                        // player; when there are none, any neighbour qualifies. Cities already
                        // owned or outside the active regions are always excluded.
                        if ((connectedUnownedCities.Contains(potentialCity) 
                            || connectedUnownedCities == null || connectedUnownedCities.Count == 0) 
                            && Form1.game.ActiveRegions.Contains(potentialCity.Region) 
                            && potentialCity.PlayerSlots[citySlot] == null 
                            && !Cities.Contains(potentialCity)
                            && costToThisPoint + cn.Cost < cost)
                        {
                            cost = costToThisPoint + cn.Cost;
                            cheapestPotentialCity = potentialCity;

                        }



                    }


                }
                // With no candidate, cost stays at int.MaxValue, which sends any smaller balance
                // to the else branch and ends the loop.
                if (cost <= Money)
                {
                    Console.WriteLine(Name + " is attempting to buy " + cheapestPotentialCity.Name + " for $" + cost + " leaving him with " + (Money - cost));
                    bool purchased = Form1.game.buyCity(this, cheapestPotentialCity);

                    // A refused purchase ends all further building in this call.
                    if (purchased == false)
                    {
                        Console.WriteLine(Name + " was unable to buy " + cheapestPotentialCity.Name);
                        break;
                    }
                }
                else
                {
                    break;
                }
            }
            // Reached on every path out of the method, including when nothing was bought.
            Form1.game.completeBuyingCitiesForActivePlayer();
        }
        protected override void executeCityPowering(object sender)
        {
            base.executeCityPowering(sender);
        }
        public override void discardExtraResources()
        {
            base.discardExtraResources();
        }

    
        public override void selectPlantForAuction()
        {
            base.selectPlantForAuction();
        }
        /// <summary>
        /// Opens at the plant's minimum and records it as CurrentPlantBid, as decideBid does for
        /// its own bids.
        /// </summary>
        public override int getStartingBid(PowerPlantCard plant)
        {
            CurrentPlantBid = plant.MinimumBid;
            return plant.MinimumBid;
        }

        
    }
}
