/*
 * Checks the rules directly on a game object, below the level of whole jobs: city prices and
 * slots, pay and winners, phases and the plant market, storage, turn order, routing, and the
 * auction and computer players. Most tests build a two-player GameForTesting through
 * TwoPlayerGame, which also sets Form1.game, because the code reads the game through that static
 * field. The tests on auctions and computer turns start a real game with Ui.Begin inside Ui.Run,
 * since the popups and computer players rely on the running forms.
 */
using System.Collections.Generic;
using System.Linq;
using PowerGrid.TestableExtensions;
using Xunit;

namespace PowerGrid.Tests
{
    /// <summary>
    /// The rules, branches and error paths that the jobs rest on.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// The arguments are taken as bid, type, burn and capacity, but are passed to the
        /// constructor in the order bid, burn, capacity, type. The card is always a non-expansion
        /// card.
        /// </summary>
        static PowerPlantCard Plant(int bid, Constants.ResourceType type, int burn, int capacity)
        {
            return new PowerPlantCard(bid, burn, capacity, type, false);
        }

        /// <summary>
        /// The key also sets the name, so key 1 gives "p1". Every player starts with 50 electros.
        /// </summary>
        static Player NewPlayer(int key)
        {
            return new Player("p" + key, key, Constants.PlayerColor.Red, true, 50);
        }

        /// <summary>A two-player game held in Form1.game, with its deck built.</summary>
        static GameForTesting TwoPlayerGame(Constants.MapVariants map, Constants.GamePlantVariants plants)
        {
            GameForTesting game = new GameForTesting(true);
            // Form1.game is set so that code which reaches the game through Form1 sees this one.
            Form1.game = game;
            game.Players = new List<Player> { NewPlayer(1), NewPlayer(2) };
            game.MapVariant = map;
            game.PlantVariant = plants;
            // Six regions are active, so every city of a board is in play.
            game.ActiveRegions = new List<Constants.Regions> { Constants.Regions.Purple, Constants.Regions.Teal, Constants.Regions.Red, Constants.Regions.Yellow, Constants.Regions.Brown, Constants.Regions.Green };
            game.constructDeck();
            return game;
        }

        [Fact]
        public void BuyCity_SlotPriceOpensByPhaseAndAddsTheConnection()
        {
            GameForTesting game = TwoPlayerGame(Constants.MapVariants.US800600, Constants.GamePlantVariants.Original);
            // The board's cities are loaded so that named cities such as Chicago exist.
            game.readCitiesFromFile();
            Player first = game.Players[0], second = game.Players[1];
            City home = game.getCity("Chicago");
            CityConnection link = home.Connections[0];

            // In phase 1 the first slot costs 10, so the player drops from 50 to 40.
            Assert.True(game.buyCity(first, home));
            Assert.Equal(40, first.Money);
            // A player cannot build twice in one city, and in phase 1 no second player may join
            // it.
            Assert.False(game.buyCity(first, home));
            Assert.False(game.buyCity(second, home));
            // A connected city costs 10 plus the link: 40 - 10 - link.Cost.
            Assert.True(game.buyCity(first, link.ConnectedCity));
            Assert.Equal(40 - 10 - link.Cost, first.Money);

            // Phase 2 opens the second slot at 15, leaving the second player with 50 - 15 = 35.
            game.processPhase2();
            Assert.True(game.buyCity(second, home));
            Assert.Equal(50 - 15, second.Money);
            // With one electro too few for 10 plus the link, the build is refused and no money is
            // taken.
            second.Money = 10 + link.Cost - 1;
            Assert.False(game.buyCity(second, link.ConnectedCity));
            Assert.Equal(10 + link.Cost - 1, second.Money);
        }

