/*
 * Plays the program's user-facing jobs and checks both the game state and the controls that
 * result. Every test runs inside Ui.Run. Ui.Answer decides what to do with each form that opens,
 * Ui.Begin starts a game from the given computer seats, regions and optional radio buttons, and
 * Ui.Menu, Ui.Click and Ui.Raise act as the player would. Form1.game is static, so each check
 * reads the game that the last setup made. Helpers such as MakeCurrent and HumansTurnToPick change
 * that game in place before the call under test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace PowerGrid.Tests
{
    /// <summary>
    /// One short test a job of shared/JOBS.md, started the way a player starts it.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// One computer entry; Job01 checks that this gives a game of two players.
        /// </summary>
        static readonly string[] TwoPlayers = { "Computer" };
        /// <summary>
        /// Three regions is the count the wizard accepts, as Job01's refused two-region attempt
        /// shows.
        /// </summary>
        static readonly string[] ThreeRegions = { "Red", "Yellow", "Brown" };

        [Fact]
        public void Job01_BeginGameOpensTheMapAndTheFirstAuction()
        {
            Ui.Run(() =>
            {
                // The handler is set before new Form1() because the wizard opens during that
                // construction. The handler ignores every form that is not the wizard.
                Ui.Answer = f =>
                {
                    GameSetupWizard wizard = f as GameSetupWizard;
                    if (wizard == null)
                        return;
                    // The first attempt picks only two regions. Next is refused with a message and
                    // the wizard stays open. The second attempt, with three regions, goes through.
                    Ui.Setup(wizard, TwoPlayers, new[] { "Red", "Yellow" }, "radioBtnOriginal", "radioBtnFrance800600");
                    Ui.Click(wizard, "btnNext");
                    Assert.Equal("You must select 3 regions to continue.", Ui.Messages.Last());
                    Assert.True(wizard.Visible);
                    Ui.Setup(wizard, TwoPlayers, ThreeRegions, "radioBtnOriginal", "radioBtnFrance800600");
                    Ui.Click(wizard, "btnNext");
                };
                // Once the constructor returns, the wizard has been answered and Form1.game holds
                // the chosen settings.
                Form1 form = new Form1();

                Assert.True(form.Visible && form.Enabled);
                // The names are sorted so the check does not depend on seat order.
                Assert.Equal(new[] { "Avery", "Quinn" }, Form1.game.Players.Select(p => p.Name).OrderBy(n => n));
                Assert.Equal(new[] { Constants.Regions.Red, Constants.Regions.Yellow, Constants.Regions.Brown }, Form1.game.ActiveRegions.ToArray());
                Assert.Equal(Constants.MapVariants.France800600, Form1.game.MapVariant);
                Assert.NotNull(Form1.game.getCity("Paris"));
                // The France 800×600 choice must load a board picture of that exact size.
                Assert.Equal(new Size(800, 600), Ui.Find<PictureBox>(form, "pictureBox1").Image.Size);
                // The first plant auction is already open when the game starts.
                Assert.NotNull(Ui.Open<AuctionPlantPopup>());
            });
        }

        [Fact]
        public void Job02_NewGameStartsOverOnTheChosenSettings()
        {
            Ui.Run(() =>
            {
                Form1 form = Ui.Begin(TwoPlayers, ThreeRegions);
                // This marks the old game, because the new game must give every player 50 again.
                Form1.game.Players[0].Money = 3;
                Ui.Answer = f =>
                {
                    if (f is GameSetupWizard)
                    {
                        Ui.Setup((GameSetupWizard)f, new[] { "Computer", "PITA Computer" }, ThreeRegions, "radioBtnExpansion", "radioBtnSpain1024768");
                        Ui.Click(f, "btnNext");
                    }
                };
                // New Game reopens the wizard. The handler answers it with two computer seats,
                // expansion plants and the Spain 1024×768 board.
                Ui.Menu(form, "File", "New Game");

                Assert.True(form.Enabled);
                // Two computer entries plus the player's own seat make three players.
                Assert.Equal(3, Form1.game.Players.Count);
                Assert.All(Form1.game.Players, p => Assert.Equal(50, p.Money));
                Assert.Equal(Constants.MapVariants.Spain1024768, Form1.game.MapVariant);
                Assert.Equal(Constants.GamePlantVariants.ExpansionOnly, Form1.game.PlantVariant);
                Assert.NotNull(Form1.game.getCity("Lisbon"));
                Assert.Equal(new Size(1024, 768), Ui.Find<PictureBox>(form, "pictureBox1").Image.Size);
            });
        }

        [Fact]
        public void Job13_AvailablePowerPlantsShowsThePlantMarket()
        {
            Ui.Run(() =>
            {
                Form1 form = Ui.Begin(TwoPlayers, ThreeRegions);
                Ui.Menu(form, "View", "Available Power Plants");

                AvailablePlantsPopup popup = Ui.Open<AvailablePlantsPopup>();
                Assert.True(popup.Visible);
                // The popup holds one picture and one "Minimum bid" label per visible plant, in
                // the same order as VisiblePlants.
                Assert.Equal(Form1.game.VisiblePlants.Count, popup.Controls.OfType<PictureBox>().Count());
                Assert.Equal(Form1.game.VisiblePlants.Select(p => "Minimum bid: " + p.MinimumBid), popup.Controls.OfType<Label>().Select(l => l.Text));
            });
        }

        [Fact]
        public void Job14_PlayerSummaryTogglesTheSummaryColumn()
        {
            Ui.Run(() =>
            {
                Form1 form = Ui.Begin(TwoPlayers, ThreeRegions);
                int width = form.Width;

                // The menu item toggles: the first choice widens the form by 200 for the summary
                // column.
                Ui.Menu(form, "View", "Player Summary");
                Assert.Equal(width + 200, form.Width);
                Label money = Ui.Find<Label>(form, "SummaryMoney0");
                // SummaryMoney0 belongs to the player with the lowest Key, which need not be
                // Players[0].
                Assert.Equal(Form1.game.Players.OrderBy(p => p.Key).First().Money + " electros", money.Text);

                // The second choice takes the column away and restores the original width.
                Ui.Menu(form, "View", "Player Summary");
                Assert.Equal(width, form.Width);
            });
        }

        [Fact]
        public void Job15_IncomePayoutShowsThePayoutTable()
        {
            Ui.Run(() =>
            {
                Form1 form = Ui.Begin(TwoPlayers, ThreeRegions);
                Ui.Menu(form, "View", "Income Payout");

                PayoutPopup popup = Ui.Open<PayoutPopup>();
                Assert.True(popup.Visible);
                // PayoutPopup adds only labels, one per payout entry, so 21 controls means 21
                // payout entries.
                Assert.Equal(21, popup.Controls.Count);
                // The entries checked here are the first and last rows of the table: 0 cities pays
                // 10 and 20 cities pays 150.
                Assert.Equal("0 cities: 10 electros", Ui.Find<Label>(popup, "payout0").Text);
                Assert.Equal("20 cities: 150 electros", Ui.Find<Label>(popup, "payout20").Text);
            });
        }

        [Fact]
        public void Job16_InstructionsWritesTheRulesPdf()
        {
            Ui.Run(() =>
            {
                Form1 form = Ui.Begin(TwoPlayers, ThreeRegions);
                // The file is deleted first, so finding it afterwards proves the menu wrote it.
                File.Delete("PowerGridInstructions.pdf");
                Ui.Menu(form, "Help", "Instructions");

                // Every PDF file begins with the "%PDF-" header.
                Assert.StartsWith("%PDF-", File.ReadAllText("PowerGridInstructions.pdf"));
            });
        }

        [Fact]
        public void Job17_AboutSaysWhatTheProgramIs()
        {
            Ui.Run(() =>
            {
                Form1 form = Ui.Begin(TwoPlayers, ThreeRegions);
                Ui.Menu(form, "Help", "About");

                AboutPopup popup = Ui.Open<AboutPopup>();
                // The label starts with the main window's title, which is "Power Grid Game",
                // followed by a line break.
                Assert.StartsWith("Power Grid Game" + Environment.NewLine + "Version ", Ui.Find<Label>(popup, "label1").Text);
                // OK calls Close. The popup must then be disposed, not merely hidden.
                Ui.Click(popup, "closeButton");
                Assert.True(popup.IsDisposed);
            });
        }

        [Fact]
        public void Job18_PlayersTabShowsEachPlayer()
        {
            Ui.Run(() =>
            {
                Form1 form = Ui.Begin(TwoPlayers, ThreeRegions);
                Player first = Form1.game.Players[0];
                // The first player's state is changed before the Players tab is selected, so the
                // tab must draw from current values when it is shown.
                first.PlantsOwned.Add(Form1.game.VisiblePlants[0]);
                first.Money = 42;
                first.setResourceQuantity(Constants.ResourceType.Coal, 2);

                TabControl tabs = Ui.Find<TabControl>(form, "tabControl1");
                // Index 1 is the Players tab.
                tabs.SelectedIndex = 1;

                // Player controls are named with the player's index as a prefix; owned plants are
                // named "player-plant".
                Assert.Equal(first.Name, Ui.Find<Label>(form, "0playerNameLabel").Text);
                Assert.Equal("42", Ui.Find<Label>(form, "0playerMoneyAmountLabel").Text);
                Assert.NotNull(Ui.Find<PictureBox>(form, "0-0plantOwnedPictureBox").Image);
                Assert.Equal(Form1.game.Players[1].Name, Ui.Find<Label>(form, "1playerNameLabel").Text);
                // On the screen: the page sits inside the tab control, and each label is tall
                // enough for its font to draw a line.
                TabPage page = tabs.TabPages[1];
                Assert.Equal(tabs.PointToScreen(page.Location), page.PointToScreen(Point.Empty));
                Assert.All(page.Controls.OfType<Label>(), l => Assert.True(l.Height >= l.PreferredHeight, l.Name));
                // The page's own paint shows the first player's coal.
                using (Bitmap shot = new Bitmap(page.Width, page.Height))
                {
                    page.DrawToBitmap(shot, new Rectangle(Point.Empty, page.Size));
                    // This samples the centre of the first coal square, drawn at (10, 135) with
                    // side SizeOfCoal. For example, a side of 20 samples pixel (20, 145), which
                    // must be SaddleBrown.
                    int middle = Form1.game.SizeOfCoal / 2;
                    Assert.Equal(Color.SaddleBrown.ToArgb(), shot.GetPixel(10 + middle, 135 + middle).ToArgb());
                }
            });
        }

        [Fact]
        public void Job03_ExitEndsTheProgram()
        {
            Ui.Run(() =>
            {
                // From a running auction too, with no question about the auction.
                Ui.Menu(Ui.Begin(TwoPlayers, ThreeRegions), "File", "Exit");
                // The message loop runs until every form has closed, which proves Exit ended the
                // program.
                Ui.PumpUntil(() => Application.OpenForms.Count == 0);
                // Exit must not raise any message box, even in the middle of an auction.
                Assert.Empty(Ui.Messages);
                // Lets the quit go before the next game.
                for (int i = 0; i < 10; i++)
                    Application.DoEvents();

                Form1 form = Ui.Begin(TwoPlayers, ThreeRegions);
                // Play continues until a finish button for cities or resources is enabled, so the
                // second Exit comes from a later phase of the round.
                Ui.PlayHuman(form, () => Ui.Find<Button>(form, "finishCitiesBtn").Enabled || Ui.Find<Button>(form, "finishResourcesBtn").Enabled);

                Ui.Menu(form, "File", "Exit");
                Ui.PumpUntil(() => Application.OpenForms.Count == 0);
            });
        }

        /// <summary>Continues the computer's auctions until the human may pick a plant.</summary>
        static AuctionPlantPopup HumansTurnToPick()
        {
            // The popup is fetched again on every pass, so the one returned is the popup open when
            // the loop stopped.
            AuctionPlantPopup popup = null;
            Ui.PumpUntil(() =>
            {
                popup = Ui.Open<AuctionPlantPopup>();
                // Each pass does one of three things. It clicks Continue past a finished auction,
                // or passes on a plant that is up for auction. Otherwise it stops: no plant is up
                // and Continue is off, so the human must choose a plant.
                if (Ui.Find<Button>(popup, "continueBtn").Enabled)
                    Ui.Click(popup, "continueBtn");
                else if (Form1.game.PowerPlantUpForAuction != null)
                    Ui.Click(popup, "btnPass");
                else
                    return true;
                return false;
            });
            return popup;
        }

        [Fact]
        public void Job04_PlantAuction()
        {
            Ui.Run(() =>
            {
                // Expansion plants on a Spain board set up the nuclear restriction checked below.
                Form1 form = Ui.Begin(TwoPlayers, ThreeRegions, "radioBtnExpansion", "radioBtnSpain800600");
                AuctionPlantPopup popup = HumansTurnToPick();
                Player human = Ui.Human;
                int money = human.Money;
                TextBox bid = Ui.Find<TextBox>(popup, "txtBidAmount");

                // The top plant is of the future market, and the player's own close is refused.
                Ui.Raise(Ui.Find<PictureBox>(popup, "plant_7"), "OnClick", EventArgs.Empty);
                // plant_7 is the eighth picture. Clicking it selects no plant, so Bid asks for a
                // selection.
                Ui.Click(popup, "btnBid");
                Assert.Equal("Please select a plant to bid on.", Ui.Messages.Last());
                // Closing the popup while the auction runs is refused with a message, and the
                // popup stays alive.
                popup.Close();
                Assert.StartsWith("The auction is not yet complete.", Ui.Messages.Last());
                Assert.False(popup.IsDisposed);
                // Bidding on a uranium plant is refused with the Portugal message.
                PowerPlantCard uranium = Form1.game.AvailablePlants.First(p => p.Resource == Constants.ResourceType.Uranium);
                Ui.BidMinimum(popup, uranium);
                Assert.Equal("You are restricted from building nuclear plants in Portugal.", Ui.Messages.Last());

                PowerPlantCard plant = Form1.game.AvailablePlants.First(p => p.Resource != Constants.ResourceType.Uranium);
                // Pictures are named by their index in VisiblePlants sorted by minimum bid, so
                // this finds the picture for this plant.
                int index = Form1.game.VisiblePlants.OrderBy(p => p.MinimumBid).ToList().IndexOf(plant);
                Ui.Raise(Ui.Find<PictureBox>(popup, "plant_" + index), "OnClick", EventArgs.Empty);
                // Selecting a plant fills the bid box with its minimum bid.
                Assert.Equal(plant.MinimumBid.ToString(), bid.Text);
                // Both an empty bid and a bid one below the minimum are rejected as invalid.
                foreach (string wrong in new[] { "", (plant.MinimumBid - 1).ToString() })
                {
                    bid.Text = wrong;
                    Ui.Click(popup, "btnBid");
                    Assert.StartsWith("You have entered an invalid bid.", Ui.Messages.Last());
                }
                // A bid one above the player's money is refused, and no money is taken.
                bid.Text = (money + 1).ToString();
                Ui.Click(popup, "btnBid");
                Assert.Equal("You do not have enough electros to make a bid of " + (money + 1) + ".", Ui.Messages.Last());
                Assert.Equal(money, human.Money);

                // A winning bid at the minimum gives the plant to the player, takes exactly that
                // amount and removes the plant from the market. It also enables Continue, and
                // clicking Continue disposes the popup.
                bid.Text = plant.MinimumBid.ToString();
                Ui.Click(popup, "btnBid");

                Assert.True(Ui.Find<Button>(popup, "continueBtn").Enabled);
                Assert.Contains(plant, human.PlantsOwned);
                Assert.Equal(money - plant.MinimumBid, human.Money);
                Assert.DoesNotContain(plant, Form1.game.VisiblePlants);
                Ui.Click(popup, "continueBtn");
                Assert.True(popup.IsDisposed);
            });
        }

        [Fact]
        public void Job05_DiscardPlantOverTheLimit()
        {
            Ui.Run(() =>
            {
                Form1 form = Ui.Begin(TwoPlayers, ThreeRegions);
                AuctionPlantPopup popup = HumansTurnToPick();
                Player human = Ui.Human;
                // Four deck cards are added before the auction, so winning this plant makes a
                // fifth and triggers the discard popup.
                human.PlantsOwned.AddRange(Form1.game.Deck.Take(4));
                PowerPlantCard fifth = Form1.game.AvailablePlants[0];
                Ui.BidMinimum(popup, fifth);

                PowerPlantCard discarded = null;
                Label text = null;
                Ui.Answer = f =>
                {
                    if (f is DiscardPlantPopup)
                    {
                        // The new plant is read at index 4 when the popup opens. The Assert.Same
                        // below therefore shows the won plant was appended last, and clicking
                        // PowerPlant4 discards it.
                        discarded = human.PlantsOwned[4];
                        text = f.Controls.OfType<Label>().Single();
                        Ui.Raise(Ui.Find<PictureBox>(f, "PowerPlant4"), "OnClick", EventArgs.Empty);
                    }
                };
                Ui.Click(popup, "continueBtn");

                // The discard popup is answered inside the Continue click, so these checks run
                // after it has closed.
                Assert.Same(fifth, discarded);
                Assert.Equal(4, human.PlantsOwned.Count);
                Assert.DoesNotContain(fifth, human.PlantsOwned);
                // The popup's one label must be tall enough to draw its text.
                Assert.True(text.Height >= text.PreferredHeight);
                Assert.True(form.Enabled);
            });
        }

        [Fact]
        public void Job06_DiscardResourcesOverStorage()
        {
            Ui.Run(() =>
            {
                Form1 form = Ui.Begin(TwoPlayers, ThreeRegions);
                Player human = Ui.Human;
                human.PlantsOwned.Add(Form1.game.VisiblePlants.First(p => p.Resource == Constants.ResourceType.Coal));
                // Storage for this single coal plant is twice its burn cost, so this gives two
                // units too many. For example, a burn cost of 2 means 6 coal held against room for
                // 4.
                human.setResourceQuantity(Constants.ResourceType.Coal, human.PlantsOwned[0].BurnCost * 2 + 2);
                // This records how much coal is out of supply now, so the discard can be seen
                // coming back out of that count.
                int outOfSupply = Form1.game.unavailResources[Constants.ResourceType.Coal];
                Ui.Answer = f =>
                {
                    if (f is DiscardResourcesPopup)
                    {
                        // Two presses of minus remove the two extra units before Discard confirms.
                        Ui.Click(f, "coalButtonMinus");
                        Ui.Click(f, "coalButtonMinus");
                        Ui.Click(f, "discardButton");
                    }
                };
                human.discardExtraResources();

                Assert.False(human.hasTooManyResources());
                // Coal ends at exactly the storage limit, and the out-of-supply count drops by the
                // two discarded units.
                Assert.Equal(human.PlantsOwned[0].BurnCost * 2, human.ResourcesOwned[Constants.ResourceType.Coal]);
                Assert.Equal(outOfSupply - 2, Form1.game.unavailResources[Constants.ResourceType.Coal]);
                Assert.True(form.Enabled);
            });
        }

        /// <summary>
        /// Only the given player ends up current; every other player's flag is cleared.
        /// </summary>
        static void MakeCurrent(Player player)
        {
            foreach (Player p in Form1.game.Players)
                p.IsCurrentPlayer = p == player;
        }

        [Fact]
        public void Job07_BuyResources()
        {
            Ui.Run(() =>
            {
                Form1 form = Ui.Begin(TwoPlayers, ThreeRegions);
                Player human = Ui.Human;
                // An oil plant is owned so that oil can be bought and stored.
                PowerPlantCard plant = Form1.game.VisiblePlants.First(p => p.Resource == Constants.ResourceType.Oil);
                human.PlantsOwned.Add(plant);
                MakeCurrent(human);
                // For the human, buyResources announces the turn and then waits for clicks on the
                // map.
                human.buyResources();
                Assert.Equal(human.Name + "'s turn to buy resources.", Ui.Messages.Last());

                // The first populated oil space is the one the click buys. One unit costs that
                // space's Cost.
                ResourceMarker space = Form1.game.ResourceMarkers.First(m => m.Type == Constants.ResourceType.Oil && m.Populated);
                Ui.ClickMap(form, space);
                Assert.Equal(50 - space.Cost, human.Money);
                Label money = Ui.Find<Label>(form, "currentPlayerMoneyLabel");
                Assert.Equal("Electros: " + human.Money, money.Text);
                // The money label must stay inside the map picture's width.
                Assert.True(money.Right <= Ui.Find<PictureBox>(form, "pictureBox1").Width);
                Assert.Equal(1, human.ResourcesOwned[Constants.ResourceType.Oil]);
                Assert.False(space.Populated);

                // With oil stored at twice the burn cost the storage is full, so the next click
                // buys nothing.
                human.setResourceQuantity(Constants.ResourceType.Oil, plant.BurnCost * 2);
                ResourceMarker next = Form1.game.ResourceMarkers.First(m => m.Type == Constants.ResourceType.Oil && m.Populated);
                Ui.ClickMap(form, next);
                Assert.True(next.Populated);
                human.setResourceQuantity(Constants.ResourceType.Oil, 0);
                // The player has room again but is one electro short, so the click still buys
                // nothing.
                human.Money = next.Cost - 1;
                Ui.ClickMap(form, next);
                Assert.True(next.Populated);
                Assert.Equal(0, human.ResourcesOwned[Constants.ResourceType.Oil]);
            });
        }

        [Fact]
        public void Job08_BuildCities()
        {
            Ui.Run(() =>
            {
                Form1 form = Ui.Begin(TwoPlayers, ThreeRegions);
                Player human = Ui.Human;
                MakeCurrent(human);
                // For the human, buyCities announces the turn and waits for clicks on cities.
                human.buyCities();
                Assert.Equal(human.Name + "'s turn to buy houses.", Ui.Messages.Last());

                City first = Form1.game.Cities.First(c => c.Region == Constants.Regions.Red);
                // The first city costs 10, taking the player from 50 to 40.
                Ui.ClickMap(form, first);
                Assert.Same(human, first.PlayerSlots[0]);
                Assert.Equal(40, human.Money);
                CityConnection link = first.Connections.First(c => c.ConnectedCity.Region == Constants.Regions.Red);
                // A connected city costs 10 plus the link cost. For example, a link costing 7
                // leaves 40 - 17 = 23.
                Ui.ClickMap(form, link.ConnectedCity);
                Assert.Equal(40 - 10 - link.Cost, human.Money);
                Assert.Equal(2, human.NumOfCities);

                // A city in a region that is not in play is refused with a message.
                City outside = Form1.game.Cities.First(c => c.Region == Constants.Regions.Green);
                Ui.ClickMap(form, outside);
                Assert.Equal("This region is not in play this game.", Ui.Messages.Last());
                City taken = Form1.game.Cities.First(c => c.Region == Constants.Regions.Yellow);
                // With another player in the first slot, the city refuses the human at this stage.
                // The second slot stays empty and the city count stays 2.
                taken.PlayerSlots[0] = Form1.game.Players.First(p => p != human);
                Ui.ClickMap(form, taken);
                Assert.Equal("You cannot build on that city at this time.", Ui.Messages.Last());
                Assert.Null(taken.PlayerSlots[1]);
                Assert.Equal(2, human.NumOfCities);
            });
        }

        [Fact]
        public void Job09_PowerCities()
        {
            Ui.Run(() =>
            {
                Form1 form = Ui.Begin(TwoPlayers, ThreeRegions);
                Player human = Ui.Human;
                // This plant burns 2 coal and there are 3 coal and one city. Burning should
                // therefore power one city, pay PoweredCityPayout[1] and leave 1 coal.
                PowerPlantCard plant = Form1.game.VisiblePlants.First(p => p.Resource == Constants.ResourceType.Coal && p.BurnCost == 2);
                human.PlantsOwned.Add(plant);
                human.setResourceQuantity(Constants.ResourceType.Coal, 3);
                human.Cities.Add(Form1.game.Cities[0]);
                int outOfSupply = Form1.game.unavailResources[Constants.ResourceType.Coal];
                int payout = Game.PoweredCityPayout[1];
                MakeCurrent(human);
                bool payoutShown = false;
                // The burn popup is answered while powerCities runs, so the checks below see the
                // finished turn.
                Ui.Answer = f =>
                {
                    if (!(f is BurnResourcesPopup))
                        return;
                    Ui.Click(f, "btnViewPayout");
                    payoutShown = Ui.Open<PayoutPopup>() != null;
                    // Drag reads the resource type from the middle part of a name, so "avail_0_0"
                    // is a type-0 unit.
                    Drag(f, "avail_0_0", "plant_1_0");
                    Ui.Click(f, "btnBurnResources");
                    // One unit is below the burn cost of 2, so the burn is refused. The message
                    // names the plant by its minimum bid.
                    Assert.StartsWith("You have selected an invalid burn capacity for plant " + plant.MinimumBid + ".", Ui.Messages.Last());
                    // A second unit makes the burn valid, and the next click completes it.
                    Drag(f, "avail_0_1", "plant_1_1");
                    Ui.Click(f, "btnBurnResources");
                };
                human.powerCities();

                Assert.True(payoutShown);
                Assert.Equal(1, human.NumOfCitiesPowered);
                Assert.Equal(50 + payout, human.Money);
                Assert.Equal(1, human.ResourcesOwned[Constants.ResourceType.Coal]);
                Assert.True(form.Enabled);
            });
        }

        /// <summary>Drags a resource picture onto another, as the mouse does in the burn popup.</summary>
        static void Drag(Form popup, string from, string to)
        {
            PictureBox source = Ui.Find<PictureBox>(popup, from);
            PictureBox target = Ui.Find<PictureBox>(popup, to);
            // The drag carries the source's image as Bitmap data, the same data a real mouse drag
            // would carry.
            DataObject data = new DataObject(DataFormats.Bitmap, source.Image);
            // MouseDown records the dragged resource's type before the drag starts.
            typeof(BurnResourcesPopup).GetField("currentResourceType", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .SetValue(popup, (Constants.ResourceType)int.Parse(from.Split('_')[1]));
            // DragEnter must accept the data as a Move. Otherwise the drop would not be taken.
            DragEventArgs enter = new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
            Ui.Raise(target, "OnDragEnter", enter);
            Assert.Equal(DragDropEffects.Move, enter.Effect);
            Ui.Raise(target, "OnDragDrop", new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.Move));
            // The source is emptied, as a finished move leaves it.
            source.Image = null;
        }

        [Fact]
        public void Job10_RoundEnd()
        {
            Ui.Run(() =>
            {
                Form1 form = Ui.Begin(TwoPlayers, ThreeRegions);
                // Play continues into the building or buying phase before the round end is forced.
                Ui.PlayHuman(form, () => Ui.Find<Button>(form, "finishCitiesBtn").Enabled || Ui.Find<Button>(form, "finishResourcesBtn").Enabled);
                Game game = Form1.game;
                Player computer = game.Players.First(p => p is AIPlayer);
                // The extra city puts the computer ahead in the next turn order.
                computer.Cities.Add(game.Cities[0]);
                // This counts the populated market spaces of one resource type, so restocking can
                // be measured.
                Func<Constants.ResourceType, int> onMarket = t => game.ResourceMarkers.Count(m => m.Type == t && m.Populated);
                int oil = onMarket(Constants.ResourceType.Oil), garbage = onMarket(Constants.ResourceType.Garbage), uranium = onMarket(Constants.ResourceType.Uranium);
                // The last visible plant is kept, to show that the round end removes it.
                PowerPlantCard last = game.VisiblePlants.Last();
                // Making the last seat current means this powering step closes the round.
                MakeCurrent(game.Players.Last());

                game.completePoweringCitiesForActivePlayer();

                // With this setup, the round end restocks 2 oil, 1 garbage and 1 uranium.
                Assert.Equal(oil + 2, onMarket(Constants.ResourceType.Oil));
                Assert.Equal(garbage + 1, onMarket(Constants.ResourceType.Garbage));
                Assert.Equal(uranium + 1, onMarket(Constants.ResourceType.Uranium));
                Assert.DoesNotContain(last, game.VisiblePlants);
                // The market holds eight plants again, counting any plant that is up for auction.
                Assert.Equal(8, game.VisiblePlants.Count + (game.PowerPlantUpForAuction == null ? 0 : 1));
                Assert.False(game.isFirstTurn);
                // Holding more cities, the computer now leads the new turn order.
                Assert.Same(computer, game.Players[0]);
            });
        }

        [Fact]
        public void Job11_GameEnd()
        {
            Ui.Run(() =>
            {
                Form1 form = Ui.Begin(TwoPlayers, ThreeRegions);
                Game game = Form1.game;
                Player human = Ui.Human;
                // The human is given exactly the city count that ends the game.
                human.Cities.AddRange(game.Cities.Take(game.NumOfCitiesToEnd));
                human.NumOfCitiesPowered = 3;
                MakeCurrent(game.Players.Last());

                // The last seat's income ends the round. The human is credited with 3 powered
                // cities only if the human is that seat.
                game.collectIncomeSinglePlayer(game.Players.Last(), game.Players.Last() == human ? 3 : 0);

                Assert.Equal(human.Name + " has won the game.", Ui.Messages.Last());
                // The win is announced, and the human's money stays at 50.
                Assert.Equal(50, human.Money);
            });
        }

        [Fact]
        public void Job12_ComputerPlayersPlayARound()
        {
            Ui.Run(() =>
            {
                Form1 form = Ui.Begin(new[] { "Computer", "PITA Computer", "Hoarding Computer" }, new[] { "Purple", "Teal", "Red", "Yellow" }, "radioBtnOriginal", "radioBtnUS1024768");
                // Play continues until the first turn is over, so every computer has had a full
                // round.
                Ui.PlayHuman(form, () => !Form1.game.isFirstTurn);

                // Every computer bid for a plant; the plain one built a city and the hoarder
                // bought fuel. (The PITA one builds only next to a human's city.)
                Assert.All(Form1.game.Players.Where(p => p is AIPlayer), computer => Assert.NotEmpty(computer.PlantsOwned));
                // GetType is compared exactly, so the subclasses of NormalAIPlayer are not
                // counted.
                Assert.NotEmpty(Form1.game.Players.Single(p => p.GetType() == typeof(NormalAIPlayer)).Cities);
                Assert.True(Form1.game.Players.OfType<HoardingAIPlayer>().Single().ResourcesOwned.Values.Sum() > 0);
            });
        }

        [Fact]
        public void Job19_EachMapLoadsItsOwnBoard()
        {
            Ui.Run(() =>
            {
                string[][] maps =
                {
                    new[] { "radioBtnUSMap800600", "Chicago" }, new[] { "radioBtnUS1024768", "Chicago" },
                    new[] { "radioBtnFrance800600", "Paris" }, new[] { "radioBtnFrance1024768", "Paris" },
                    new[] { "radioBtnSpain800600", "Madrid" }, new[] { "radioBtnSpain1024768", "Madrid" },
                };
                // This holds the chosen city from the previous, smaller board. The maps alternate
                // small and large boards of one country, so each large board is compared with its
                // own small one.
                City small = null;
                foreach (string[] map in maps)
                {
                    Form1 form = Ui.Begin(TwoPlayers, ThreeRegions, "radioBtnOriginal", map[0]);
                    Game game = Form1.game;
                    City city = game.getCity(map[1]);
                    // Every board has the same layout: 42 cities with at least 3 links each, 84
                    // resource spaces, 6 turn-order spaces and 22 city-count spaces.
                    Assert.Equal(42, game.Cities.Count);
                    Assert.All(game.Cities, c => Assert.True(c.Connections.Count >= 3));
                    Assert.Equal(84, game.ResourceMarkers.Count);
                    Assert.Equal(6, game.TurnOrderLocations.Count);
                    Assert.Equal(22, game.NumberOfCitiesLocations.Count);
                    // Large boards are the ones whose radio button name contains "1024".
                    bool large = map[0].Contains("1024");
                    Image picture = Ui.Find<PictureBox>(form, "pictureBox1").Image;
                    Assert.Equal(large ? 1024 : 800, picture.Width);
                    // Mono's PictureBox repaints a 24-bit picture blank.
                    Assert.Equal(System.Drawing.Imaging.PixelFormat.Format32bppArgb, picture.PixelFormat);
                    if (large)
                    {
                        // Large-board positions are the small ones scaled by 1024/800 and 768/600
                        // with integer division, with Y shifted up 5. For example, (400, 300)
                        // becomes (512, 379).
                        Assert.Equal(small.X * 1024 / 800, city.X);
                        Assert.Equal(small.Y * 768 / 600 - 5, city.Y);
                        Assert.Equal(small.SizeY * 768 / 600, city.SizeY);
                    }
                    small = city;
                    // Every form is disposed so the next map starts with none open.
                    form.Dispose();
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                        f.Dispose();
                }
            });
        }

        [Fact]
        public void Job20_EachPlantSetBuildsItsDeck()
        {
            // The deck is built without any UI or map, from two bare players.
            TestableExtensions.GameForTesting game = new TestableExtensions.GameForTesting(true);
            game.Players = new List<Player> { new Player("a", 1, Constants.PlayerColor.Red, true, 50), new Player("b", 2, Constants.PlayerColor.Blue, false, 50) };

            game.PlantVariant = Constants.GamePlantVariants.Original;
            game.constructDeck();
            // The Original set shows plants 3 through 10.
            Assert.Equal(Enumerable.Range(3, 8), game.VisiblePlants.Select(p => p.MinimumBid));
            // The deck holds 42 - 8 - 1 - 8 + 1 = 26 cards, and the last one has bid 13.
            Assert.Equal(42 - 8 - 1 - 8 + 1, game.Deck.Count);
            Assert.Equal(13, game.Deck.Last().MinimumBid);

            game.PlantVariant = Constants.GamePlantVariants.ExpansionOnly;
            game.constructDeck();
            Assert.Equal(Enumerable.Range(1, 8), game.VisiblePlants.Select(p => p.MinimumBid));
            Assert.True(game.VisiblePlants.All(p => p.IsExpansion));
            // The expansion set gives 46 - 4 - 8 - 1 - 8 + 1 = 26 cards, ending with bid 11, and
            // no card in the deck bids over 50.
            Assert.Equal(46 - 4 - 8 - 1 - 8 + 1, game.Deck.Count);
            Assert.Equal(11, game.Deck.Last().MinimumBid);
            Assert.DoesNotContain(game.Deck, p => p.MinimumBid > 50);

            game.PlantVariant = Constants.GamePlantVariants.ExpansionBaseMix;
            game.constructDeck();
            // All plants of the mixed set are gathered from the market and the deck together.
            List<PowerPlantCard> all = game.VisiblePlants.Concat(game.Deck).ToList();
            Assert.Equal(8, game.VisiblePlants.Count);
            Assert.Equal(42 - 8 - 8, game.Deck.Count);
            // The mixed set holds 8 visible plants and 26 in the deck, with no minimum bid
            // repeated.
            Assert.Equal(all.Count, all.Select(p => p.MinimumBid).Distinct().Count());
        }
    }
}
