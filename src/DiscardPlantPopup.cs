using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace PowerGrid
{
    // Displayed when a player has three (four) plants and was not the player to initiate
    // the final (non-final) auction.
    public class DiscardPlantPopup : System.Windows.Forms.Form
    {
        System.ComponentModel.IContainer components = null;

        Label label1;

        public Player player;
        /// <summary>
        /// One slot more than the plant limit, since the popup is shown while a player holds one
        /// plant too many; PlantsOwned.Count must not exceed this length.
        /// </summary>
        PictureBox[] plantPictureBoxes = new PictureBox[Form1.game.MaxPlantsPerPlayer + 1];

        // Constructor to initialize everything to display the popup.
        public DiscardPlantPopup(Player player)
        {
            this.player = player;
            CreatePopup();
        }

        // Should be called to place the correct data in the dialog
        // fields and draw any requested img.
        private void CreatePopup()
        {
            SuspendLayout();
            Text = player.Name + " - Discard Power Plant";
            int spacing = 125;

            // Create UI elements for each plant.
            for (int i = 0; i < player.PlantsOwned.Count; i++)
            {
                plantPictureBoxes[i] = new PictureBox();
                plantPictureBoxes[i].Image = player.PlantsOwned[i].Image;
                // Plants sit in one row 125 pixels apart, so the third plant (i = 2) starts at x =
                // 275.
                plantPictureBoxes[i].Location = new Point(25 + i * spacing, 25);
                plantPictureBoxes[i].Size = new Size(100, 100);
                // pictureBox_Click reads the index back from character 10 of this name.
                plantPictureBoxes[i].Name = "PowerPlant" + (i).ToString();
                plantPictureBoxes[i].Click += new EventHandler(pictureBox_Click);
                this.Controls.Add(plantPictureBoxes[i]);
            }

            label1 = new Label();
            label1.Location = new Point(5, 13);
            label1.Size = new Size(300, 20);
            label1.Text = player.Name + " - please choose a plant to discard:";
            this.Controls.Add(label1);

            // Width fits the row plus a margin: four plants give 4 * 125 + 50 = 550 by 175.
            Size = new Size(spacing * player.PlantsOwned.Count + 50, spacing + 50);

            ResumeLayout(false);
            PerformLayout();
        }

        // Clean up.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //Required method for Designer support - do not modify
        //the contents of this method with the code editor.
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(130, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Choose a plant to discard:";
            // 
            // DiscardPlantPopup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DiscardPlantPopup";
            this.Text = "Discard Excess Plant";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        // Code for when the user clicks on a plant - the clicked plant is discarded.
        private void pictureBox_Click(object sender, EventArgs e)
        {
            // Remove the plant, then close the dialog box. "PowerPlant" is ten characters long, so
            // character 10 is the first digit of the index appended in CreatePopup.
            player.PlantsOwned.Remove(player.PlantsOwned[Convert.ToInt32(((PictureBox)sender).Name.ToCharArray()[10].ToString())]);
            // The plant is removed before the resource check, so the check runs on the plants
            // that remain.
            Close();

            // Discard some resources, if needed.
            if (player.hasTooManyResources())
                player.discardExtraResources();
            else
                Form1.game.completeSinglePlantAuction(true);
        }

    }
}