        [Fact]
        public void PayAndWinner_CapAtCitiesOwnedAndBreakTies()
        {
            GameForTesting game = TwoPlayerGame(Constants.MapVariants.US800600, Constants.GamePlantVariants.Original);
            game.readCitiesFromFile();
            Player first = game.Players[0], second = game.Players[1];
            // The two powered coal plants can power 3 + 4 = 7 cities and the green plant is not
            // powered. Pay is capped at the 5 cities owned, giving 64, while the second player,
            // with no cities, gets 10.
            first.PlantsOwned.Add(new PowerPlantCard(20, 3, 3, Constants.ResourceType.Coal, false) { IsPowered = true });
            first.PlantsOwned.Add(new PowerPlantCard(25, 2, 4, Constants.ResourceType.Coal, false) { IsPowered = true });
            first.PlantsOwned.Add(new PowerPlantCard(13, 0, 1, Constants.ResourceType.Green, false));
            first.Cities.AddRange(game.Cities.Take(5));
            game.payPlayer();
            Assert.Equal(50 + 64, first.Money);
            Assert.Equal(50 + 10, second.Money);

            first.NumOfCitiesPowered = second.NumOfCitiesPowered = 5;
            first.Money = second.Money = 30;
            second.Cities.AddRange(game.Cities.Skip(5).Take(5));
            // With equal powered cities and equal money, both players win.
            Assert.Equal(new[] { first, second }, game.determineWinner());
            second.Money = 31;
            // Money breaks the tie.
            Assert.Equal(new[] { second }, game.determineWinner());
            second.Money = 30;
            // Powered cities count before money.
            second.NumOfCitiesPowered = 6;
            Assert.Equal(new[] { second }, game.determineWinner());
        }

        [Fact]
        public void Phases_Phase2BringsSpainsHeldPlantsAndAnEmptyDeckStartsPhase3()
        {
            GameForTesting game = TwoPlayerGame(Constants.MapVariants.Spain800600, Constants.GamePlantVariants.Original);
            // Spain's Original deck holds back plants 18, 22 and 27 until phase 2.
            Assert.DoesNotContain(game.Deck, p => p.MinimumBid == 18 || p.MinimumBid == 22 || p.MinimumBid == 27);
            int deck = game.Deck.Count;
            game.processPhase2();
            Assert.Equal(2, game.Phase);
            // Phase 2 adds the three held plants and removes one card: the deck grows by 2.
            Assert.Equal(deck + 3 - 1, game.Deck.Count);

            // The next game holds plants back again; a mixed set after it holds none and gets none.
            game = TwoPlayerGame(Constants.MapVariants.Spain1024768, Constants.GamePlantVariants.Original);
            // After a mixed set is built, no plants are held back, so phase 2 only removes one
            // card.
            game.PlantVariant = Constants.GamePlantVariants.ExpansionBaseMix;
            game.constructDeck();
            deck = game.Deck.Count;
            game.processPhase2();
            Assert.Equal(deck - 1, game.Deck.Count);

            // Refilling from an empty deck starts phase 3, and the market shrinks by 2.
            game.Deck.Clear();
            int visible = game.VisiblePlants.Count;
            game.replenishPlantMarket();
            Assert.Equal(3, game.Phase);
            Assert.Equal(visible - 2, game.VisiblePlants.Count);
        }

        [Fact]
        public void EmptyPlantMarket_StaysEmptyInPhase3()
        {
            GameForTesting game = TwoPlayerGame(Constants.MapVariants.France800600, Constants.GamePlantVariants.ExpansionOnly);
            // Both refills run on an empty deck.
            game.Deck.Clear();
            // The first refill starts phase 3, the second deals the one phase 3 plant it kept.
            game.replenishPlantMarket();
            game.replenishPlantMarket();
            // The market is emptied before refilling, so any plant that appears after this point
            // must come from the code under test.
            game.VisiblePlants.Clear();

            game.replenishPlantMarket();
            foreach (Player p in game.Players)
                p.HasPurchasedPlant = true;
            // With every player having bought, the auction round ends on an empty market. No plant
            // may appear, either for sale or in the future market.
            game.completeSinglePlantAuction(false);

            Assert.Empty(game.VisiblePlants);
            Assert.Empty(game.AvailablePlants);
        }

