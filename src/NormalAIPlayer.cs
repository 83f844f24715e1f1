using System;
using System.Linq;
using System.Collections.Generic;

namespace PowerGrid
{
    /// <summary>
    /// A slightly advanced ai, that enables a computer opponent to value the various cards and pick cards with higher value.
    /// </summary>
    public class NormalAIPlayer : AIPlayer
    {
        /// <summary>
        /// Constructor for the NormalAIPlayer.
        /// </summary>
        /// <param name="name">The name of the player.</param>
        /// <param name="playerNum">The number of the player.</param>
        /// <param name="color">The color of the player.</param>
        /// <param name="isHuman">TRUE: it's a human player | FALSE: it's a AI player.</param>
        /// <param name="startMoney">The starting money.</param>
        public NormalAIPlayer(string name, int playerNum, Constants.PlayerColor color, bool isHuman, int startMoney)
            : base(name, playerNum, color, isHuman, startMoney)
        {
        }

        /// <summary>
        /// Command to make AI decide a bid on a card.
        /// </summary>
        /// <param name="currentBid">What is the current highest bid.</param>
        /// <returns>The bid the AI is going to make.</returns>
        public override int decideBid(int currentBid)
        {
            // Every path that declines to raise ends by returning the plant's own MinimumBid
            // instead of a higher number.
            int chosenBid = 0;
            bool playerIsAllowedToBid = isAllowedToBidInSpain();

            // check if player is Spain restricted and is allowed to bid
            if (playerIsAllowedToBid)
            {
                // Sorted so that PlantsOwned[0] is the smallest plant, as in selectPlantForAuction;
                // powering leaves the list reversed.
                PlantsOwned.Sort();
                // check if player needs more power, the plant is an upgrade and the resources to power it are available this round
                if (PowerCapacity <= Cities.Count + 3 && (!(PlantsOwned.Count == Form1.game.MaxPlantsPerPlayer && PlantsOwned[0].PowerCapacity + 2 > Form1.game.PowerPlantUpForAuction.PowerCapacity)) && getCurrentCostToPowerPlant(Form1.game.PowerPlantUpForAuction) != -1)
                {
                    // Bidding is only considered when the player can power at most three more than
                    // its city count, the plant has enough fuel on the market now, and, at the
                    // plant limit, the plant beats PlantsOwned[0] by at least 2 capacity.
                    PowerPlantCard bestPlant = returnHighestValuedPowerPlantAvailable();
                    double powerValueOfCurrentCardUp = calculateValueOfCard(Form1.game.PowerPlantUpForAuction);
                    // With no other plant valued above zero there is nothing to wait for.
                    double powerValueOfHigherAvailableCard = bestPlant == null ? double.MinValue : calculateValueOfCard(bestPlant);
                    Console.WriteLine(Name + " has valued the card for auction at " + powerValueOfCurrentCardUp + " and the other available option at " + powerValueOfHigherAvailableCard);
                    // they should just pass since the other card is better, by at least 3 points
                    if (powerValueOfHigherAvailableCard - 3 >= powerValueOfCurrentCardUp && bestPlant.MinimumBid < Money)
                    {
                        Console.WriteLine(Name + " has decided to wait for plant " + bestPlant.MinimumBid);
                        chosenBid = Form1.game.PowerPlantUpForAuction.MinimumBid;
                    }
                    else
                    {
                        // they value the current plant up for auction above the next bid and are going to bid on the card
                        double powerValueOfCurrentCard = calculateValueOfCard(Form1.game.PowerPlantUpForAuction);
                        Console.WriteLine(Name + " has valued plant " + Form1.game.PowerPlantUpForAuction.MinimumBid + " at " + powerValueOfCurrentCard);
                        // Raises by exactly 1 and only while both cash and valuation cover the
                        // raise. For example, a value of 20.5 bids 20 over 19 but declines to go
                        // 21 over 20.
                        if (currentBid + 1 > Money || powerValueOfCurrentCard < currentBid + 1)
                        {
                            Console.WriteLine(Name + " has decided to pass, because the current bid is " + currentBid + " they have $" + Money + " and the plant is valued at " + powerValueOfCurrentCard);
                            chosenBid = Form1.game.PowerPlantUpForAuction.MinimumBid;
                        }
                        else
                        {
                            Console.WriteLine(Name + " has decided to bid " + (currentBid + 1));
                            chosenBid = currentBid + 1;
                        }
                    }
                }
                else
                {
                    Console.WriteLine(Name + " does not need plant " + Form1.game.PowerPlantUpForAuction.MinimumBid);
                    chosenBid = Form1.game.PowerPlantUpForAuction.MinimumBid;
                }
            }
            else
            {
                chosenBid = Form1.game.PowerPlantUpForAuction.MinimumBid;
            }
            // Recorded before returning, so CurrentPlantBid always matches what was returned,
            // including the decline paths.
            CurrentPlantBid = chosenBid;
            return chosenBid;
        }

