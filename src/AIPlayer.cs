using System.Linq;
using System.Windows.Forms;

namespace PowerGrid
{
    /// <summary>
    /// This class is for the training session and is a similar and simplified
    /// version of the Player class.
    /// </summary>
    public class AIPlayer : Player
    {
        #region Events and handlers:_____________________________________________

        /// <summary>
        /// This section is used later in the file for plant selection.
        /// </summary>
        protected delegate void AIPlayerHandler(object sender);

        /// <summary>
        /// Checks if the player needs to buy resources which is skipped if the
        /// player has the correct amount in the resource market, like at the start.
        /// </summary>
        protected event AIPlayerHandler NeedToBuyResources;
        /// <summary>
        /// This does the same thing but for the cities in phase 1 and 2.
        /// </summary>
        protected event AIPlayerHandler NeedToBuyCities;
        /// <summary>
        /// This event does the same thing as the above two, namely checks whether players need
        /// to go through the buying phases of the game.
        /// </summary>
        protected event AIPlayerHandler NeedToPowerCities;


        /// <summary>
        /// These are the event handlers for the three phases outlined above, calling the relevant
        /// methods.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="playerNum"></param>
        /// <param name="color"></param>
        /// <param name="isHuman"></param>
        /// <param name="startMoney"></param>
        public AIPlayer(string name, int playerNum, Constants.PlayerColor color, bool isHuman, int startMoney)
            : base(name, playerNum, color, isHuman, startMoney)
        {
            // Each instance subscribes its own handlers, so the events are never null when raised
            // below. The handlers are bound to virtual methods, so subclass overrides run in their
            // place.
            NeedToBuyCities += new AIPlayerHandler(executeCityPurchasing);
            NeedToBuyResources += new AIPlayerHandler(executeResourcePurchasing);
            NeedToPowerCities += new AIPlayerHandler(executeCityPowering);
        }
        #endregion

        #region Resource Purchasing (AI):________________________________________

        /// <summary>
        /// This calls the event handler.
        /// </summary>
        public override void buyResources()
        {
            // The game step finishes at once with no popup or button, so an AI turn never waits
            // for input.
            NeedToBuyResources(this);
        }

        /// <summary>
        /// This is the function called when the event is invoked and checks that the correct
        /// player is going through the purchasing phases.
        /// </summary>
        /// <param name="sender"></param>
        protected virtual void executeResourcePurchasing(object sender)
        {
            // Only this instance's handler is subscribed, and it is raised with this, so the check
            // passes for calls from buyResources.
            if (sender == this)
                Form1.game.completeBuyingResourcesForActivePlayer();
        }

        #endregion

        #region City Purchasing (AI):____________________________________________

        /// <summary>
        /// Invoke the delegate.
        /// </summary>
        public override void buyCities()
        {
            NeedToBuyCities(this);
        }

        /// <summary>
        /// Function called by the delegated called by the above operation (virtual for a possibly different method).
        /// </summary>
        /// <param name="sender"></param>
        protected virtual void executeCityPurchasing(object sender)
        {
            if (sender == this)
                Form1.game.completeBuyingCitiesForActivePlayer();
        }
        #endregion

        #region City Powering (AI):______________________________________________


        /// <summary>
        /// same thing, this is the city powering case eg end of round 1.
        /// </summary>
        public override void powerCities()
        {
            NeedToPowerCities(this);
        }

        /// <summary>
        /// The call for the Game to invoke the delegate and the end of the cities powering phase.
        /// </summary>
        /// <param name="sender"></param>
        protected virtual void executeCityPowering(object sender)
        {
            // Unlike the other two handlers, this one does not check the sender before completing
            // the phase for the active player.
            Form1.game.completePoweringCitiesForActivePlayer();
        }


        #endregion

        #region Plant Selection and Buying (Basic AI):___________________________

        /// <summary>
        /// This bids the minimum bid of the plant up for auction.
        /// </summary>
        /// <param name="currentBid"></param>
        /// <returns></returns>
        public virtual int decideBid(int currentBid)
        {
            // currentBid is not used, so the AI always offers the plant's minimum bid and records
            // the same value as its own bid.
            CurrentPlantBid = Form1.game.PowerPlantUpForAuction.MinimumBid;
            return Form1.game.PowerPlantUpForAuction.MinimumBid;
        }

        /// <summary>
        /// Picks a plant from the visible market and opens its auction.
        /// </summary>
        public override void selectPlantForAuction()
        {
            //We decided this should be the lowest visible plant in the visible market
            PowerPlantCard plant = Form1.game.VisiblePlants[0];

            // VisiblePlants must hold at least one plant. The plant is moved into the auction
            // before the popup is created with its starting bid.
            Form1.game.movePlantToBeAuctioned(plant);
            AuctionPlantPopup popup = new AuctionPlantPopup(getStartingBid(plant));
        }

        /// <summary>
        /// Returns the plant's minimum bid as the starting bid.
        /// </summary>
        /// <param name="plant"></param>
        /// <returns></returns>
        public virtual int getStartingBid(PowerPlantCard plant)
        {
            // The bid is recorded in CurrentPlantBid as well as returned, so the player's stored
            // bid matches the opening bid.
            CurrentPlantBid = plant.MinimumBid;
            return plant.MinimumBid;
        }


        #endregion

        #region Plant Discarding (Basic AI): __________________________________

        /// <summary>
        /// This discards the extra power plant, for when it counts plants and discards,
        /// we have to repick the player, so after the count during buying in phase 1 and 2,
        /// the player has to then discard a card.
        /// </summary>
        public override void discardExtraPowerPlant()
        {
            //always discard the top-most powerplant
            PlantsOwned.RemoveAt(0);
            // PlantsOwned must not be empty, since RemoveAt(0) throws on an empty list. The plant
            // is discarded without any choice being shown, and then the auction is completed.
            Form1.game.completeSinglePlantAuction(true);
        }

        #endregion

    }
}