        [Fact]
        public void Storage_HybridPlantsShareTheirRoomBetweenCoalAndOil()
        {
            Player p = NewPlayer(1);
            // Each plant stores twice its burn: 4 coal, plus 4 coal or oil in the hybrid, for 8 in
            // all.
            p.PlantsOwned.Add(Plant(10, Constants.ResourceType.Coal, 2, 2));
            p.PlantsOwned.Add(Plant(12, Constants.ResourceType.CoalOilHybrid, 2, 2));

            // With 6 coal held, the hybrid still has room for 2 of coal or oil, but there is no
            // room for garbage.
            p.setResourceQuantity(Constants.ResourceType.Coal, 6);
            Assert.True(p.canBuy(Constants.ResourceType.Coal));
            Assert.True(p.canBuy(Constants.ResourceType.Oil));
            Assert.False(p.canBuy(Constants.ResourceType.Garbage));
            // At 8 coal both kinds of storage are full, and holding 8 is still allowed.
            p.setResourceQuantity(Constants.ResourceType.Coal, 8);
            Assert.False(p.canBuy(Constants.ResourceType.Coal));
            Assert.False(p.canBuy(Constants.ResourceType.Oil));
            Assert.False(p.hasTooManyResources());
            // 7 coal plus 2 oil makes 9, one more than the shared room of 8.
            p.setResourceQuantity(Constants.ResourceType.Coal, 7);
            p.setResourceQuantity(Constants.ResourceType.Oil, 2);
            Assert.True(p.hasTooManyResources());

            // Without the hybrid, only 4 coal fit, so 7 is too many and 4 is not.
            p.PlantsOwned.RemoveAt(1);
            p.setResourceQuantity(Constants.ResourceType.Oil, 0);
            Assert.True(p.hasTooManyResources());
            p.setResourceQuantity(Constants.ResourceType.Coal, 4);
            Assert.False(p.hasTooManyResources());
        }

        [Fact]
        public void CanPowerAllPlants_CoversHybridsWithLeftoverCoalAndOil()
        {
            Player p = NewPlayer(1);
            p.PlantsOwned.Add(Plant(10, Constants.ResourceType.Coal, 2, 2));
            p.PlantsOwned.Add(Plant(12, Constants.ResourceType.CoalOilHybrid, 2, 2));
            p.PlantsOwned.Add(Plant(13, Constants.ResourceType.Green, 0, 1));
            // The coal plant takes 2 coal and the hybrid takes the last coal plus 1 oil. The green
            // plant needs no fuel.
            p.setResourceQuantity(Constants.ResourceType.Coal, 3);
            p.setResourceQuantity(Constants.ResourceType.Oil, 1);
            Assert.True(p.CanPowerAllPlants);
            // Without oil, 3 units cannot cover the 4 needed.
            p.setResourceQuantity(Constants.ResourceType.Oil, 0);
            Assert.False(p.CanPowerAllPlants);
        }

        [Fact]
        public void TurnOrder_MoreCitiesFirstThenTheBiggerPlant()
        {
            Player few = NewPlayer(1), many = NewPlayer(2), bigPlant = NewPlayer(3);
            // The same city object is added more than once only to set how many cities each player
            // counts.
            City city = new City("c", 0, 0, 1, 1, Constants.Regions.Red);
            many.Cities.Add(city);
            many.Cities.Add(city);
            few.Cities.Add(city);
            bigPlant.Cities.Add(city);
            few.PlantsOwned.Add(Plant(10, Constants.ResourceType.Coal, 2, 2));
            bigPlant.PlantsOwned.Add(Plant(30, Constants.ResourceType.Coal, 2, 2));
            List<Player> order = new List<Player> { few, bigPlant, many };
            // Sorting uses Player's own ordering. Two cities beat one, and between one-city
            // players the plant with bid 30 beats the one with bid 10.
            order.Sort();
            Assert.Equal(new[] { many, bigPlant, few }, order);
        }