        /// <summary>
        /// Command to value a card for auction.
        /// </summary>
        /// <param name="plant">The card to be valued.</param>
        /// <returns>The value of the card.</returns>
        private double calculateValueOfCard(PowerPlantCard plant)
        {
            // Divisors for the demand penalty below. A larger figure means shared demand for that
            // fuel counts for less.
            Dictionary<Constants.ResourceType, double> resourceYieldValue = new Dictionary<Constants.ResourceType, double>();
            resourceYieldValue.Add(Constants.ResourceType.Coal, 24);
            resourceYieldValue.Add(Constants.ResourceType.CoalOilHybrid, 48);
            resourceYieldValue.Add(Constants.ResourceType.Garbage, 24);
            resourceYieldValue.Add(Constants.ResourceType.Green, 1);
            resourceYieldValue.Add(Constants.ResourceType.Oil, 24);
            resourceYieldValue.Add(Constants.ResourceType.Uranium, 12);
            // Plants with a minimum bid of 10 or less skip the fuel analysis and are valued at
            // their face number.
            if (plant.MinimumBid <= 10)
            {
                return plant.MinimumBid;
            }
            else
            {
                double costToPower = getCurrentCostToPowerPlant(plant);
                Console.WriteLine(Name + " has determined that it currently costs " + costToPower + " to power plant " + plant.MinimumBid);
                double demand = demandOfResource(plant.Resource);
                Console.WriteLine(Name + " has determined that there is a demand of " + demand + " resources of type " + plant.Resource);
                // A hybrid competes with coal and oil burners, so their full demand counts against
                // it. Coal and oil plants take half of the hybrid demand.
                if (plant.Resource == Constants.ResourceType.CoalOilHybrid)
                    demand += demandOfResource(Constants.ResourceType.Coal) + demandOfResource(Constants.ResourceType.Oil);
                else
                {
                    if (plant.Resource == Constants.ResourceType.Oil || plant.Resource == Constants.ResourceType.Coal)
                        demand += demandOfResource(Constants.ResourceType.CoalOilHybrid) / 2;
                }
                double costOfPlant = getCurrentCostToPowerPlant(plant);
                // With too little fuel on the market to run it once, the plant falls back to its
                // face value.
                if (costOfPlant == -1)
                {
                    return plant.MinimumBid;
                }
                else
                {
                    double value = 0;
                    // For example, capacity 3, fuel cost 9, coal demand 6: 30 - 9 - 6/24*10 =
                    // 18.5, then 0 or 1 is added.
                    value = plant.PowerCapacity * 10 - costOfPlant;
                    value = value - demand/resourceYieldValue[plant.Resource] * 10;
                    Random randy = new Random();
                    // Next(2) yields 0 or 1, so equal plants do not always compare the same way.
                    value += randy.Next(2);
                    return value;
                }
            }
        }

        /// <summary>
        /// Method to calculate the demand for a certain resource.
        /// </summary>
        /// <param name="resource">What resource to get the demand on.</param>
        /// <returns>The total burn cost of all players' plants that use the resource.</returns>
        protected double demandOfResource(Constants.ResourceType resource)
        {
            // Sums BurnCost across every player's plants, this player's own included. Hybrids only
            // count when the hybrid type is asked for.
            int demand = 0;
            foreach (Player player in Form1.game.Players)
            {
                foreach (PowerPlantCard plant in player.PlantsOwned)
                    demand += (plant.Resource == resource) ? plant.BurnCost : 0;
            }
            return demand;
        }

