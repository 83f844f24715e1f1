/*
 * Lets a player choose how many coal, oil, uranium and garbage units to give up, then applies the
 * choice. Each "-" click moves one unit from a resource's owned box to its discard box, and each
 * "+" click moves one back. The two boxes for a resource therefore always sum to what the player
 * held when the form opened. Nothing changes in the game until Discard, which takes the discard
 * amounts from the player and adds them to the game's available pool. It then closes the form and
 * either opens a fresh popup or finishes the plant auction.
 */
using System;
using System.Windows.Forms;

namespace PowerGrid
{
    public partial class DiscardResourcesPopup : Form
    {
        /// <summary>
        /// The player whose counts are shown here and reduced on Discard; set once in the
        /// constructor.
        /// </summary>
        Player player;
        public DiscardResourcesPopup(Player player)
        {
            this.player = player;
            // InitializeComponent must run first because it creates the text boxes that
            // CustomizeComponents writes into; the player must already be stored because
            // CustomizeComponents reads it.
            InitializeComponent();
            CustomizeComponents();
        }

        private void CustomizeComponents()
        {
            // Only the owned boxes are filled here; the discard boxes keep the designer's "0",
            // which the click handlers then parse.
            coalCount.Text = player.ResourcesOwned[Constants.ResourceType.Coal].ToString();
            oilCount.Text = player.ResourcesOwned[Constants.ResourceType.Oil].ToString();
            uraniumCount.Text = player.ResourcesOwned[Constants.ResourceType.Uranium].ToString();
            garbageCount.Text = player.ResourcesOwned[Constants.ResourceType.Garbage].ToString();
        }

        private void discardButton_Click(object sender, EventArgs e)
        {
            // Each amount is taken from the player as a negative value and added to the pool as
            // the same positive value, so units move rather than vanish: owned coal 5 with discard
            // 2 gives the player -2 and the pool +2.
            player.addRemoveResource(Constants.ResourceType.Coal, -1 * Convert.ToInt32(coalDiscardCount.Text));
            Form1.game.addAvailableResource(Constants.ResourceType.Coal, Convert.ToInt32(coalDiscardCount.Text));
            player.addRemoveResource(Constants.ResourceType.Oil, -1 * Convert.ToInt32(oilDiscardCount.Text));
            Form1.game.addAvailableResource(Constants.ResourceType.Oil, Convert.ToInt32(oilDiscardCount.Text));
            player.addRemoveResource(Constants.ResourceType.Uranium, -1 * Convert.ToInt32(uraniumDiscardCount.Text));
            Form1.game.addAvailableResource(Constants.ResourceType.Uranium, Convert.ToInt32(uraniumDiscardCount.Text));
            player.addRemoveResource(Constants.ResourceType.Garbage, -1 * Convert.ToInt32(garbageDiscardCount.Text));
            Form1.game.addAvailableResource(Constants.ResourceType.Garbage, Convert.ToInt32(garbageDiscardCount.Text));
            Close();
            // This check sees the updated counts, so a new popup shows only what is left. The
            // auction step continues only once the player is no longer over the limit.
            if (player.hasTooManyResources())
            {
                DiscardResourcesPopup popup = new DiscardResourcesPopup(player);
                popup.Show();
            }
            else
            {
                Form1.game.completeSinglePlantAuction(true);
            }
        }

        /// <summary>
        /// Despite the plus sign, this lowers the coal discard count by one and raises the owned
        /// count by one; the guard keeps the discard count from going below zero.
        /// </summary>
        private void coalButtonPlus_Click(object sender, EventArgs e)
        {
            if (Convert.ToInt32(coalDiscardCount.Text) > 0)
            {
                coalDiscardCount.Text = (Convert.ToInt32(coalDiscardCount.Text) - 1).ToString();
                coalCount.Text = (Convert.ToInt32(coalCount.Text) + 1).ToString();
            }
        }

        /// <summary>
        /// Moves one coal from owned to discard; the guard keeps the discard from exceeding what
        /// the player held.
        /// </summary>
        private void coalButtonMinus_Click(object sender, EventArgs e)
        {
            if (Convert.ToInt32(coalCount.Text) > 0)
            {
                coalDiscardCount.Text = (Convert.ToInt32(coalDiscardCount.Text) + 1).ToString();
                coalCount.Text = (Convert.ToInt32(coalCount.Text) - 1).ToString();
            }
        }

        /// <summary>
        /// The oil, uranium and garbage handlers repeat the coal pair, each keeping its own two
        /// boxes in step.
        /// </summary>
        private void oilButtonPlus_Click(object sender, EventArgs e)
        {
            if (Convert.ToInt32(oilDiscardCount.Text) > 0)
            {
                oilDiscardCount.Text = (Convert.ToInt32(oilDiscardCount.Text) - 1).ToString();
                oilCount.Text = (Convert.ToInt32(oilCount.Text) + 1).ToString();
            }
        }

        private void oilButtonMinus_Click(object sender, EventArgs e)
        {
            if (Convert.ToInt32(oilCount.Text) > 0)
            {
                oilDiscardCount.Text = (Convert.ToInt32(oilDiscardCount.Text) + 1).ToString();
                oilCount.Text = (Convert.ToInt32(oilCount.Text) - 1).ToString();
            }
        }

        private void uraniumButtonPlus_Click(object sender, EventArgs e)
        {
            if (Convert.ToInt32(uraniumDiscardCount.Text) > 0)
            {
                uraniumDiscardCount.Text = (Convert.ToInt32(uraniumDiscardCount.Text) - 1).ToString();
                uraniumCount.Text = (Convert.ToInt32(uraniumCount.Text) + 1).ToString();
            }
        }

        private void uraniumButtonMinus_Click(object sender, EventArgs e)
        {
            if (Convert.ToInt32(uraniumCount.Text) > 0)
            {
                uraniumDiscardCount.Text = (Convert.ToInt32(uraniumDiscardCount.Text) + 1).ToString();
                uraniumCount.Text = (Convert.ToInt32(uraniumCount.Text) - 1).ToString();
            }
        }

        private void garbageButtonPlus_Click(object sender, EventArgs e)
        {
            if (Convert.ToInt32(garbageDiscardCount.Text) > 0)
            {
                garbageDiscardCount.Text = (Convert.ToInt32(garbageDiscardCount.Text) - 1).ToString();
                garbageCount.Text = (Convert.ToInt32(garbageCount.Text) + 1).ToString();
            }
        }

        private void garbageButtonMinus_Click(object sender, EventArgs e)
        {
            if (Convert.ToInt32(garbageCount.Text) > 0)
            {
                garbageDiscardCount.Text = (Convert.ToInt32(garbageDiscardCount.Text) + 1).ToString();
                garbageCount.Text = (Convert.ToInt32(garbageCount.Text) - 1).ToString();
            }
        }


    }
}
