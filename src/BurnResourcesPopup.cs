using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PowerGrid.Properties;

namespace PowerGrid
{
    /// <summary>
    /// See the designer file for the layout of the controls.
    /// This is the partial class for the elements of the BurnResourcesPopup winform.
    /// 
    /// Although almost all of the elements of the UI are handled by the designer
    /// file, the various elements of the window can receive input and react appropriately.
    /// Input from the user (dragging and dropping the resources) is updated accordingly in 
    /// the UI.  Once the user clicks the button to finalize their burn allocation, 
    /// the game engine collects the income for the player.
    /// </summary>
    public partial class BurnResourcesPopup : Form
    {
        /// <summary>
        /// Every resource picture is this size plus a 1-pixel border on each side, so both the
        /// available boxes and the plant slots use 17x17 controls spaced 25 pixels apart.
        /// </summary>
        private const int RESOURCE_IMAGE_SIZE = 15;         //The size (both width and height) of the resource images to be 
        //displayed in the plants, as well as those inside the "Available Resources" UI elements.
        Constants.ResourceType currentResourceType;     /*
        // The resource type the user has most recently clicked on. This is necessary
        // so that the software can determine the type of resource the user is dragging
        // before accepting it to be dropped in any “purchased plant” picture boxes,
        // so that the proper resource is dropped onto the correct plant.
        */
        private Dictionary<string, Constants.ResourceType> resourcePictureLookup;     /*
        // Dictionary that keeps track of the picture name (containing its resource type value and id within the form) mapped
        // to the resource that picture holds or accepts.
        */