        /// <summary>
        /// Method to allow them to select a plant to bid on.
        /// </summary>
        public override void selectPlantForAuction()
        {
            Console.WriteLine(Name + " is selecting a plant for auction");
            // Sorted so that PlantsOwned[0] in the check below refers to the first plant in
            // PowerPlantCard's own ordering.
            PlantsOwned.Sort();
                        PowerPlantCard bestPlant;
            // choose the plant it thinks is the best
            if (Form1.game.AvailablePlants.Count > 3 && Form1.game.AvailablePlants[3].MinimumBid <= 10)
                bestPlant = returnHighestGenerationPerDollarPlantAvailable();
            else
                bestPlant = returnHighestValuedPowerPlantAvailable();
            // if it can't find a plant, or the plant is too much money, or they have enough plants already, and can already power more than the new plant
            if (bestPlant == null || bestPlant.MinimumBid > Money || (!(PowerCapacity <= Cities.Count + 3)) || (PlantsOwned.Count == Form1.game.MaxPlantsPerPlayer && PlantsOwned[0].PowerCapacity + 2 > bestPlant.PowerCapacity))
            {
                // Choose to pass
                Console.WriteLine(Name + " has chosen to pass on bidding on a plant");
                // Passing marks the plant step as done for this player before the auction step is
                // completed without a purchase.
                HasPurchasedPlant = true;
                Form1.game.completeSinglePlantAuction(false);
            }
            else
            {
                Console.WriteLine(Name + " has selected to bid on the plant with Minimum Bid of " + bestPlant.MinimumBid);
                Form1.game.movePlantToBeAuctioned(bestPlant);
                // The opening bid is the plant's minimum bid (see getStartingBid).
                AuctionPlantPopup popUp = new AuctionPlantPopup(getStartingBid(bestPlant));
            }
        }

        /// <summary>
        /// Command to start purchasing resources.
        /// </summary>
        /// <param name="sender">What even triggered the event (Seriously just ignore this for now, I wonder when it became such a standard thing. I wonder how programmers came up with such an idea.).</param>
        protected override void executeResourcePurchasing(object sender)
        {
            // Integer division: $47 allows up to 4 extra cities beyond the ones owned when
            // weighing income.
            int affordableExtraCities = Money / 10;
            Console.WriteLine(Name + " is buying resources");
            Dictionary<Constants.ResourceType, int> resNeeded = new Dictionary<Constants.ResourceType, int>();
            resNeeded[Constants.ResourceType.Coal] = 0;
            resNeeded[Constants.ResourceType.CoalOilHybrid] = 0;
            resNeeded[Constants.ResourceType.Garbage] = 0;
            resNeeded[Constants.ResourceType.Oil] = 0;
            resNeeded[Constants.ResourceType.Uranium] = 0;
            resNeeded[Constants.ResourceType.Green] = 0;
            PlantsOwned.Sort();
            // Plants are tried in reverse sort order. Earlier plants get first claim on fuel and
            // money.
            PlantsOwned.Reverse();
            int cap = 0;
            int numOfGreenCap = 0;
            // Green plants need no fuel, so their capacity counts as already powered before any
            // fuel plant is weighed.
            foreach (PowerPlantCard pc in PlantsOwned)
            {
                if (pc.Resource == Constants.ResourceType.Green)
                    numOfGreenCap += pc.PowerCapacity;
            }
            foreach (PowerPlantCard pc in PlantsOwned)
            {
                if (pc.Resource == Constants.ResourceType.Green)
                    continue;
                // Both city counts are capped at owned cities plus what Money/10 could add, so
                // income is never counted for cities it could not plausibly reach.
                int powerableNeeded = ((cap + numOfGreenCap + pc.PowerCapacity) > Cities.Count + affordableExtraCities) ? Cities.Count + affordableExtraCities : cap + numOfGreenCap + pc.PowerCapacity;
                int powerableCurrentlyHave = ((cap + numOfGreenCap) > Cities.Count + affordableExtraCities) ? Cities.Count + affordableExtraCities : cap + numOfGreenCap;
                double costOfPurchase = getCurrentCostToPowerPlant(pc);
                // Fuel is bought when it is available and affordable and the extra payout beats
                // its price. When any player may end the game, the payout check is skipped.
                if (costOfPurchase >= 0 && costOfPurchase <= Money && (Game.PoweredCityPayout[powerableNeeded] - Game.PoweredCityPayout[powerableCurrentlyHave] > costOfPurchase || playerMayGoOut()))
                {
                    // resNeeded carries over between plants. purchaseResources lowers it per unit
                    // bought, so each call only adds this plant's burn cost to any unmet
                    // remainder.
                    resNeeded[pc.Resource] = resNeeded[pc.Resource] + pc.BurnCost;
                    purchaseResources(resNeeded, false);
                    // Recomputed after spending so later plants are judged against the money
                    // actually left.
                    affordableExtraCities = Money / 10;
                    cap += pc.PowerCapacity;
                }
            }
            // Always called, even when nothing was bought, so the turn advances.
            Form1.game.completeBuyingResourcesForActivePlayer();
        }

