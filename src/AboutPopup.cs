/*
 * Builds a fixed-size dialog with one label and an OK button. The label shows the main window's
 * title, a line break and the assembly's version. The constructor reads Game.mainForm, so that
 * form must exist before the popup is created.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PowerGrid
{
    // Says what the program is: the main window's title and the assembly's version.
    public class AboutPopup : System.Windows.Forms.Form
    {
        Label label1;
        Button closeButton;

        public AboutPopup()
        {
            // Layout is held off while the controls are added and resumed once at the end, so the
            // form lays out a single time.
            SuspendLayout();
            Text = "About";

            label1 = new Label();
            label1.Name = "label1";
            label1.Location = new Point(10, 15);
            label1.Size = new Size(260, 40);
            // The text is fixed when the popup is built, so a later change to the main window's
            // title does not reach an open popup.
            label1.Text = Game.mainForm.Text + Environment.NewLine + "Version " + typeof(AboutPopup).Assembly.GetName().Version;
            Controls.Add(label1);

            closeButton = new Button();
            closeButton.Name = "closeButton";
            closeButton.Location = new Point(100, 65);
            closeButton.Size = new Size(80, 25);
            closeButton.Text = "OK";
            closeButton.Click += new EventHandler(closeButton_Click);
            Controls.Add(closeButton);

            // With OK as the AcceptButton, Enter closes the dialog as well as a click.
            AcceptButton = closeButton;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(280, 100);
            ResumeLayout(false);
            PerformLayout();
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
