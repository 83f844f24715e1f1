/*
 * Runs one power-plant auction round in a modeless window over the shared Form1.game state. A
 * constructor copies the visible plants, and startAuction then draws them, fills the player
 * panels, resets every player's pass flag and bid, and shows the form. Human bids and passes
 * arrive through the buttons, and each action picks the next bidder with determineNextBidder.
 * Computer turns run in updateAIBid until a human is up or no bidder is left, and endAuction then
 * hands the plant and the cost to the winner. The state these paths share is currentBid,
 * indexOfPlantForAuction, auctionComplete and each player's IsCurrentPlayer, HasPassed,
 * HasPurchasedPlant and CurrentPlantBid, and closing stays blocked until auctionComplete is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PowerGrid
{
    public class AuctionPlantPopup : Form
    {
        /// <summary>
        /// The eight plant boxes plant_0 to plant_7 sit in two rows of four. drawPlants and
        /// plantBox_Click find them by name, so the number after the underscore is the index into
        /// availPlants.
        /// </summary>
        private PictureBox plant_0;
        private PictureBox plant_1;
        private PictureBox plant_2;
        private PictureBox plant_3;
        private PictureBox plant_5;
        private PictureBox plant_6;
        private PictureBox plant_7;
        private PictureBox plant_4;
        private Label label1;
        private TextBox txtBidAmount;
        private Button btnBid;
        private Button btnPass;
        private Label lblStatus_0;
        private Label label12;
        private Label label13;
        /// <summary>
        /// grpPlayer_0 always shows the active player and has the bid text box and buttons instead
        /// of a bid label. grpPlayer_1 to grpPlayer_5 show the other players and are looked up by
        /// name, so each panel's suffix must match the lblBid_N, lblStatus_N and
        /// moneyAvailableLabelN inside it.
        /// </summary>
        private GroupBox grpPlayer_0;
        private GroupBox grpPlayer_1;
        private Label lblStatus_1;
        private Label label3;
        private Label label4;
        private Label lblBid_1;
        private GroupBox grpPlayer_2;
        private Label lblBid_2;
        private Label lblStatus_2;
        private Label label7;
        private Label label8;
        private GroupBox grpPlayer_3;
        private Label lblBid_3;
        private Label lblStatus_3;
        private Label label11;
        private Label label14;
        private GroupBox grpPlayer_5;
        private Label lblBid_5;
        private Label lblStatus_5;
        private Label label17;
        private Label label18;
        private GroupBox grpPlayer_4;
        private Label lblBid_4;
        private Label lblStatus_4;
        private Label label22;
        private Label label23;
        private Label currentPlantBidLabel;
        private Label lblCurrentBid;
        private RichTextBox txtRichPlayerActionLog;
        private Label moneyAvailableLabel0;
        private Label label2;
        private Label label5;
        private Label label6;
        private Label label9;
        private Label label15;
        private Label label10;
        private Label moneyAvailableLabel1;
        private Label moneyAvailableLabel2;
        private Label moneyAvailableLabel3;
        private Label moneyAvailableLabel5;
        private Label moneyAvailableLabel4;
        private Button continueBtn;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.plant_0 = new System.Windows.Forms.PictureBox();
            this.plant_1 = new System.Windows.Forms.PictureBox();
            this.plant_2 = new System.Windows.Forms.PictureBox();
            this.plant_3 = new System.Windows.Forms.PictureBox();
            this.plant_5 = new System.Windows.Forms.PictureBox();
            this.plant_6 = new System.Windows.Forms.PictureBox();
            this.plant_7 = new System.Windows.Forms.PictureBox();
            this.plant_4 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtBidAmount = new System.Windows.Forms.TextBox();
            this.btnBid = new System.Windows.Forms.Button();
            this.btnPass = new System.Windows.Forms.Button();
            this.lblStatus_0 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.grpPlayer_0 = new System.Windows.Forms.GroupBox();
            this.moneyAvailableLabel0 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.grpPlayer_1 = new System.Windows.Forms.GroupBox();
            this.moneyAvailableLabel1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblBid_1 = new System.Windows.Forms.Label();
            this.lblStatus_1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.grpPlayer_2 = new System.Windows.Forms.GroupBox();
            this.moneyAvailableLabel2 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblBid_2 = new System.Windows.Forms.Label();
            this.lblStatus_2 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.grpPlayer_3 = new System.Windows.Forms.GroupBox();
            this.moneyAvailableLabel3 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lblBid_3 = new System.Windows.Forms.Label();
            this.lblStatus_3 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.grpPlayer_5 = new System.Windows.Forms.GroupBox();
            this.moneyAvailableLabel5 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.lblBid_5 = new System.Windows.Forms.Label();
            this.lblStatus_5 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.grpPlayer_4 = new System.Windows.Forms.GroupBox();
            this.moneyAvailableLabel4 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.lblBid_4 = new System.Windows.Forms.Label();
            this.lblStatus_4 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.currentPlantBidLabel = new System.Windows.Forms.Label();
            this.lblCurrentBid = new System.Windows.Forms.Label();
            this.txtRichPlayerActionLog = new System.Windows.Forms.RichTextBox();
            this.continueBtn = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.plant_0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.plant_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.plant_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.plant_3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.plant_5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.plant_6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.plant_7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.plant_4)).BeginInit();
            this.grpPlayer_0.SuspendLayout();
            this.grpPlayer_1.SuspendLayout();
            this.grpPlayer_2.SuspendLayout();
            this.grpPlayer_3.SuspendLayout();
            this.grpPlayer_5.SuspendLayout();
            this.grpPlayer_4.SuspendLayout();
            this.SuspendLayout();
            this.plant_0.BackColor = System.Drawing.SystemColors.Control;
            this.plant_0.Location = new System.Drawing.Point(327, 26);
            this.plant_0.Name = "plant_0";
            this.plant_0.Size = new System.Drawing.Size(100, 100);
            this.plant_0.TabIndex = 0;
            this.plant_0.TabStop = false;
            this.plant_0.Click += new System.EventHandler(this.plantBox_Click);
            this.plant_1.Location = new System.Drawing.Point(453, 26);
            this.plant_1.Name = "plant_1";
            this.plant_1.Size = new System.Drawing.Size(100, 100);
            this.plant_1.TabIndex = 1;
            this.plant_1.TabStop = false;
            this.plant_1.Click += new System.EventHandler(this.plantBox_Click);
            this.plant_2.Location = new System.Drawing.Point(581, 26);
            this.plant_2.Name = "plant_2";
            this.plant_2.Size = new System.Drawing.Size(100, 100);
            this.plant_2.TabIndex = 2;
            this.plant_2.TabStop = false;
            this.plant_2.Click += new System.EventHandler(this.plantBox_Click);
            this.plant_3.Location = new System.Drawing.Point(712, 26);
            this.plant_3.Name = "plant_3";
            this.plant_3.Size = new System.Drawing.Size(100, 100);
            this.plant_3.TabIndex = 3;
            this.plant_3.TabStop = false;
            this.plant_3.Click += new System.EventHandler(this.plantBox_Click);
            this.plant_5.Location = new System.Drawing.Point(453, 151);
            this.plant_5.Name = "plant_5";
            this.plant_5.Size = new System.Drawing.Size(100, 100);
            this.plant_5.TabIndex = 4;
            this.plant_5.TabStop = false;
            this.plant_5.Click += new System.EventHandler(this.plantBox_Click);
            this.plant_6.Location = new System.Drawing.Point(581, 151);
            this.plant_6.Name = "plant_6";
            this.plant_6.Size = new System.Drawing.Size(100, 100);
            this.plant_6.TabIndex = 5;
            this.plant_6.TabStop = false;
            this.plant_6.Click += new System.EventHandler(this.plantBox_Click);
            this.plant_7.Location = new System.Drawing.Point(712, 151);
            this.plant_7.Name = "plant_7";
            this.plant_7.Size = new System.Drawing.Size(100, 100);
            this.plant_7.TabIndex = 6;
            this.plant_7.TabStop = false;
            this.plant_7.Click += new System.EventHandler(this.plantBox_Click);
            this.plant_4.Location = new System.Drawing.Point(327, 151);
            this.plant_4.Name = "plant_4";
            this.plant_4.Size = new System.Drawing.Size(100, 100);
            this.plant_4.TabIndex = 7;
            this.plant_4.TabStop = false;
            this.plant_4.Click += new System.EventHandler(this.plantBox_Click);
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(324, 274);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(107, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Player Action Log";
            this.txtBidAmount.Enabled = false;
            this.txtBidAmount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBidAmount.ForeColor = System.Drawing.Color.Black;
            this.txtBidAmount.Location = new System.Drawing.Point(86, 28);
            this.txtBidAmount.Name = "txtBidAmount";
            this.txtBidAmount.Size = new System.Drawing.Size(28, 20);
            this.txtBidAmount.TabIndex = 11;
            this.txtBidAmount.Text = "0";
            this.btnBid.Enabled = false;
            this.btnBid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBid.ForeColor = System.Drawing.Color.Black;
            this.btnBid.Location = new System.Drawing.Point(138, 25);
            this.btnBid.Name = "btnBid";
            this.btnBid.Size = new System.Drawing.Size(45, 23);
            this.btnBid.TabIndex = 12;
            this.btnBid.Text = "&Bid";
            this.btnBid.UseVisualStyleBackColor = true;
            this.btnBid.Click += new System.EventHandler(this.btnBid_Click);
            this.btnPass.Enabled = false;
            this.btnPass.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPass.ForeColor = System.Drawing.Color.Black;
            this.btnPass.Location = new System.Drawing.Point(189, 25);
            this.btnPass.Name = "btnPass";
            this.btnPass.Size = new System.Drawing.Size(45, 23);
            this.btnPass.TabIndex = 13;
            this.btnPass.Text = "&Pass";
            this.btnPass.UseVisualStyleBackColor = true;
            this.btnPass.Visible = false;
            this.btnPass.Click += new System.EventHandler(this.btnPass_Click);
            this.lblStatus_0.AutoSize = true;
            this.lblStatus_0.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus_0.ForeColor = System.Drawing.Color.Black;
            this.lblStatus_0.Location = new System.Drawing.Point(83, 87);
            this.lblStatus_0.Name = "lblStatus_0";
            this.lblStatus_0.Size = new System.Drawing.Size(50, 13);
            this.lblStatus_0.TabIndex = 14;
            this.lblStatus_0.Text = "Waiting";
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(16, 31);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(64, 13);
            this.label12.TabIndex = 25;
            this.label12.Text = "Bid Amount:";
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.ForeColor = System.Drawing.Color.Black;
            this.label13.Location = new System.Drawing.Point(17, 87);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(40, 13);
            this.label13.TabIndex = 26;
            this.label13.Text = "Status:";
            this.grpPlayer_0.Controls.Add(this.moneyAvailableLabel0);
            this.grpPlayer_0.Controls.Add(this.label2);
            this.grpPlayer_0.Controls.Add(this.txtBidAmount);
            this.grpPlayer_0.Controls.Add(this.btnBid);
            this.grpPlayer_0.Controls.Add(this.btnPass);
            this.grpPlayer_0.Controls.Add(this.lblStatus_0);
            this.grpPlayer_0.Controls.Add(this.label12);
            this.grpPlayer_0.Controls.Add(this.label13);
            this.grpPlayer_0.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpPlayer_0.Location = new System.Drawing.Point(12, 26);
            this.grpPlayer_0.Name = "grpPlayer_0";
            this.grpPlayer_0.Size = new System.Drawing.Size(250, 121);
            this.grpPlayer_0.TabIndex = 35;
            this.grpPlayer_0.TabStop = false;
            this.grpPlayer_0.Text = "Current Player";
            this.moneyAvailableLabel0.AutoSize = true;
            this.moneyAvailableLabel0.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.moneyAvailableLabel0.ForeColor = System.Drawing.Color.Black;
            this.moneyAvailableLabel0.Location = new System.Drawing.Point(117, 63);
            this.moneyAvailableLabel0.Name = "moneyAvailableLabel0";
            this.moneyAvailableLabel0.Size = new System.Drawing.Size(13, 13);
            this.moneyAvailableLabel0.TabIndex = 28;
            this.moneyAvailableLabel0.Text = "0";
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(17, 63);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(94, 13);
            this.label2.TabIndex = 27;
            this.label2.Text = "Electros Available:";
            this.grpPlayer_1.Controls.Add(this.moneyAvailableLabel1);
            this.grpPlayer_1.Controls.Add(this.label5);
            this.grpPlayer_1.Controls.Add(this.lblBid_1);
            this.grpPlayer_1.Controls.Add(this.lblStatus_1);
            this.grpPlayer_1.Controls.Add(this.label3);
            this.grpPlayer_1.Controls.Add(this.label4);
            this.grpPlayer_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpPlayer_1.Location = new System.Drawing.Point(12, 426);
            this.grpPlayer_1.Name = "grpPlayer_1";
            this.grpPlayer_1.Size = new System.Drawing.Size(145, 91);
            this.grpPlayer_1.TabIndex = 36;
            this.grpPlayer_1.TabStop = false;
            this.grpPlayer_1.Text = "Current Player";
            this.moneyAvailableLabel1.AutoSize = true;
            this.moneyAvailableLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.moneyAvailableLabel1.ForeColor = System.Drawing.Color.Black;
            this.moneyAvailableLabel1.Location = new System.Drawing.Point(111, 44);
            this.moneyAvailableLabel1.Name = "moneyAvailableLabel1";
            this.moneyAvailableLabel1.Size = new System.Drawing.Size(13, 13);
            this.moneyAvailableLabel1.TabIndex = 29;
            this.moneyAvailableLabel1.Text = "0";
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(17, 44);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(94, 13);
            this.label5.TabIndex = 28;
            this.label5.Text = "Electros Available:";
            this.lblBid_1.AutoSize = true;
            this.lblBid_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBid_1.ForeColor = System.Drawing.Color.Black;
            this.lblBid_1.Location = new System.Drawing.Point(86, 30);
            this.lblBid_1.Name = "lblBid_1";
            this.lblBid_1.Size = new System.Drawing.Size(13, 13);
            this.lblBid_1.TabIndex = 27;
            this.lblBid_1.Text = "0";
            this.lblStatus_1.AutoSize = true;
            this.lblStatus_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus_1.ForeColor = System.Drawing.Color.Black;
            this.lblStatus_1.Location = new System.Drawing.Point(64, 69);
            this.lblStatus_1.Name = "lblStatus_1";
            this.lblStatus_1.Size = new System.Drawing.Size(50, 13);
            this.lblStatus_1.TabIndex = 14;
            this.lblStatus_1.Text = "Waiting";
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(16, 31);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 13);
            this.label3.TabIndex = 25;
            this.label3.Text = "Bid Amount:";
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(16, 69);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(40, 13);
            this.label4.TabIndex = 26;
            this.label4.Text = "Status:";
            this.grpPlayer_2.Controls.Add(this.moneyAvailableLabel2);
            this.grpPlayer_2.Controls.Add(this.label6);
            this.grpPlayer_2.Controls.Add(this.lblBid_2);
            this.grpPlayer_2.Controls.Add(this.lblStatus_2);
            this.grpPlayer_2.Controls.Add(this.label7);
            this.grpPlayer_2.Controls.Add(this.label8);
            this.grpPlayer_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpPlayer_2.Location = new System.Drawing.Point(178, 426);
            this.grpPlayer_2.Name = "grpPlayer_2";
            this.grpPlayer_2.Size = new System.Drawing.Size(145, 91);
            this.grpPlayer_2.TabIndex = 37;
            this.grpPlayer_2.TabStop = false;
            this.grpPlayer_2.Text = "Current Player";
            this.moneyAvailableLabel2.AutoSize = true;
            this.moneyAvailableLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.moneyAvailableLabel2.ForeColor = System.Drawing.Color.Black;
            this.moneyAvailableLabel2.Location = new System.Drawing.Point(110, 44);
            this.moneyAvailableLabel2.Name = "moneyAvailableLabel2";
            this.moneyAvailableLabel2.Size = new System.Drawing.Size(13, 13);
            this.moneyAvailableLabel2.TabIndex = 42;
            this.moneyAvailableLabel2.Text = "0";
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(16, 44);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(94, 13);
            this.label6.TabIndex = 29;
            this.label6.Text = "Electros Available:";
            this.lblBid_2.AutoSize = true;
            this.lblBid_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBid_2.ForeColor = System.Drawing.Color.Black;
            this.lblBid_2.Location = new System.Drawing.Point(86, 30);
            this.lblBid_2.Name = "lblBid_2";
            this.lblBid_2.Size = new System.Drawing.Size(13, 13);
            this.lblBid_2.TabIndex = 27;
            this.lblBid_2.Text = "0";
            this.lblStatus_2.AutoSize = true;
            this.lblStatus_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus_2.ForeColor = System.Drawing.Color.Black;
            this.lblStatus_2.Location = new System.Drawing.Point(62, 69);
            this.lblStatus_2.Name = "lblStatus_2";
            this.lblStatus_2.Size = new System.Drawing.Size(50, 13);
            this.lblStatus_2.TabIndex = 14;
            this.lblStatus_2.Text = "Waiting";
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(16, 31);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(64, 13);
            this.label7.TabIndex = 25;
            this.label7.Text = "Bid Amount:";
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(16, 69);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(40, 13);
            this.label8.TabIndex = 26;
            this.label8.Text = "Status:";
            this.grpPlayer_3.Controls.Add(this.moneyAvailableLabel3);
            this.grpPlayer_3.Controls.Add(this.label9);
            this.grpPlayer_3.Controls.Add(this.lblBid_3);
            this.grpPlayer_3.Controls.Add(this.lblStatus_3);
            this.grpPlayer_3.Controls.Add(this.label11);
            this.grpPlayer_3.Controls.Add(this.label14);
            this.grpPlayer_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpPlayer_3.Location = new System.Drawing.Point(345, 426);
            this.grpPlayer_3.Name = "grpPlayer_3";
            this.grpPlayer_3.Size = new System.Drawing.Size(145, 91);
            this.grpPlayer_3.TabIndex = 38;
            this.grpPlayer_3.TabStop = false;
            this.grpPlayer_3.Text = "Current Player";
            this.moneyAvailableLabel3.AutoSize = true;
            this.moneyAvailableLabel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.moneyAvailableLabel3.ForeColor = System.Drawing.Color.Black;
            this.moneyAvailableLabel3.Location = new System.Drawing.Point(110, 44);
            this.moneyAvailableLabel3.Name = "moneyAvailableLabel3";
            this.moneyAvailableLabel3.Size = new System.Drawing.Size(13, 13);
            this.moneyAvailableLabel3.TabIndex = 42;
            this.moneyAvailableLabel3.Text = "0";
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(16, 43);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(94, 13);
            this.label9.TabIndex = 42;
            this.label9.Text = "Electros Available:";
            this.lblBid_3.AutoSize = true;
            this.lblBid_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBid_3.ForeColor = System.Drawing.Color.Black;
            this.lblBid_3.Location = new System.Drawing.Point(86, 30);
            this.lblBid_3.Name = "lblBid_3";
            this.lblBid_3.Size = new System.Drawing.Size(13, 13);
            this.lblBid_3.TabIndex = 27;
            this.lblBid_3.Text = "0";
            this.lblStatus_3.AutoSize = true;
            this.lblStatus_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus_3.ForeColor = System.Drawing.Color.Black;
            this.lblStatus_3.Location = new System.Drawing.Point(62, 69);
            this.lblStatus_3.Name = "lblStatus_3";
            this.lblStatus_3.Size = new System.Drawing.Size(50, 13);
            this.lblStatus_3.TabIndex = 14;
            this.lblStatus_3.Text = "Waiting";
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.ForeColor = System.Drawing.Color.Black;
            this.label11.Location = new System.Drawing.Point(16, 31);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(64, 13);
            this.label11.TabIndex = 25;
            this.label11.Text = "Bid Amount:";
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.ForeColor = System.Drawing.Color.Black;
            this.label14.Location = new System.Drawing.Point(16, 69);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(40, 13);
            this.label14.TabIndex = 26;
            this.label14.Text = "Status:";
            this.grpPlayer_5.Controls.Add(this.moneyAvailableLabel5);
            this.grpPlayer_5.Controls.Add(this.label15);
            this.grpPlayer_5.Controls.Add(this.lblBid_5);
            this.grpPlayer_5.Controls.Add(this.lblStatus_5);
            this.grpPlayer_5.Controls.Add(this.label17);
            this.grpPlayer_5.Controls.Add(this.label18);
            this.grpPlayer_5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpPlayer_5.Location = new System.Drawing.Point(680, 426);
            this.grpPlayer_5.Name = "grpPlayer_5";
            this.grpPlayer_5.Size = new System.Drawing.Size(145, 91);
            this.grpPlayer_5.TabIndex = 38;
            this.grpPlayer_5.TabStop = false;
            this.grpPlayer_5.Text = "Current Player";
            this.moneyAvailableLabel5.AutoSize = true;
            this.moneyAvailableLabel5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.moneyAvailableLabel5.ForeColor = System.Drawing.Color.Black;
            this.moneyAvailableLabel5.Location = new System.Drawing.Point(110, 44);
            this.moneyAvailableLabel5.Name = "moneyAvailableLabel5";
            this.moneyAvailableLabel5.Size = new System.Drawing.Size(13, 13);
            this.moneyAvailableLabel5.TabIndex = 42;
            this.moneyAvailableLabel5.Text = "0";
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.ForeColor = System.Drawing.Color.Black;
            this.label15.Location = new System.Drawing.Point(16, 43);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(94, 13);
            this.label15.TabIndex = 44;
            this.label15.Text = "Electros Available:";
            this.lblBid_5.AutoSize = true;
            this.lblBid_5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBid_5.ForeColor = System.Drawing.Color.Black;
            this.lblBid_5.Location = new System.Drawing.Point(86, 30);
            this.lblBid_5.Name = "lblBid_5";
            this.lblBid_5.Size = new System.Drawing.Size(13, 13);
            this.lblBid_5.TabIndex = 27;
            this.lblBid_5.Text = "0";
            this.lblStatus_5.AutoSize = true;
            this.lblStatus_5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus_5.ForeColor = System.Drawing.Color.Black;
            this.lblStatus_5.Location = new System.Drawing.Point(62, 69);
            this.lblStatus_5.Name = "lblStatus_5";
            this.lblStatus_5.Size = new System.Drawing.Size(50, 13);
            this.lblStatus_5.TabIndex = 14;
            this.lblStatus_5.Text = "Waiting";
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.ForeColor = System.Drawing.Color.Black;
            this.label17.Location = new System.Drawing.Point(16, 31);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(64, 13);
            this.label17.TabIndex = 25;
            this.label17.Text = "Bid Amount:";
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.ForeColor = System.Drawing.Color.Black;
            this.label18.Location = new System.Drawing.Point(16, 69);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(40, 13);
            this.label18.TabIndex = 26;
            this.label18.Text = "Status:";
            this.grpPlayer_4.Controls.Add(this.moneyAvailableLabel4);
            this.grpPlayer_4.Controls.Add(this.label10);
            this.grpPlayer_4.Controls.Add(this.lblBid_4);
            this.grpPlayer_4.Controls.Add(this.lblStatus_4);
            this.grpPlayer_4.Controls.Add(this.label22);
            this.grpPlayer_4.Controls.Add(this.label23);
            this.grpPlayer_4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpPlayer_4.Location = new System.Drawing.Point(513, 426);
            this.grpPlayer_4.Name = "grpPlayer_4";
            this.grpPlayer_4.Size = new System.Drawing.Size(145, 91);
            this.grpPlayer_4.TabIndex = 38;
            this.grpPlayer_4.TabStop = false;
            this.grpPlayer_4.Text = "Current Player";
            this.moneyAvailableLabel4.AutoSize = true;
            this.moneyAvailableLabel4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.moneyAvailableLabel4.ForeColor = System.Drawing.Color.Black;
            this.moneyAvailableLabel4.Location = new System.Drawing.Point(110, 44);
            this.moneyAvailableLabel4.Name = "moneyAvailableLabel4";
            this.moneyAvailableLabel4.Size = new System.Drawing.Size(13, 13);
            this.moneyAvailableLabel4.TabIndex = 42;
            this.moneyAvailableLabel4.Text = "0";
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(16, 44);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(94, 13);
            this.label10.TabIndex = 43;
            this.label10.Text = "Electros Available:";
            this.lblBid_4.AutoSize = true;
            this.lblBid_4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBid_4.ForeColor = System.Drawing.Color.Black;
            this.lblBid_4.Location = new System.Drawing.Point(86, 30);
            this.lblBid_4.Name = "lblBid_4";
            this.lblBid_4.Size = new System.Drawing.Size(13, 13);
            this.lblBid_4.TabIndex = 27;
            this.lblBid_4.Text = "0";
            this.lblStatus_4.AutoSize = true;
            this.lblStatus_4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus_4.ForeColor = System.Drawing.Color.Black;
            this.lblStatus_4.Location = new System.Drawing.Point(62, 69);
            this.lblStatus_4.Name = "lblStatus_4";
            this.lblStatus_4.Size = new System.Drawing.Size(50, 13);
            this.lblStatus_4.TabIndex = 14;
            this.lblStatus_4.Text = "Waiting";
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.ForeColor = System.Drawing.Color.Black;
            this.label22.Location = new System.Drawing.Point(16, 31);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(64, 13);
            this.label22.TabIndex = 25;
            this.label22.Text = "Bid Amount:";
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.ForeColor = System.Drawing.Color.Black;
            this.label23.Location = new System.Drawing.Point(16, 69);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(40, 13);
            this.label23.TabIndex = 26;
            this.label23.Text = "Status:";
            this.currentPlantBidLabel.AutoSize = true;
            this.currentPlantBidLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.currentPlantBidLabel.Location = new System.Drawing.Point(9, 167);
            this.currentPlantBidLabel.Name = "currentPlantBidLabel";
            this.currentPlantBidLabel.Size = new System.Drawing.Size(107, 13);
            this.currentPlantBidLabel.TabIndex = 39;
            this.currentPlantBidLabel.Text = "Current Plant Bid:";
            this.lblCurrentBid.AutoSize = true;
            this.lblCurrentBid.Location = new System.Drawing.Point(123, 167);
            this.lblCurrentBid.Name = "lblCurrentBid";
            this.lblCurrentBid.Size = new System.Drawing.Size(13, 13);
            this.lblCurrentBid.TabIndex = 40;
            this.lblCurrentBid.Text = "0";
            this.txtRichPlayerActionLog.BackColor = System.Drawing.SystemColors.Control;
            this.txtRichPlayerActionLog.Location = new System.Drawing.Point(327, 290);
            this.txtRichPlayerActionLog.Name = "txtRichPlayerActionLog";
            this.txtRichPlayerActionLog.ReadOnly = true;
            this.txtRichPlayerActionLog.Size = new System.Drawing.Size(485, 100);
            this.txtRichPlayerActionLog.TabIndex = 41;
            this.txtRichPlayerActionLog.Text = "";
            this.continueBtn.Enabled = false;
            this.continueBtn.Location = new System.Drawing.Point(12, 228);
            this.continueBtn.Name = "continueBtn";
            this.continueBtn.Size = new System.Drawing.Size(110, 23);
            this.continueBtn.TabIndex = 42;
            this.continueBtn.Text = "&Continue Game";
            this.continueBtn.UseVisualStyleBackColor = true;
            this.continueBtn.Click += new System.EventHandler(this.continueBtn_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(837, 538);
            this.ControlBox = false;
            this.Controls.Add(this.continueBtn);
            this.Controls.Add(this.txtRichPlayerActionLog);
            this.Controls.Add(this.lblCurrentBid);
            this.Controls.Add(this.currentPlantBidLabel);
            this.Controls.Add(this.grpPlayer_3);
            this.Controls.Add(this.grpPlayer_5);
            this.Controls.Add(this.grpPlayer_4);
            this.Controls.Add(this.grpPlayer_2);
            this.Controls.Add(this.grpPlayer_1);
            this.Controls.Add(this.grpPlayer_0);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.plant_4);
            this.Controls.Add(this.plant_7);
            this.Controls.Add(this.plant_6);
            this.Controls.Add(this.plant_5);
            this.Controls.Add(this.plant_3);
            this.Controls.Add(this.plant_2);
            this.Controls.Add(this.plant_1);
            this.Controls.Add(this.plant_0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AuctionPlantPopup";
            this.Text = "Auction Plant";
            this.Load += new System.EventHandler(this.AuctionPlantPopup_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AuctionPlantPopup_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.plant_0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.plant_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.plant_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.plant_3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.plant_5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.plant_6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.plant_7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.plant_4)).EndInit();
            this.grpPlayer_0.ResumeLayout(false);
            this.grpPlayer_0.PerformLayout();
            this.grpPlayer_1.ResumeLayout(false);
            this.grpPlayer_1.PerformLayout();
            this.grpPlayer_2.ResumeLayout(false);
            this.grpPlayer_2.PerformLayout();
            this.grpPlayer_3.ResumeLayout(false);
            this.grpPlayer_3.PerformLayout();
            this.grpPlayer_5.ResumeLayout(false);
            this.grpPlayer_5.PerformLayout();
            this.grpPlayer_4.ResumeLayout(false);
            this.grpPlayer_4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Stays null because InitializeComponent creates no components, so Dispose only calls the
        /// base.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// A copy of the game's visible plants, sorted, plus the plant up for auction if it is not
        /// already in the list. Positions line up with the plant_N boxes.
        /// </summary>
        private List<PowerPlantCard> availPlants;
        /// <summary>
        /// The index into availPlants of the plant being bid on. A negative value means none is
        /// chosen yet, and btnBid_Click refuses to bid then.
        /// </summary>
        private int indexOfPlantForAuction;
        /// <summary>
        /// The highest bid so far. A new bid must exceed it, and endAuction finds the winner by
        /// matching it against CurrentPlantBid.
        /// </summary>
        private int currentBid;
        /// <summary>
        /// Set by endAuction or by a forfeit in btnPass_Click. FormClosing lets the window close
        /// only once it is true.
        /// </summary>
        private bool auctionComplete;

        public AuctionPlantPopup()
        {
            InitializeComponent();
            availPlants = new List<PowerPlantCard>(Form1.game.VisiblePlants);
            indexOfPlantForAuction = -1;
            currentBid = 0;
            auctionComplete = false;

            // A start bid of -1 logs nothing and leaves the turn with the active player, who must
            // first click a plant.
            startAuction(-1);
        }

        /// <summary>
        /// Opens an auction that already has a starting bid. startAuction then finds the plant
        /// whose MinimumBid equals that bid and passes the turn on.
        /// </summary>
        public AuctionPlantPopup(int startingBid)
        {
            InitializeComponent();
            availPlants = new List<PowerPlantCard>(Form1.game.VisiblePlants);
            currentBid = startingBid;
            lblCurrentBid.Text = startingBid.ToString();
            auctionComplete = false;
            startAuction(startingBid);
        }

        /// <summary>
        /// Redraws the plant row. The old highlight is removed first so that only one control named
        /// "redBox" exists. The plant in auction is found by MinimumBid, not by reference, and gets
        /// a red frame 10 px larger on each side, sent to the back so the plant image covers its
        /// middle.
        /// </summary>
        private void drawPlants()
        {
            this.Controls.RemoveByKey("redBox");

            //if the active player is in auction with a plant not in availPlants then add it
            if ((Form1.game.PowerPlantUpForAuction != null) && (!availPlants.Contains(Form1.game.PowerPlantUpForAuction)))
                availPlants.Add(Form1.game.PowerPlantUpForAuction);        
            // The sort orders the list by PowerPlantCard's own comparison. It must come before the
            // images are assigned so that the box order matches the list order.
            availPlants.Sort();

            //draw
            for (int i = 0; i < availPlants.Count; i++)
            {
                PictureBox p = (PictureBox)this.Controls["plant_" + i];
                p.Image = availPlants[i].Image;

                if ((Form1.game.PowerPlantUpForAuction != null) &&
                    (availPlants[i].MinimumBid == Form1.game.PowerPlantUpForAuction.MinimumBid))
                {
                    PictureBox b = new PictureBox();
                    b.Image = global::PowerGrid.Properties.Resources.redbox;
                    b.Location = new Point(p.Location.X - 10, p.Location.Y - 10);
                    b.Size = new Size(p.Size.Width + 20, p.Size.Height + 20);
                    b.Name = "redBox";

                    this.Controls.Add(b);
                    b.SendToBack();

                    indexOfPlantForAuction = i;
                }
            }
        }

        /// <summary>
        /// Loads the active player into grpPlayer_0. Bidding controls are enabled only while that
        /// player has neither passed nor bought a plant. A computer player then has the buttons
        /// hidden again and gets a plain background, while a human gets a sky-blue one.
        /// </summary>
        private void assignCurrentPlayerData()
        {
            Player p = Form1.game.ActivePlayer;
            grpPlayer_0.Text = p.Name;
            grpPlayer_0.Tag = p;
            grpPlayer_0.ForeColor = Game.lookupColor(p.Color);
            txtBidAmount.Text = currentBid.ToString();
            moneyAvailableLabel0.Text = p.Money.ToString();

            if (!p.HasPassed && !p.HasPurchasedPlant)
            {
                btnBid.Visible = true;
                btnPass.Visible = true;
                btnBid.Enabled = true;
                btnPass.Enabled = true;
                txtBidAmount.Enabled = true;
            }

            //move control to AI if needed
            if (p is AIPlayer)
            {
                btnBid.Visible = false;
                btnPass.Visible = false;
                txtBidAmount.Enabled = false;
                grpPlayer_0.BackColor = SystemColors.Control;
            }
            else
            {
                grpPlayer_0.BackColor = Color.SkyBlue;
            }

            //turn the pass button off if no one has bid on the plant yet and it is the first round
            if (Form1.game.PowerPlantUpForAuction == null && Form1.game.isFirstTurn)
            {
                btnPass.Visible = false;
            }

            this.Invalidate();
        }

        /// <summary>
        /// Fills panels 1 and up with the other players in Players order, with the active player
        /// left out. For example, with four players and seat 2 active, seats 0, 1 and 3 fill panels
        /// 1 to 3, and the second loop hides panels 4 and 5.
        /// </summary>
        private void assignOtherPlayerData()
        {
            List<Player> origList = Form1.game.Players;
            List<Player> otherPlayers = new List<Player>(origList);
            otherPlayers.Remove(Form1.game.ActivePlayer);

            for (int i = 0; i < otherPlayers.Count; i++)
            {
                GroupBox g = (GroupBox)this.Controls["grpPlayer_" + (i + 1)];
                Player p = otherPlayers[i];

                g.Text = p.Name;
                g.Tag = p;
                g.ForeColor = Game.lookupColor(p.Color);

                Label statusLabel = (Label)g.Controls["lblStatus_" + (i + 1)];
                Label bidLabel = (Label)g.Controls["lblBid_" + (i + 1)];

                Label moneyLabel = (Label)g.Controls["moneyAvailableLabel" + (i + 1)];
                moneyLabel.Text = p.Money.ToString();

                // A passed player's bid shows as 0. A buyer keeps the last bid shown, and a bidder
                // shows CurrentPlantBid.
                if (p.HasPassed)
                {
                    statusLabel.Text = "Passed";
                    statusLabel.ForeColor = Color.Black;
                    bidLabel.Text = "0";
                }
                else if (p.HasPurchasedPlant)
                {
                    statusLabel.Text = "Purchased";
                    statusLabel.ForeColor = Color.Green;
                }
                else
                {
                    statusLabel.Text = "Bidding";
                    bidLabel.Text = p.CurrentPlantBid.ToString();
                }
            }

            //turn off unassigned groupboxes
            for (int i = origList.Count; i < 6; i++)
            {
                GroupBox g = (GroupBox)this.Controls["grpPlayer_" + i];
                g.Visible = false;
            }

            this.Invalidate();
        }

        public void plantBox_Click(object sender, EventArgs e)
        {
            PictureBox s = (PictureBox)sender;
            // The plant index comes from the box name's suffix, so "plant_3" gives 3. Boxes must
            // keep the plant_N naming. A box past the drawn plants holds none.
            int index = Convert.ToInt32(s.Name.Split('_')[1]);

            //this is the plant the player selected - make it red if it isn't occupied and move the bid
            PowerPlantCard plant = index < availPlants.Count ? availPlants[index] : null;

            // A plant can be picked only before any auction starts and only if the game still
            // lists it as available. A null plant from an empty box fails the Contains check.
            if (s.Visible && (Form1.game.PowerPlantUpForAuction == null) &&
                (Form1.game.AvailablePlants.Contains(plant)))
            {
                indexOfPlantForAuction = index;
                this.Controls.RemoveByKey("redBox");

                PictureBox b = new PictureBox();
                b.Image = global::PowerGrid.Properties.Resources.redbox;
                b.Location = new Point(s.Location.X - 10, s.Location.Y - 10);
                b.Size = new Size(s.Size.Width + 20, s.Size.Height + 20);
                b.Name = "redBox";

                this.Controls.Add(b);
                b.SendToBack();

                // Pre-fills the bid with the plant's minimum bid, which btnBid_Click accepts as
                // long as currentBid is below it.
                txtBidAmount.Text = plant.MinimumBid.ToString();
            }
        }

        /// <summary>
        /// Returns true for any plant that does not burn uranium, and for uranium plants on maps
        /// other than the two Spain variants. On a Spain map a uranium plant is allowed only if the
        /// active player owns at least one city outside the Yellow region, so a player with no
        /// cities gets false.
        /// </summary>
        private bool canPurchaseNuclearForSpain(PowerPlantCard currentPlant)
        {
            bool allow = false;

            //nuclear plants can only be bought by players with a city outside the yellow region
            if (currentPlant.Resource == Constants.ResourceType.Uranium)
            {
                //only applies to spain maps
                if (Form1.game.MapVariant == Constants.MapVariants.Spain800600 ||
                    Form1.game.MapVariant == Constants.MapVariants.Spain1024768)
                {
                    //go through the player's cities and see if there is one that is not in the yellow region
                    foreach (City city in Form1.game.ActivePlayer.Cities)
                    {
                        if (city.Region != Constants.Regions.Yellow)
                        {
                            allow = true;
                            break;
                        }
                    }
                }
                else
                {
                    allow = true;
                }
            }
            else
            {
                allow = true;
            }

            return allow;
        }
       
        /// <summary>
        /// The panels are filled from the current flags, and then HasPassed is cleared for
        /// everyone. CurrentPlantBid is zeroed for every player except the active one, whose
        /// opening bid must survive for endAuction to match it.
        /// </summary>
        private void startAuction(int startBid)
        {
            this.Text = this.Text + " - " + Form1.game.ActivePlayer.Name;
            drawPlants();
            assignCurrentPlayerData();
            assignOtherPlayerData();

            //initialize the status of players
            foreach(Player otherPlayer in Form1.game.Players)
            {
                //assume everyone will be bidding
                otherPlayer.HasPassed = false;
                if (!otherPlayer.Equals(Form1.game.ActivePlayer))
                    otherPlayer.CurrentPlantBid = 0;
            }

            //draw
            this.Invalidate();
            // Show is modeless and owned by the main form, so it returns at once and the computer
            // bidding below runs with the window already visible.
            Show(Game.mainForm);
                        
            // Only the starting-bid constructor passes a positive value. The plant index is then
            // set from the first plant whose MinimumBid equals the bid; if none matches, it keeps
            // whatever drawPlants set.
            if (startBid > 0)
            {
                createRichTextMessage(Form1.game.ActivePlayer, "has initiated an auction with a starting bid of " + startBid + " electros.");

                //set indexOfPlantForAuction
                int index = 0;
                foreach (PowerPlantCard p in availPlants)
                {
                    if (startBid == p.MinimumBid)
                    {
                        indexOfPlantForAuction = index;
                        break;
                    }
                    index++;
                }
                
                // The opener gives up the turn. If no other player can bid, the auction ends at
                // once with the opener as the only remaining bidder.
                int nextPlayer = determineNextBidder(Form1.game.Players.IndexOf(Form1.game.ActivePlayer));
                Form1.game.ActivePlayer.IsCurrentPlayer = false;
                
                if(nextPlayer == -1)
                {
                    endAuction();
                }
                else
                {
                    Form1.game.Players[nextPlayer].IsCurrentPlayer = true;
                    updateAIBid();
                }
            }
        }

        /// <summary>
        /// Returns the seat index of the next player who has neither passed nor bought, or -1. It
        /// first counts eligible players and returns -1 when at most one is left, since a lone
        /// bidder has won. It then walks the seats in a circle from startingPoint + 1. For example,
        /// with four seats, start 3 and seat 0 passed, it checks 0, skips it, and returns 1.
        /// startingPoint itself is never returned.
        /// </summary>
        private int determineNextBidder(int startingPoint)
        {
            //first determine if there is at least one eligible player to bid and bail if there is none
            int eligibleBidders = 0;
            foreach (Player p in Form1.game.Players)
            {
                if (!p.HasPassed && !p.HasPurchasedPlant)
                    eligibleBidders++;
            }

            if (eligibleBidders <= 1)
                return -1; //means there is no one left to bid

            // The modulo wraps the walk past the last seat back to seat 0, using NumberOfPlayers
            // as the seat count.
            int nextPlayer = (startingPoint + 1) % Form1.game.NumberOfPlayers;
            while (nextPlayer != startingPoint)
            {
                if (!Form1.game.Players[nextPlayer].HasPassed && !Form1.game.Players[nextPlayer].HasPurchasedPlant)
                    return nextPlayer;

                nextPlayer = (nextPlayer + 1) % Form1.game.NumberOfPlayers;
            }

            return -1;
        }

        /// <summary>
        /// Closes the bidding and settles the sale. The buttons are hidden, and the close box and
        /// Continue button are enabled so the window can be dismissed.
        /// </summary>
        private void endAuction()
        {
            Player p = null;
            btnBid.Visible = false;
            btnPass.Visible = false;
            auctionComplete = true;
            ControlBox = true;
            continueBtn.Enabled = true;

            for (int i = 0; i < Form1.game.NumberOfPlayers; i++)
            {
                // The winner is the first seat that has not passed whose CurrentPlantBid equals
                // the final bid; a computer that passes records the minimum bid, which can equal
                // it. If no seat matches, nothing is transferred and only console lines are written.
                if (currentBid.Equals(Form1.game.Players[i].CurrentPlantBid) && !Form1.game.Players[i].HasPassed)
                {
                    p = Form1.game.Players[i];
                    break;
                }
            }

            if (p != null)
            {              
                createRichTextMessage(p, "has won the plant.");

                lblStatus_0.Text = "Purchased";
                lblStatus_0.ForeColor = Color.Green;
                this.Invalidate();

                // Settlement: the winner gets the auctioned plant, pays currentBid, is marked as
                // having bought so later auctions this round skip them, and becomes the current
                // player.
                p.PlantsOwned.Add(Form1.game.PowerPlantUpForAuction);
                p.Money -= currentBid;
                p.HasPurchasedPlant = true;

                p.IsCurrentPlayer = true;
                moneyAvailableLabel0.Text = p.Money.ToString();

                currentPlantBidLabel.Text = "Final Plant Bid:";
                lblCurrentBid.Text = currentBid.ToString();
            }
            else
            {
                Console.WriteLine("error: can't find the winning player w/ ending bid of: " + currentBid);
                foreach (Player o in Form1.game.Players)
                {
                    Console.WriteLine("name: {0} bid: {1}", o.Name, o.CurrentPlantBid);
                }
            }
        }

        /// <summary>
        /// Plays computer turns in a loop. Each pass finds the AI player flagged IsCurrentPlayer,
        /// gets its bid, moves the IsCurrentPlayer flag to the next bidder, and stops when
        /// ActivePlayer is no longer an AIPlayer or no bidder is left. It needs
        /// indexOfPlantForAuction to be a valid index into availPlants.
        /// </summary>
        private void updateAIBid()
        {
            PowerPlantCard currentPlant = availPlants[indexOfPlantForAuction];

            bool endNow = false;
            while (Form1.game.ActivePlayer is AIPlayer && !endNow)
            {
                for (int i = 0; i < Form1.game.NumberOfPlayers; i++)
                {
                    if (Form1.game.Players[i].IsCurrentPlayer && Form1.game.Players[i] is AIPlayer)
                    {
                        // The panel is the one that shows this player as last laid out, found by
                        // its Tag. grpPlayer_0 has no lblBid_0, so there bidLabel is null and the
                        // bid goes into txtBidAmount instead.
                        GroupBox g = this.Controls.OfType<GroupBox>().First(box => box.Tag == Form1.game.Players[i]);
                        int n = Convert.ToInt32(g.Name.Split('_')[1]);
                        Label bidLabel = (Label)g.Controls["lblBid_" + n];
                        Label statusLabel = (Label)g.Controls["lblStatus_" + n];

                        //has to be someone bidding and not the current bid (they failed to add the profit, so ignore them)
                        if (currentBid != Form1.game.Players[i].CurrentPlantBid)
                        {
                            // decideBid receives the current high bid. Any answer not above it
                            // counts as a pass, and a higher one becomes the new currentBid and is
                            // shown in the log and the panel.
                            int aiBid = ((AIPlayer)Form1.game.Players[i]).decideBid(currentBid);
                            if (aiBid <= currentBid)
                            {
                                createRichTextMessage(Form1.game.Players[i], "has passed on plant " + currentPlant.MinimumBid);
                                statusLabel.Text = "Passed";
                                Form1.game.Players[i].HasPassed = true;
                            }
                            else
                            {
                                currentBid = aiBid;
                                lblCurrentBid.Text = currentBid.ToString();
                                createRichTextMessage(Form1.game.Players[i], "has bid " + currentBid + " electros on plant " + currentPlant.MinimumBid);

                                if (bidLabel != null)
                                {
                                    bidLabel.Text = currentBid.ToString();
                                }
                                else
                                {
                                    txtBidAmount.Text = currentBid.ToString();
                                }

                            }
                        }

                        //draw
                        this.Invalidate();

                        //remove cursor
                        Form1.game.Players[i].IsCurrentPlayer = false;
                        // Clears the turn highlight on this player's panel before the turn moves
                        // on.
                        g.BackColor = SystemColors.Control;

                        //move cursor
                        int j = determineNextBidder(i);
                        if (j == -1)
                        {
                            //end it here
                            endNow = true;
                            endAuction();
                        }
                        else
                        {
                            Form1.game.Players[j].IsCurrentPlayer = true;
                        }
                        // Only one computer turn is handled per pass of the outer loop, so
                        // ActivePlayer is checked again before the next one.
                        break;
                    }
                }
            }

            //move control back to human if applicable
            assignCurrentPlayerData();
            assignOtherPlayerData();

            if (endNow)
            {
                //draw
                lblStatus_0.ForeColor = Color.Green;
                lblStatus_0.Text = "Purchased";
                this.Invalidate();
            }
        }
        
        /// <summary>
        /// Validates a human bid in order: a plant must be chosen, the bid must not exceed the
        /// player's money, the nuclear rule must allow it, and it must be above currentBid and at
        /// least the plant's minimum. Text that does not parse becomes 0, which fails the last
        /// check. For example, with currentBid 12 and a minimum of 10, a bid of 12 is rejected and
        /// 13 is accepted if the player has at least 13.
        /// </summary>
        private void btnBid_Click(object sender, EventArgs e)
        {
            int bidAmount = 0;
            try
            {
                bidAmount = Convert.ToInt32(txtBidAmount.Text);
            }
            catch(Exception)
            {
                bidAmount = 0;
            }

            if(indexOfPlantForAuction >= 0)
            {
                PowerPlantCard currentPlant = availPlants[indexOfPlantForAuction];
                Player p = Form1.game.ActivePlayer;

                if (bidAmount <= p.Money)
                {
                    //halt bidding if this exception is true
                    if (canPurchaseNuclearForSpain(currentPlant))
                    {
                        //a bid must be higher than the current bid and at least the plant's minimum bid
                        if (bidAmount > currentBid && bidAmount >= currentPlant.MinimumBid)
                        {
                            //if player is the first to bid in the second round, let bidding proceed normally
                            if (p.HasPassed || p.HasPurchasedPlant || Form1.game.PowerPlantUpForAuction != null)
                            {
                                currentBid = bidAmount;
                                Form1.game.ActivePlayer.CurrentPlantBid = currentBid;
                                createRichTextMessage(p, " has bid " + currentBid + " electros on plant " + currentPlant.MinimumBid + '.');
                            }
                            else
                            {
                                currentBid = bidAmount;
                                Form1.game.ActivePlayer.CurrentPlantBid = currentBid;
                                createRichTextMessage(p, "has initiated an auction with a starting bid of " + 
                                    currentBid + " electros.");

                                //remove the plant from the player; it's in auction now
                                Form1.game.movePlantToBeAuctioned(currentPlant);
                            }

                            // The next bidder is searched from the bidder's own seat. When none is
                            // left, endAuction runs at once, for example when everyone else has
                            // passed or bought.
                            int nextPlayer = determineNextBidder(Form1.game.Players.IndexOf(p));
                            p.IsCurrentPlayer = false;

                            if (nextPlayer != -1)
                            {
                                Form1.game.Players[nextPlayer].IsCurrentPlayer = true;
                            }
                            else
                            {
                                endAuction();
                            }

                            //move control to AI if needed
                            assignCurrentPlayerData();
                            assignOtherPlayerData();

                            //update AI portion
                            updateAIBid();                           
                        }
                        else
                        {
                            MessageBox.Show("You have entered an invalid bid. Please ensure your bid is above " +
                                "the current bid of " + currentBid + " electros and at least the plant's minimum bid of " +
                                currentPlant.MinimumBid + " electros.");
                        }
                    }
                    else
                    {
                        MessageBox.Show("You are restricted from building nuclear plants in Portugal.");
                    }
                }
                else
                {
                    MessageBox.Show("You do not have enough electros to make a bid of " + bidAmount + '.');
                }
            }
            else
            {
                MessageBox.Show("Please select a plant to bid on.");
            }
        }
        
        /// <summary>
        /// With no auction running, Pass forfeits the player's chance this round. The player is
        /// marked HasPurchasedPlant so that determineNextBidder skips them, and the window can then
        /// be closed. With an auction running, the player is marked HasPassed and the turn goes to
        /// the next bidder or ends the auction.
        /// </summary>
        private void btnPass_Click(object sender, EventArgs e)
        {
            if (Form1.game.PowerPlantUpForAuction == null)
            {
                createRichTextMessage(Form1.game.ActivePlayer, " has forfeited their opportunity to start an auction.");
                auctionComplete = true;
                ControlBox = true;
                continueBtn.Enabled = true;
                Form1.game.ActivePlayer.HasPurchasedPlant = true;
                btnPass.Visible = false;
                btnBid.Visible = false;
                lblStatus_0.Text = "Passed";
            }
            else
            {
                createRichTextMessage(Form1.game.ActivePlayer, " has passed on plant " +
                   availPlants[indexOfPlantForAuction].MinimumBid + '.');

                //remove the box
                int n = Form1.game.Players.IndexOf(Form1.game.ActivePlayer);
                GroupBox p = (GroupBox)this.Controls["grpPlayer_" + n];
                p.BackColor = SystemColors.Control;

                Form1.game.ActivePlayer.HasPassed = true;
                int nextPlayer = determineNextBidder(Form1.game.Players.IndexOf(Form1.game.ActivePlayer));
                Form1.game.ActivePlayer.IsCurrentPlayer = false;

                if (nextPlayer != -1)
                {
                    Form1.game.Players[nextPlayer].IsCurrentPlayer = true;
                    updateAIBid();
                }
                else
                {
                    endAuction();
                }

                //move control to AI if needed
                assignCurrentPlayerData();
                assignOtherPlayerData();
            }
        }

        /// <summary>
        /// The Dispose call on a finished auction comes before the game follow-up below, and the
        /// follow-up reads only game state, not controls.
        /// </summary>
        private void AuctionPlantPopup_FormClosing(object sender, FormClosingEventArgs e)
        {           
            if (auctionComplete)
            {
                Dispose();
            }
            else
            {
                // The player's own close is refused; when the program quits, the window goes
                // without the message and the post-auction step.
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    MessageBox.Show("The auction is not yet complete. Please finish the current auction " +
                        "before closing the Auction Plant window.");
                    e.Cancel = true;
                }
                return;
            }

            // Every close of a finished auction ends in exactly one follow-up: discarding a plant
            // if the active player is over the limit, otherwise finishing the auction step.
            if (Form1.game.ActivePlayer.PlantsOwned.Count > Form1.game.MaxPlantsPerPlayer)
                Form1.game.ActivePlayer.discardExtraPowerPlant();
            else
                Form1.game.completeSinglePlantAuction(Form1.game.PowerPlantUpForAuction != null);
        }
        
        /// <summary>
        /// Writes the player's name in bold in the player's color, then the message in regular
        /// black on its own line. Assigning SelectedText replaces the current selection, normally
        /// empty at the caret, so each part is inserted with the font and color set just before it.
        /// </summary>
        private void createRichTextMessage(Player p, string message)
        {
            txtRichPlayerActionLog.SelectionFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
            txtRichPlayerActionLog.SelectionColor = Game.lookupColor(p.Color);
            txtRichPlayerActionLog.SelectedText += p.Name + ' ';
            txtRichPlayerActionLog.SelectionColor = Color.Black;

            txtRichPlayerActionLog.SelectionFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular);
            txtRichPlayerActionLog.SelectedText += message + Environment.NewLine;
        }

        /// <summary>
        /// Brings the popup to the front and gives it focus when it first loads.
        /// </summary>
        private void AuctionPlantPopup_Load(object sender, EventArgs e)
        {
            this.Focus();
            this.BringToFront();
        }      

        /// <summary>
        /// Close raises FormClosing, which runs the after-auction step. The button is enabled only
        /// after the auction completes.
        /// </summary>
        private void continueBtn_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
