/*
 * Builds, at run time, a dialog where the active player assigns coal, oil, garbage and uranium
 * from their own stock to each owned plant. Then it powers plants, returns the burned resources to
 * the game supply and pays income. CreatePopup adds a picture per plant and, for plants that burn
 * something, a counter textbox and -/+ buttons whose names end in the plant's index. Hybrid plants
 * get a second row for oil. Each click handler takes the index from the last character of the
 * clicked button's name and moves one unit between a shared stock box (coalCount, oilCount and so
 * on) and that plant's counter, capped at BurnCost. Burning reads the counters back by the same
 * names.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PowerGrid
{
    public partial class PurchasedPlantsAndResourcePopup : Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;

        private System.Windows.Forms.TextBox coalCount;
        private System.Windows.Forms.TextBox oilCount;
        private System.Windows.Forms.TextBox uraniumCount;
        private System.Windows.Forms.TextBox garbageCount;


        /// <summary>
        /// One picture per owned plant, using the same index as PlantsOwned. CreatePopup fills one
        /// slot for each plant it lays out.
        /// </summary>
        private System.Windows.Forms.PictureBox[] plantPictureBoxes = new System.Windows.Forms.PictureBox[4];

        private System.Windows.Forms.Button buttonBurn;
        private System.Windows.Forms.Button btnViewPayout;

        

        public PurchasedPlantsAndResourcePopup()
        {
            InitializeComponent();
            CreatePopup();
            
        }

        // 6/7/7 New, button click events
        public void buttonPlus_Click(Object sender, EventArgs e)
        {
            Button tempButton = (Button)sender;
            // Only the last character of the name is used, so "buttonPlus2" gives "2". This maps
            // to index 2 and to the textbox named "textBox2".
            String tempIndex = tempButton.Name.Substring(tempButton.Name.Length - 1);
            int index = Convert.ToInt32(tempIndex);
            TextBox tempText = (TextBox)this.Controls["textBox" + tempIndex]; // get this plant's textbox 
            PowerPlantCard tempCard = Form1.game.ActivePlayer.PlantsOwned[index]; // card at the button number index

            TextBox globalPresetText = null;
            int globalText = 0; // how many resources are left
            int localText = 0; // how many resources to use this turn
            // Green plants get no buttons in CreatePopup, so only plants that burn a resource
            // reach this handler. The switch picks the stock box that the unit is drawn from.
            switch (tempCard.Resource)
            {
                case Constants.ResourceType.Coal:
                case Constants.ResourceType.CoalOilHybrid:  
                    globalPresetText = coalCount;
                    break;
                case Constants.ResourceType.Oil:
                    globalPresetText = oilCount;
                    break;
                case Constants.ResourceType.Garbage:
                    globalPresetText = garbageCount;
                    break;
                case Constants.ResourceType.Uranium:
                    globalPresetText = uraniumCount;
                    break;
            }
            // The stock box shows what is still unassigned, not the player's full holding.
            globalText = Convert.ToInt32(globalPresetText.Text);
            localText = Convert.ToInt32(tempText.Text);

            // all resources still available && not yet maxed out local text
            if (globalText > 0 && !(localText >= tempCard.BurnCost))
            {
                globalText--;
                localText++;
            }

            // Both boxes are written back every time, even when the guard left the values
            // unchanged.
            globalPresetText.Text = globalText.ToString();
            tempText.Text = localText.ToString();
        }

        // 6/7/17 New, button click events
        public void buttonMinus_Click(Object sender, EventArgs e)
        {
            Button tempButton = (Button)sender;
            String tempIndex = tempButton.Name.Substring(tempButton.Name.Length - 1);
            int index = Convert.ToInt32(tempIndex);
            TextBox tempText = (TextBox)this.Controls["textBox" + tempIndex]; // get this plant's textbox 
            PowerPlantCard tempCard = Form1.game.ActivePlayer.PlantsOwned[index]; // card at the button number index

            TextBox globalPresetText = null;
            int globalText = 0; // how many resources are left
            int localText = 0; // how many resources to use this turn
            switch (tempCard.Resource)
            {
                case Constants.ResourceType.Coal:
                case Constants.ResourceType.CoalOilHybrid:  
                    globalPresetText = coalCount;
                    break;
                case Constants.ResourceType.Oil:
                    globalPresetText = oilCount;
                    break;
                case Constants.ResourceType.Garbage:
                    globalPresetText = garbageCount;
                    break;
                case Constants.ResourceType.Uranium:
                    globalPresetText = uraniumCount;
                    break;
            }
            globalText = Convert.ToInt32(globalPresetText.Text);
            localText = Convert.ToInt32(tempText.Text);

            // some resources are allocated to this plant
            if (localText > 0)
            {
                globalText++;
                localText--;
            }

            globalPresetText.Text = globalText.ToString();
            tempText.Text = localText.ToString();
        }

        /// <summary>
        /// Both + buttons of a hybrid plant call this handler. A name containing "Hybrid" means the
        /// oil row, otherwise it is the coal row. Either way, the last character of the name is the
        /// plant index.
        /// </summary>
        public void buttonPlusHybrid_Click(Object sender, EventArgs e)
        {
            Button tempButton = (Button)sender;
            String tempIndex = tempButton.Name.Substring(tempButton.Name.Length - 1);
            int index = Convert.ToInt32(tempIndex);

            // Get the appropriate card and textboxes associated with the plant city block for this player
            PowerPlantCard tempCard = Form1.game.ActivePlayer.PlantsOwned[index];
            int oilAllocated = 0;
            int coalAllocated = 0;
            // Coal for a hybrid uses the normal "textBox{i}" counter, and its oil uses
            // "textBoxHybrid{i}".
            TextBox coalText = (TextBox)this.Controls["textBox" + tempIndex]; // get this plant's textbox 
            TextBox oilText = (TextBox)this.Controls["textBoxHybrid" + tempIndex];
            oilAllocated = Convert.ToInt32(oilText.Text);
            coalAllocated = Convert.ToInt32(coalText.Text);


            // Get the globaly allocated oil and coal resource as well as the single placed resource at this button
            int globalOil = Convert.ToInt32(oilCount.Text);
            int globalCoal = Convert.ToInt32(coalCount.Text);

            // First off, we need to see if we are using the coal resource or the oil resource now
            if (tempButton.Name.Contains("Hybrid"))
            {
                // The cap covers coal and oil together. With BurnCost 3, after 2 coal and 1 oil
                // are assigned, a click on either row changes nothing.
                if (globalOil > 0 && !(oilAllocated + coalAllocated >= tempCard.BurnCost))
                {
                    globalOil--;
                    oilAllocated++;
                }
            }
            else
            {
                if (globalCoal > 0 && (oilAllocated + coalAllocated < tempCard.BurnCost))
                {
                    globalCoal--;
                    coalAllocated++;
                }
            }

            // All four boxes are rewritten, so whichever row was clicked, the display stays
            // matched to the local values.
            coalText.Text = coalAllocated.ToString();
            oilText.Text = oilAllocated.ToString();    
            // Final task, decrement the global resource and update the gui
            oilCount.Text = globalOil.ToString();
            coalCount.Text = globalCoal.ToString();


        }

        /// <summary>
        /// The mirror of buttonPlusHybrid_Click. Each row gives back only from its own counter,
        /// returning one oil or one coal unit to the matching stock box.
        /// </summary>
        public void buttonMinusHybrid_Click(Object sender, EventArgs e)
        {
            Button tempButton = (Button)sender;
            String tempIndex = tempButton.Name.Substring(tempButton.Name.Length - 1);
            int index = Convert.ToInt32(tempIndex);

            // Get the appropriate card and textboxes associated with the plant city block for this player
            PowerPlantCard tempCard = Form1.game.ActivePlayer.PlantsOwned[index];
            int oilAllocated = 0;
            int coalAllocated = 0;
            TextBox coalText = (TextBox)this.Controls["textBox" + tempIndex]; // get this plant's textbox 
            TextBox oilText = (TextBox)this.Controls["textBoxHybrid" + tempIndex];
            oilAllocated = Convert.ToInt32(oilText.Text);
            coalAllocated = Convert.ToInt32(coalText.Text);

            

            // Get the globaly allocated oil and coal resource as well as the single placed resource at this button
            int globalOil = Convert.ToInt32(oilCount.Text);
            int globalCoal = Convert.ToInt32(coalCount.Text);

            // First off, we need to see if we are using the coal resource or the oil resource now
            if (tempButton.Name.Contains("Hybrid"))
            {
                // Only the oil counter is checked here, so an oil minus click never touches the
                // coal that was assigned.
                if (oilAllocated > 0)
                {
                    globalOil++;
                    oilAllocated--;
                }
            }
            else
            {
                if (coalAllocated > 0)
                {
                    globalCoal++;
                    coalAllocated--;
                }
            }

            coalText.Text = coalAllocated.ToString();
            oilText.Text = oilAllocated.ToString();
            // Final task, increment the global resource and update the gui
            oilCount.Text = globalOil.ToString();
            coalCount.Text = globalCoal.ToString();


        }

        // 6/7/17 New, button burn click to place the selected resource in the powerplant cards being purchased
        public void buttonBurn_Click(Object sender, EventArgs e)
        {
            // index follows the loop position in PlantsOwned, which matches the suffix CreatePopup
            // gave each plant's controls.
            int index = 0;
            int powerCapacity = 0;

            foreach (PowerPlantCard plant in Form1.game.ActivePlayer.PlantsOwned)
            {
                // Every plant is reset first, so a plant powered in an earlier call is only
                // powered now if it qualifies again.
                plant.IsPowered = false;
                if (plant.Resource == Constants.ResourceType.Green)
                {
                    // Green plants are powered with no resources and take nothing from stock.
                    plant.IsPowered = true;
                }
                else if (plant.Resource == Constants.ResourceType.CoalOilHybrid)
                {
                    TextBox tempCoalText = (TextBox)this.Controls["textBox" + index];
                    TextBox tempHybridText = (TextBox)this.Controls["textBoxHybrid" + index];
                    int currentCoal = Convert.ToInt32(tempCoalText.Text);
                    int currentOil = Convert.ToInt32(tempHybridText.Text);
                    // The coal and oil together must equal BurnCost exactly. For BurnCost 2,
                    // either 2+0, 1+1 or 0+2 powers the plant.
                    if(currentCoal + currentOil == plant.BurnCost)
                    {
                        plant.IsPowered = true;
                        // The player's coal and oil are cut by the assigned amounts, and the same
                        // amounts go back into the game's supply.
                        Form1.game.ActivePlayer.addRemoveResource(Constants.ResourceType.Coal, currentCoal * -1);
                        Form1.game.ActivePlayer.addRemoveResource(Constants.ResourceType.Oil, currentOil * -1);
                        Form1.game.addAvailableResource(Constants.ResourceType.Coal, currentCoal);
                        Form1.game.addAvailableResource(Constants.ResourceType.Oil, currentOil);
                    }
                    else if (currentOil + currentCoal > 0){
                        // MinimumBid serves as the plant's number in the message.
                        MessageBox.Show("You have selected an invalid burn capacity for plant " + plant.MinimumBid + ". It will not be powered this turn.");
                    }
                }
                else
                {
                    // Single-resource plants use only the "textBox{i}" counter, which was filled
                    // by buttonPlus_Click and buttonMinus_Click.
                    TextBox tempText = (TextBox)this.Controls["textBox" + index];
                    TextBox resourceBox = null;
                    int resourceCount = 0;
                    int tempVal = 0;
                    switch (plant.Resource)
                    {
                        case Constants.ResourceType.Coal:
                        case Constants.ResourceType.CoalOilHybrid:
                            resourceBox = coalCount;
                            break;
                        case Constants.ResourceType.Oil:
                            resourceBox = oilCount;
                            break;
                        case Constants.ResourceType.Garbage:
                            resourceBox = garbageCount;
                            break;
                        case Constants.ResourceType.Uranium:
                            resourceBox = uraniumCount;
                            break;
                    }
                    resourceCount = Convert.ToInt32(resourceBox.Text);
                    tempVal = Convert.ToInt32(tempText.Text);
                    // Only an exact match powers the plant. Anything from 1 to BurnCost-1 gets the
                    // message below, and 0 is skipped silently.
                    if (tempVal == plant.BurnCost)
                    {
                        plant.IsPowered = true;
                        // Remove the resources from the user
                        Form1.game.ActivePlayer.addRemoveResource(plant.Resource, plant.BurnCost * -1);
                        // Add the used resources back into the game available pool
                        Form1.game.addAvailableResource(plant.Resource, plant.BurnCost);
                    }
                    else if(tempVal > 0){
                        MessageBox.Show("You have selected an invalid burn capacity for plant " + plant.MinimumBid + ". It will not be powered this turn.");
                    }
                }
                // Only powered plants add their capacity to the total used for income.
                if(plant.IsPowered)
                    powerCapacity += plant.PowerCapacity;
                index++;
            }
            // The income call below reads only game and player state, not this form's controls.
            this.Dispose();

            // 6/9/17, calculate the payout for the powered cities and give the player the money
            Form1.game.collectIncomeSinglePlayer(Form1.game.ActivePlayer, powerCapacity > Form1.game.ActivePlayer.Cities.Count ? Form1.game.ActivePlayer.Cities.Count : powerCapacity);

        }

        /// <summary>
        /// Opens the payout table without blocking, so this dialog stays usable while it is shown.
        /// </summary>
        private void btnViewPayout_Click(object sender, EventArgs e)
        {
            PayoutPopup popup = new PayoutPopup();
            popup.Show();
        }

        /// <summary>
        /// Lays out one column per plant, four per row, with its assignment controls below. It then
        /// loads the player's stock into the four stock boxes that the click handlers draw from.
        /// </summary>
        private void CreatePopup()
        {

            SuspendLayout();
            int multiplier = 125;
            PowerPlantCard card = null;
            
            // Plant i gets the suffix i on its controls. The handlers and buttonBurn_Click depend
            // on this to find the right counter.
            for (int i = 0; i < Form1.game.ActivePlayer.PlantsOwned.Count; i++)
            {
                card = Form1.game.ActivePlayer.PlantsOwned[i];
                plantPictureBoxes[i] = new PictureBox();
                plantPictureBoxes[i].Image = card.Image;
                // Column is i%4 and row is i/4, spaced 125 apart. For example, i=2 is placed at
                // (300, 25) and i=5 at (175, 150).
                plantPictureBoxes[i].Location = new Point(50 + (i % 4) * multiplier, 25 + ((i / 4) * multiplier));
                plantPictureBoxes[i].Size = new Size(100, 100);
                plantPictureBoxes[i].Name = "PowerPlant" + i;

                // Green plants get only their picture, because there is nothing to assign to them.
                if (card.Resource != Constants.ResourceType.Green)
                {
                    //6/7/17 Entirely new minus/plus and label/textbox stuff for plants
                    Label label = new Label();
                    label.Name = "label" + i;
                    // The controls start 135 below the picture's top. In the first row that is Y
                    // 160, under a 100-high image.
                    label.Location = new Point(plantPictureBoxes[i].Location.X, plantPictureBoxes[i].Location.Y + multiplier + 10);
                    label.AutoSize = true;
                    label.Size = new System.Drawing.Size(40, 13);

                    TextBox text = new TextBox();
                    text.Name = "textBox" + i;
                    // The counter sits 100 to the right of its label on the same line, and it
                    // starts at "0".
                    text.Location = new Point(label.Location.X + 100, label.Location.Y);
                    text.ReadOnly = true;
                    text.Size = new Size(20, 20);
                    text.Text = "0";

                    Button minusButton = new Button();
                    minusButton.Name = "buttonMinus" + i;
                    minusButton.Size = new Size(20, 20);
                    minusButton.Text = "-";
                    // The -/+ pair sits 50 below the label, with plus 30 to the right of minus.
                    minusButton.Location = new Point(label.Location.X, label.Location.Y + 50);

                    Button plusButton = new Button();
                    plusButton.Name = "buttonPlus" + i;
                    plusButton.Size = new Size(20, 20);
                    plusButton.Text = "+";
                    plusButton.Location = new Point(minusButton.Location.X + 30, minusButton.Location.Y);


                    // A hybrid's main row uses the hybrid handlers. Its name has no "Hybrid" in
                    // it, so those handlers treat it as the coal row.
                    if (card.Resource == Constants.ResourceType.CoalOilHybrid)
                    {
                        minusButton.Click += new EventHandler(buttonMinusHybrid_Click);
                        plusButton.Click += new EventHandler(buttonPlusHybrid_Click);
                    }
                    else
                    {
                        minusButton.Click += new EventHandler(buttonMinus_Click);
                        plusButton.Click += new EventHandler(buttonPlus_Click);
                    }
                    if (card.Resource == Constants.ResourceType.CoalOilHybrid)
                    {
                        Label hybridLabel = new Label();
                        hybridLabel.Name = "labelHybrid" + i;
                        // The oil row is placed multiplier-95, or 30, below the coal row. For the
                        // first row that puts the oil label at Y 190 and its buttons at Y 240.
                        hybridLabel.Location = new Point(label.Location.X, label.Location.Y + multiplier - 95);
                        hybridLabel.AutoSize = true;
                        hybridLabel.Size = new System.Drawing.Size(35, 13);
                        hybridLabel.Text = "Allocated Oil:";
                        this.Controls.Add(hybridLabel);

                        TextBox hybridText = new TextBox();
                        hybridText.Name = "textBoxHybrid" + i;
                        hybridText.Location = new Point(text.Location.X, label.Location.Y + multiplier - 95);
                        hybridText.ReadOnly = true;
                        hybridText.Size = new Size(20, 20);
                        hybridText.Text = "0";
                        this.Controls.Add(hybridText);

                        Button hybridMinus = new Button();
                        hybridMinus.Name = "buttonMinusHybrid" + i;
                        hybridMinus.Size = new Size(20, 20);
                        hybridMinus.Text = "-";
                        hybridMinus.Click += new EventHandler(buttonMinusHybrid_Click);
                        hybridMinus.Location = new Point(label.Location.X, minusButton.Location.Y + multiplier - 95);
                        this.Controls.Add(hybridMinus);

                        Button hybridPlus = new Button();
                        hybridPlus.Name = "buttonPlusHybrid" + i;
                        hybridPlus.Size = new Size(20, 20);
                        hybridPlus.Text = "+";
                        hybridPlus.Click += new EventHandler(buttonPlusHybrid_Click);
                        // The X position is taken from minusButton plus 30, which lines it up with
                        // the coal row's plus button.
                        hybridPlus.Location = new Point(minusButton.Location.X + 30, plusButton.Location.Y + multiplier - 95);
                        this.Controls.Add(hybridPlus);
                    }
                    // A hybrid's main row is labelled as coal, matching the counter that
                    // buttonPlusHybrid_Click fills with coal.
                    switch (card.Resource)
                    {
                        case Constants.ResourceType.Coal:
                        case Constants.ResourceType.CoalOilHybrid:
                            label.Text = "Allocated Coal:";
                            break;
                        case Constants.ResourceType.Oil:
                            label.Text = "Allocated Oil:";
                            break;
                        case Constants.ResourceType.Garbage:
                            label.Text = "Allocated Garbage:";
                            break;
                        case Constants.ResourceType.Uranium:
                            label.Text = "Allocated Uranium:";
                            break;
                    }

                    this.Controls.Add(label);
                    this.Controls.Add(text);
                    this.Controls.Add(minusButton);
                    this.Controls.Add(plusButton);
                }
                this.Controls.Add(plantPictureBoxes[i]);
            }

            // These boxes start at the player's full holdings. Every + click on any plant lowers
            // them, so plants of the same type share one stock.
            coalCount.Text = Form1.game.ActivePlayer.getResourceTypeCount(Constants.ResourceType.Coal).ToString();
            oilCount.Text = Form1.game.ActivePlayer.getResourceTypeCount(Constants.ResourceType.Oil).ToString();
            garbageCount.Text = Form1.game.ActivePlayer.getResourceTypeCount(Constants.ResourceType.Garbage).ToString();
            uraniumCount.Text = Form1.game.ActivePlayer.getResourceTypeCount(Constants.ResourceType.Uranium).ToString();


            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            // This replaces the designer's size. With multiplier 125, the window becomes 600 by
            // 400: room for four columns and two rows.
            ClientSize = new Size(100 + (multiplier * 4), 150 + (multiplier * 2));
            Name = "PurchasedPlantsAndResourcePopup";
            // The title shows whose turn it is, because the dialog always works on ActivePlayer.
            Text = Form1.game.ActivePlayer.Name + " - Purchased Plants and Resources";
            
            
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