        /// <summary>
        /// Command to have the player buy needed resources.
        /// </summary>
        /// <param name="resNeeded">Initial amount of resources needed.</param>
        /// <param name="adjustBasedOnOwned">Don't worry about this for now. This was used for future proofing, although it looks like it might have limited use.</param>
        protected void purchaseResources(Dictionary<Constants.ResourceType, int> resNeeded, bool adjustBasedOnOwned)
        {
            // Coal or oil held beyond its own need is credited against the hybrid need.
            if (adjustBasedOnOwned)
            {
                foreach (Constants.ResourceType type in resourcesOwned.Keys)
                {
                    if (type != Constants.ResourceType.Coal && type != Constants.ResourceType.Oil)
                        resNeeded[type] = resNeeded[type] - resourcesOwned[type];
                    else
                    {
                        if (resNeeded[type] > resourcesOwned[type])
                            resNeeded[type] = resNeeded[type] - resourcesOwned[type];
                        else
                        {
                            int difference = resourcesOwned[type] - resNeeded[type];
                            resNeeded[type] = 0;
                            resNeeded[Constants.ResourceType.CoalOilHybrid] = resNeeded[Constants.ResourceType.CoalOilHybrid] - difference;
                        }
                    }
                }
            }

            // Sorted so both buying loops visit markers in the marker ordering. Each marker is
            // considered at most once per call.
            Form1.game.ResourceMarkers.Sort();
            // Buy regular ones
            foreach (ResourceMarker mark in Form1.game.ResourceMarkers)
            {
                // Requires Money strictly greater than the price, so a purchase never spends the
                // last dollar down to exactly zero.
                if (mark.Populated && resNeeded[mark.Type] > 0 && Money > mark.Cost)
                {
                    Form1.game.buyResource(this, mark.Type, mark.Cost, mark);
                    resNeeded[mark.Type] = resNeeded[mark.Type] - 1;
                    Console.WriteLine(Name + " bought a " + mark.Type);
                }
            }
            // Buy Hybrid ones
            foreach (ResourceMarker mark in Form1.game.ResourceMarkers)
            {
                // Hybrid need is filled only after regular needs, from whatever coal or oil
                // markers are still populated.
                if (resNeeded[Constants.ResourceType.CoalOilHybrid] > 0 && Money > mark.Cost && mark.Populated && ((mark.Type == Constants.ResourceType.Oil || mark.Type == Constants.ResourceType.Coal)))
                {
                    Form1.game.buyResource(this, mark.Type, mark.Cost, mark);
                    resNeeded[Constants.ResourceType.CoalOilHybrid] = resNeeded[Constants.ResourceType.CoalOilHybrid] - 1;
                    Console.WriteLine(Name + " bought a " + mark.Type);
                }
            }
        }