        [Fact]
        public void CheapestRoute_GoesThroughActiveRegionsOnly()
        {
            GameForTesting game = new GameForTesting(true);
            Form1.game = game;
            game.ActiveRegions = new List<Constants.Regions> { Constants.Regions.Red };
            City a = new City("A", 0, 0, 1, 1, Constants.Regions.Red), b = new City("B", 0, 0, 1, 1, Constants.Regions.Red);
            City c = new City("C", 0, 0, 1, 1, Constants.Regions.Red), d = new City("D", 0, 0, 1, 1, Constants.Regions.Green);
            // Each link is added in both directions, so the routes can be walked either way.
            foreach (var link in new[] { new { x = a, y = b, cost = 2 }, new { x = b, y = c, cost = 3 }, new { x = a, y = d, cost = 1 }, new { x = d, y = c, cost = 1 }, new { x = a, y = c, cost = 9 } })
            {
                link.x.addConnection(new CityConnection(link.y, link.cost));
                link.y.addConnection(new CityConnection(link.x, link.cost));
            }
            // A to B costs 2 by the direct link.
            Assert.Equal(2, City.cheapestRouteBetweenCities(a, b));
            // Cheaper through B than by the direct link.
            Assert.Equal(5, City.cheapestRouteBetweenCities(a, c));
            // Through the Green city D, A to C costs 1 + 1. That route is skipped until Green is
            // active.
            game.ActiveRegions.Add(Constants.Regions.Green);
            Assert.Equal(2, City.cheapestRouteBetweenCities(a, c));

            Player p = NewPlayer(1);
            // A player with no cities pays nothing to connect. Once the player owns A, reaching C
            // costs 2.
            Assert.Equal(0, p.getConnectionCost(c));
            p.Cities.Add(a);
            Assert.Equal(2, p.getConnectionCost(c));
        }

        [Fact]
        public void Auction_OnlyABidderWinsAndAllWhoPassedBidAgain()
        {
            Ui.Run(() =>
            {
                Form1 form = Ui.Begin(new[] { "Computer", "Computer" }, new[] { "Red", "Yellow", "Brown" });
                Game game = Form1.game;
                // The popups opened at the start are disposed, so this test drives its own
                // auction.
                foreach (AuctionPlantPopup open in System.Windows.Forms.Application.OpenForms.OfType<AuctionPlantPopup>().ToList())
                    open.Dispose();
                Player human = Ui.Human;
                List<NormalAIPlayer> computers = game.Players.OfType<NormalAIPlayer>().ToList();

                // The last seat opens on a plant the computers value below its minimum bid; the
                // first seat and the human pass.
                game.Players.Clear();
                // The seat order is set so that the last seat opens and the first seat answers
                // next.
                game.Players.AddRange(new Player[] { computers[0], human, computers[1] });
                foreach (Player p in game.Players)
                {
                    p.HasPurchasedPlant = p.HasPassed = false;
                    p.IsCurrentPlayer = p == computers[1];
                }
                PowerPlantCard plant = Plant(20, Constants.ResourceType.Coal, 3, 1);
                game.VisiblePlants[0] = plant;
                game.movePlantToBeAuctioned(plant);
                // The popup opens at computers[1]'s starting bid. Passing it ends the auction with
                // that opener as the only bidder.
                AuctionPlantPopup popup = new AuctionPlantPopup(computers[1].getStartingBid(plant));
                Ui.Click(popup, "btnPass");
                // The plant goes to the opener and not to the other computer.
                Assert.Contains(plant, computers[1].PlantsOwned);
                Assert.DoesNotContain(plant, computers[0].PlantsOwned);

                // After an auction won by another, the first seat opens the next one, and all who
                // passed are in it again. Fewer than eight plants leave the last picture empty.
                popup.Dispose();
                game.VisiblePlants.RemoveAt(0);
                game.Players.Clear();
                game.Players.AddRange(new Player[] { human, computers[0], computers[1] });
                foreach (Player p in game.Players)
                {
                    // Everyone except computers[1] has passed. When the auction completes, a new
                    // one opens with the passed players bidding again.
                    p.HasPassed = p != computers[1];
                    p.IsCurrentPlayer = false;
                }
                game.completeSinglePlantAuction(true);
                popup = Ui.Open<AuctionPlantPopup>();
                // Seat 1, now computers[0], opens the next auction.
                Assert.Equal("Bidding", Ui.Find<System.Windows.Forms.Label>(popup, "lblStatus_1").Text);
                // Clicking the eighth picture must not fail when the market holds fewer than eight
                // plants.
                Ui.Raise(Ui.Find<System.Windows.Forms.PictureBox>(popup, "plant_7"), "OnClick", System.EventArgs.Empty);
            });
        }

