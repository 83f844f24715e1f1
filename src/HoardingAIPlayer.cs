/*
 * An AI player that stocks up on fuel and favours fuel-hungry plants, and otherwise plays like its
 * base class. In the resource step it asks for twice each owned plant's burn cost, totalled per
 * resource type. In the plant auction it picks the available plant with the highest burn cost and
 * opens bidding at that plant's minimum bid, unless one of several pass conditions holds. Bidding,
 * city buying, powering and discarding go straight to the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PowerGrid
{
    public class HoardingAIPlayer : NormalAIPlayer
    {
        public HoardingAIPlayer(String name, int playerNum, Constants.PlayerColor color, Boolean isHuman, int startMoney)
            : base(name, playerNum, color, isHuman, startMoney)
        {

        }

        public override int decideBid(int currentBid)
        {
            return base.decideBid(currentBid);
        }

        /**
        * Determine what resources to buy, then perform the actions to purchase them
        */
        protected override void executeResourcePurchasing(object sender)
        {
            Console.WriteLine(this.Name + " is buying resources");
            // Every resource type is seeded with zero so the += below never reads a missing key,
            // whatever resource a plant uses.
            Dictionary<Constants.ResourceType, int> resourcesToBuy = new Dictionary<Constants.ResourceType, int>();
            resourcesToBuy[Constants.ResourceType.Coal] = 0;
            resourcesToBuy[Constants.ResourceType.CoalOilHybrid] = 0;
            resourcesToBuy[Constants.ResourceType.Garbage] = 0;
            resourcesToBuy[Constants.ResourceType.Oil] = 0;
            resourcesToBuy[Constants.ResourceType.Uranium] = 0;
            resourcesToBuy[Constants.ResourceType.Green] = 0;
            foreach (PowerPlantCard plant in this.PlantsOwned)
            {
                // Two plants each burning 2 coal add 4 + 4, so 8 coal is requested.
                resourcesToBuy[plant.Resource] += plant.BurnCost * 2;
            }
            this.purchaseResources(resourcesToBuy, true);
            // Buying happens first, then the shared game object is told this player's resource
            // step is done.
            Form1.game.completeBuyingResourcesForActivePlayer();
        }

        /**
        * Determine what cities to buy, then perform the actions to purchase them
        */
        protected override void executeCityPurchasing(object sender)
        {
            base.executeCityPurchasing(sender);
        }

        /**
        * Determine what cities to power, then perform the actions to power them
        */
        protected override void executeCityPowering(object sender)
        {
            base.executeCityPowering(sender);
        }

        public override void discardExtraResources()
        {
            base.discardExtraResources();
        }
        
        /**
        * See base description
        */
        public override void selectPlantForAuction()
        {
            Console.WriteLine(this.Name + " is selecting a plant for auction");
            this.PlantsOwned.Sort();//make sure that lowest valued plant is at index 0 of owned plants
            PowerPlantCard plant = returnPlantWithMostResources();
            // Since && binds tighter than ||, the last two tests only count together: holding the
            // maximum number of plants and the candidate not beating the weakest owned plant by at
            // least 2 capacity. With a weakest plant of capacity 2, a candidate of 3 causes a pass
            // but one of 4 does not.
            if (plant == null || plant.MinimumBid > this.Money ||
                this.PowerCapacity > this.Cities.Count + 3 ||
                this.PlantsOwned.Count == Form1.game.MaxPlantsPerPlayer
                && this.PlantsOwned[0].PowerCapacity + 2 > plant.PowerCapacity)//new plant is minimum value -- increase included so as to prevent rebuys when selecting from the market
            {
                Console.WriteLine(this.Name + " has chosen to pass on bidding on a plant");
                // Passing still marks the plant step as done for this player before the single
                // auction is closed without a sale.
                this.HasPurchasedPlant = true;
                Form1.game.completeSinglePlantAuction(false);
                return;
            }
            Console.WriteLine(this.Name + " has selected to bid on the plant with Minimum Bid of " + plant.MinimumBid);
            Form1.game.movePlantToBeAuctioned(plant);
            AuctionPlantPopup popup = new AuctionPlantPopup(getStartingBid(plant));
        }

        private PowerPlantCard returnPlantWithMostResources()
        {
            PowerPlantCard bestPlant = null;
            List<PowerPlantCard> availablePlants = this.filterAvailablePlantsForPurchase();
            foreach (PowerPlantCard plant in availablePlants)
            {
                // The candidate replaces the current best when there is no best yet, when it burns
                // more, or when it burns the same amount but has more capacity. With best burn 2
                // and capacity 3, a plant with burn 2 and capacity 4 wins, but one with burn 1 and
                // capacity 6 does not. On a full tie the earlier plant stays, and an empty list
                // gives null.
                if (!(bestPlant != null && plant.BurnCost <= bestPlant.BurnCost && (plant.BurnCost != bestPlant.BurnCost || plant.PowerCapacity <= bestPlant.PowerCapacity)))
                {
                    bestPlant = plant;
                }
            }
            if (bestPlant != null)
            {
                Console.WriteLine(this.Name + " determined the biggest plant is " + bestPlant.MinimumBid);
            }
            return bestPlant;
        }

        public override int getStartingBid(PowerPlantCard plant)
        {
            // The opening bid is the plant's minimum, and it is also recorded as the current bid.
            CurrentPlantBid = plant.MinimumBid;
            return plant.MinimumBid;
        }
    }
}
