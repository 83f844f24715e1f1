/*
 * Runs the main game window: it builds the menus, a Map tab and a Players tab, then creates the
 * shared Game and shows the setup wizard modally before painting the region swatches. The Map tab
 * is redrawn by placeMarkers, which swaps in a fresh map image through setMap and paints the turn
 * order, resource, city and city-count markers, the region swatches, the current-player labels and
 * the optional summary column onto it. Clicks on the map are matched against city and resource
 * rectangles only while the matching finish button is enabled. enableFinishBuyingCitiesButton and
 * enableFinishResourcesButton turn those buttons on, and clicking a button turns it off and hands
 * the turn back to the game. The Players tab is rebuilt from scratch each time the selected tab
 * changes. City, marker and slot Y coordinates in the game data sit MENU_HEIGHT pixels lower than
 * where they land on the map image.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PowerGrid
{
    public class Form1 : Form
    {
        /// <summary>
        /// Matches the picture box's Y of 20 inside the Map tab. Game coordinates include it, so
        /// every draw on the map image and every hit test subtracts it from Y.
        /// </summary>
        private static int MENU_HEIGHT = 20;
        /// <summary>
        /// Extra width that sizeForms adds to the map width for the form, the tab control and the
        /// Map tab.
        /// </summary>
        private static int X_ADJUSTMENT = 7;
        /// <summary>
        /// Extra height added to the map height. The form also gets MENU_HEIGHT on top, so an
        /// 800x600 map gives a form 695 high and a tab control 675 high.
        /// </summary>
        private static int Y_ADJUSTMENT = 75;

        /// <summary>
        /// Static, so other classes can read the current game through Form1. The constructor sets
        /// it before the setup wizard is shown.
        /// </summary>
        public static Game game;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem availablePowerPlantsToolStripMenuItem;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Button finishCitiesBtn;
        private System.Windows.Forms.Button finishResourcesBtn;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TabPage tabPage2;
        /// <summary>
        /// These four arrays are replaced on every DrawPlayersTab call and sized from the player
        /// count at that moment.
        /// </summary>
        private System.Windows.Forms.Label[] playerMoneyAmountLabel;
        private System.Windows.Forms.Label[] playerMoneyLabel;
        private System.Windows.Forms.PictureBox[,] plantOwnedPictureBox;
        private System.Windows.Forms.Label[] playerNameLabel;
        private System.Windows.Forms.Label currentPlayerMoneyLabel;
        private System.Windows.Forms.Label currentPlayerLabel;
        /// <summary>
        /// The summary label arrays survive between updateSummaryScreen calls and are only
        /// recreated on first use or when a full redraw is asked for.
        /// </summary>
        private System.Windows.Forms.Label[] summaryPlayerName;
        private System.Windows.Forms.Label[] summaryCanPower;
        private System.Windows.Forms.Label[] summaryMoney;
        private System.Windows.Forms.Label[] summaryResourcesOwned;
        private System.Windows.Forms.Label labelRegions;
        private System.Windows.Forms.ToolStripMenuItem playerSummaryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem incomePayoutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem instructionsToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newGameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        /// <summary>
        /// Toggled from the View menu. sizeForms reads it to add a 200 pixel strip, and
        /// updateSummaryScreen skips its work while it is false unless a redraw is forced.
        /// </summary>
        bool summaryViewEnabled = false;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The order matters here. The form is published on Game and its controls are built and
        /// wired before the game exists. The game is initialized before the wizard is shown, and
        /// the region swatches are painted only after the modal wizard closes.
        /// </summary>
        public Form1()
        {
            // Stores this form in a static field on Game before anything else in the constructor
            // runs.
            Game.mainForm = this;
            InitializeComponent();
            customizationsToDesign();

            // The static game is created and initialized here, so it already exists while the
            // wizard below is open.
            game = new Game();
            game.initialize();
            
            // Force the user to do a setup - region, number of players, etc
            GameSetupWizard setup = new GameSetupWizard(this);
            // ShowDialog blocks until the wizard closes, so the lines after it see whatever setup
            // the wizard left behind.
            setup.ShowDialog();
            // Under Mono the page's windows, made while the wizard showed this form, leave the label
            // at the bottom of the stack, under the map; hiding and showing it restacks it on top.
            labelRegions.Hide();
            labelRegions.Show();

            // Draws into whatever image pictureBox1 holds once the wizard has closed.
            paintAvailRegions();
        }

        /// <summary>
        /// Paints one 15 pixel square per entry of game.ActiveRegions, in list order, directly onto
        /// the map image next to labelRegions. The swatches become part of the bitmap, so
        /// placeMarkers calls this again after it replaces the image.
        /// </summary>
        private void paintAvailRegions()
        {
            Graphics graph = Graphics.FromImage(pictureBox1.Image);
            for ( int i = 0; i < game.ActiveRegions.Count; i++ )
            {
                Constants.Regions region = game.ActiveRegions[i];
                SolidBrush brush;
                // Both Spain map sizes take this branch, and only for the Teal region; every other
                // region uses the color from Game.lookupRegionColor.
                if ( (game.MapVariant == Constants.MapVariants.Spain1024768 || game.MapVariant == Constants.MapVariants.Spain800600) && region == Constants.Regions.Teal )
                {
                    // Spain has no region 6 (teal) so use a color for that place in the stats to inform the user.
                    brush = new SolidBrush(Color.Pink);
                }
                else
                {
                    brush = new SolidBrush(Game.lookupRegionColor(region));
                }
                // Swatches are 15 pixels square on a 20 pixel pitch, starting 100 pixels right of
                // the label. Subtracting MENU_HEIGHT cancels the picture box's offset so they sit on
                // the label's row. The third region (i = 2) goes at label X plus 140.
                graph.FillRectangle(brush, labelRegions.Location.X + 100 + i*20, labelRegions.Location.Y - MENU_HEIGHT, 15, 15);
                // A new brush is made and disposed for each swatch.
                brush.Dispose();
                // Invalidates the form after each swatch so it repaints with the updated bitmap.
                this.Invalidate();
            }
            graph.Dispose();
        }

        /// <summary>
        /// Shows the wizard modally. Unlike the constructor, this handler does not repaint the
        /// region swatches itself once the wizard closes.
        /// </summary>
        private void newGameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GameSetupWizard setup = new GameSetupWizard(this);
            setup.ShowDialog();
        }

        /// <summary>
        /// Mouse coordinates are relative to the picture box, so the game's Y values are shifted up
        /// by MENU_HEIGHT before comparing. Example: a 20x20 city at X 100, Y 220 accepts clicks
        /// with X from 100 to 120 and Y from 200 to 220, edges included.
        /// </summary>
        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            // Cities can be clicked only during a city-buying turn, which is marked by this button
            // being enabled.
            if ( finishCitiesBtn.Enabled )
            {
                foreach ( City city in game.Cities )
                {
                    // Both bounds are inclusive, so a click on a shared edge goes to whichever
                    // city comes first in game.Cities.
                    if ( e.X >= city.X && e.X <= (city.X + city.SizeX) && e.Y >= (city.Y - MENU_HEIGHT) && e.Y <= (city.Y + city.SizeY - MENU_HEIGHT) )
                    {
                        // Check that this city is active
                        if ( !game.ActiveRegions.Contains(city.Region) )
                        {
                            MessageBox.Show("This region is not in play this game.");
                        }
                        else
                        {
                            // buyCity reports whether the purchase went through. Only a successful
                            // purchase triggers a redraw; a refusal only shows a message.
                            bool cityResult = game.buyCity(game.ActivePlayer, city);
                            if ( ! cityResult )
                                MessageBox.Show("You cannot build on that city at this time.");
                            else
                                placeMarkers(false); // redraw
                        }

                        // Stops at the first city under the pointer, including a city in an
                        // inactive region, so no later city is checked.
                        break;
                    }
                }
            }
            // A separate test rather than else-if: if both buttons were enabled, one click could
            // act on a city and then on a resource marker.
            if ( finishResourcesBtn.Enabled )
            {
                foreach ( ResourceMarker marker in game.ResourceMarkers )
                {
                    // Empty markers are ignored, so a click on an emptied slot falls through to
                    // the next marker that overlaps the point.
                    if ( e.X >= marker.X && e.X <= (marker.X + marker.SizeX) && e.Y >= (marker.Y - MENU_HEIGHT) && e.Y <= (marker.Y + marker.SizeY - MENU_HEIGHT) && marker.Populated )
                    {
                        // The result of buyResource is not checked here; the map is redrawn after
                        // every hit on a populated marker.
                        game.buyResource(game.ActivePlayer, marker.Type, marker.Cost, marker);
                        placeMarkers(false); // redraw
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Any tab switch rebuilds all Players tab controls and redraws the whole map, whichever
        /// tab was chosen.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            DrawPlayersTab();
            placeMarkers(false);
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void availablePowerPlantsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shown non-modally, so the user can keep using the map while the popup is open.
            AvailablePlantsPopup popup = new AvailablePlantsPopup(true);
            popup.Show();
        }

        /// <summary>
        /// Announces the active player, then enables the button; enabling it also turns on resource
        /// clicks in pictureBox1_MouseDown.
        /// </summary>
        public void enableFinishResourcesButton()
        {
            MessageBox.Show(game.ActivePlayer.Name + "'s turn to buy resources.");
            finishResourcesBtn.Enabled = true;
        }

        /// <summary>
        /// Announces the active player, then enables the button, which turns on city clicks in
        /// pictureBox1_MouseDown.
        /// </summary>
        public void enableFinishBuyingCitiesButton()
        {
            MessageBox.Show(game.ActivePlayer.Name + "'s turn to buy houses.");
            finishCitiesBtn.Enabled = true;
        }

        /// <summary>
        /// Because the button is disabled before the game call, that call decides the final state.
        /// If it enables the button again for another player, that change stays.
        /// </summary>
        private void finishCitiesBtn_Click(object sender, EventArgs e)
        {
            // Disable and then let game finish if ready.
            finishCitiesBtn.Enabled = false;
            game.completeBuyingCitiesForActivePlayer();
        }

        /// <summary>
        /// Same order as for cities: disable first, then let completeBuyingResourcesForActivePlayer
        /// decide the next state.
        /// </summary>
        private void finishResourcesBtn_Click(object sender, EventArgs e)
        {
            // Disable and then let game finish if ready.
            finishResourcesBtn.Enabled = false;
            game.completeBuyingResourcesForActivePlayer();
        }

        /// <summary>
        /// Flips the summary flag and the menu check mark. placeMarkers goes through setMap and
        /// sizeForms, which read the flag to widen or narrow the form by 200 pixels. Turning the
        /// view off leaves the summary labels on the Map tab but drops the strip they sit in.
        /// </summary>
        private void playerSummaryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            summaryViewEnabled = ! summaryViewEnabled;
            playerSummaryToolStripMenuItem.Checked = summaryViewEnabled;
            placeMarkers(false);  // calls resize
            // placeMarkers already called updateSummaryScreen(false), so this second call only
            // sets the label texts again.
            updateSummaryScreen(false);
        }

        private void incomePayoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PayoutPopup popup = new PayoutPopup();
            popup.Show();
        }

        /// <summary>
        /// Writes the embedded rules document to PowerGridInstructions.pdf in the current working
        /// directory, replacing any existing file, and then asks the system to open it.
        /// </summary>
        private void instructionsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Copy resource to a byte array 
            byte[] resourceBytes = PowerGrid.Properties.Resources.plugin_PowerGrid_Rules_v3;
            // The byte array is wrapped in a MemoryStream so WriteTo can copy all of it to the
            // file in one call.
            System.IO.MemoryStream resourceStream = new System.IO.MemoryStream(resourceBytes);
            
            // Write to a binary file
            System.IO.FileStream fileStream = new System.IO.FileStream("PowerGridInstructions.pdf", System.IO.FileMode.Create);
            // Both streams are closed before the viewer starts, so the file on disk is complete
            // when it is opened.
            resourceStream.WriteTo(fileStream);
            fileStream.Close();
            resourceStream.Close();
            
            // Open in new window. Mono does not hand a document to the desktop's opener, so there
            // the opener is started by name.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                System.Diagnostics.Process.Start("xdg-open", "PowerGridInstructions.pdf");
            else
                System.Diagnostics.Process.Start("PowerGridInstructions.pdf");
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutPopup popup = new AboutPopup();
            popup.Show();
        }

        private void testFormToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens an AuctionPlantPopup as a non-modal window.
            AuctionPlantPopup popup = new AuctionPlantPopup();
            popup.Show();
        }

        /// <summary>
        /// Standard disposal: the components container is disposed only when managed cleanup is
        /// requested and the container was set.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays players out in two columns of three rows: column is playerIndex / 3 and row is
        /// playerIndex % 3. Example: player 4 is column 1, row 1. Its name goes at (360, 205), its
        /// plants at Y 230 and X 360 + 105 * plantIndex, and its first resource row at Y 335.
        /// </summary>
        public void DrawPlayersTab()
        {
            // Fresh arrays on each call. Plant slots past a player's owned count stay null.
            playerMoneyAmountLabel = new Label[game.Players.Count];
            playerMoneyLabel = new Label[game.Players.Count];
            plantOwnedPictureBox = new PictureBox[game.Players.Count, game.MaxPlantsPerPlayer];
            playerNameLabel = new Label[game.Players.Count];

            // Old controls are found by the names given below and disposed, which also takes them
            // off the page. Only indexes up to 6 players and 4 plants are cleared.
            for (int playerIndex = 0; playerIndex < 6; playerIndex++ )
            {
                if (tabPage2.Controls.ContainsKey(playerIndex + "playerMoneyLabel")) tabPage2.Controls[playerIndex + "playerMoneyLabel"].Dispose();
                if (tabPage2.Controls.ContainsKey(playerIndex + "playerMoneyAmountLabel")) tabPage2.Controls[playerIndex + "playerMoneyAmountLabel"].Dispose();
                if (tabPage2.Controls.ContainsKey(playerIndex + "playerNameLabel")) tabPage2.Controls[playerIndex + "playerNameLabel"].Dispose();
            }
            for (int playerIndex = 0; playerIndex < 6; playerIndex++)
            {
                for (int plantIndex = 0; plantIndex < 4; plantIndex++)
                {
                    if (tabPage2.Controls.ContainsKey(playerIndex + "-" + plantIndex + "plantOwnedPictureBox")) tabPage2.Controls[playerIndex + "-" + plantIndex + "plantOwnedPictureBox"].Dispose();
            }
            }

            // 350 is the column pitch, 105 the plant pitch (a 100 pixel box plus a 5 pixel gap),
            // and 200 the row pitch between players.
            int xOffset = 350;
            int width = 105;
            int playerHeightOffset = 200;

            // Layout is suspended while many controls are removed and added, then resumed once at
            // the end.
            this.tabPage2.SuspendLayout();
            // The resources are painted into the page's background picture, which the page's own
            // paint then shows, so a repaint does not wipe them.
            if (this.tabPage2.IsHandleCreated)
            {
                // The old bitmap is disposed before it is replaced. The new one starts blank at
                // the page's client size, so resources drawn by an earlier call do not show.
                this.tabPage2.BackgroundImage?.Dispose();
                this.tabPage2.BackgroundImage = new Bitmap(this.tabPage2.ClientSize.Width, this.tabPage2.ClientSize.Height);
            }
            for (int playerIndex = 0; playerIndex < game.Players.Count; playerIndex++)
            {
            
                this.playerMoneyLabel[playerIndex] = new System.Windows.Forms.Label();
                this.playerMoneyLabel[playerIndex].Name = playerIndex + "playerMoneyLabel";
                this.playerMoneyAmountLabel[playerIndex] = new System.Windows.Forms.Label();
                this.playerMoneyAmountLabel[playerIndex].Name = playerIndex + "playerMoneyAmountLabel";

                // Bounded by both the owned count and MaxPlantsPerPlayer, so plants past the
                // maximum are not shown and the 2-D array index never goes out of range.
                for (int plantIndex = 0; plantIndex < game.Players[playerIndex].PlantsOwned.Count && plantIndex < game.MaxPlantsPerPlayer; plantIndex++)
                {
                    this.plantOwnedPictureBox[playerIndex, plantIndex] = new System.Windows.Forms.PictureBox();
                    this.plantOwnedPictureBox[playerIndex, plantIndex].Name = playerIndex + "-" + plantIndex + "plantOwnedPictureBox";
                    ((System.ComponentModel.ISupportInitialize)(this.plantOwnedPictureBox[playerIndex, plantIndex])).BeginInit();

                    // Example: player 1, plant 2 is placed at (220, 230), that is 10 + 105 * 2
                    // across and 30 + 200 * 1 down.
                    this.plantOwnedPictureBox[playerIndex, plantIndex].Location = new System.Drawing.Point(10 + xOffset * (playerIndex / 3) + width * plantIndex, 30 + playerHeightOffset * (playerIndex % 3));
                    this.plantOwnedPictureBox[playerIndex, plantIndex].Size = new System.Drawing.Size(100, 100);
                    this.plantOwnedPictureBox[playerIndex, plantIndex].Image = game.Players[playerIndex].PlantsOwned[plantIndex].Image;

                    this.tabPage2.Controls.Add(this.plantOwnedPictureBox[playerIndex, plantIndex]);
                    ((System.ComponentModel.ISupportInitialize)(this.plantOwnedPictureBox[playerIndex, plantIndex])).EndInit();
                }

                this.playerNameLabel[playerIndex] = new System.Windows.Forms.Label();
                this.playerNameLabel[playerIndex].Location = new System.Drawing.Point(10 + xOffset * (playerIndex / 3), 5 + playerHeightOffset * (playerIndex % 3));
                this.playerNameLabel[playerIndex].Size = new System.Drawing.Size(xOffset, 20);
                this.playerNameLabel[playerIndex].Text = game.Players[playerIndex].Name;
                this.playerNameLabel[playerIndex].Name = playerIndex + "playerNameLabel";
                // The name label is drawn in the player's own color from Game.lookupColor.
                this.playerNameLabel[playerIndex].ForeColor = Game.lookupColor(game.Players[playerIndex].Color);
                this.playerNameLabel[playerIndex].Font = new System.Drawing.Font("Microsoft Sans Serif",
                            8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                            ((byte)(0)));

                // Within a player's block the name starts at X offset 10, the "Electros:" label at
                // 100 and the amount at 160, all on the same line.
                this.playerMoneyLabel[playerIndex].Location = new System.Drawing.Point(100 + xOffset * (playerIndex / 3), 5 + playerHeightOffset * (playerIndex % 3));
                this.playerMoneyLabel[playerIndex].Size = new System.Drawing.Size(65, 20);
                this.playerMoneyLabel[playerIndex].Text = "Electros:";
                this.playerMoneyLabel[playerIndex].Font = new System.Drawing.Font("Microsoft Sans Serif",
                            8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                            ((byte)(0)));

                this.playerMoneyAmountLabel[playerIndex].Location = new System.Drawing.Point(160 + xOffset * (playerIndex / 3), 5 + playerHeightOffset * (playerIndex % 3));
                this.playerMoneyAmountLabel[playerIndex].Size = new System.Drawing.Size(100, 20);
                this.playerMoneyAmountLabel[playerIndex].Text = game.Players[playerIndex].Money.ToString();

                this.tabPage2.Controls.Add(this.playerMoneyAmountLabel[playerIndex]);
                this.tabPage2.Controls.Add(this.playerMoneyLabel[playerIndex]);
                this.tabPage2.Controls.Add(this.playerNameLabel[playerIndex]);

                // Draw the player's resources. Before the page has a handle (the wizard runs inside
                // Form1's constructor) the page is not laid out and has no picture yet, so they are
                // skipped.
                if (!this.tabPage2.IsHandleCreated) continue;
                // Coal and uranium share this counter, so uranium continues on the same row right
                // after the last coal cube.
                int numResources = 0;
                Graphics graph = Graphics.FromImage(this.tabPage2.BackgroundImage);
                SolidBrush brush;

                // Coal
                for (int i = 0; i < game.Players[playerIndex].ResourcesOwned[Constants.ResourceType.Coal]; i++)
                {
                    brush = new SolidBrush(Color.SaddleBrown);
                    graph.FillRectangle(brush, 10 + xOffset * (playerIndex / 3) + numResources * (game.SizeOfCoal+5), 135 + playerHeightOffset * (playerIndex % 3), game.SizeOfCoal, game.SizeOfCoal);
                    brush.Dispose();
                    numResources++;
                }

                // Uranium
                for (int i = 0; i < game.Players[playerIndex].ResourcesOwned[Constants.ResourceType.Uranium]; i++)
                {
                    brush = new SolidBrush(Color.Red);
                    // Uranium uses the larger of the uranium and coal sizes as its pitch, applied
                    // to the shared counter. Example: with coal 10, uranium 12 and two coal owned,
                    // the first uranium is drawn 2 * (12 + 5) = 34 pixels in.
                    graph.FillEllipse(brush, 10 + xOffset * (playerIndex / 3) + numResources * ( (game.SizeOfUranium > game.SizeOfCoal ? game.SizeOfUranium : game.SizeOfCoal) +5), 135 + playerHeightOffset * (playerIndex % 3), game.SizeOfUranium, game.SizeOfUranium);
                    brush.Dispose();
                    numResources++;
                }

                // Oil and garbage share a second counter and a second row below coal and uranium.
                int oilGarbageOffset = 0;

                // The second row begins SizeOfCoal below the first row's 135, plus the 5 added
                // when drawing. Example: a coal size of 10 puts oil and garbage at Y 150 in the
                // player's block.
                int oilOffset = 135 + game.SizeOfCoal;
                // Oil
                for (int i = 0; i < game.Players[playerIndex].ResourcesOwned[Constants.ResourceType.Oil]; i++)
                {
                    brush = new SolidBrush(Color.Black);
                    graph.FillEllipse(brush, 10 + xOffset * (playerIndex / 3) + oilGarbageOffset * (game.SizeOfOil + 5), oilOffset + playerHeightOffset * (playerIndex % 3) + 5, game.SizeOfOil, game.SizeOfOil);
                    brush.Dispose();
                    oilGarbageOffset++;
                }

                // Garbage
                for (int i = 0; i < game.Players[playerIndex].ResourcesOwned[Constants.ResourceType.Garbage]; i++)
                {
                    brush = new SolidBrush(Color.Yellow);
                    // Garbage pitch is the larger of the garbage and oil sizes, counted on from
                    // where oil ended.
                    graph.FillRectangle(brush, 10 + xOffset * (playerIndex / 3) + oilGarbageOffset * ((game.SizeOfGarbage > game.SizeOfOil ? game.SizeOfGarbage:game.SizeOfOil)+5), oilOffset + playerHeightOffset * (playerIndex % 3) + 5, game.SizeOfGarbage, game.SizeOfGarbage);
                    brush.Dispose();
                    oilGarbageOffset++;
                }


                // One Graphics object is opened and disposed per player on the shared background
                // bitmap.
                graph.Dispose();
            }
            // Resuming with true applies the layout of all controls added above in one pass.
            this.tabPage2.ResumeLayout(true);
            this.tabPage2.PerformLayout();
        }

        /// <summary>
        /// Builds the controls with a fixed 800x600 starting layout that setMap later overrides.
        /// Both finish buttons start disabled, and pictureBox1 sits at Y 20 in the Map tab, the
        /// offset that MENU_HEIGHT cancels. The map mouse handler and the tab-change handler are
        /// not attached here but in customizationsToDesign.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newGameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.availablePowerPlantsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.playerSummaryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.incomePayoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.instructionsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.labelRegions = new System.Windows.Forms.Label();
            this.currentPlayerMoneyLabel = new System.Windows.Forms.Label();
            this.currentPlayerLabel = new System.Windows.Forms.Label();
            this.finishCitiesBtn = new System.Windows.Forms.Button();
            this.finishResourcesBtn = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.menuStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.helpToolStripMenuItem,
            this.toolStripMenuItem1});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(801, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newGameToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // newGameToolStripMenuItem
            // 
            this.newGameToolStripMenuItem.Name = "newGameToolStripMenuItem";
            this.newGameToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.newGameToolStripMenuItem.Text = "New Game";
            this.newGameToolStripMenuItem.Click += new System.EventHandler(this.newGameToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.availablePowerPlantsToolStripMenuItem,
            this.playerSummaryToolStripMenuItem,
            this.incomePayoutToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
            this.viewToolStripMenuItem.Text = "View";
            // 
            // availablePowerPlantsToolStripMenuItem
            // 
            this.availablePowerPlantsToolStripMenuItem.Name = "availablePowerPlantsToolStripMenuItem";
            this.availablePowerPlantsToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.availablePowerPlantsToolStripMenuItem.Text = "Available Power Plants";
            this.availablePowerPlantsToolStripMenuItem.Click += new System.EventHandler(this.availablePowerPlantsToolStripMenuItem_Click);
            // 
            // playerSummaryToolStripMenuItem
            // 
            this.playerSummaryToolStripMenuItem.Name = "playerSummaryToolStripMenuItem";
            this.playerSummaryToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.playerSummaryToolStripMenuItem.Text = "Player Summary";
            this.playerSummaryToolStripMenuItem.Click += new System.EventHandler(this.playerSummaryToolStripMenuItem_Click);
            // 
            // incomePayoutToolStripMenuItem
            // 
            this.incomePayoutToolStripMenuItem.Name = "incomePayoutToolStripMenuItem";
            this.incomePayoutToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.incomePayoutToolStripMenuItem.Text = "Income Payout";
            this.incomePayoutToolStripMenuItem.Click += new System.EventHandler(this.incomePayoutToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.instructionsToolStripMenuItem1,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // instructionsToolStripMenuItem1
            // 
            this.instructionsToolStripMenuItem1.Name = "instructionsToolStripMenuItem1";
            this.instructionsToolStripMenuItem1.Size = new System.Drawing.Size(152, 22);
            this.instructionsToolStripMenuItem1.Text = "Instructions";
            this.instructionsToolStripMenuItem1.Click += new System.EventHandler(this.instructionsToolStripMenuItem1_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(12, 20);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(0, 27);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(806, 647);
            this.tabControl1.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.labelRegions);
            this.tabPage1.Controls.Add(this.currentPlayerMoneyLabel);
            this.tabPage1.Controls.Add(this.currentPlayerLabel);
            this.tabPage1.Controls.Add(this.finishCitiesBtn);
            this.tabPage1.Controls.Add(this.finishResourcesBtn);
            this.tabPage1.Controls.Add(this.pictureBox1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(798, 621);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Map";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // labelRegions
            // 
            this.labelRegions.AutoSize = true;
            this.labelRegions.BackColor = System.Drawing.Color.Black;
            this.labelRegions.ForeColor = System.Drawing.Color.White;
            this.labelRegions.Location = new System.Drawing.Point(242, 52);
            this.labelRegions.Name = "labelRegions";
            this.labelRegions.Size = new System.Drawing.Size(95, 13);
            this.labelRegions.TabIndex = 7;
            this.labelRegions.Text = "Available Regions:";
            // 
            // currentPlayerMoneyLabel
            // 
            this.currentPlayerMoneyLabel.AutoSize = true;
            this.currentPlayerMoneyLabel.Location = new System.Drawing.Point(693, 4);
            this.currentPlayerMoneyLabel.Name = "currentPlayerMoneyLabel";
            this.currentPlayerMoneyLabel.Size = new System.Drawing.Size(0, 13);
            this.currentPlayerMoneyLabel.TabIndex = 6;
            // 
            // currentPlayerLabel
            // 
            this.currentPlayerLabel.AutoSize = true;
            this.currentPlayerLabel.Location = new System.Drawing.Point(8, 3);
            this.currentPlayerLabel.Name = "currentPlayerLabel";
            this.currentPlayerLabel.Size = new System.Drawing.Size(0, 13);
            this.currentPlayerLabel.TabIndex = 5;
            // 
            // finishCitiesBtn
            // 
            this.finishCitiesBtn.Enabled = false;
            this.finishCitiesBtn.Location = new System.Drawing.Point(577, 521);
            this.finishCitiesBtn.Name = "finishCitiesBtn";
            this.finishCitiesBtn.Size = new System.Drawing.Size(100, 40);
            this.finishCitiesBtn.TabIndex = 4;
            this.finishCitiesBtn.Text = "&Finish Buying Cities";
            this.finishCitiesBtn.UseVisualStyleBackColor = true;
            this.finishCitiesBtn.Click += new System.EventHandler(this.finishCitiesBtn_Click);
            // 
            // finishResourcesBtn
            // 
            this.finishResourcesBtn.Enabled = false;
            this.finishResourcesBtn.Location = new System.Drawing.Point(577, 567);
            this.finishResourcesBtn.Name = "finishResourcesBtn";
            this.finishResourcesBtn.Size = new System.Drawing.Size(100, 40);
            this.finishResourcesBtn.TabIndex = 3;
            this.finishResourcesBtn.Text = "&Finish Buying Resources";
            this.finishResourcesBtn.UseVisualStyleBackColor = true;
            this.finishResourcesBtn.Click += new System.EventHandler(this.finishResourcesBtn_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new System.Drawing.Point(0, 20);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(800, 600);
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.WaitOnLoad = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(798, 621);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Players";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(801, 668);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.Text = "Power Grid Game";
            this.TransparencyKey = System.Drawing.Color.AliceBlue;
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Must run after InitializeComponent, because it attaches handlers and bold fonts to
        /// controls that method creates.
        /// </summary>
        private void customizationsToDesign()
        {
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);            
        
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);

            currentPlayerLabel.Font = new System.Drawing.Font("Microsoft Sans Serif",
                            8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                            ((byte)(0)));

            currentPlayerMoneyLabel.Font = new System.Drawing.Font("Microsoft Sans Serif",
                            8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                            ((byte)(0)));
        }

        /// <summary>
        /// Each variant sets the form size through sizeForms, puts a new map image from the
        /// resources into pictureBox1, and moves the finish buttons and the region label to fit
        /// that map. The 800x600 variants and the 1024x768 variants differ only in these positions
        /// and the image.
        /// </summary>
        public void setMap()
        {
            switch (game.MapVariant)
            {
                case Constants.MapVariants.France800600:
                    sizeForms(800, 600);
                    pictureBox1.Image = global::PowerGrid.Properties.Resources.PowerGrid_France800_600;
                    finishCitiesBtn.Location = new System.Drawing.Point(577, 521);
                    finishResourcesBtn.Location = new System.Drawing.Point(577, 567);
                    labelRegions.Location = new System.Drawing.Point(203, 50);
                    break;
                case Constants.MapVariants.US800600:
                    sizeForms(800, 600);                    
                    pictureBox1.Image = global::PowerGrid.Properties.Resources.PowerGrid_US800_600;
                    finishCitiesBtn.Location = new System.Drawing.Point(675, 521);
                    finishResourcesBtn.Location = new System.Drawing.Point(675, 567);
                    labelRegions.Location = new System.Drawing.Point(203, 50);
                    break;
                case Constants.MapVariants.France1024768:
                    sizeForms(1024,768);
                    pictureBox1.Image = global::PowerGrid.Properties.Resources.PowerGrid_France1024_768;
                    finishCitiesBtn.Location = new System.Drawing.Point(738, 667);
                    finishResourcesBtn.Location = new System.Drawing.Point(738, 726);
                    labelRegions.Location = new System.Drawing.Point(260, 64);
                    break;
                case Constants.MapVariants.US1024768:
                    sizeForms(1024, 768);
                    pictureBox1.Image = global::PowerGrid.Properties.Resources.PowerGrid_US1024_768;
                    finishCitiesBtn.Location = new System.Drawing.Point(864, 667);
                    finishResourcesBtn.Location = new System.Drawing.Point(864, 726);
                    labelRegions.Location = new System.Drawing.Point(260, 64);
                    break;
                case Constants.MapVariants.Spain800600:
                    sizeForms(800, 600);
                    pictureBox1.Image = global::PowerGrid.Properties.Resources.PowerGrid_Spain800_600;
                    finishCitiesBtn.Location = new System.Drawing.Point(675, 521);
                    finishResourcesBtn.Location = new System.Drawing.Point(675, 567);
                    labelRegions.Location = new System.Drawing.Point(508, 50);
                    break;
                case Constants.MapVariants.Spain1024768:
                    sizeForms(1024, 768);
                    pictureBox1.Image = global::PowerGrid.Properties.Resources.PowerGrid_Spain1024_768;
                    finishCitiesBtn.Location = new System.Drawing.Point(764, 667);
                    finishResourcesBtn.Location = new System.Drawing.Point(764, 726);
                    labelRegions.Location = new System.Drawing.Point(650, 61);
                    break;
            }
            // Font scaling moves this label right where the font is wider than the designer's
            // (Mono puts it at x 808, off the 800 pixel map), so it is placed again here.
            currentPlayerMoneyLabel.Location = new System.Drawing.Point(693, 4);

            
            
            this.Invalidate();
        }

        /// <summary>
        /// Worked example: a 1024x768 map with the summary shown gives a form of 1231x863, a tab
        /// control of 1231x843, a Map tab of 1031x843 and a 1024x768 picture box. The summary strip
        /// widens only the form and the tab control.
        /// </summary>
        public void sizeForms(int width, int height)
        {
            int additionalSize = summaryViewEnabled ? 200 : 0;

            this.Size = new System.Drawing.Size(width + X_ADJUSTMENT + additionalSize, height + Y_ADJUSTMENT + MENU_HEIGHT);
            tabControl1.Size = new System.Drawing.Size(width + X_ADJUSTMENT + additionalSize, height + Y_ADJUSTMENT);
            tabPage1.Size = new System.Drawing.Size(width + X_ADJUSTMENT, height + Y_ADJUSTMENT);
            pictureBox1.Size = new System.Drawing.Size(width, height);
        }

        /// <summary>
        /// With no active player the labels keep their previous text, and only a repaint is
        /// requested.
        /// </summary>
        public void updateCurrentPlayer()
        {
            if ( game.ActivePlayer != null )
            {
                currentPlayerLabel.Text = "Current Player: " + game.ActivePlayer.Name;
                currentPlayerMoneyLabel.Text = "Electros: " + game.ActivePlayer.Money;
            }
            this.Invalidate();
        }

        /// <summary>
        /// Rebuilds the map image from scratch: clears the old bitmap, loads a fresh one through
        /// setMap, and paints each layer on top. Later layers cover earlier ones where they
        /// overlap, so region swatches paint over markers. redrawCompletely is passed only to
        /// updateSummaryScreen.
        /// </summary>
        public void placeMarkers(bool redrawCompletely)
        {
            Graphics graph = Graphics.FromImage(pictureBox1.Image);
            graph.Clear(pictureBox1.BackColor);
            graph.Dispose();
            // The old image is kept so it can be disposed after setMap has given the picture box a
            // new one. Disposing it earlier would leave the box pointing at a disposed image.
            Image replaced = pictureBox1.Image;
            setMap();
            replaced.Dispose();
            placeTurnOrderMarkers();
            placeResourceMarkers();
            placePurchasedCityMarkers();
            placeNumberOfCitiesMarkers();
            paintAvailRegions();
            updateCurrentPlayer();
            updateSummaryScreen(redrawCompletely);
            this.Invalidate();

        }
        
        /// <summary>
        /// Picks a slot in NumberOfCitiesLocations by city count, capped at 21, and splits the
        /// slot's height into one strip per player. Example: a 20 pixel slot and 4 players gives 5
        /// pixel strips at offsets 0, 5, 10 and 15. With 3 players the strips are 6 pixels tall and
        /// the bottom 2 pixels stay unpainted.
        /// </summary>
        private void placeNumberOfCitiesMarkers()
        {
            for (int playerIndex = 0; playerIndex < game.NumberOfPlayers; playerIndex++)
            {
                Graphics graph = Graphics.FromImage(pictureBox1.Image);
                SolidBrush brush = new SolidBrush(Game.lookupColor(game.Players[playerIndex].Color));
                // The cap means counts of 21 and above share the last slot, so the locations list
                // needs at least 22 entries.
                int realIndex = game.Players[playerIndex].NumOfCities > 21 ? 21 : game.Players[playerIndex].NumOfCities;
                graph.FillRectangle(brush, game.NumberOfCitiesLocations[realIndex].X, game.NumberOfCitiesLocations[realIndex].Y - MENU_HEIGHT + game.NumberOfCitiesLocations[realIndex].SizeY / game.NumberOfPlayers * playerIndex, game.NumberOfCitiesLocations[realIndex].SizeX, game.NumberOfCitiesLocations[realIndex].SizeY / game.NumberOfPlayers);
                brush.Dispose();
                graph.Dispose();
                this.Invalidate();
            }
        }

        /// <summary>
        /// Draws the player at index i of game.Players into TurnOrderLocations[i], so the order of
        /// the Players list decides which marker gets which color.
        /// </summary>
        private void placeTurnOrderMarkers()
        {
            for (int i = 0; i < game.NumberOfPlayers; i++)
            {
                Graphics graph = Graphics.FromImage(pictureBox1.Image);
                SolidBrush brush = new SolidBrush(Game.lookupColor(game.Players[i].Color));
                graph.FillEllipse(brush, game.TurnOrderLocations[i].X, game.TurnOrderLocations[i].Y - MENU_HEIGHT, game.TurnOrderLocations[i].SizeX, game.TurnOrderLocations[i].SizeY);
                brush.Dispose();
                graph.Dispose();
                this.Invalidate();
            }
        }

        /// <summary>
        /// Only populated markers are drawn: coal as a brown square, garbage as a yellow square,
        /// oil as a black circle and uranium as a red circle. These match the shapes and colors
        /// used on the Players tab.
        /// </summary>
        private void placeResourceMarkers()
        {
            foreach (ResourceMarker marker in game.ResourceMarkers)
            {
                // Skipping empty markers leaves the map background showing through an empty slot
                // after placeMarkers has loaded a fresh image.
                if (marker.Populated)
                {
                    Graphics graph = Graphics.FromImage(pictureBox1.Image);
                    SolidBrush brush;
                    switch (marker.Type)
                    {
                        case Constants.ResourceType.Coal:
                            brush = new SolidBrush(Color.SaddleBrown);
                            graph.FillRectangle(brush, marker.X, marker.Y - MENU_HEIGHT, marker.SizeX, marker.SizeY);
                            brush.Dispose();
                            break;
                        case Constants.ResourceType.Garbage:
                            brush = new SolidBrush(Color.Yellow);
                            graph.FillRectangle(brush, marker.X, marker.Y - MENU_HEIGHT, marker.SizeX, marker.SizeY);
                            brush.Dispose();
                            break;
                        case Constants.ResourceType.Oil:
                            brush = new SolidBrush(Color.Black);
                            graph.FillEllipse(brush, marker.X, marker.Y - MENU_HEIGHT, marker.SizeX, marker.SizeY);
                            brush.Dispose();
                            break;
                        case Constants.ResourceType.Uranium:
                            brush = new SolidBrush(Color.Red);
                            graph.FillEllipse(brush, marker.X, marker.Y - MENU_HEIGHT, marker.SizeX, marker.SizeY);
                            brush.Dispose();
                            break;
                    }
                    graph.Dispose();
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Each city has slots indexed from 0. Slot 0 is drawn top center, slot 1 bottom left and
        /// slot 2 bottom right, each half the city's size minus one pixel. Example: a 20x20 city at
        /// (100, 220) gets 9x9 squares at (105, 200), (100, 210) and (110, 210).
        /// </summary>
        public void placePurchasedCityMarkers()
        {
            foreach ( City city in game.Cities )
            {
                // GetLength(0) on this one-dimensional array is its length. Only indexes 0 to 2
                // have a case below, so any further slot is not painted.
                for ( int portion = 0; portion < city.PlayerSlots.GetLength(0); portion++ )
                {
                    if ( city.PlayerSlots[portion] != null )
                    {
                        Graphics graph = Graphics.FromImage(pictureBox1.Image);
                        SolidBrush brush = new SolidBrush(Game.lookupColor(city.PlayerSlots[portion].Color));
                        switch (portion)
                        {
                            case 0:
                                graph.FillRectangle(brush, city.X + city.SizeX/4, city.Y - MENU_HEIGHT, city.SizeX/2-1, city.SizeY/2-1);
                                break;
                            case 1:
                                graph.FillRectangle(brush, city.X, city.Y + city.SizeY/2 - MENU_HEIGHT, city.SizeX/2-1, city.SizeY/2-1);
                                break;
                            case 2:
                                graph.FillRectangle(brush, city.X + city.SizeX/2, city.Y + city.SizeY/2 - MENU_HEIGHT, city.SizeX/2-1, city.SizeY/2-1);
                                break;
                        }
                        brush.Dispose();
                        graph.Dispose();
                        this.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Fills the column to the right of the map with four lines per player: name, money, power
        /// capacity and whether the player owns the resources needed. It runs when the summary view
        /// is on or when redraw forces it.
        /// </summary>
        private void updateSummaryScreen(bool redraw)
        {
            if ( !summaryViewEnabled && !redraw )
                return;
            this.SuspendLayout();

            int height = 100;

            // New arrays are made on first use or on a forced redraw. Otherwise existing labels
            // are reused and only their text is updated.
            if ( summaryPlayerName == null || redraw )
            { 
                summaryPlayerName = new Label[game.Players.Count];
                summaryMoney = new Label[game.Players.Count];
                summaryCanPower = new Label[game.Players.Count];
                summaryResourcesOwned = new Label[game.Players.Count];
            }

            List<Player> playersSorted = new List<Player>();
            playersSorted.AddRange(game.Players);
            // Every pair of positions is compared and swapped when the earlier one has the smaller
            // Key. Over the full double pass this leaves the list in ascending Key order; players
            // with equal keys are never swapped.
            for ( int index = 0; index < playersSorted.Count; index++ )
            {
                for (int index2 = 0; index2 < playersSorted.Count; index2++ )
                {
                    if (playersSorted[index].Key < playersSorted[index2].Key)
                    {
                        Player tempPlayer = playersSorted[index];
                        playersSorted[index] = playersSorted[index2];
                        playersSorted[index2] = tempPlayer;
                    }
                }
            }

            // A forced redraw removes labels by the names given below for indexes 0 to 5. Together
            // with the new arrays above, this makes every label be created again.
            if ( redraw )
                for ( int i = 0; i < 6; i++ )
                {
                    tabPage1.Controls.RemoveByKey("SummaryPlayerName" + i);
                    tabPage1.Controls.RemoveByKey("SummaryMoney" + i);
                    tabPage1.Controls.RemoveByKey("SummaryCanPower" + i);
                    tabPage1.Controls.RemoveByKey("SummaryResourcesOwned" + i);
                }

            for ( int playerIndex = 0; playerIndex < playersSorted.Count; playerIndex++ )
            {
                // The name label's text and color are set only when the label is created, while
                // the money, capacity and resource lines are rewritten on every call.
                if (summaryPlayerName[playerIndex] == null)
                { 
                    summaryPlayerName[playerIndex] = new System.Windows.Forms.Label();
                    // Labels sit 20 pixels right of the map with 100 pixels per player and lines
                    // at 20, 40, 60 and 80. Example: on an 800 wide map the third player's lines
                    // are at X 820, from Y 220 to 280.
                    summaryPlayerName[playerIndex].Location = new System.Drawing.Point(pictureBox1.Size.Width + 20, 20 + playerIndex * height);
                    summaryPlayerName[playerIndex].Size = new System.Drawing.Size(200, 20);
                    summaryPlayerName[playerIndex].Name = "SummaryPlayerName" + playerIndex;
                    summaryPlayerName[playerIndex].Text = playersSorted[playerIndex].Name+":";
                    tabPage1.Controls.Add(summaryPlayerName[playerIndex]);
                    this.summaryPlayerName[playerIndex].Font = new System.Drawing.Font("Microsoft Sans Serif",
                            8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                            ((byte)(0)));
                    this.summaryPlayerName[playerIndex].ForeColor = Game.lookupColor(playersSorted[playerIndex].Color);
                }
            
                if (summaryMoney[playerIndex] == null)
                { 
                    summaryMoney[playerIndex] = new System.Windows.Forms.Label();
                    summaryMoney[playerIndex].Location = new System.Drawing.Point(pictureBox1.Size.Width + 20, 40 + playerIndex * height);
                    summaryMoney[playerIndex].Size = new System.Drawing.Size(200, 20);
                    summaryMoney[playerIndex].Name = "SummaryMoney" + playerIndex;
                    tabPage1.Controls.Add(summaryMoney[playerIndex]);
                }
                summaryMoney[playerIndex].Text = playersSorted[playerIndex].Money + " electros";

                if (summaryCanPower[playerIndex] == null)
                { 
                    summaryCanPower[playerIndex] = new System.Windows.Forms.Label();
                    summaryCanPower[playerIndex].Location = new System.Drawing.Point(pictureBox1.Size.Width + 20, 60 + playerIndex * height);
                    summaryCanPower[playerIndex].Size = new System.Drawing.Size(200, 20);
                    summaryCanPower[playerIndex].Name = "SummaryCanPower" + playerIndex;
                    tabPage1.Controls.Add(summaryCanPower[playerIndex]);
                }
                summaryCanPower[playerIndex].Text = "Plant powering capacity: " + playersSorted[playerIndex].PowerCapacity;

                if (summaryResourcesOwned[playerIndex] == null)
                { 
                    summaryResourcesOwned[playerIndex] = new System.Windows.Forms.Label();
                    summaryResourcesOwned[playerIndex].Location = new System.Drawing.Point(pictureBox1.Size.Width + 20, 80 + playerIndex * height);
                    summaryResourcesOwned[playerIndex].Size = new System.Drawing.Size(200, 20);
                    summaryResourcesOwned[playerIndex].Name = "SummaryResourcesOwned" + playerIndex;
                    tabPage1.Controls.Add(summaryResourcesOwned[playerIndex]);
                }
                // Shows one of two fixed texts, depending on the player's CanPowerAllPlants flag.
                summaryResourcesOwned[playerIndex].Text = playersSorted[playerIndex].CanPowerAllPlants ? "Owns resources needed" : "Does not own resources needed";
            }
            // Layout is resumed with true after all labels are added, then a repaint is requested.
            this.ResumeLayout(true);
            this.Invalidate();
        }
    }
}