        /// <summary>
        /// Form constructor.
        /// </summary>
        public BurnResourcesPopup()
        {
            InitializeComponent();
            // CoalOilHybrid is never accepted by an available box (Coal, Oil, Garbage or Uranium)
            // or by a hybrid slot (Coal or Oil only), so a drag that does not start from a
            // resource picture is refused everywhere.
            currentResourceType = Constants.ResourceType.CoalOilHybrid;
            resourcePictureLookup = new Dictionary<string, Constants.ResourceType>();
        }
        /// <summary>
        /// This method handles the burn of resources:
        /// it finalizes the user´s burn allocation, returns the burned resources to the supply and
        /// keeps the unused ones with the player.
        /// At the end of this method, the game engine collects the income for the player.
        /// </summary>
        /// <param name="sender">Button control (No special handling as of yet)</param>
        /// <param name="e">Event arguments from the control (No special handling as of yet)</param>
        private void btnBurnResources_Click(object sender, EventArgs e)
        {
            int cities = 0;
            // plantBox_N is matched to the Nth entry of PlantsOwned, starting at 1; this relies on
            // displayPlants filling the boxes in the same order.
            int index = 1;
            /*
            // The loop below controls which plant to look at.  A player does not determine which
            // plant is affected.
            */
            foreach (PowerPlantCard ppc in Form1.game.ActivePlayer.PlantsOwned)      
            {
                //first reset to false
                ppc.IsPowered = false;
                GroupBox currGroup = (GroupBox)Controls["plantBox_" + index];
                // A plant's state is read from its group's ForeColor, set by displayPlantResources
                // or changeGroupText: Green means every slot is filled, or it is a green plant.
                if (currGroup.Visible && currGroup.ForeColor == Color.Green)
                {
                    // IsPowered was reset above, so a plant stays unpowered unless its box is
                    // green on this click.
                    ppc.IsPowered = true;
                    cities += ppc.PowerCapacity;
                }
                else if (currGroup.Visible && currGroup.ForeColor == Color.Red && countActivePicBoxesInGroup(currGroup) > 0)
                {
                    //This is to prevent the user from closing the form, collecting income (and continue to the next turn), without having
                    //the plant statuses that correspond to the plant resources properly set.
                    System.Windows.Forms.MessageBox.Show("You have selected an invalid burn capacity for plant " +
                        ppc.MinimumBid + ". It will not be powered this turn. Please remove all resources from this plant or fully power it to continue.");
                    // Returning here leaves the player's resources and the supply untouched and
                    // the form open, so the player can correct the plant and click again. A red
                    // box with no resources is simply skipped as unpowered.
                    return; //do not go further unless the conditions are met as above
                }
                
                // Hidden boxes still advance the index, so it stays in step with the plant list.
                index++;
            }
            
            //count unused resources left in the available resource boxes
            int coal = countActivePicBoxesInGroup(availCoal);
            // Resources still in the available boxes are the ones the player keeps.
            int oil = countActivePicBoxesInGroup(availOil);
            int trash = countActivePicBoxesInGroup(availTrash);
            int uranium = countActivePicBoxesInGroup(availUranium);
            Player activePlayer = Form1.game.ActivePlayer;
            // The burned amounts are owned minus kept. Example: 5 coal owned,
            // 2 left in the box, so 3 go back to the supply and the player is set to 2.
            int burnedCoal = activePlayer.getResourceTypeCount(Constants.ResourceType.Coal) - coal;  //the amount of coal that was burned
            int burnedOil = activePlayer.getResourceTypeCount(Constants.ResourceType.Oil) - oil;
            int burnedTrash = activePlayer.getResourceTypeCount(Constants.ResourceType.Garbage) - trash;
            int burnedUranium = activePlayer.getResourceTypeCount(Constants.ResourceType.Uranium) - uranium;
            
            //put the burned resources back in the supply
            Form1.game.addAvailableResource(Constants.ResourceType.Coal, burnedCoal);
            // The supply is credited before the player's counts are overwritten, because
            // getResourceTypeCount above must still return the pre-burn totals.
            Form1.game.addAvailableResource(Constants.ResourceType.Oil, burnedOil);
            Form1.game.addAvailableResource(Constants.ResourceType.Garbage, burnedTrash);
            Form1.game.addAvailableResource(Constants.ResourceType.Uranium, burnedUranium);
            
            //finally, we set the changed resource quantities
            activePlayer.setResourceQuantity(Constants.ResourceType.Coal, coal);
            activePlayer.setResourceQuantity(Constants.ResourceType.Oil, oil);
            activePlayer.setResourceQuantity(Constants.ResourceType.Garbage, trash);
            activePlayer.setResourceQuantity(Constants.ResourceType.Uranium, uranium);
            
            // cities and activePlayer are already in locals, so the income call below does not
            // read any control of this form.
            Close();     //ends the dialog and re-enables the main window
            // Payment is capped at the cities owned. Example: plants powering 7 cities with 5
            // cities owned pay for 5.
            Form1.game.collectIncomeSinglePlayer(activePlayer, //this takes care of paying the player
                cities > activePlayer.Cities.Count ? activePlayer.Cities.Count : cities);   //set the number of cities the player powered this turn (max at the number of cities owned)
        }
        /// <summary>
        /// Plant information such as the corresponding image for the given plant and the resources it contains
        /// "lives" inside the game engine (and is attached to the corresponding Player instance).
        /// The LoadFormData method handles any form-related initializing that takes place (plant pictures, associated resources, etc.).
        /// </summary>
        private void LoadFormData()
        {
            Player p = Form1.game.ActivePlayer;     //the player equals the one playing the current turn
            
            displayPlants(p.PlantsOwned);
            
            //display the available resources
            displayPurchasedResources(Constants.ResourceType.Coal, p.ResourcesOwned[Constants.ResourceType.Coal], availCoal);
            displayPurchasedResources(Constants.ResourceType.Oil, p.ResourcesOwned[Constants.ResourceType.Oil], availOil);
            displayPurchasedResources(Constants.ResourceType.Garbage, p.ResourcesOwned[Constants.ResourceType.Garbage], availTrash);
            displayPurchasedResources(Constants.ResourceType.Uranium, p.ResourcesOwned[Constants.ResourceType.Uranium], availUranium);
            
            setupHandlers(availCoal);
            setupHandlers(availOil);
            setupHandlers(availTrash);
            setupHandlers(availUranium);
        }
        /// <summary>
        /// Convenience method that sets the plants throughout the form if any are present.  Plant boxes
        /// without a plant are hidden.
        /// </summary>
        /// <param name="plants">List of power plants to loop through.  Many times this list contains 1-4 plants</param>
        private void displayPlants(List<PowerPlantCard> plants)
        {
            // Only counts 0 to 4 have a case. Boxes without a plant are hidden, and only the shown
            // boxes get drag handlers.
            switch (plants.Count)
            {
                case 0:
                    plantBox_1.Visible = false;
                    plantBox_2.Visible = false;
                    plantBox_3.Visible = false;
                    plantBox_4.Visible = false;
                    break;
                case 1:
                    plant_1.Image = plants[0].Image;
                    displayPlantResources(plants[0], 1);
                    setupHandlers(plantBox_1);
                    plantBox_2.Visible = false;
                    plantBox_3.Visible = false;
                    plantBox_4.Visible = false;
                    break;
                case 2:
                    plant_1.Image = plants[0].Image;
                    plant_2.Image = plants[1].Image;
                    displayPlantResources(plants[0], 1);
                    displayPlantResources(plants[1], 2);
                    setupHandlers(plantBox_1);
                    setupHandlers(plantBox_2);
                    plantBox_3.Visible = false;
                    plantBox_4.Visible = false;
                    break;
                case 3:
                    plant_1.Image = plants[0].Image;
                    plant_2.Image = plants[1].Image;
                    plant_3.Image = plants[2].Image;
                    displayPlantResources(plants[0], 1);
                    displayPlantResources(plants[1], 2);
                    displayPlantResources(plants[2], 3);
                    setupHandlers(plantBox_1);
                    setupHandlers(plantBox_2);
                    setupHandlers(plantBox_3);
                    plantBox_4.Visible = false;
                    break;
                case 4:
                    plant_1.Image = plants[0].Image;
                    plant_2.Image = plants[1].Image;
                    plant_3.Image = plants[2].Image;
                    plant_4.Image = plants[3].Image;
                    displayPlantResources(plants[0], 1);
                    displayPlantResources(plants[1], 2);
                    displayPlantResources(plants[2], 3);
                    displayPlantResources(plants[3], 4);
                    setupHandlers(plantBox_1);
                    setupHandlers(plantBox_2);
                    setupHandlers(plantBox_3);
                    setupHandlers(plantBox_4);
                    break;
            }
        }
        /// <summary>
        /// Displays the group of resources that the user has collected but not yet burned (these are the groupboxes at the top
        /// right of the form).
        /// </summary>
        /// <param name="type">The type of resource type these pictures represent.</param>
        /// <param name="quantity">The quantity (how many resource images) to show in the groupbox.</param>
        /// <param name="container">The groupbox that these resources are to be displayed in.</param>
        private void displayPurchasedResources(Constants.ResourceType type, int quantity, GroupBox container)
        {
            Image resourceImage = null;
            switch (type)
            {
                case Constants.ResourceType.Coal:
                    resourceImage = Resources.ImageCoal;
                    break;
                case Constants.ResourceType.Oil:
                    resourceImage = Resources.ImageOil;
                    break;
                case Constants.ResourceType.Garbage:
                    resourceImage = Resources.ImageTrash;
                    break;
                case Constants.ResourceType.Uranium:
                    resourceImage = Resources.ImageUranium;
                    break;
            }

            for (int i = 0; i < quantity; i++)
            {
                PictureBox pctResource = new PictureBox();
                pctResource.BorderStyle = BorderStyle.FixedSingle;
                pctResource.Size = new Size(RESOURCE_IMAGE_SIZE + 2, RESOURCE_IMAGE_SIZE + 2);    //because of the border, size has to be (15+2=17)
                // The name carries the resource type as its integer value between underscores.
                // MouseDown and DragEnter recover the type with Split('_')[1], so this format must
                // stay in step with them.
                pctResource.Name = "avail_" + (int)type + '_' + i;
                pctResource.Image = resourceImage;

                //overflow of picture boxes start at a new line 
                int rowOverflow = !(i < 6) ? 45 : 20;
                if(i > 11) //two line overflow
                    rowOverflow = 70;

                pctResource.Location = new Point(20 + ((i%6) * (25)), rowOverflow);
                container.Controls.Add(pctResource);
                // Dictionary.Add throws on a duplicate name, so these names must be unique across
                // the form and this method must run only once per box.
                resourcePictureLookup.Add(pctResource.Name, type);
            }
            container.Invalidate();
        }
        /// <summary>
        /// Similar to the displayPurchasedResources method, except this method creates the empty resource slots of a
        /// purchased plant and records which resource each slot accepts.
        /// </summary>
        /// <param name="ppc">Power plant with the associated capability to contain the appropriate form of payment (resource).</param>
        /// <param name="num">The index of the power plant card (which “PlantX”).</param>
        private void displayPlantResources(PowerPlantCard ppc, int num)
        {
            // The lookup goes through the form's own Controls, so it finds the group box and not
            // the resource pictures inside it.
            GroupBox currGroup = (GroupBox)Controls["plantBox_" + num];

            //green plants need no resources, so they are always powered
            if (ppc.Resource == Constants.ResourceType.Green)
            {
                // A green plant starts green and is counted as powered without needing resources.
                currGroup.ForeColor = Color.Green;
                currGroup.AllowDrop = false;   //not allowed to drop anything inside group since PowerPlant is “green” resource plant
            }
            
            for (int i = 0; i < ppc.BurnCost; i++)
            {
                PictureBox pctResource = new PictureBox();
                pctResource.BorderStyle = BorderStyle.FixedSingle;
                pctResource.Size = new Size(RESOURCE_IMAGE_SIZE + 2, RESOURCE_IMAGE_SIZE + 2);    //because of the border, size has to be (15+2=17)
                // num is 1-based here. Readers subtract 1 to index PlantsOwned.
                pctResource.Name = "plant_" + num + '_' + i;
                pctResource.Image = null;
                // Plant slots are laid out in a single row of BurnCost pictures.
                pctResource.Location = new Point(20 + (i*(25)), 20);
                currGroup.Controls.Add(pctResource);
                
                //add the resource type table lookup only to non-hybrid plants (which determines the resource of the PowerPlant)
                if(ppc.Resource != Constants.ResourceType.CoalOilHybrid)
                    resourcePictureLookup.Add(pctResource.Name, ppc.Resource);
            }
            currGroup.Invalidate();
        }
        /// <summary>
        /// Generic Winform method handling any particular events taking place during the loading of the form.
        /// </summary>
        /// <param name="sender">Form control</param>
        /// <param name="e">Event arguments</param>
        private void BurnResourcesPopup_Load(object sender, EventArgs e)
        {
            LoadFormData();
        }
        /// <summary>
        /// Determines the state of a plant group, which is shown by the group's foreground color
        /// rather than its text.  Available resource groups are left unchanged.
        /// 
        /// The method loops through all controls within a given group, checking if they are pictures and if the picture
        /// is not null. The method counts all pictures, blank or filled, in the process.  If the count of the
        /// filled pictures equals the total number of pictures in the group, the group turns green to indicate a 
        /// burn.  If not completely filled, the group will be changed to red to indicate a “power down” state.
        /// </summary>
        /// <param name="g">Groupbox to be looped and adjusted.</param>
        private void changeGroupText(GroupBox g)
        {
            // Available boxes keep their designer colours, which mark the resource type rather
            // than a powered state.
            if (g.Name.StartsWith("avail"))
                return;
            int imageCount = 0;
            int totalPictures = 0;
            foreach (Control c in g.Controls)
            {
                if (c is PictureBox)
                {
                    PictureBox p = ((PictureBox)c);
                    totalPictures++;
                    if (p.Image != null)
                        imageCount++;
                }
            }
            // An empty slot list counts as fully filled. The colours set here are read as state by
            // btnBurnResources_Click, so they must stay exactly Green and Red.
            if (imageCount == totalPictures || totalPictures == 0)
            {
                g.ForeColor = Color.Green;
            }
            else
            {
                 g.ForeColor = Color.Red;
            }
        }
        /// <summary>
        /// Unused Control event, included here to demonstrate syntax of querying within winforms.
        /// </summary>
        /// <param name="sender">Control of origin</param>
        /// <param name="e">Control event arguments</param>
        private void pictureBox_MouseClick(object sender, MouseEventArgs e)
        {
            PictureBox pct = (PictureBox)sender;
            Console.WriteLine("\nmouseclick control: " + pct.Name);
        }
        /// <summary>
        /// Contains actions to be performed when the user starts to "click and drag" a resource picture.
        /// Records the resource type being dragged, starts the drag and, if the resource was moved,
        /// empties the source picture and updates the state of its group.
        /// </summary>
        /// <param name="sender">The picture object that is spawning the window's MouseDown event</param>
        /// <param name="e">Event arguments of the mouse press</param>
        private void pictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            PictureBox pct = (PictureBox)sender;
            if (e.Button == MouseButtons.Left && pct.Image != null)
            {
                //if the name of the resource that was clicked on starts with “avail”,
                //then it is an available resource of the player and its type is part of its name.
                //Otherwise the resource is taken from a plant and its type is looked up.
                if (pct.Name.StartsWith("avail"))                   //if we are clicking on anything in the available resource box...
                    currentResourceType = (Constants.ResourceType)int.Parse(pct.Name.Split('_')[1]);
                else
                {
                    // For a hybrid slot this entry exists only because DragEnter wrote it while
                    // the slot was being filled.
                    currentResourceType = resourcePictureLookup[pct.Name];
                }
                Console.WriteLine("\nmousedown control: " + pct.Name);
                Console.WriteLine("current mousedown resource: " + currentResourceType);
                // DoDragDrop blocks until the drag ends. The target's DragDrop has already filled
                // its picture and reset currentResourceType before this returns.
                // The picture is offered under the Bitmap format that the targets ask for; Mono
                // offers a bare Bitmap only under its type name.
                DragDropEffects dropEffect = pct.DoDragDrop(new DataObject(DataFormats.Bitmap, pct.Image), DragDropEffects.All);
                Console.WriteLine("mousedown resource after dodragdrop: " + currentResourceType);
                
                //if we can move the picturebox contents...
                if (dropEffect == DragDropEffects.Move)
                {
                    // The source is cleared only after a Move, so a cancelled or refused drag
                    // leaves the resource where it was.
                    pct.Image = null;
                    //update the state of the containing resource box
                    changeGroupText((GroupBox)pct.Parent);
                }
            }
        }
        /// <summary>
        /// Contains actions to be performed when entering a “drag” event. Checks whether the control may
        /// receive the dragged resource, which turns the drop on or off.
        /// </summary>
        /// <param name="sender">Control entering the drag event</param>
        /// <param name="e">Adjusts properties of the control</param>
        private void pictureBox_DragEnter(object sender, DragEventArgs e)
        {
            PictureBox pct = (PictureBox)sender;
            Console.WriteLine("\ndrag entered control: " + pct.Name);
            Console.WriteLine("current dragenter resource: " + currentResourceType);

            //if we are entering in the already-purchased power plant
            if (pct.Name.StartsWith("plant"))
            {
                // The plant number is 1-based, matching displayPlantResources.
                int index = int.Parse(pct.Name.Split('_')[1]) - 1;
                PowerPlantCard thePlant = Form1.game.ActivePlayer.PlantsOwned[index];
                Console.WriteLine("plant num: " + thePlant.MinimumBid + " plant resource: " + thePlant.Resource);

                //if the plant is not a hybrid plant, it only accepts its own resource
                if (thePlant.Resource != Constants.ResourceType.CoalOilHybrid)
                {
                    //if the dragged data is a bitmap AND
                    //the picture being dragged over has no resource AND
                    //the dragged resource is the one authorized by
                    //the power plant card...
                    if (e.Data.GetDataPresent(DataFormats.Bitmap) && pct.Image == null && thePlant.Resource == currentResourceType)
                        e.Effect = DragDropEffects.Move;            //enter the drag
                    else
                        e.Effect = DragDropEffects.None;            //do not enter the drag
                }
                //hybrid plants accept either coal or oil in each of their slots
                else
                {
                    //if the dragged data is a bitmap AND
                    //the picture being dragged over has no resource AND
                    //the dragged resource is either Coal or Oil…
                    if (e.Data.GetDataPresent(DataFormats.Bitmap) && pct.Image == null &&
                        (currentResourceType == Constants.ResourceType.Coal ||
                        currentResourceType == Constants.ResourceType.Oil))
                    {
                        Console.WriteLine("dropped a " + currentResourceType + 
                        " resource onto a " + thePlant.Resource + " plant");
                        e.Effect = DragDropEffects.Move;                            //enter the drag
                        // The indexer adds or replaces the entry, so a hybrid slot may switch
                        // between coal and oil from one drag to the next.
                        resourcePictureLookup[pct.Name] = currentResourceType;      //store the coal/oil-specific flag
                    }
                    else
                        e.Effect = DragDropEffects.None;                            //do not enter the drag
                }
            }
            //if entering an available resource, it must be blank and the resource being dragged over must be the same as the validator
            //(no mixing: Coal cannot turn into Oil once it is dragged to the group container)
            else
            {
                // The type comes from the name built in displayPurchasedResources, so a resource
                // can only go back into the box of its own type.
                Constants.ResourceType validator = (Constants.ResourceType)int.Parse(pct.Name.Split('_')[1]);
                if (e.Data.GetDataPresent(DataFormats.Bitmap) && pct.Image == null && validator == currentResourceType)
                    e.Effect = DragDropEffects.Move;
                else
                    e.Effect = DragDropEffects.None;
            }
            return;
        }
        /// <summary>
        /// Contains the actions for when the user has completed the drag event inside a control.
        /// </summary>
        /// <param name="sender">Control (plant or resource group with correct data)</param>
        /// <param name="e">Event arguments</param>
        private void pictureBox_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.Bitmap))
            {
                PictureBox pct = (PictureBox)sender;
                // Checked again because DragEnter's test was made when the drag entered, not at
                // the drop.
                if (pct.Image == null)
                {
                    //sets image of the power plant or available resource box and updates
                    //the state of its group if applicable
                    pct.Image = (Bitmap)e.Data.GetData(DataFormats.Bitmap);
                    // Only plant boxes change colour. changeGroupText ignores available boxes.
                    changeGroupText((GroupBox)pct.Parent);
                    // This reset makes the next drag rely on a fresh MouseDown to set the type.
                    currentResourceType = Constants.ResourceType.CoalOilHybrid;
                }
            }
        }
        /// <summary>
        /// Digs down to each contained PictureBox in a GroupBox
        /// so that the events needed for drag-and-drop (mousedown, dragenter, dragdrop) are registered.
        /// </summary>
        /// <param name="g">Specific groupbox container to handle the events for.</param>
        private void setupHandlers(GroupBox g)
        {
            foreach (Control c in g.Controls)
            {
                if (c is PictureBox)
                {
                    PictureBox p = (PictureBox)c;
                    p.MouseDown += new MouseEventHandler(pictureBox_MouseDown);
                    p.DragDrop += new DragEventHandler(pictureBox_DragDrop);
                    p.DragEnter += new DragEventHandler(pictureBox_DragEnter);
                    // Each picture accepts drops even if its group box has AllowDrop turned off,
                    // because the drop target is the picture itself.
                    c.AllowDrop = true;
                }
            }
        }
        /// <summary>
        /// Displays a popup indicating the payouts for the player to see while they are assigning the resources to their plants.
        /// </summary>
        /// <param name="sender">Button control that heralds this event.</param>
        /// <param name="e">Event arguments (not used by this method)</param>
        private void btnViewPayout_Click(object sender, EventArgs e)
        {
            PayoutPopup p = new PayoutPopup();
            // Show rather than ShowDialog, so the payout window stays open while resources are
            // being placed.
            p.Show();
        }
        /// <summary>
        /// Counts all active pictureboxes contained within a box.  Normally this is a quick method
        /// to check the count of a particular resource type.
        /// </summary>
        /// <param name="g">Groupbox that may or may not have any filled picturebox images</param>
        /// <returns>Integer value of how many picture boxes contain an image that is not null.</returns>
        private int countActivePicBoxesInGroup(GroupBox g)
        {
            int ctr = 0;								//keeps counting of how many active picture boxes there are
            foreach (Control c in g.Controls)			//"explode" the box surrounding the picture boxes
                if (c is PictureBox)	//if the current control is a picture box
                {
                    PictureBox currBox = (PictureBox)c;
                    // Only filled pictures are counted. Empty plant slots and emptied available
                    // pictures do not count.
                    if (currBox.Image != null)
                        ctr++;							//update the counter of how many does not contain null
                }
            return ctr;									//finally, return the count
        }
    }
}
