/*
 * Collects the game settings (players, playable regions, plant set and map) and starts a new game
 * from them. Changing a plant or map radio button writes the choice straight into the shared
 * static Form1.game. Begin Game then builds the player list, sets the map, calls newGame and
 * checks the region choice. If the region count matches, the wizard closes, the main form is shown
 * and the first turn starts. If it does not, a message is shown and the wizard stays open; the
 * next click repeats the whole sequence from assignPlayers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PowerGrid
{
    public partial class GameSetupWizard : Form
    {

        /// <summary>
        /// Main window passed in by the caller; used here to set the map, show the board and place
        /// markers.
        /// </summary>
        private Form1 mainForm;

        /// <summary>
        /// The reference is stored before InitializeComponent, so it is set before any event
        /// handler wired there can run.
        /// </summary>
        public GameSetupWizard(Form1 mainForm)
        {
            this.mainForm = mainForm;
            this.InitializeComponent();
        }

        /// <summary>
        /// Players and map are set before newGame runs, and regions only after it. The main form is
        /// shown and the turn started only when assignRegions succeeds.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            this.assignPlayers();
            this.mainForm.setMap();
            Form1.game.newGame();
            // On success assignRegions has already closed the wizard before the main form is
            // shown.
            if (this.assignRegions())
            {
                this.mainForm.Show();
                this.mainForm.placeMarkers(false);
                Form1.game.startTurn();
            }
        }

        /// <summary>
        /// The human player is always added first with id 1, Black, the true flag and 50. Slot 1
        /// has no enable checkbox, so it is always added. Slots 2 to 5 are added only when their
        /// checkbox is ticked. Ids and colours are fixed per slot, so skipped slots leave gaps:
        /// with only slots 2 and 5 ticked, the ids are 1, 2, 3 and 6.
        /// </summary>
        private void assignPlayers()
        {
            List<Player> players = new List<Player>();
            players.Add(new Player(this.humanTextBox.Text, 1, Constants.PlayerColor.Black, true, 50));
            // Each combo box must have a selected item for Equals to be called;
            // GameSetupWizard_Load provides one. Any selection that matches none of the three
            // computer constants, such as Human, falls through to a plain Player with the false
            // flag.
            if (this.cpuHumanBox1.SelectedItem.Equals(Constants.NORMAL_COMPUTER_PLAYER))
            {
                players.Add(new NormalAIPlayer(this.computerTextBox1.Text, 2, Constants.PlayerColor.Blue, false, 50));
            }
            else if (this.cpuHumanBox1.SelectedItem.Equals(Constants.PITA_COMPUTER_PLAYER))
            {
                players.Add(new PITA_AIPlayer(this.computerTextBox1.Text, 2, Constants.PlayerColor.Blue, false, 50));
            }
            else if (this.cpuHumanBox1.SelectedItem.Equals(Constants.HOARDING_COMPUTER_PLAYER))
            {
                players.Add(new HoardingAIPlayer(this.computerTextBox1.Text, 2, Constants.PlayerColor.Blue, false, 50));
            }
            else
            {
                players.Add(new Player(this.computerTextBox1.Text, 2, Constants.PlayerColor.Blue, false, 50));
            }

            if (this.useComputer2.Checked)
            {
                if (this.cpuHumanBox2.SelectedItem.Equals(Constants.NORMAL_COMPUTER_PLAYER))
                {
                    players.Add(new NormalAIPlayer(this.computerTextBox2.Text, 3, Constants.PlayerColor.Red, false, 50));
                }
                else if (this.cpuHumanBox2.SelectedItem.Equals(Constants.PITA_COMPUTER_PLAYER))
                {
                    players.Add(new PITA_AIPlayer(this.computerTextBox2.Text, 3, Constants.PlayerColor.Red, false, 50));
                }
                else if (this.cpuHumanBox2.SelectedItem.Equals(Constants.HOARDING_COMPUTER_PLAYER))
                {
                    players.Add(new HoardingAIPlayer(this.computerTextBox2.Text, 3, Constants.PlayerColor.Red, false, 50));
                }
                else
                {
                    players.Add(new Player(this.computerTextBox2.Text, 3, Constants.PlayerColor.Red, false, 50));
                }
            }

            if (this.useComputer3.Checked)
            {
                if (this.cpuHumanBox3.SelectedItem.Equals(Constants.NORMAL_COMPUTER_PLAYER))
                {
                    players.Add(new NormalAIPlayer(this.computerTextBox3.Text, 4, Constants.PlayerColor.Green, false, 50));
                }
                else if (this.cpuHumanBox3.SelectedItem.Equals(Constants.PITA_COMPUTER_PLAYER))
                {
                    players.Add(new PITA_AIPlayer(this.computerTextBox3.Text, 4, Constants.PlayerColor.Green, false, 50));
                }
                else if (this.cpuHumanBox3.SelectedItem.Equals(Constants.HOARDING_COMPUTER_PLAYER))
                {
                    players.Add(new HoardingAIPlayer(this.computerTextBox3.Text, 4, Constants.PlayerColor.Green, false, 50));
                }
                else
                {
                    players.Add(new Player(this.computerTextBox3.Text, 4, Constants.PlayerColor.Green, false, 50));
                }
            }

            if (this.useComputer4.Checked)
            {
                if (this.cpuHumanBox4.SelectedItem.Equals(Constants.NORMAL_COMPUTER_PLAYER))
                {
                    players.Add(new NormalAIPlayer(this.computerTextBox4.Text, 5, Constants.PlayerColor.Purple, false, 50));
                }
                else if (this.cpuHumanBox4.SelectedItem.Equals(Constants.PITA_COMPUTER_PLAYER))
                {
                    players.Add(new PITA_AIPlayer(this.computerTextBox4.Text, 5, Constants.PlayerColor.Purple, false, 50));
                }
                else if (this.cpuHumanBox4.SelectedItem.Equals(Constants.HOARDING_COMPUTER_PLAYER))
                {
                    players.Add(new HoardingAIPlayer(this.computerTextBox4.Text, 5, Constants.PlayerColor.Purple, false, 50));
                }
                else
                {
                    players.Add(new Player(this.computerTextBox4.Text, 5, Constants.PlayerColor.Purple, false, 50));
                }
            }

            if (this.useComputer5.Checked)
            {
                if (this.cpuHumanBox5.SelectedItem.Equals(Constants.NORMAL_COMPUTER_PLAYER))
                {
                    players.Add(new NormalAIPlayer(this.computerTextBox5.Text, 6, Constants.PlayerColor.Yellow, false, 50));
                }
                else if (this.cpuHumanBox5.SelectedItem.Equals(Constants.PITA_COMPUTER_PLAYER))
                {
                    players.Add(new PITA_AIPlayer(this.computerTextBox5.Text, 6, Constants.PlayerColor.Yellow, false, 50));
                }
                else if (this.cpuHumanBox5.SelectedItem.Equals(Constants.HOARDING_COMPUTER_PLAYER))
                {
                    players.Add(new HoardingAIPlayer(this.computerTextBox5.Text, 6, Constants.PlayerColor.Yellow, false, 50));
                }
                else
                {
                    players.Add(new Player(this.computerTextBox5.Text, 6, Constants.PlayerColor.Yellow, false, 50));
                }
            }
            // Replaces the game's whole player list, then redraws the players tab through the
            // static Game.mainForm reference rather than this.mainForm.
            Form1.game.Players = players;
            Game.mainForm.DrawPlayersTab();
        }

        /// <summary>
        /// Counts the ticked region boxes and accepts only an exact match with
        /// Form1.game.NumRegions. For example, if NumRegions is 5, the designer defaults (five
        /// ticked, Purple not) pass. Ticking Purple as well gives 6, which fails and shows the
        /// message.
        /// </summary>
        private bool assignRegions()
        {
            int checkedCount = 0;

            checkedCount += this.checkBoxPurple.Checked ? 1 : 0;
            checkedCount += this.checkBoxTeal.Checked ? 1 : 0;
            checkedCount += this.checkBoxRed.Checked ? 1 : 0;
            checkedCount += this.checkBoxYellow.Checked ? 1 : 0;
            checkedCount += this.checkBoxBrown.Checked ? 1 : 0;
            checkedCount += this.checkBoxGreen.Checked ? 1 : 0;

            if (checkedCount == Form1.game.NumRegions)
            {
                // Clears any earlier region picks so repeated attempts do not pile up. Regions are
                // then added in the fixed order Purple, Teal, Red, Yellow, Brown, Green.
                Form1.game.resetPlayableRegions();
                if (this.checkBoxPurple.Checked)
                {
                    Form1.game.addPlayableRegion(Constants.Regions.Purple);
                }
                if (this.checkBoxTeal.Checked)
                {
                    Form1.game.addPlayableRegion(Constants.Regions.Teal);
                }
                if (this.checkBoxRed.Checked)
                {
                    Form1.game.addPlayableRegion(Constants.Regions.Red);
                }
                if (this.checkBoxYellow.Checked)
                {
                    Form1.game.addPlayableRegion(Constants.Regions.Yellow);
                }
                if (this.checkBoxBrown.Checked)
                {
                    Form1.game.addPlayableRegion(Constants.Regions.Brown);
                }
                if (this.checkBoxGreen.Checked)
                {
                    Form1.game.addPlayableRegion(Constants.Regions.Green);
                }

                // The wizard is closed before returning true, which ends its dialog and re-enables
                // the main window.
                this.Close();
                return true;
            }
            else
            {
                // Nothing in the game's region list is touched on this path, and false keeps the
                // main form hidden.
                MessageBox.Show(
                    "You must select " + Form1.game.NumRegions + " regions to continue."
                    );
                
                return false;
            }
        }

        /// <summary>
        /// Defaults every slot to the normal computer type, which lets assignPlayers rely on each
        /// combo box having a selection.
        /// </summary>
        private void GameSetupWizard_Load(object sender, EventArgs e)
        {
            this.cpuHumanBox1.SelectedItem = Constants.NORMAL_COMPUTER_PLAYER;
            this.cpuHumanBox2.SelectedItem = Constants.NORMAL_COMPUTER_PLAYER;
            this.cpuHumanBox3.SelectedItem = Constants.NORMAL_COMPUTER_PLAYER;
            this.cpuHumanBox4.SelectedItem = Constants.NORMAL_COMPUTER_PLAYER;
            this.cpuHumanBox5.SelectedItem = Constants.NORMAL_COMPUTER_PLAYER;
        }

        /// <summary>
        /// These handlers run whenever a button's Checked value changes, both when it becomes
        /// checked and when it is unchecked, and none of them tests Checked. The stored value comes
        /// from whichever handler ran last. Original Plants is checked in InitializeComponent
        /// before its handler is attached, so opening the wizard sets nothing; the game keeps its
        /// own PlantVariant until the user picks a button.
        /// </summary>
        private void radioBtnOriginal_CheckedChanged(object sender, EventArgs e)
        {
            Form1.game.PlantVariant = Constants.GamePlantVariants.Original;
        }

        private void radioBtnExpansion_CheckedChanged(object sender, EventArgs e)
        {
            Form1.game.PlantVariant = Constants.GamePlantVariants.ExpansionOnly;
        }

        private void radioBtnOriginalExpansion_CheckedChanged(object sender, EventArgs e)
        {
            Form1.game.PlantVariant = Constants.GamePlantVariants.ExpansionBaseMix;
        }

        /// <summary>
        /// Same pattern for the map. United States 800 x 600 is checked before its handler is
        /// attached, so MapVariant changes only when the user selects a map button.
        /// </summary>
        private void radioBtnUSMap800600_CheckedChanged(object sender, EventArgs e)
        {
            Form1.game.MapVariant = Constants.MapVariants.US800600;
        }

        private void radioBtnFrance800600_CheckedChanged(object sender, EventArgs e)
        {
            Form1.game.MapVariant = Constants.MapVariants.France800600;
        }

        private void radioBtnUS1024768_CheckedChanged(object sender, EventArgs e)
        {
            Form1.game.MapVariant = Constants.MapVariants.US1024768;
        }

        private void radioBtnFrance1024768_CheckedChanged(object sender, EventArgs e)
        {
            Form1.game.MapVariant = Constants.MapVariants.France1024768;
        }

        private void radioBtnSpain800600_CheckedChanged(object sender, EventArgs e)
        {
            Form1.game.MapVariant = Constants.MapVariants.Spain800600;
        }

        private void radioBtnSpain1024768_CheckedChanged(object sender, EventArgs e)
        {
            Form1.game.MapVariant = Constants.MapVariants.Spain1024768;
        }
    }
}
