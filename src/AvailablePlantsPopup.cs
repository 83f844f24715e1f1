using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PowerGrid
{
    // Shows the plant market, each plant with its minimum bid written under it.
    public class AvailablePlantsPopup : System.Windows.Forms.Form
    {
        /// <summary>
        /// With showFutureMarket the whole market is shown; without it only the plants that can
        /// be bought now.
        /// </summary>
        public AvailablePlantsPopup(bool showFutureMarket)
        {
            SuspendLayout();
            Text = "Available Power Plants";
            List<PowerPlantCard> plants = showFutureMarket ? Form1.game.VisiblePlants : Form1.game.AvailablePlants;
            int spacing = 125;

            // Four plants a row, each picture with its minimum bid below it.
            for (int i = 0; i < plants.Count; i++)
            {
                PictureBox plantPictureBox = new PictureBox();
                plantPictureBox.Image = plants[i].Image;
                plantPictureBox.Location = new Point(25 + (i % 4) * spacing, 25 + (i / 4) * (spacing + 20));
                plantPictureBox.Size = new Size(100, 100);
                plantPictureBox.Name = "PowerPlant" + i;
                Controls.Add(plantPictureBox);

                Label bidLabel = new Label();
                bidLabel.Location = new Point(25 + (i % 4) * spacing, 130 + (i / 4) * (spacing + 20));
                bidLabel.Size = new Size(100, 20);
                bidLabel.Name = "MinimumBid" + i;
                bidLabel.Text = "Minimum bid: " + plants[i].MinimumBid;
                Controls.Add(bidLabel);
            }

            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(4 * spacing + 25, ((plants.Count + 3) / 4) * (spacing + 20) + 25);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