        /// <summary>
        /// Command to start purchasing cities.
        /// </summary>
        /// <param name="sender">What even triggered the event (Seriously just ignore this for now, I wonder when it became such a standard thing. I wonder how programmers came up with such an idea.).</param>
        protected override void executeCityPurchasing(object sender)
        {
            // if first round pick a random available place that has 3 connections
            Console.WriteLine(Name + " is buying Cities");
            // A starting city is picked at random from the active regions. It must have its first
            // slot empty and more than two neighbours with an open slot.
            if (Cities == null || Cities.Count == 0)
            {
                Random randy = new Random();
                int i = 0;
                City cityToReceive = null;
                do
                {
                    cityToReceive = Form1.game.Cities[randy.Next(Form1.game.Cities.Count)];
                    int cnt = 0;
                    foreach (CityConnection connection in cityToReceive.Connections)
                    {
                        if (connection.ConnectedCity.hasOpenSlot())
                            cnt++;
                    }
                    if (cityToReceive.PlayerSlots[0] == null && (Form1.game.ActiveRegions.Contains(cityToReceive.Region)) && cnt > 2)
                    {
                        break;
                    }
                    else
                        cityToReceive = null;
                    // Capped at 50 tries. If none qualifies, no start city is bought and the loop
                    // below does nothing because Cities stays empty.
                    i++;
                } while (i < 50);
                if (cityToReceive != null)
                {
                    Console.WriteLine(Name + " is buying " + cityToReceive.Name);
                    Form1.game.buyCity(this, cityToReceive);
                }
            }
            //Determine the lowest cost city they can get
            int cost;
            // Keeps expanding while it has more than $10 and its plants can power more cities than
            // it owns.
            while (Cities != null && Cities.Count > 0 && Money > 10 && PowerCapacity > Cities.Count)
            {
                City toPurchase = null;
                // Sentinel meaning no candidate yet, above any money a player holds. Any reachable
                // slot cheaper than it replaces it.
                cost = int.MaxValue;
                foreach (City city in Cities)
                {
                    foreach (CityConnection connection in city.Connections)
                    {
                        int slotIndex = 0;
                        int slotPrice = 10;
                        // Slot 0 costs 10, slot 1 costs 15 from phase 2, and slot 2 costs 20 from
                        // phase 3.
                        if (Form1.game.Phase < 2 || connection.ConnectedCity.PlayerSlots[0] == null)
                        {
                            slotIndex = 0;
                            slotPrice = 10;
                        }
                        else if (Form1.game.Phase < 3 || connection.ConnectedCity.PlayerSlots[1] == null)
                        {
                            slotIndex = 1;
                            slotPrice = 15;
                        }
                        else if (Form1.game.Phase == 3 || connection.ConnectedCity.PlayerSlots[2] == null)
                        {
                            slotIndex = 2;
                            slotPrice = 20;
                        }
                        // The candidate must be in an active region, have that slot free, not
                        // already be owned, and be cheaper than the best so far.
                        if (Form1.game.ActiveRegions.Contains(connection.ConnectedCity.Region) && connection.ConnectedCity.PlayerSlots[slotIndex] == null && !Cities.Contains(connection.ConnectedCity) && (slotPrice + connection.Cost) < cost)
                        {
                            cost = slotPrice + connection.Cost;
                            toPurchase = connection.ConnectedCity;
                        }
                    }
                }
                // we're done there is nothing to purchase
                if (cost > Money)
                    break;
                Console.WriteLine(Name + " is attempting to buy " + toPurchase.Name + " for $" + cost + " leaving him with " + (Money - cost));
                // Stops on a refused purchase. Nothing changed, so the same city would be picked
                // again forever.
                if (!Form1.game.buyCity(this, toPurchase))
                {
                    Console.WriteLine(Name + " was unable to buy " + toPurchase.Name);
                    break;
                }
            }
            // Always completes the step, whether or not anything was bought.
            Form1.game.completeBuyingCitiesForActivePlayer();
        }

        /// <summary>
        /// Get the starting bid for any card being auctioned.
        /// </summary>
        /// <param name="plant">The plant up for auction.</param>
        /// <returns>The starting bid.</returns>
        public override int getStartingBid(PowerPlantCard plant)
        {
            // Never opens above the minimum. The value is stored so CurrentPlantBid matches the
            // returned bid.
            CurrentPlantBid = plant.MinimumBid;
            return plant.MinimumBid;
        }

