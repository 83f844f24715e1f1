/*
 * Game subclass for tests that republishes Game's steps as public methods. A test can read the
 * city and resource files, build the deck, pay players, refill the plant market, run phase 2 or
 * pick the winner one step at a time. It can also set phase3StartedInStep2 directly.
 */
using System.Collections.Generic;
using System.Windows.Forms;



namespace PowerGrid.TestableExtensions
{
    public class GameForTesting : Game
    {
        public GameForTesting()
        {
        }
        /// <summary>
        /// Passes hidePopups straight to Game's constructor.
        /// </summary>
        public GameForTesting(bool hidePopups) : base(hidePopups)
        {
        }
        public bool Phase3StartedInStep2
        {
            set
            {
                phase3StartedInStep2 = value;
            }
            get
            {
                return phase3StartedInStep2;
            }
        }
        public void readResourceLocationsFromFile()
        {
            base.readResourceLocationsFromFile();
        }
        public void readCitiesFromFile()
        {
            base.readCitiesFromFile();
        }
        public void constructDeck()
        {
            base.constructDeck();
        }
        public void payPlayer()
        {
            base.payPlayer();
        }
        public void replenishPlantMarket()
        {
            base.replenishPlantMarket();
        }
        public void processPhase2()
        {
            base.processPhase2();
        }
        public List<Player> determineWinner()
        {
            return base.determineWinner();
        }
    }
}