        [Fact]
        public void ComputerDiscards_KeepTheBiggestPlantsAndTwiceTheirBurn()
        {
            GameForTesting game = TwoPlayerGame(Constants.MapVariants.US800600, Constants.GamePlantVariants.Original);
            // 10 coal and 10 oil are out of supply, so the units the computer discards can be seen
            // leaving these counts.
            game.unavailResources = new Dictionary<Constants.ResourceType, int> { { Constants.ResourceType.Coal, 10 }, { Constants.ResourceType.Oil, 10 }, { Constants.ResourceType.Garbage, 0 }, { Constants.ResourceType.Uranium, 0 } };
            NormalAIPlayer computer = new NormalAIPlayer("c", 3, Constants.PlayerColor.Blue, false, 50);
            game.Players.Add(computer);
            foreach (Player p in game.Players)
                p.HasPurchasedPlant = true;
            PowerPlantCard small = Plant(4, Constants.ResourceType.Coal, 2, 1);
            // With four plants, the computer must drop one. Bid 4 is the smallest.
            computer.PlantsOwned.AddRange(new[] { Plant(20, Constants.ResourceType.Coal, 3, 5), small, Plant(16, Constants.ResourceType.Oil, 2, 3), Plant(25, Constants.ResourceType.Coal, 2, 5) });
            computer.setResourceQuantity(Constants.ResourceType.Coal, 12);
            computer.setResourceQuantity(Constants.ResourceType.Oil, 5);

            // Keeping plants 20, 16 and 25 leaves room for (3 + 2) × 2 = 10 coal and 2 × 2 = 4
            // oil.
            computer.discardExtraPowerPlant();

            Assert.DoesNotContain(small, computer.PlantsOwned);
            Assert.Equal(3, computer.PlantsOwned.Count);
            // 12 coal becomes 10 and 5 oil becomes 4.
            Assert.Equal(10, computer.ResourcesOwned[Constants.ResourceType.Coal]);
            Assert.Equal(4, computer.ResourcesOwned[Constants.ResourceType.Oil]);
            // The 2 coal and 1 oil discarded leave the out-of-supply counts.
            Assert.Equal(10 - 2, game.unavailResources[Constants.ResourceType.Coal]);
            Assert.Equal(10 - 1, game.unavailResources[Constants.ResourceType.Oil]);
        }

        [Fact]
        public void ComputerKinds_PitaPushesBidsAndTheHoarderBuysTwoRounds()
        {
            Ui.Run(() =>
            {
                Form1 form = Ui.Begin(new[] { "PITA Computer", "Hoarding Computer" }, new[] { "Red", "Yellow", "Brown" });
                Game game = Form1.game;
                PITA_AIPlayer pita = game.Players.OfType<PITA_AIPlayer>().Single();
                HoardingAIPlayer hoarder = game.Players.OfType<HoardingAIPlayer>().Single();
                // A plant the computers value below its minimum bid.
                PowerPlantCard plant = Plant(20, Constants.ResourceType.Coal, 3, 1);
                game.VisiblePlants.Add(plant);
                game.movePlantToBeAuctioned(plant);

                // These are checked pairs of input and result for the PITA player's bid: 20 gives
                // 20, 21 gives 22, 24 gives 25 and 25 gives 20.
                Assert.Equal(20, pita.decideBid(20));
                Assert.Equal(22, pita.decideBid(21));
                Assert.Equal(25, pita.decideBid(24));
                Assert.Equal(20, pita.decideBid(25));

                // This oil plant burns 2, so two rounds of fuel is 4 oil.
                hoarder.PlantsOwned.Add(Plant(16, Constants.ResourceType.Oil, 2, 3));
                foreach (Player p in game.Players)
                    p.IsCurrentPlayer = p == hoarder;
                // The hoarder buys only the fuel its plant burns: 4 oil and no coal.
                hoarder.buyResources();
                Assert.Equal(4, hoarder.ResourcesOwned[Constants.ResourceType.Oil]);
                Assert.Equal(0, hoarder.ResourcesOwned[Constants.ResourceType.Coal]);
            });
        }