        /// <summary>
        /// Command to start powering cities.
        /// </summary>
        /// <param name="sender">What even triggered the event (Seriously just ignore this for now, I wonder when it became such a standard thing. I wonder how programmers came up with such an idea.).</param>
        protected override void executeCityPowering(object sender)
        {
            Console.WriteLine(Name + " is powering Cities.");
            // try burning the biggest ones first
            PlantsOwned.Sort();
            // Both loops below walk from the last index down, so plants are visited in the order
            // Sort produces.
            PlantsOwned.Reverse();
            // First figure out how many free ones there are:
            int totalAmountPowered = 0;
            int k = PlantsOwned.Count - 1;
            // Green capacity is counted first. Counting stops once it exceeds the number of
            // cities.
            while (k >= 0 && totalAmountPowered <= Cities.Count)
            {
                if (PlantsOwned[k].Resource == Constants.ResourceType.Green)
                    totalAmountPowered += PlantsOwned[k].PowerCapacity;
                k--;
            }
            // All right now loop through the plants:
            k = PlantsOwned.Count - 1;
            while (k >= 0 && totalAmountPowered <= Cities.Count)
            {
                PowerPlantCard plant = PlantsOwned[k];
                // check if it's green
                if (plant.Resource == Constants.ResourceType.Green)
                {
                    // arleady added it
                }
                // if it's a regular resource, and the player has more than needed
                else if (plant.Resource != Constants.ResourceType.CoalOilHybrid)
                {
                    // A plant runs only with its full burn cost in stock. Burnt units are removed
                    // from the player and returned to the market.
                    if (resourcesOwned[plant.Resource] >= plant.BurnCost)
                    {
                        totalAmountPowered += plant.PowerCapacity;
                        Console.WriteLine(Name + " burned " + plant.BurnCost + " resources of type " + plant.Resource);
                        addRemoveResource(plant.Resource, plant.BurnCost * -1);
                        Form1.game.addAvailableResource(plant.Resource, plant.BurnCost);
                    }
                }
                else
                {
                    // This is a hybrid, so add up the number of coal and oil to see how much we have to work with.
                    int totalCoal = 0;
                    int totalOil = 0;
                    // Adds up the coal and oil burn costs of plants not yet visited (lower
                    // indices), so the hybrid uses only stock beyond what they need.
                    for (int i = k - 1; i >= 0; i--)
                    {
                        if (PlantsOwned[i].Resource == Constants.ResourceType.Coal)
                            totalCoal += PlantsOwned[i].BurnCost;
                        else if (PlantsOwned[i].Resource == Constants.ResourceType.Oil)
                            totalOil += PlantsOwned[i].BurnCost;
                    }
                    // See how much of each resource we can use
                    int amountCoal = ((resourcesOwned[Constants.ResourceType.Coal] - totalCoal) > plant.BurnCost) ? plant.BurnCost : Math.Max(0, resourcesOwned[Constants.ResourceType.Coal] - totalCoal);
                    int amountOil = (amountCoal == plant.BurnCost) ? 0 : ((resourcesOwned[Constants.ResourceType.Oil] - totalOil) > plant.BurnCost - amountCoal) ? plant.BurnCost - amountCoal : (resourcesOwned[Constants.ResourceType.Oil] - totalOil);
                    // use them if you can
                    if ((amountCoal + amountOil) == plant.BurnCost)
                    {
                        Console.WriteLine(Name + " burned " + amountCoal + " resources of type Coal");
                        Console.WriteLine(Name + " burned " + amountOil + " resources of type Oil");
                        Form1.game.addAvailableResource(Constants.ResourceType.Coal, amountCoal);
                        Form1.game.addAvailableResource(Constants.ResourceType.Oil, amountOil);
                        addRemoveResource(Constants.ResourceType.Coal, amountCoal * -1);
                        addRemoveResource(Constants.ResourceType.Oil, amountOil * -1);
                        totalAmountPowered += plant.PowerCapacity;
                    }
                }
                // move on.
                k--;
            }
            Console.WriteLine(Name + " generated " + totalAmountPowered + " power for " + Cities.Count + " Cities");
            // Income is paid for at most the number of cities owned, even when more power was
            // generated.
            Form1.game.collectIncomeSinglePlayer(this, totalAmountPowered > Cities.Count ? Cities.Count : totalAmountPowered);
        }

        public override void discardExtraPowerPlant()
        {
            Console.WriteLine(Name + " is discarding an extra power plant");
            // Sentinel above any capacity. The strict < keeps the first plant among equally small
            // ones.
            int cap = 500;
            PowerPlantCard plantToDiscard = null;
            foreach (PowerPlantCard plant in PlantsOwned)
            {
                if (plant.PowerCapacity < cap)  
                {
                    plantToDiscard = plant;
                    cap = plant.PowerCapacity;
                }
            }
            Console.WriteLine(Name + " is discarding " + plantToDiscard.MinimumBid);
            PlantsOwned.Remove(plantToDiscard);
            // Losing a plant can lower storage room, so excess fuel is shed before the auction
            // step completes.
            if (hasTooManyResources())
                discardExtraResources();
            Form1.game.completeSinglePlantAuction(true);
        }

        /// <summary>
        /// This returns the highest valued available power plant.
        /// </summary>
        /// <returns>The highest valued available plant.</returns>
        private PowerPlantCard returnHighestValuedPowerPlantAvailable()
        {
            // Starting at 0 means only plants valued above zero can be chosen. It returns null
            // when none is, and ties keep the earlier plant.
            double bestValue = 0;
            PowerPlantCard bestPlant = null;
            foreach (PowerPlantCard plant in filterAvailablePlantsForPurchase())
            {
                double powerValue = calculateValueOfCard(plant);
                if (bestValue < powerValue)
                {
                    bestPlant = plant;
                    bestValue = powerValue;
                }
            }
            return bestPlant;
        }

