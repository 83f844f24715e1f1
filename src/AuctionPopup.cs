/*
 * Runs one power plant auction in a popup form, using the shared game in Form1.game. The active
 * player either picks a plant from the picture grid (an AI player also supplies its opening bid)
 * or, when it is not the first turn, passes and buys nothing. Bidding then rotates among players
 * who have neither passed nor bought a plant this round. The shared state is the players'
 * IsCurrentPlayer, HasPassed and HasPurchasedPlant flags: each handler clears the current bidder's
 * flag, asks determineNextBidder for the next one, and then either hands the turn on or calls
 * endAuction. After each human action, updateAIBid lets AI bidders respond.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace PowerGrid
{
    public class AuctionPopup : Form
    {
        /// <summary>
        /// The per-player control arrays are sized once from NumberOfPlayers when the form is
        /// built. Row i always belongs to Form1.game.Players[i], and every loop in the class relies
        /// on that pairing.
        /// </summary>
        Label[] nameLabel = new Label[Form1.game.NumberOfPlayers];
        Label[] maxBidLabel = new Label[Form1.game.NumberOfPlayers];
        Label[] maxBidAmount = new Label[Form1.game.NumberOfPlayers];
        Button[] passButton = new Button[Form1.game.NumberOfPlayers];
        TextBox[] bidAmount = new TextBox[Form1.game.NumberOfPlayers];
        Button[] increaseBidButton = new Button[Form1.game.NumberOfPlayers];
        /// <summary>
        /// Eight slots, one per card drawn by drawPlants, so the combined list of visible and
        /// auctioned plants must hold at most eight cards.
        /// </summary>
        PictureBox[] plantPictureBoxes = new PictureBox[8];
        /// <summary>
        /// Highest accepted bid so far, and 0 until the opening bid. endAuction finds the winner by
        /// comparing this number with the text shown in each row.
        /// </summary>
        int currentBid = 0;

        public AuctionPopup()
        {
            currentBid = 0;
            // Passes from an earlier auction must not carry over. HasPurchasedPlant is left
            // unchanged, so players who already bought this round stay out of the bidding.
            foreach (Player player in Form1.game.Players)
                player.HasPassed = false;
            CreatePopup();
            Show();
            BringToFront();
            Focus();
        }

        public void CreatePopup()
        {
            SuspendLayout();
            int boxSize = 100;
            int playerSize = 125;
            int minimumHeight = 200 + playerSize * 2;

            //  AuctionPopup
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            // The height is the larger of 100 px per player and 450 px (200 + 125 * 2). For
            // example, 4 players give 400, so 450 is used; 6 players give 600.
            ClientSize = new System.Drawing.Size(700, Form1.game.NumberOfPlayers * boxSize > minimumHeight ? Form1.game.NumberOfPlayers * boxSize : minimumHeight);
            drawPlants();            
            // passBtn
            passBtn = new System.Windows.Forms.Button();
            passBtn.Text = "&Pass";
            passBtn.Location = new System.Drawing.Point((150 + playerSize * 2), 375);
            passBtn.Size = new System.Drawing.Size(100, 25);
            passBtn.Name = "passBtn";
            passBtn.Click += new EventHandler(this.passBtn_Click);
            // Passing without buying is not allowed on the first turn, so this button starts
            // disabled then.
            passBtn.Enabled = !Form1.game.isFirstTurn;
            this.Controls.Add(passBtn);
            // currentBidLabel
            currentBidLabel = new System.Windows.Forms.Label();
            currentBidLabel.Location = new System.Drawing.Point(200, 25);
            currentBidLabel.Text = "Current Bid: " + currentBid;
            currentBidLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));          
            this.Controls.Add(currentBidLabel);
            
            // Initialize Array
            for (int i = 0; i < Form1.game.NumberOfPlayers; i++)
            {
                nameLabel[i] = new Label();
                maxBidLabel[i] = new Label();
                maxBidAmount[i] = new Label();
                passButton[i] = new Button();
                bidAmount[i] = new TextBox();
                increaseBidButton[i] = new Button();

                //nameLabel
                nameLabel[i].AutoSize = true;
                nameLabel[i].Location = new Point(10, (10 + boxSize * i));
                nameLabel[i].Size = new Size(35, 15);   
                nameLabel[i].Text = Form1.game.Players[i].Name;

                //maxBidLabel               
                maxBidLabel[i].AutoSize = true;
                maxBidLabel[i].Location = new Point(10, 30 + boxSize * i);
                maxBidLabel[i].Size = new Size(50, 15);
                maxBidLabel[i].Text = "Max Bid:";
                
                // maxBidAmount    
                maxBidAmount[i].AutoSize = true;
                maxBidAmount[i].Location = new Point(70, 30 + boxSize * i);
                maxBidAmount[i].Size = new Size(10, 15);
                // Players who already bought this round are shown as out from the start.
                maxBidAmount[i].Text = (Form1.game.Players[i].HasPurchasedPlant ? "Pass" : "0");
                // Enabled only changes how a Label looks, so only the current eligible bidder's
                // amount appears active.
                maxBidAmount[i].Enabled = Form1.game.Players[i].IsCurrentPlayer && !Form1.game.Players[i].HasPassed && !Form1.game.Players[i].HasPurchasedPlant;

                // passButton
                passButton[i].Location = new Point(40, 45 + boxSize * i);
                passButton[i].Size = new Size(75, 25);
                passButton[i].Text = "&Pass";
                passButton[i].UseVisualStyleBackColor = true;
                // Every row input starts disabled. The startAuction overloads and
                // UpdateEnabledPlayer enable them once a plant has been chosen.
                passButton[i].Enabled = false;
                passButton[i].Click += new EventHandler(this.pass_Click);

                // bidAmount
                bidAmount[i].Location = new Point(10, 75 + boxSize * i);
                bidAmount[i].Size = new Size(20, 20);
                bidAmount[i].KeyDown += new KeyEventHandler(this.textBox_KeyDown);
                bidAmount[i].Enabled = false;

                // increaseBidButton
                increaseBidButton[i].Location = new Point(40, 75 + boxSize * i);
                increaseBidButton[i].Size = new Size(75, 25);
                increaseBidButton[i].Text = "Increase Bid";
                increaseBidButton[i].UseVisualStyleBackColor = true;
                increaseBidButton[i].Enabled = false;
                increaseBidButton[i].Click += new EventHandler(this.bid_Click);

                this.Controls.Add(increaseBidButton[i]);
                this.Controls.Add(bidAmount[i]);
                this.Controls.Add(passButton[i]);
                this.Controls.Add(maxBidAmount[i]);
                this.Controls.Add(maxBidLabel[i]);
                this.Controls.Add(nameLabel[i]);
            }


            Name = "AuctionPopup";
            ControlBox = false;
            MaximizeBox = false;
            MinimizeBox = false;
            Text = Form1.game.ActivePlayer.Name + " - Auction Plant";
            ResumeLayout(false);
            PerformLayout();
        }

        private void drawPlants()
        {
            // Removes the first control keyed "redBox" before redrawing, so only one highlight
            // frame is on screen after each redraw.
            this.Controls.RemoveByKey("redBox");
            List<PowerPlantCard> plantList = new List<PowerPlantCard>();
            // The auctioned plant, when one is set, is added to the visible plants so that all of
            // them are drawn together in sorted order.
            plantList.AddRange(Form1.game.VisiblePlants);
            if (Form1.game.PowerPlantUpForAuction != null)
                plantList.Add(Form1.game.PowerPlantUpForAuction);
            plantList.Sort();
            int boxSize = 125;
            for (int i = 0; i < plantList.Count; i++)
            {
                this.Controls.RemoveByKey("PowerPlant" + i);
                plantPictureBoxes[i] = new PictureBox();
                plantPictureBoxes[i].Image = plantList[i].Image;
                // Four columns, 125 px apart. For example, i = 5 falls in column 1, row 1, at
                // (325, 200).
                plantPictureBoxes[i].Location = new Point(200 + (i % 4) * boxSize, 75 + (i / 4) * boxSize);
                plantPictureBoxes[i].Size = new Size(100, 100);
                // pictureBox_Click reads the single character after "PowerPlant" (10 characters)
                // from this name, so only indices 0 to 9 map back correctly.
                plantPictureBoxes[i].Name = "PowerPlant" + i;
                plantPictureBoxes[i].Click += new EventHandler(this.pictureBox_Click);
                this.Controls.Add(plantPictureBoxes[i]);

                // Cards are matched by MinimumBid, so the card whose minimum equals the auctioned
                // plant's minimum gets the frame.
                if (Form1.game.PowerPlantUpForAuction != null && plantList[i].MinimumBid == Form1.game.PowerPlantUpForAuction.MinimumBid)
                {
                    PictureBox pb = new PictureBox();
                    pb.Image = global::PowerGrid.Properties.Resources.redbox;
                    // The frame sits 10 px up and left of the card and is 20 px larger. SendToBack
                    // places it behind the card, so it shows only as a border.
                    pb.Location = new Point((190 + (i % 4) * boxSize), 65 + (i / 4) * boxSize);
                    pb.Size = new System.Drawing.Size(120, 120);
                    pb.Name = "redBox";
                    this.Controls.Add(pb);
                    pb.SendToBack();
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.ClientSize = new System.Drawing.Size(292, 273);
            this.ControlBox = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AuctionPopup";
            this.Text = "Auction Plant";
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        #endregion

        private Label currentBidLabel;
        /// <summary>
        /// passBtn also marks the phase: while it is in Controls, no plant has been chosen yet.
        /// Both startAuction overloads remove it, and pictureBox_Click checks for it.
        /// </summary>
        private Button passBtn;

        /// <summary>
        /// Opens bidding after an AI player has chosen the plant. It enables the current player's
        /// row, redraws the grid with the frame, and then records startingBid straight away through
        /// enterStartingBid.
        /// </summary>
        private void startAuction(int startingBid)
        {
            for (int i = 0; i < Form1.game.NumberOfPlayers; i++)
            {
                passButton[i].Enabled = Form1.game.Players[i].IsCurrentPlayer &&
                    !Form1.game.Players[i].HasPassed && !Form1.game.Players[i].HasPurchasedPlant;
                bidAmount[i].Enabled = Form1.game.Players[i].IsCurrentPlayer &&
                    !Form1.game.Players[i].HasPassed && !Form1.game.Players[i].HasPurchasedPlant;
                increaseBidButton[i].Enabled = Form1.game.Players[i].IsCurrentPlayer &&
                    !Form1.game.Players[i].HasPassed && !Form1.game.Players[i].HasPurchasedPlant;
            }
            this.Controls.RemoveByKey("passBtn");
            drawPlants();
            Invalidate();
            
                enterStartingBid(startingBid);
            
        }

        /// <summary>
        /// Opens bidding after a human has chosen the plant. The current player's box is prefilled
        /// with the minimum bid, and only the bid box and the Increase Bid button are enabled, so
        /// the opener must bid rather than pass.
        /// </summary>
        private void startAuction()
        {
            for (int i = 0; i < Form1.game.NumberOfPlayers; i++)
            {
                if (Form1.game.Players[i].IsCurrentPlayer)
                {
                    bidAmount[i].Text = Convert.ToString(Form1.game.PowerPlantUpForAuction.MinimumBid);
                }
                bidAmount[i].Enabled = Form1.game.Players[i].IsCurrentPlayer &&
                    !Form1.game.Players[i].HasPassed && !Form1.game.Players[i].HasPurchasedPlant;
                increaseBidButton[i].Enabled = Form1.game.Players[i].IsCurrentPlayer &&
                    !Form1.game.Players[i].HasPassed && !Form1.game.Players[i].HasPurchasedPlant;
            }
            this.Controls.RemoveByKey("passBtn");
            drawPlants();
            Invalidate();
            // Puts the cursor in the opener's bid box so the prefilled amount can be confirmed
            // with Enter.
            for (int i = 0; i < Form1.game.NumberOfPlayers; i++)
            {
                if (Form1.game.Players[i].IsCurrentPlayer)
                {
                    bidAmount[i].Focus();
                }
            }
        }

        /// <summary>
        /// The current bidder drops out for the rest of this auction. If one or no eligible player
        /// remains, endAuction settles the winner from the highest recorded bid.
        /// </summary>
        private void pass_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < Form1.game.NumberOfPlayers; i++)
            {
                if (Form1.game.Players[i].IsCurrentPlayer)
                {
                    bidAmount[i].Text = "";
                    maxBidAmount[i].Text = "Pass";
                    Form1.game.Players[i].IsCurrentPlayer = false;
                    Form1.game.Players[i].HasPassed = true;
                    int nextBidder = determineNextBidder(i);
                    if (nextBidder == -1)
                    {
                        endAuction();
                    }
                    else
                    {
                        Form1.game.Players[nextBidder].IsCurrentPlayer = true;
                        UpdateEnabledPlayer();
                        // Without this break, a next bidder with a higher index would be found as
                        // current later in the same loop and would be passed as well.
                        break;
                    }
                }
            }
            // Lets any AI bidders respond before control returns to the human.
            updateAIBid();
        }

        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Enter in a bid box works the same as clicking Increase Bid.
            if (e.KeyCode == Keys.Return)
                bid_Click(sender, e);
        }

        private void bid_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < Form1.game.NumberOfPlayers; i++)
            {
                if (Form1.game.Players[i].IsCurrentPlayer)
                {
                    try
                    {
                        // Non-numeric or overflowing input throws here and falls through to the
                        // catch, which shows the same invalid-bid message.
                        int bid = Convert.ToInt32(bidAmount[i].Text.Trim());
                        // A bid must be affordable, at least the plant's minimum, and above the
                        // current bid. For example, with minimum 13, current bid 15 and money 20,
                        // a bid of 15 is rejected and 16 is accepted.
                        if (Form1.game.Players[i].Money >= bid && bid >= Form1.game.PowerPlantUpForAuction.MinimumBid
                            && bid > currentBid)
                        {
                            currentBid = bid;
                            currentBidLabel.Text = "Current Bid: " + currentBid;
                            maxBidAmount[i].Text = bid.ToString();
                            bidAmount[i].Text = "";
                            // Unlike passing, bidding keeps the player in the rotation. HasPassed
                            // stays false, so the turn comes back to them after the others.
                            Form1.game.Players[i].IsCurrentPlayer = false;
                            int nextBidder = determineNextBidder(i);
                            if (nextBidder != -1)
                            {
                                Form1.game.Players[nextBidder].IsCurrentPlayer = true;
                                UpdateEnabledPlayer();
                            }
                            else
                                endAuction();
                            // Stops the scan so the newly set current bidder is not processed in
                            // the same click.
                            break;
                        }
                        else
                            MessageBox.Show("You have entered an invalid bid.");
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("You have entered an invalid bid.");
                    }
                }
            }
            updateAIBid();
        }

        /// <summary>
        /// Enables the row controls only for the current bidder, and only if that player is still
        /// eligible. Focus has no effect on disabled boxes, so the single enabled box ends up with
        /// the cursor. The main form is then refreshed.
        /// </summary>
        private void UpdateEnabledPlayer()
        {
            for (int i = 0; i < Form1.game.NumberOfPlayers; i++)
            {
                maxBidAmount[i].Enabled = Form1.game.Players[i].IsCurrentPlayer &&
                    !Form1.game.Players[i].HasPassed && !Form1.game.Players[i].HasPurchasedPlant;
                passButton[i].Enabled = Form1.game.Players[i].IsCurrentPlayer
                    && !Form1.game.Players[i].HasPassed && !Form1.game.Players[i].HasPurchasedPlant;
                bidAmount[i].Enabled = Form1.game.Players[i].IsCurrentPlayer
                    && !Form1.game.Players[i].HasPassed && !Form1.game.Players[i].HasPurchasedPlant;
                increaseBidButton[i].Enabled = Form1.game.Players[i].IsCurrentPlayer
                    && !Form1.game.Players[i].HasPassed && !Form1.game.Players[i].HasPurchasedPlant;
                bidAmount[i].Focus();
            }
            Game.mainForm.updateCurrentPlayer();
        }

        /// <summary>
        /// Starts the auction and gets the AI players bid.
        /// </summary>
        /// <param name="startingBid">The Bid that the player bid.</param>
        private void enterStartingBid(int startingBid)
        {
            for (int i = 0; i < Form1.game.NumberOfPlayers; i++)
            {
                if (Form1.game.Players[i].IsCurrentPlayer)
                {
                    try
                    {
                        // The AI's opening bid is accepted as given, without the money, minimum
                        // and increase checks that bid_Click applies.
                        currentBid = startingBid;
                        currentBidLabel.Text = "Current Bid: " + currentBid;
                        maxBidAmount[i].Text = startingBid.ToString();
                        bidAmount[i].Text = "";
                        Form1.game.Players[i].IsCurrentPlayer = false;
                        int nextBidder = determineNextBidder(i);
                        if (nextBidder != -1)
                        {
                            Form1.game.Players[nextBidder].IsCurrentPlayer = true;
                            UpdateEnabledPlayer();
                        }
                        else
                            endAuction();
                        break;
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("You have entered an invalid bid.");
                    }
                }
            }
            updateAIBid();
        }

        /// <summary>
        /// Plays AI turns in a loop while the game's active player is an AI. Each pass finds the
        /// current AI bidder, asks decideBid for a response to currentBid, and hands the turn on.
        /// The loop stops when determineNextBidder reports that the auction is over.
        /// </summary>
        private void updateAIBid()
        {
            bool finish = false;
            while (Form1.game.ActivePlayer is AIPlayer && !finish)
            {
                for (int i = 0; i < Form1.game.NumberOfPlayers; i++)
                {
                    if (Form1.game.Players[i].IsCurrentPlayer && Form1.game.Players[i] is AIPlayer)
                    {
                        int bid = ((AIPlayer)Form1.game.Players[i]).decideBid(currentBid);
                        // Any amount that is not above currentBid counts as a pass. For example,
                        // with currentBid 20, a decideBid result of 20 marks that AI as passed.
                        if (bid > currentBid)
                        {
                            currentBid = bid;
                            currentBidLabel.Text = "Current Bid: " + currentBid;
                            maxBidAmount[i].Text = bid.ToString();
                        }
                        else
                        {
                            maxBidAmount[i].Text = "Pass";
                            Form1.game.Players[i].HasPassed = true;
                        }
                        Form1.game.Players[i].IsCurrentPlayer = false;
                        int nextBidder = determineNextBidder(i);
                        if (nextBidder == -1)
                        {
                            finish = true;
                            endAuction();
                        }
                        else
                        {
                            Form1.game.Players[nextBidder].IsCurrentPlayer = true;
                            UpdateEnabledPlayer();
                        }
                        // Leaves the for loop so the new current bidder is handled in the next
                        // pass of the while loop.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the index of the next player after startingPoint, wrapping around, who has
        /// neither passed nor bought a plant. It returns -1 when one or no such player remains, and
        /// that ends the auction.
        /// </summary>
        private int determineNextBidder(int startingPoint)
        {
            int unfinished = 0;
            foreach (Player player in Form1.game.Players)
                if (!player.HasPassed && !player.HasPurchasedPlant)
                    unfinished++;
            // When a single eligible player is left, that player holds the top bid.
            if (unfinished <= 1)
                return -1;
            // For example, with 4 players, startingPoint 3 and player 0 passed, it checks 0 and
            // then returns 1 if player 1 is eligible. The starting index itself is never returned.
            int bidderIndex = ((startingPoint + 1) % Form1.game.NumberOfPlayers);
            while (bidderIndex != startingPoint)
            {
                if (!Form1.game.Players[bidderIndex].HasPassed && !Form1.game.Players[bidderIndex].HasPurchasedPlant)
                    return bidderIndex;
                bidderIndex = ((bidderIndex + 1) % Form1.game.NumberOfPlayers);
            }
            return -1;
        }

        /// <summary>
        /// Locks every row, then charges the first row whose shown bid equals currentBid. Rows that
        /// show "Pass" never match.
        /// </summary>
        private void endAuction()
        {
            for (int i = 0; i < Form1.game.NumberOfPlayers; i++)
            {
                maxBidAmount[i].Enabled = false;
                maxBidLabel[i].Enabled = false;
                increaseBidButton[i].Enabled = false;
                bidAmount[i].Enabled = false;
                passButton[i].Enabled = false;
            }
            for (int i = 0; i < Form1.game.NumberOfPlayers; i++)
            {
                // For example, with currentBid 17, the row showing "17" wins and is charged 17.
                if (maxBidAmount[i].Text.Equals("" + currentBid))
                {
                    MessageBox.Show(Form1.game.Players[i].Name + " has won the plant.", "Auction Complete");
                    Form1.game.Players[i].PlantsOwned.Add(Form1.game.PowerPlantUpForAuction);
                    Form1.game.Players[i].Money -= currentBid;
                    Form1.game.Players[i].HasPurchasedPlant = true;
                    // The popup is closed before control passes back to the game.
                    Dispose();
                    // A winner who now owns more than MaxPlantsPerPlayer plants goes to
                    // discardExtraPowerPlant. Otherwise the game's auction step is completed with
                    // true.
                    if (Form1.game.Players[i].PlantsOwned.Count > Form1.game.MaxPlantsPerPlayer)
                        Form1.game.Players[i].discardExtraPowerPlant();
                    else
                        Form1.game.completeSinglePlantAuction(true);
                    return;
                }
            }
        }

        
        #region Auction Start Action Listeners

        /// <summary>
        /// Acts only before bidding has started, while passBtn is still on the form, and only for a
        /// plant in AvailablePlants. The digit in the picture's name is used as the index into
        /// VisiblePlants.
        /// </summary>
        private void pictureBox_Click(object sender, EventArgs e)
        {
            int i = Convert.ToInt32(((PictureBox)sender).Name.Substring(10,1));
            int startingBid = 0;
            if (this.Controls.Contains(passBtn) && Form1.game.AvailablePlants.Contains(Form1.game.VisiblePlants[i]))
            {
                if (!(Form1.game.ActivePlayer is AIPlayer))
                {
                    // A human needs at least the plant's minimum bid to open the auction.
                    if (Form1.game.ActivePlayer.Money >= Form1.game.VisiblePlants[i].MinimumBid)
                    {
                        Form1.game.movePlantToBeAuctioned(Form1.game.VisiblePlants[i]);
                        startAuction();
                    }
                    else
                    {
                        MessageBox.Show("You do not have enough money to bid on that power plant.");
                    }
                }
                else
                {
                    // An AI active player supplies its own opening bid. No money check is made
                    // here.
                    startingBid = ((AIPlayer)Form1.game.ActivePlayer).getStartingBid(Form1.game.VisiblePlants[i]);
                    Form1.game.movePlantToBeAuctioned(Form1.game.VisiblePlants[i]);

                    startAuction(startingBid);
                }
            }
        }

        /// <summary>
        /// The active player buys nothing this round. Setting HasPurchasedPlant keeps them out of
        /// later bidding this round, and completeSinglePlantAuction is called with false, where
        /// endAuction passes true.
        /// </summary>
        private void passBtn_Click(object sender, EventArgs e)
        {
            Dispose();
            Form1.game.ActivePlayer.HasPurchasedPlant = true;
            Form1.game.completeSinglePlantAuction(false);
        }

        #endregion
    }
}
