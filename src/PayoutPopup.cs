/*
 * Adds one label per entry of Game.PoweredCityPayout, reading "N cities: M electros", and lays the
 * labels out in columns inside a fixed dialog.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PowerGrid
{
    // Shows the income paid for each number of powered cities.
    public class PayoutPopup : System.Windows.Forms.Form
    {
        public PayoutPopup()
        {
            SuspendLayout();
            Text = "Income Payout";
            int row = 0;
            foreach (int poweredCities in Game.PoweredCityPayout.Keys)
            {
                Label label = new Label();
                // Each label is named after its city count, such as "payout20", so it can be found
                // by name.
                label.Name = "payout" + poweredCities;
                // Rows fill a column of 11 before moving 150 pixels right. For example, row 10
                // lands at (10, 210) and row 11 starts the next column at (160, 10).
                label.Location = new Point(10 + 150 * (row / 11), 10 + 20 * (row % 11));
                label.Size = new Size(140, 20);
                label.Text = poweredCities + " cities: " + Game.PoweredCityPayout[poweredCities] + " electros";
                Controls.Add(label);
                row++;
            }
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(320, 240);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