        /// <summary>
        /// This returns the available power plant with the lowest current resource cost per unit of power.
        /// </summary>
        /// <returns>The cheapest available plant to run per unit of power.</returns>
        private PowerPlantCard returnHighestGenerationPerDollarPlantAvailable()
        {
            double bestAmtPerGen = 50000;
            PowerPlantCard bestPlant = null;
            foreach (PowerPlantCard plant in filterAvailablePlantsForPurchase())
            {
                double costOfPlant = getCurrentCostToPowerPlant(plant);
                // Plants that cannot be fuelled from the current market are ignored.
                if (costOfPlant == -1)
                    continue;
                // For example, fuel $6 for 2 cities gives 3 per city and loses to fuel $8 for 3
                // cities at about 2.67. Ties go to the bigger plant.
                double costPerPower = costOfPlant / plant.PowerCapacity;
                if (costPerPower < bestAmtPerGen || (costPerPower == bestAmtPerGen && bestPlant.PowerCapacity < plant.PowerCapacity))
                {
                    bestAmtPerGen = costPerPower;
                    bestPlant = plant;
                }
            }
            return bestPlant;
        }

        /// <summary>
        /// Commands to find filtered plants to purchase.
        /// </summary>
        /// <returns>A list of filtered plants to purchase.</returns>
        protected List<PowerPlantCard> filterAvailablePlantsForPurchase()
        {
            // Copied so filtering never alters the game's own list.
            List<PowerPlantCard> bestPlants = new List<PowerPlantCard>(Form1.game.AvailablePlants);
            bool playerAllowedToBidOnNuke = false;
            // prevent nukes if play is in spain and they don't own a city outside the yellow region
            if (Form1.game.MapVariant == Constants.MapVariants.Spain800600 || Form1.game.MapVariant == Constants.MapVariants.Spain1024768)
            {
                // On the Spain maps uranium plants are offered only to a player owning a city
                // outside the yellow region. A player with no cities gets none.
                foreach (City city in Cities)
                {
                    if (city.Region != Constants.Regions.Yellow)
                    {
                        playerAllowedToBidOnNuke = true;
                        break;
                    }
                }
                if (playerAllowedToBidOnNuke)
                    Console.WriteLine("{0} is allowed to purchase nuclear", Name);
                else
                    Console.WriteLine("{0} is NOT allowed to purchase nuclear", Name);
                if (!playerAllowedToBidOnNuke)
                {
                    // if they can't automatically move on to next plant
                    bestPlants = new List<PowerPlantCard>();
                    foreach (PowerPlantCard plant in Form1.game.AvailablePlants)
                    {
                        if (plant.Resource != Constants.ResourceType.Uranium)
                        {
                            bestPlants.Add(plant);
                        }
                    }
                }
            }
            return bestPlants;
        }

        /// <summary>
        /// This function returns the amount of money required to power a certain plant, currently.
        /// </summary>
        /// <param name="plant">What plant.</param>
        /// <returns>The cost of the plant, -1 if it's not possible.</returns>
        protected double getCurrentCostToPowerPlant(PowerPlantCard plant)
        {
            // Count how many of the resource are populated with money on them.
            double cost = 0;
            double numPopOfResource = 0;
            foreach (ResourceMarker currentMarker in Form1.game.ResourceMarkers)
            {
                // A hybrid accepts both coal and oil markers.
                if (((currentMarker.Type == plant.Resource) || (currentMarker.Type == Constants.ResourceType.Oil && plant.Resource == Constants.ResourceType.CoalOilHybrid) || (currentMarker.Type == Constants.ResourceType.Coal && plant.Resource == Constants.ResourceType.CoalOilHybrid)) && currentMarker.Populated)
                {
                    cost += currentMarker.Cost;
                    numPopOfResource++;
                }
                // Sums the first BurnCost populated markers in the list's current order. It
                // returns -1 when fewer than BurnCost are populated.
                if (numPopOfResource == plant.BurnCost)
                    break;
            }
            if (numPopOfResource < plant.BurnCost)
                return -1;
            else
                return cost;
        }