        [Fact]
        public void ComputerTurns_CopeWithGreatWealthAndNoOtherPlantWorthWaitingFor()
        {
            Ui.Run(() =>
            {
                Form1 form = Ui.Begin(new[] { "Computer", "PITA Computer" }, new[] { "Red", "Yellow", "Brown" });
                Game game = Form1.game;
                Player human = Ui.Human;
                Ui.Answer = f =>
                {
                    if (f is BurnResourcesPopup)
                        Ui.Click(f, "btnBurnResources");
                };
                foreach (NormalAIPlayer computer in game.Players.OfType<NormalAIPlayer>().ToList())
                {
                    // Every neighbour of its one city is already taken.
                    City home = game.Cities.First(c => c.PlayerSlots[0] == null && c.Region == Constants.Regions.Red);
                    // The computer builds a free Red city, and then the human is placed in the
                    // first slot of every neighbour.
                    game.buyCity(computer, home);
                    foreach (CityConnection link in home.Connections)
                        link.ConnectedCity.PlayerSlots[0] = human;
                    computer.PlantsOwned.Add(Plant(25, Constants.ResourceType.Green, 0, 5));
                    computer.Money = 6000;
                    foreach (Player p in game.Players)
                        p.IsCurrentPlayer = p == computer;
                    // Even with 6000 electros, no city is open to the computer, so it keeps its
                    // single city.
                    computer.buyCities();
                    Assert.Equal(1, computer.NumOfCities);
                }

                // No plant of the market is worth anything to a computer.
                game.VisiblePlants = Enumerable.Range(41, 4).Select(bid => Plant(bid, Constants.ResourceType.Oil, 3, 0)).ToList();
                PowerPlantCard plant = Plant(20, Constants.ResourceType.Coal, 2, 3);
                game.movePlantToBeAuctioned(plant);
                NormalAIPlayer bidder = game.Players.OfType<NormalAIPlayer>().First();
                bidder.PlantsOwned.Clear();
                // A computer with no plants bids 21 on the plant at 20.
                Assert.Equal(21, bidder.decideBid(20));

                // At the plant limit, with its plants in the reversed order powering leaves, the
                // plant is still an upgrade over its smallest one.
                bidder.PlantsOwned.AddRange(new[] { Plant(12, Constants.ResourceType.Coal, 1, 2), Plant(6, Constants.ResourceType.Garbage, 1, 1), Plant(4, Constants.ResourceType.Coal, 2, 1) });
                Assert.Equal(21, bidder.decideBid(20));

                // A hybrid with too little coal burns what coal there is and oil for the rest.
                game.Players.Remove(bidder);
                game.Players.Add(bidder);
                foreach (Player p in game.Players)
                    p.IsCurrentPlayer = p == bidder;
                bidder.PlantsOwned.Clear();
                // This hybrid burns 2. With only 1 coal it burns that coal and 1 oil, leaving 0
                // coal and 2 oil and powering one city.
                bidder.PlantsOwned.Add(Plant(29, Constants.ResourceType.CoalOilHybrid, 2, 1));
                bidder.setResourceQuantity(Constants.ResourceType.Coal, 1);
                bidder.setResourceQuantity(Constants.ResourceType.Oil, 3);
                bidder.powerCities();
                Assert.Equal(0, bidder.ResourcesOwned[Constants.ResourceType.Coal]);
                Assert.Equal(2, bidder.ResourcesOwned[Constants.ResourceType.Oil]);
                Assert.Equal(1, bidder.NumOfCitiesPowered);
            });
        }
    }
}