        /// <summary>
        /// Method to find a way to discard items.
        /// </summary>
        public override void discardExtraResources()
        {
            Dictionary<Constants.ResourceType, int> numOfResourcesToKeep = new Dictionary<Constants.ResourceType, int>();
            numOfResourcesToKeep[Constants.ResourceType.Coal] = 0;
            numOfResourcesToKeep[Constants.ResourceType.CoalOilHybrid] = 0;
            numOfResourcesToKeep[Constants.ResourceType.Garbage] = 0;
            numOfResourcesToKeep[Constants.ResourceType.Oil] = 0;
            numOfResourcesToKeep[Constants.ResourceType.Uranium] = 0;
            numOfResourcesToKeep[Constants.ResourceType.Green] = 0;
            bool hasHybrid = false;
            // This function tries to keep the least amount of resources that are needed by all power plants
            foreach (PowerPlantCard plant in PlantsOwned)
            {
                // Keeps twice each plant's burn cost per fuel type.
                numOfResourcesToKeep[plant.Resource] = numOfResourcesToKeep[plant.Resource] + (plant.BurnCost * 2);
                if (plant.Resource == Constants.ResourceType.CoalOilHybrid)
                    hasHybrid = true;
            }
            if (!hasHybrid)
            {
                Console.WriteLine(Name + " does not have a hybrid to worry about while discarding resources.");
                // Without a hybrid its key is dropped, so the trimming loop never looks up an
                // owned hybrid count.
                numOfResourcesToKeep.Remove(Constants.ResourceType.CoalOilHybrid);
                foreach (Constants.ResourceType type in numOfResourcesToKeep.Keys)
                {
                    while (numOfResourcesToKeep[type] < resourcesOwned[type])
                    {
                        Form1.game.addAvailableResource(type, 1);
                        resourcesOwned[type] = resourcesOwned[type] - 1;
                    }
                }
            }
            else
            {
                Console.WriteLine(Name + " has a hybrid that affects resource discarding.");
                foreach (Constants.ResourceType type in numOfResourcesToKeep.Keys)
                {
                    if (type != Constants.ResourceType.Coal && type != Constants.ResourceType.Oil && type != Constants.ResourceType.CoalOilHybrid)
                    {
                        while (numOfResourcesToKeep[type] < resourcesOwned[type])
                        {
                            Console.WriteLine(Name + " was forced to discard a " + type);
                            Form1.game.addAvailableResource(type, 1);
                            resourcesOwned[type] = resourcesOwned[type] - 1;
                        }
                    }
                    else
                    {
                        int totalCoal = 0;
                        int totalOil = 0;
                        // Coal and oil are each trimmed separately. Each may keep its own
                        // allowance plus the whole hybrid allowance. For example, with a coal
                        // plant burning 2 (keep 4), a hybrid burning 2 (keep 4) and 10 coal, the
                        // excess is 6 and 2 are dropped.
                        if (type == Constants.ResourceType.Coal && numOfResourcesToKeep[type] < resourcesOwned[type])
                            totalCoal = totalCoal + (resourcesOwned[type] - numOfResourcesToKeep[type]);
                        else if (type == Constants.ResourceType.Oil && numOfResourcesToKeep[type] < resourcesOwned[type])
                            totalOil = totalOil + (resourcesOwned[type] - numOfResourcesToKeep[type]);
                        while (((totalCoal + totalOil) > numOfResourcesToKeep[Constants.ResourceType.CoalOilHybrid]))
                        {
                            if (totalCoal > 0)
                            {
                                Console.WriteLine(Name + " was forced to discard a coal");
                                Form1.game.addAvailableResource(Constants.ResourceType.Coal, 1);
                                resourcesOwned[Constants.ResourceType.Coal] = resourcesOwned[Constants.ResourceType.Coal] - 1;
                                totalCoal--;
                            }
                            else if (totalOil > 0)
                            {
                                Console.WriteLine(Name + " was forced to discard a oil");
                                Form1.game.addAvailableResource(Constants.ResourceType.Oil, 1);
                                resourcesOwned[Constants.ResourceType.Oil] = resourcesOwned[Constants.ResourceType.Oil] - 1;
                                totalOil--;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Method to check whether any player could reach the number of cities that ends the game.
        /// </summary>
        /// <returns>TRUE: a player may end the game | FALSE: no player can end the game yet.</returns>
        protected bool playerMayGoOut()
        {
            foreach (Player player in Form1.game.Players)
            {
                // Assumes $10 per further city. For example, 15 cities and $35 count as 18.
                if (player.Cities.Count + player.Money / 10 >= Form1.game.NumOfCitiesToEnd)
                    return true;
            }
            return false;
        }
    }
}
