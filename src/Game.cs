using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace PowerGrid
{
    /// <summary>
    /// Main object for a game of Power Grid
    /// </summary>
    public class Game
    {
        /// <summary>
        /// UI form that the game calls back into to redraw markers, show the current player and
        /// draw the players tab. newGame and the turn steps call it directly, so it must be
        /// assigned before any of them run.
        /// </summary>
        public static Form1 mainForm;
        
        /// <summary>
        /// phase refers to what phase of the game we are in.
        /// </summary>
        private int phase;
        /// <summary>
        /// the current round of the game, rather than bidding round.
        /// </summary>
        private int turnNumber;
        /// <summary>
        /// denotes the number of regions to be used for this game.
        /// </summary>
        private int numRegions;

        /// <summary>
        /// Plant currently being bid on. movePlantToBeAuctioned sets it and
        /// completeSinglePlantAuction clears it to null, so it is null between auctions.
        /// </summary>
        private PowerPlantCard powerPlantUpForAuction;

        /// <summary>
        /// denotes whether or not a plant has been auctioned this round
        /// </summary>
        private bool plantAuctionedThisRound = false;
        /// <summary>
        /// denotes whether or not phase 3 has been started by the current step 2 plant
        /// </summary>
        protected bool phase3StartedInStep2 = false;
        /// <summary>
        /// whether or not the console logging of game play should be shown or if popups should be used.
        /// </summary>
        private bool hidePopups = false;

        
        /// <summary>
        /// the players of this game.
        /// </summary>
        private List<Player> players;

        /// <summary>
        /// the power plants available to be purchased.  This list will be 4 elements large prior to phase 3, then all visible.
        /// </summary>
        private List<PowerPlantCard> visiblePlants;
        /// <summary>
        /// stores the plants to be used in phase 3 before they are loaded into the visiblePlants list
        /// </summary>
        private List<PowerPlantCard> phase3Plants;
        /// <summary>
        /// stores all the plants as a deck strictly for dealing new plants, top of the deck is end of the list.
        /// </summary>
        private List<PowerPlantCard> deck;
        /// <summary>
        /// a list of cards used to initialize the Spain deck
        /// </summary>
        private List<PowerPlantCard> heldCards;

        /// <summary>
        /// Read by constructDeck and processPhase2, so it must be set before newGame for the chosen
        /// deck to be built.
        /// </summary>
        private Constants.GamePlantVariants plantVariant = Constants.GamePlantVariants.Original;
        /// <summary>
        /// Every read...FromFile method and every adjust method switches on this value, so it must
        /// be set before newGame. The 800x600 variants use file coordinates as they are, and the
        /// 1024x768 variants scale them.
        /// </summary>
        private Constants.MapVariants mapVariant = Constants.MapVariants.US800600;

        /// <summary>
        /// Exposes the live list rather than a copy. The top of the deck is the last element, which
        /// is the one dealPlant removes.
        /// </summary>
        public List<PowerPlantCard> Deck
        {
            get { return deck; }
        }
        
        /// <summary>
        /// the number of cities an individual needs to trigger the end of the game
        /// </summary>
        public int NumOfCitiesToEnd
        {
            get
            {
                // Example: with 3 players, the first player to reach 17 cities ends the game. A
                // player count outside 2 to 6 falls through to the same 14 used for 6 players.
                switch (players.Count)
                {
                    case 2:
                        return 21;
                    case 3:
                    case 4:
                        return 17;
                    case 5:
                        return 15;
                    case 6:
                        return 14;
                }
                return 14;
            }
        }
        /// <summary>
        /// indicates which plants to use
        /// </summary>
        public Constants.GamePlantVariants PlantVariant
        {
            get { return plantVariant; }
            set { plantVariant = value; }
        }
        /// <summary>
        /// indicates which map to use
        /// </summary>
        public Constants.MapVariants MapVariant
        {
            get { return mapVariant; }
            set { mapVariant = value; }
        }
        /// <summary>
        /// Set only in newGame, from the player count.
        /// </summary>
        public int NumRegions
        {
            get { return numRegions; }
        }
        /// <summary>
        /// Runs from 1 to 3. processPhase2 raises it to 2, and processPhase3 or
        /// completeSinglePlantAuction raises it to 3. Only newGame sets it back to 1.
        /// </summary>
        public int Phase
        {
            get { return phase; }
        }
        /// <summary>
        /// Null until initialize or resetPlayableRegions creates the list, so addPlayableRegion
        /// cannot be called before one of them.
        /// </summary>
        public List<Constants.Regions> ActiveRegions
        {
            get { return activeRegions; }
            set { activeRegions = value; }
        }
        /// <summary>
        /// the maximum number of plants an individual can own. Determined based on 2 or more players.
        /// </summary>
        public int MaxPlantsPerPlayer
        {
            // Two players may hold 4 plants, and any other player count allows 3.
            get { return (players.Count == 2 ? 4 : 3); }
        }
        /// <summary>
        /// use this if you need a reference to the player who's turn it is
        /// </summary>
        public Player ActivePlayer
        {
            get
            {
                // Returns the first player in list order whose IsCurrentPlayer flag is set. It
                // returns null when no flag is set, as happens between setupTurnVariables and
                // auctionNextPlant.
                foreach (Player p in players)
                {
                    if (p.IsCurrentPlayer)
                        return p;
                }
                return null;
            }
        }
        public List<PowerPlantCard> VisiblePlants
        {
            get { return visiblePlants; }
            set { visiblePlants = value; }
        }
        /// <summary>
        /// composite list of plants that are available to purchase
        /// </summary>
        public List<PowerPlantCard> AvailablePlants
        {
            get
            {
                // Before phase 3, only the first four entries of the sorted market can be bought
                // and the rest stay on view. GetRange throws if fewer than four plants are
                // visible.
                if (phase < 3)
                    return visiblePlants.GetRange(0, 4);
                else
                    return visiblePlants;
            }
        }
        /// <summary>
        /// the players in this game.
        /// </summary>
        public List<Player> Players
        {
            // The list order is the turn order once determinePlayerOrder has run. The buying steps
            // walk it from the end and powering walks it from the front, so replacing the list
            // mid-round changes who acts next.
            get { return players; }
            set { players = value; }
        }
        /// <summary>
        /// the list of cities in this game.
        /// </summary>
        public List<City> Cities
        {
            // Null until newGame has run readCitiesFromFile.
            get { return cities; }
        }
        /// <summary>
        /// the regions in this game.  They can be played in any order, new regions are added to the end of the list as the game progresses.
        /// </summary>
        private List<Constants.Regions> activeRegions;
        private List<City> cities;
        /// <summary>
        /// keeps track of where the turn order markers go on the map
        /// </summary>
        private List<TurnOrderMarker> turnOrderLocations;
        /// <summary>
        /// keeps track of where the #of city markers go on the map
        /// </summary>
        private Dictionary<int, NumberOfCitiesMarker> numberOfCitiesLocations;
        /// <summary>
        /// keeps track of where the resource markers go on the map
        /// </summary>
        private List<ResourceMarker> resourceMarkers;
        /// <summary>
        /// These three marker collections are filled by the read...FromFile methods during newGame
        /// and are null before that.
        /// </summary>
        public List<TurnOrderMarker> TurnOrderLocations {
            get { return turnOrderLocations; }
        }
        public Dictionary<int, NumberOfCitiesMarker> NumberOfCitiesLocations {
            get { return numberOfCitiesLocations; }
        }
        public List<ResourceMarker> ResourceMarkers {
            get { return resourceMarkers; }
        }
        
        /// <summary>
        /// Each holds the width of the last marker of that type read from the resource XML, already
        /// scaled for the map variant.
        /// </summary>
        private int sizeOfCoal;
        private int sizeOfUranium;
        private int sizeOfGarbage;
        private int sizeOfOil;
        public int SizeOfCoal { get { return sizeOfCoal; } }
        public int SizeOfGarbage { get { return sizeOfGarbage; } }
        public int SizeOfOil { get { return sizeOfOil; } }
        public int SizeOfUranium { get { return sizeOfUranium; } }
        
        public int NumberOfPlayers {
            get { return players.Count; }
        }
        public PowerPlantCard PowerPlantUpForAuction {
            get { return powerPlantUpForAuction; }
        }
        /// <summary>
        /// turnNumber is set to 1 in newGame and rises by one after each completed powering step
        /// while the game continues.
        /// </summary>
        public bool isFirstTurn { get { return (turnNumber == 1);} }

        /// <summary>
        /// each element indicates the payout amount for n powered cities.
        /// </summary>
        private static Dictionary<int, int> poweredCityPayout;
        /// <summary>
        /// the total supply of each resource.
        /// </summary>
        private static Dictionary<Constants.ResourceType, int> availResources;
        /// <summary>
        /// For each resource, how many units of the total supply are out of the pool. Each
        /// placement on the board adds one, and addAvailableResource subtracts returned units.
        /// Buying a unit empties its marker but leaves this count unchanged. Once the count reaches
        /// the total in availResources, replenishResource places nothing more.
        /// </summary>
        public Dictionary<Constants.ResourceType, int> unavailResources;

        /// <summary>
        /// used to lookup the proper color values, since storing the Constants.PlayerColor is simpler.
        /// </summary>
        private static Dictionary<Constants.PlayerColor, System.Drawing.Color> colorLookup;
        /// <summary>
        /// used to lookup the proper color values, since storing the Constants.Regions is simpler.
        /// </summary>
        private static Dictionary<Constants.Regions, System.Drawing.Color> regionColorLookup;
        /// <summary>
        /// The keys run from 0 to 20 powered cities. Indexing with a count above 20 throws
        /// KeyNotFoundException.
        /// </summary>
        public static Dictionary<int, int> PoweredCityPayout { get { return poweredCityPayout; } }

        /// <summary>
        /// default constructor used when we are actually running the game
        /// </summary>
        public Game(){}
        /// <summary>
        /// Builds the static lookup tables and an empty phase3Plants. players and activeRegions
        /// stay null until initialize is called.
        /// </summary>
        public Game(bool hidePopups){
            this.hidePopups = hidePopups;
            phase3Plants = new List<PowerPlantCard>();
            constructLookupTables();
        }
        /// <summary>
        /// Linear search by exact, case-sensitive name that returns the first match, or null if
        /// none matches. cities must already be loaded by newGame, or the foreach fails on null.
        /// </summary>
        public City getCity(string cityName) {
            foreach (City c in cities) {
                if (c.Name == cityName)
                    return c;
            }
            return null;
        }
        /// <summary>
        /// Rebuilds all four static tables. Every Game instance shares them, so each call replaces
        /// the tables for all instances.
        /// </summary>
        private static void constructLookupTables()
        {
            poweredCityPayout = new Dictionary<int, int>();
            // Payout example: 3 powered cities pay 44 and 20 pay 150. Each extra city is worth
            // less: going from 0 to 1 adds 12, but going from 19 to 20 adds only 2.
            poweredCityPayout[0] = 10;
            poweredCityPayout[1] = 22;
            poweredCityPayout[2] = 33;
            poweredCityPayout[3] = 44;
            poweredCityPayout[4] = 55;
            poweredCityPayout[5] = 64;
            poweredCityPayout[6] = 73;
            poweredCityPayout[7] = 82;
            poweredCityPayout[8] = 90;
            poweredCityPayout[9] = 98;
            poweredCityPayout[10] = 105;
            poweredCityPayout[11] = 112;
            poweredCityPayout[12] = 118;
            poweredCityPayout[13] = 124;
            poweredCityPayout[14] = 129;
            poweredCityPayout[15] = 134;
            poweredCityPayout[16] = 138;
            poweredCityPayout[17] = 142;
            poweredCityPayout[18] = 145;
            poweredCityPayout[19] = 148;
            poweredCityPayout[20] = 150;

            availResources = new Dictionary<Constants.ResourceType, int>();
            
            // Total supply per resource, used as the cap in replenishResource. Uranium's total of
            // 12 is half that of the other three.
            availResources[Constants.ResourceType.Coal] = 24;
            availResources[Constants.ResourceType.Oil] = 24;
            availResources[Constants.ResourceType.Garbage] = 24;
            availResources[Constants.ResourceType.Uranium] = 12;

            colorLookup = new Dictionary<Constants.PlayerColor, Color>();
            colorLookup[Constants.PlayerColor.Blue] = Color.Blue;
            colorLookup[Constants.PlayerColor.Green] = Color.Green;
            colorLookup[Constants.PlayerColor.Purple] = Color.Purple;
            colorLookup[Constants.PlayerColor.Red] = Color.Red;
            colorLookup[Constants.PlayerColor.Yellow] = Color.Yellow;
            // Black players are drawn in gray rather than black.
            colorLookup[Constants.PlayerColor.Black] = Color.Gray;

            regionColorLookup = new Dictionary<Constants.Regions, Color>();
            regionColorLookup[Constants.Regions.Red] = Color.Red;
            regionColorLookup[Constants.Regions.Brown] = Color.SaddleBrown;
            regionColorLookup[Constants.Regions.Purple] = Color.Purple;
            regionColorLookup[Constants.Regions.Yellow] = Color.Yellow;
            regionColorLookup[Constants.Regions.Green] = Color.Green;
            regionColorLookup[Constants.Regions.Teal] = Color.Teal;
        }
        /// <summary>
        /// call when you want to allow for a new game, all previous settings are reset
        /// </summary>
        public void initialize()
        {
            // Rebuilds the tables and empties players and regions. Players must be added to the
            // new list before newGame, which shuffles them and resets each one.
            constructLookupTables();
            players = new List<Player>();
            activeRegions = new List<Constants.Regions>();            
        }
        /// <summary>
        /// call once the users are all entered/shuffled and once you are ready to play the game. 
        /// </summary>
        public void newGame()
        {
            // The board files are read first. The city loop below needs cities,
            // initializeResources needs resourceMarkers, and placeMarkers at the end draws all of
            // them.
            readTurnOrderLocationsFromFile();
            readResourceLocationsFromFile();
            readNumberOfCitiesLocationsFromFile();
            readCitiesFromFile();
            // Iterates Form1.game.Players rather than this instance's players field, so the two
            // lists are expected to be the same. resetPlayer is called with each player's current
            // name and 50.
            foreach (Player p in Form1.game.Players) {
                p.resetPlayer(p.Name, 50);
            }
            foreach (City c in cities) {
                // Gives every city three empty slots. buyCity fills them in the order 0, 1, 2 as
                // the phase allows.
                c.PlayerSlots = new Player[3];
            }
            
            // Randomizes the seating before the first turn. In turn 1, startTurn makes players[0]
            // the first current player and keeps this order until the auctions end.
            players.Shuffle();
            mainForm.DrawPlayersTab();
            
            // All four counts start at zero before initializeResources increments them. A new
            // dictionary is made here so the counts from any earlier game are discarded.
            unavailResources = new Dictionary<Constants.ResourceType, int>();
            unavailResources[Constants.ResourceType.Coal] = 0;
            unavailResources[Constants.ResourceType.Oil] = 0;
            unavailResources[Constants.ResourceType.Garbage] = 0;
            unavailResources[Constants.ResourceType.Uranium] = 0;
            // constructDeck uses players.Count to decide how many cards to remove from the deck,
            // so the player list must be final by this point.
            constructDeck();
            initializeResources();
            // Example: 4 players use 4 regions, 2 or 3 players use 3, and 5 or 6 use 5. Any other
            // count leaves numRegions at its previous value.
            switch (players.Count) {
                case 2:
                case 3:
                    numRegions = 3;
                    break;
                case 4:
                    numRegions = 4;
                    break;
                case 5:
                case 6:
                    numRegions = 5;
                    break;
            }


            phase = 1;
            turnNumber = 1;
            
            // Starts empty. replenishPlantMarket fills it with plants taken off the market before
            // phase 3.
            phase3Plants = new List<PowerPlantCard>();
            mainForm.placeMarkers(true);
        }
        
        /// <summary>
        /// read in the locations of the number of cities markers.
        /// </summary>
        private void readNumberOfCitiesLocationsFromFile()
        {
            XmlDocument doc = new XmlDocument();
            switch (mapVariant) {
                case Constants.MapVariants.US800600:
                case Constants.MapVariants.US1024768:
                    doc.LoadXml(PowerGrid.Properties.Resources.us_numberOfCitiesLocations);
                    break;
                case Constants.MapVariants.France800600:
                case Constants.MapVariants.France1024768:
                    doc.LoadXml(PowerGrid.Properties.Resources.france_numberOfCitiesLocations);
                    break;
                case Constants.MapVariants.Spain800600:
                case Constants.MapVariants.Spain1024768:
                    doc.LoadXml(PowerGrid.Properties.Resources.spain_numberOfCitiesLocations);
                    break;
            }
            // Keyed by the numberOfCities element. A duplicate count in the XML makes Add throw
            // ArgumentException.
            numberOfCitiesLocations = new Dictionary<int, NumberOfCitiesMarker>();
            foreach (XmlNode node in doc.SelectNodes("//citiesLocation"))
            {
                int x, y, sizeX, sizeY, num;
                num = Convert.ToInt32(node["numberOfCities"].InnerText);
                x = adjustXValue(Convert.ToInt32(node["X"].InnerText));
                y = adjustYValue(Convert.ToInt32(node["Y"].InnerText));
                sizeX = adjustXValue(Convert.ToInt32(node["sizeX"].InnerText));
                // Sizes are scaled like positions, but the height uses adjustYSizeValue, so it
                // does not take the 5-pixel upward shift that adjustYValue applies to Y
                // coordinates.
                sizeY = adjustYSizeValue(Convert.ToInt32(node["sizeY"].InnerText));
                numberOfCitiesLocations.Add(num, new NumberOfCitiesMarker(x, y, sizeX, sizeY));
            }
        }
        /// <summary>
        /// Loads one marker rectangle per turnOrder element and keeps them in XML document order,
        /// which is the order TurnOrderLocations exposes.
        /// </summary>
        private void readTurnOrderLocationsFromFile() {
            XmlDocument doc = new XmlDocument();
            switch (mapVariant) {
                case Constants.MapVariants.US800600:
                case Constants.MapVariants.US1024768:
                    doc.LoadXml(PowerGrid.Properties.Resources.us_turnOrderInformation);
                    break;
                case Constants.MapVariants.France800600:
                case Constants.MapVariants.France1024768:
                    doc.LoadXml(PowerGrid.Properties.Resources.france_turnOrderInformation);
                    break;
                case Constants.MapVariants.Spain800600:
                case Constants.MapVariants.Spain1024768:
                    doc.LoadXml(PowerGrid.Properties.Resources.spain_turnOrderInformation);
                    break;
            }
            turnOrderLocations = new List<TurnOrderMarker>();
            foreach (XmlNode node in doc.SelectNodes("//turnOrder"))
            {
                int x, y, sizeX, sizeY;
                x = adjustXValue(Convert.ToInt32(node["X"].InnerText));
                y = adjustYValue(Convert.ToInt32(node["Y"].InnerText));
                sizeX = adjustXValue(Convert.ToInt32(node["sizeX"].InnerText));
                sizeY = adjustYSizeValue(Convert.ToInt32(node["sizeY"].InnerText));
                turnOrderLocations.Add(new TurnOrderMarker(x, y, sizeX, sizeY));
            }

        }
        /// <summary>
        /// populate the list of markers to be placed on the board.
        /// </summary>
        protected void readResourceLocationsFromFile()
        {
            XmlDocument doc = new XmlDocument();
            switch (mapVariant) {
                case Constants.MapVariants.US800600:
                case Constants.MapVariants.US1024768:
                    doc.LoadXml(PowerGrid.Properties.Resources.us_resourceLocations);
                    break;
                case Constants.MapVariants.France800600:
                case Constants.MapVariants.France1024768:
                    doc.LoadXml(PowerGrid.Properties.Resources.france_resourceLocations);
                    break;
                case Constants.MapVariants.Spain800600:
                case Constants.MapVariants.Spain1024768:
                    doc.LoadXml(PowerGrid.Properties.Resources.spain_resourceLocations);
                    break;
            }
            resourceMarkers = new List<ResourceMarker>();
            // totalResources gives each marker a running index in read order: 0 for the first
            // marker in the file, 1 for the next, and so on.
            int sizeX, sizeY, x, y, cost;
            Constants.ResourceType type;
            int totalResources = 0;
            foreach (XmlNode node in doc.SelectNodes("//resourceLocation"))
            {
                x = adjustXValue(Convert.ToInt32(node["X"].InnerText));
                y = adjustYValue(Convert.ToInt32(node["Y"].InnerText));
                sizeX =  adjustXValue(Convert.ToInt32(node["sizeX"].InnerText));
                sizeY = adjustYSizeValue(Convert.ToInt32(node["sizeY"].InnerText));
                // Enum.Parse matches the type text against enum names and throws ArgumentException
                // for unknown text.
                type = (Constants.ResourceType)Enum.Parse(typeof(Constants.ResourceType), node["type"].InnerText);
                // Overwritten for every marker, so only the width of the last marker of each type
                // read is kept.
                switch (type) { 
                    case Constants.ResourceType.Coal:
                        sizeOfCoal = sizeX;
                        break;
                    case Constants.ResourceType.Oil:
                        sizeOfOil = sizeX;
                        break;
                    case Constants.ResourceType.Uranium:
                        sizeOfUranium = sizeX;
                        break;
                    case Constants.ResourceType.Garbage:
                        sizeOfGarbage = sizeX;
                        break;
                }
                cost = Convert.ToInt32(node["cost"].InnerText);
                resourceMarkers.Add(new ResourceMarker(x, y, sizeX, sizeY, type, cost, totalResources++));
            }
        }
        /// <summary>
        /// load city information and the connections between cities.
        /// </summary>
        protected void readCitiesFromFile()
        {
            XmlDocument doc = new XmlDocument();
            switch (mapVariant) {
                case Constants.MapVariants.US800600:
                case Constants.MapVariants.US1024768:
                    doc.LoadXml(PowerGrid.Properties.Resources.us_cities);
                    break;
                case Constants.MapVariants.France800600:
                case Constants.MapVariants.France1024768:
                    doc.LoadXml(PowerGrid.Properties.Resources.france_cities);
                    break;
                case Constants.MapVariants.Spain800600:
                case Constants.MapVariants.Spain1024768:
                    doc.LoadXml(PowerGrid.Properties.Resources.spain_cities);
                    break;

            }
            // Cities are first collected by name so that connections, which refer to their two
            // ends by name, can be resolved. A duplicate city name makes Add throw.
            Dictionary<String, City> citiesTemp = new Dictionary<String, City>();
            string name;
            int x, y, sizeX, sizeY;
            Constants.Regions region;
            foreach (XmlNode node in doc.SelectNodes("//city"))
            {
                name = node["name"].InnerText;
                x = adjustXValue(Convert.ToInt32(node["X"].InnerText));
                y = adjustYValue(Convert.ToInt32(node["Y"].InnerText));
                sizeX = adjustXValue(Convert.ToInt32(node["sizeX"].InnerText));
                sizeY = adjustYSizeValue(Convert.ToInt32(node["sizeY"].InnerText));
                // The region element holds the enum's numeric value, unlike the resource type,
                // which is parsed from its name.
                region = (Constants.Regions)Convert.ToInt32(node["region"].InnerText);
                citiesTemp.Add(name, new City(name, x, y, sizeX, sizeY, region));
            }
            string city1, city2;
            int cost;
            City first, second;
            foreach (XmlNode connectionNode in doc.SelectNodes("//connection")) {
                city1 = connectionNode["city1"].InnerText;
                city2 = connectionNode["city2"].InnerText;
                cost = Convert.ToInt32(connectionNode["cost"].InnerText);
                // A connection naming a city that was not read above makes the indexer throw
                // KeyNotFoundException.
                first = citiesTemp[city1];
                second = citiesTemp[city2];
                // Each connection is added to both cities with the same cost, so the network can
                // be walked in either direction.
                first.addConnection(new CityConnection(second, cost));
                second.addConnection(new CityConnection(first, cost));
            }

            // Order follows the dictionary's enumeration, which is not documented to match the XML
            // order.
            cities = new List<City>(citiesTemp.Values);

        }
        /// <summary>
        /// Scales an X position or width from 800 to 1024 pixels with integer math: 100 becomes
        /// 100*1024/800 = 128, and 3 becomes 3072/800, which truncates to 3.
        /// </summary>
        public int adjustXValue(int x)
        {
            switch (mapVariant)
            {
                case Constants.MapVariants.US800600:
                case Constants.MapVariants.France800600:
                case Constants.MapVariants.Spain800600:
                    return x;
                case Constants.MapVariants.US1024768:
                case Constants.MapVariants.France1024768:
                case Constants.MapVariants.Spain1024768:
                    return (x * 1024 / 800);
            }
            return x;

        }
        /// <summary>
        /// Scales a Y position from 600 to 768 pixels and shifts it up 5 pixels: 300 becomes
        /// 300*768/600 - 5 = 384 - 5 = 379.
        /// </summary>
        public int adjustYValue(int y)
        {
            switch (mapVariant)
            {
                case Constants.MapVariants.US800600:
                case Constants.MapVariants.France800600:
                case Constants.MapVariants.Spain800600:
                    return y;
                case Constants.MapVariants.US1024768:
                case Constants.MapVariants.France1024768:
                case Constants.MapVariants.Spain1024768:
                    return (y * 768 / 600) - 5;
            }
            return y;
        }
        /// <summary>
        /// Same scaling as adjustYValue without the 5-pixel shift, for heights: 100 becomes 128.
        /// </summary>
        public int adjustYSizeValue(int y)
        {
            switch (mapVariant)
            {
                case Constants.MapVariants.US800600:
                case Constants.MapVariants.France800600:
                case Constants.MapVariants.Spain800600:
                    return y;
                case Constants.MapVariants.US1024768:
                case Constants.MapVariants.France1024768:
                case Constants.MapVariants.Spain1024768:
                    return (y * 768 / 600);
            }
            return y;
        }
        /// <summary>
        /// The two wrappers only choose the embedded card set. Cards from the expansion set are
        /// created with the constructor's last argument set to true.
        /// </summary>
        private List<PowerPlantCard> readExpansionPowerPlantCardsFromFile() {
            return readPowerPlantCardsFromFile(false);
        }
        private List<PowerPlantCard> readPowerPlantCardsFromFile() {
            return readPowerPlantCardsFromFile(true);
        }
        /// <summary>
        /// Turns every child node of the root element into a card, so a child lacking any of the
        /// four named elements makes the indexer return null and InnerText throw
        /// NullReferenceException.
        /// </summary>
        private List<PowerPlantCard> readPowerPlantCardsFromFile(bool isOriginal) {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(isOriginal ? PowerGrid.Properties.Resources.cards : PowerGrid.Properties.Resources.expansionCards);
            List<PowerPlantCard> cards = new List<PowerPlantCard>();
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
                cards.Add(new PowerPlantCard(Convert.ToInt32(node["minimumBid"].InnerText), Convert.ToInt32(node["burnCost"].InnerText), Convert.ToInt32(node["powerCapacity"].InnerText), (Constants.ResourceType)Enum.Parse(typeof(Constants.ResourceType), node["resourceType"].InnerText), !isOriginal));
            return cards;
        }
        
        /// <summary>
        /// builds and shuffles the plant deck for the chosen plant variant.
        /// </summary>
        protected void constructDeck()
        {
            // Each variant builds its own list in the same general shape: the first 8 sorted
            // plants open the market, the rest form the deck, and cards are removed from the
            // shuffled deck according to player count.
            if (plantVariant == Constants.GamePlantVariants.Original) {
                List<PowerPlantCard> plants = readPowerPlantCardsFromFile();
                plants.Sort();
                visiblePlants = new List<PowerPlantCard>();
                // The first 8 sorted plants open the market. These are the four that can be bought
                // plus the four shown as the future market.
                visiblePlants.AddRange(plants.GetRange(0, 8));
                int indexOfStep3 = 0;
                int i;
                for (i = 8; i < plants.Count; i++) {
                    // Searches from index 8 on, past the opening market, for the first card with
                    // minimum bid 13, which becomes step3card and is taken out of the list.
                    if (plants[i].MinimumBid == 13) {
                        indexOfStep3 = i;
                        break;
                    }
                }
                PowerPlantCard step3card = plants[indexOfStep3];
                plants.RemoveAt(indexOfStep3);

                // On France, the card with bid 13 has already been removed, and the first card
                // with bid 11 from index 8 on replaces it as step3card. The 13 card therefore
                // stays out of both the market and the deck.
                if (mapVariant == Constants.MapVariants.France1024768 || mapVariant == Constants.MapVariants.France800600)
                {
                    int indexOfStep3_alt = 0;
                    for (i = 8; i < plants.Count; i++)
                    {
                        if (plants[i].MinimumBid == 11)
                        {
                            indexOfStep3_alt = i;
                            break;
                        }
                    }
                    step3card = plants[indexOfStep3_alt];
                    plants.RemoveAt(indexOfStep3_alt);
                }
                else if (mapVariant == Constants.MapVariants.Spain1024768 || mapVariant == Constants.MapVariants.Spain800600)
                {
                   // Scans the whole list, the opening eight included, and keeps the last index
                   // found for each of the bids 18, 22 and 27. If no card has one of these bids,
                   // its index stays -1 and the lookups below throw.
                   int indexOfPlant18 = -1;
                   int indexOfPlant22 = -1;
                   int indexOfPlant27 = -1;
                    //set aside three plants that join the deck when phase 2 begins.
                    for (i = 0; i < plants.Count; i++) {
                        if (plants[i].MinimumBid == 18) {
                            indexOfPlant18 = i;
                        } else if(plants[i].MinimumBid == 22){
                            indexOfPlant22 = i;
                        }
                        else if (plants[i].MinimumBid == 27) {
                            indexOfPlant27 = i;
                        }
                    }
                    // Stored in the order 27, 22, 18. If Sort orders by ascending bid, the 27 card
                    // has the highest index, so removing it first leaves the other two indices
                    // valid.
                    heldCards = new List<PowerPlantCard>(3);
                    heldCards.Add(plants[indexOfPlant27]);
                    heldCards.Add(plants[indexOfPlant22]);
                    heldCards.Add(plants[indexOfPlant18]);
                    plants.RemoveAt(indexOfPlant27);
                    plants.RemoveAt(indexOfPlant22);
                    plants.RemoveAt(indexOfPlant18);
                }
                // The deck is everything after the opening market. step3card was removed earlier,
                // so it is not part of this shuffle or the removals below.
                deck = new List<PowerPlantCard>(plants.GetRange(8, plants.Count-8));
                plants.Add(step3card);
                deck.Shuffle();
                // Cards are taken off the front of the shuffled deck: 8 with 2 or 3 players, 4
                // with 4 players, and none with 5 or 6. A 2-player deck of 20 cards would keep 12.
                int numOfCardsToBurn = 0;
                switch (players.Count)
                {
                    case 2:
                    case 3:
                        numOfCardsToBurn = 8;
                        break;
                    case 4:
                        numOfCardsToBurn = 4;
                        break;
                    case 5:
                    case 6:
                        numOfCardsToBurn = 0;
                        break;
                }
                deck.RemoveRange(0,numOfCardsToBurn);
                deck.Shuffle();
                deck.Reverse();
                deck.Add(step3card);
            }
            else if (plantVariant == Constants.GamePlantVariants.ExpansionOnly) {
                List<PowerPlantCard> plants = readExpansionPowerPlantCardsFromFile();
                plants.Sort();
                // Drops the four plants at sorted positions 42 to 45, so the expansion file must
                // hold at least 46 cards or RemoveRange throws.
                plants.RemoveRange(42, 4);
                visiblePlants = new List<PowerPlantCard>();
                visiblePlants.AddRange(plants.GetRange(0, 8));
                int indexOfStep3 = 0;
                int i;
                for (i = 8; i < plants.Count; i++) {
                    // Unlike the base set, the card with bid 11 is set aside here, searching from
                    // index 8 on.
                    if (plants[i].MinimumBid == 11) {
                        indexOfStep3 = i;
                        break;
                    }
                }
                PowerPlantCard step3card = plants[indexOfStep3];
                plants.RemoveAt(indexOfStep3);
                deck = new List<PowerPlantCard>(plants.GetRange(8, plants.Count - 8));
                // The France variant leaves the step 3 card out of the deck.
                if (!(mapVariant == Constants.MapVariants.France1024768 || mapVariant == Constants.MapVariants.France800600))
                    plants.Add(step3card);
                deck.Shuffle();
                int numOfCardsToBurn = 0;
                switch (players.Count)
                {
                    case 2:
                    case 3:
                        numOfCardsToBurn = 8;
                        break;
                    case 4:
                        numOfCardsToBurn = 4;
                        break;
                    case 5:
                    case 6:
                        numOfCardsToBurn = 0;
                        break;
                }
                deck.RemoveRange(0, numOfCardsToBurn);
                deck.Shuffle();
                deck.Reverse();
                // The same France check keeps step3card off the deck, so on France that card is
                // dropped entirely.
                if (!(mapVariant == Constants.MapVariants.France1024768 || mapVariant == Constants.MapVariants.France800600))
                    deck.Add(step3card);
            }
            else if (plantVariant == Constants.GamePlantVariants.ExpansionBaseMix) {
                List<PowerPlantCard> plants = readExpansionPowerPlantCardsFromFile();
                // Removes four expansion cards by position before any sort, so which cards go
                // depends on the file's order.
                plants.RemoveRange(42, 4);
                plants.AddRange(readPowerPlantCardsFromFile());
                int i;
                // Removes the first card with bid 17 and the first with bid 18 found in the
                // combined unsorted list.
                for (i = 0; i < plants.Count; i++) {
                    if (plants[i].MinimumBid == 17) {
                        plants.RemoveAt(i);
                        break;
                    }
                }
                for (i = 0; i < plants.Count; i++) {
                    if (plants[i].MinimumBid == 18) {
                        plants.RemoveAt(i);
                        break;
                    }
                }
                plants.Sort();
                //remove the second plant of each number
                int j;
                int k;
                // For each bid from 1 to 50, scans the sorted list, counts matches and removes the
                // second match it meets. A third copy of a bid would survive because the scan
                // stops after one removal, and bids above 50 are never checked.
                for (j = 1; j <= 50; j++) {
                    int count = 0;
                    for (k = 0; k < plants.Count; k++) {
                        if (plants[k].MinimumBid == j && count == 1) {
                            plants.RemoveAt(k);
                            break;
                        } else if (plants[k].MinimumBid == j) {
                            count++;
                        }
                    }
                }
                // No card is set aside in this variant, so phase 3 begins only when dealPlant
                // finds the deck empty.
                visiblePlants = new List<PowerPlantCard>();
                visiblePlants.AddRange(plants.GetRange(0, 8));
                deck = new List<PowerPlantCard>(plants.GetRange(8, plants.Count - 8));
                deck.Shuffle();
                int numOfCardsToBurn = 0;
                switch (players.Count)
                {
                    case 2:
                    case 3:
                        numOfCardsToBurn = 8;
                        break;
                    case 4:
                        numOfCardsToBurn = 4;
                        break;
                    case 5:
                    case 6:
                        numOfCardsToBurn = 0;
                        break;
                }
                deck.RemoveRange(0, numOfCardsToBurn);
                deck.Shuffle();
                deck.Reverse();
            }
        }

        /// <summary>
        /// populates the resources map with appropriate values.
        /// </summary>
        public void initializeResources()
        {
            // Opening supply: every coal marker, oil on markers costing 3 or more, garbage costing
            // 7 or more (6 or more on Spain), and uranium costing 14 or more (5 or more on France,
            // every uranium marker on Spain). Each populated marker adds one to unavailResources,
            // so that dictionary must have been freshly zeroed, as newGame does.
            foreach (ResourceMarker marker in resourceMarkers) {
                switch (marker.Type) {
                    case Constants.ResourceType.Coal:
                        marker.Populated = true;
                        unavailResources[Constants.ResourceType.Coal]++;
                        break;
                    case Constants.ResourceType.Oil:
                        if (marker.Cost >= 3) {
                            marker.Populated = true;
                            unavailResources[Constants.ResourceType.Oil]++;
                        }
                        else
                            marker.Populated = false;
                        break;
                    case Constants.ResourceType.Garbage:
                        if (marker.Cost >= 7 || (marker.Cost >= 6 && (mapVariant == Constants.MapVariants.Spain800600 || mapVariant == Constants.MapVariants.Spain1024768))) {
                            marker.Populated = true;
                            unavailResources[Constants.ResourceType.Garbage]++;
                        }
                        else
                            marker.Populated = false;
                        break;
                    case Constants.ResourceType.Uranium:
                        if ((mapVariant == Constants.MapVariants.Spain800600 || mapVariant == Constants.MapVariants.Spain1024768) || (marker.Cost >= 14 || (marker.Cost >= 5 && (mapVariant == Constants.MapVariants.France1024768 || mapVariant == Constants.MapVariants.France800600)))) {
                            marker.Populated = true;
                            unavailResources[Constants.ResourceType.Uranium]++;
                        }
                        else
                            marker.Populated = false;
                        break;
                }

            }

        }
        /// <summary>
        /// Throws KeyNotFoundException for a color not in the table, and needs the static tables to
        /// have been built.
        /// </summary>
        public static Color lookupColor(Constants.PlayerColor color) {
            return colorLookup[color];
        }

        /// <summary>
        /// Same lookup for region colors, with the same precondition.
        /// </summary>
        public static Color lookupRegionColor(Constants.Regions region)
        {
            return regionColorLookup[region];
        }
        public void resetPlayableRegions()
        {
            activeRegions = new List<Constants.Regions>();
        }
        /// <summary>
        /// Appends with no duplicate check, so the same region can be listed twice.
        /// </summary>
        public void addPlayableRegion(Constants.Regions region)
        {
            activeRegions.Add(region);
        }
        /// <summary>
        /// Returns quantity units to the pool by lowering the out-of-pool count, with no lower
        /// bound. The log shows total minus out-of-pool: with 24 coal and 10 out, adding 3 reports
        /// 14 before and 17 after.
        /// </summary>
        public void addAvailableResource(Constants.ResourceType type, int quantity)
        {
            Console.WriteLine("Adding " + quantity + " " + type.ToString() + " to the available pool of resources");
            Console.WriteLine((availResources[type] - unavailResources[type]) + " of " + type.ToString() + " were available");
            unavailResources[type] -= quantity;
            Console.WriteLine((availResources[type] - unavailResources[type]) + " of " + type.ToString() + " are now available");

        }
        /// <summary>
        /// deals a plant card from the deck, or from the phase 3 plants once phase 3 has begun
        /// </summary>
        /// <returns>the dealt card, or null if none is left</returns>
        private PowerPlantCard dealPlant()
        {
            PowerPlantCard card;
            // Before phase 3, cards come off the end of deck, and in phase 3 only phase3Plants is
            // used, so any cards still in deck are never dealt then. A null result before phase 3
            // is what dealNewVisiblePlant treats as the trigger for phase 3.
            if (deck.Count > 0 && phase < 3) {
                card = deck[deck.Count - 1];
                deck.RemoveAt(deck.Count - 1);
                return card;
            }
            else if (phase3Plants.Count > 0 && phase == 3) {
                card = phase3Plants[phase3Plants.Count - 1];
                phase3Plants.RemoveAt(phase3Plants.Count - 1);
                return card;
            }
            return null;
        }
        /// <summary>
        /// interacts with the UI to proceed through the variety of new plants choices.
        /// </summary>
        private void auctionNextPlant()
        {
            // Clears every flag first so that exactly one player ends up current: the first in
            // list order who has not bought a plant. If every player has bought, nobody is left
            // current and nothing further is called from here.
            foreach (Player p in players) {
                p.IsCurrentPlayer = false;
            }
            foreach (Player p in players) {
                if (!p.HasPurchasedPlant)
                {
                    p.IsCurrentPlayer = true;
                    mainForm.updateCurrentPlayer();
                    p.selectPlantForAuction();
                    break;
                }
            }
        }
        /// <summary>
        /// Buys one unit at the given price only if the purchaser has the money and canBuy allows
        /// the type. Otherwise it returns without changing money, resources or the marker. The
        /// emptied marker is not counted back into the pool.
        /// </summary>
        public void buyResource(Player purchaser, Constants.ResourceType type, int cost, ResourceMarker marker)
        {
            if (purchaser.Money >= cost)
            {
                if (purchaser.canBuy(type))
                {
                    purchaser.Money -= cost;
                    purchaser.addRemoveResource(type, 1);
                    marker.Populated = false;
                }
            }
        }
        /// <summary>
        /// Fails with a console message and returns false when the player already owns this city,
        /// no slot is open for the current phase, the city cannot be reached, or the player cannot
        /// pay. Price is 10, 15 or 20 for the first, second or third slot plus getConnectionCost.
        /// Example: in phase 2 with slot 0 taken and a connection cost of 8, the price is 15 + 8 =
        /// 23.
        /// </summary>
        public Boolean buyCity(Player player, City city)
        {
            int cost = 0;
            int slot = 0;
            if (player.Cities.Contains(city))
            {
                Console.WriteLine(player.Name + " cannot build a 2nd marker in " + city.Name);
                return false;
            }
            // Slots are checked strictly in order, so in phase 1 a city whose first slot is taken
            // cannot be built in at all.
            if (city.PlayerSlots[0] == null)
            {
                cost = 10;
                slot = 0;
            }
            else if (city.PlayerSlots[1] == null && phase >= 2)
            {
                cost = 15;
                slot = 1;
            }
            else if (city.PlayerSlots[2] == null && phase == 3)
            {
                cost = 20;
                slot = 2;
            }
            else
            {
                Console.WriteLine(player.Name + " cannot build in " + city.Name + " because there are no empty slots.");
                return false;
            }
            int connectionCost = player.getConnectionCost(city);
            // A negative connection cost means the city cannot be reached from the player's
            // network.
            if (connectionCost < 0)
            {
                Console.WriteLine(player.Name + " cannot connect to " + city.Name);
                return false;
            }
            else
                cost += connectionCost;
            // The slot, the money and the player's city list change together, and only after the
            // full price has been checked.
            if (player.Money >= cost)
            {
                city.PlayerSlots[slot] = player;
                player.Money -= cost;
                player.Cities.Add(city);
            }
            else
            {
                Console.WriteLine(player.Name + " could not afford to build " + city.Name + " because it would cost " + cost);
                return false;
            }
            return true;

        }
        private void replenishResources()
        {
            // Spain uses its own table. Other maps choose amounts by player count and phase,
            // passed as coal, oil, garbage and uranium: 4 players in phase 2 add 6, 4, 3 and 2. A
            // player count outside 2 to 6, or a phase outside 1 to 3, adds nothing, though the
            // markers are still redrawn.
            if (mapVariant == Constants.MapVariants.Spain800600 || mapVariant == Constants.MapVariants.Spain1024768)
            {
                replenishSpainResources();
            }
            else
            {
                switch (players.Count)
                {
                    case 2:
                        switch (phase)
                        {
                            case 1:
                                replenishResources(3, 2, 1, 1);
                                break;
                            case 2:
                                replenishResources(4, 2, 2, 1);
                                break;
                            case 3:
                                replenishResources(3, 4, 3, 1);
                                break;
                        }
                        break;
                    case 3:
                        switch (phase)
                        {
                            case 1:
                                replenishResources(4, 2, 1, 1);
                                break;
                            case 2:
                                replenishResources(5, 3, 2, 1);
                                break;
                            case 3:
                                replenishResources(3, 4, 3, 1);
                                break;
                        }
                        break;
                    case 4:
                        switch (phase)
                        {
                            case 1:
                                replenishResources(5, 3, 2, 1);
                                break;
                            case 2:
                                replenishResources(6, 4, 3, 2);
                                break;
                            case 3:
                                replenishResources(4, 5, 4, 2);
                                break;
                        }
                        break;
                    case 5:
                        switch (phase)
                        {
                            case 1:
                                replenishResources(5, 4, 3, 2);
                                break;
                            case 2:
                                replenishResources(7, 5, 3, 2);
                                break;
                            case 3:
                                replenishResources(5, 6, 5, 2);
                                break;
                        }
                        break;
                    case 6:
                        switch (phase)
                        {
                            case 1:
                                replenishResources(7, 5, 3, 2);
                                break;
                            case 2:
                                replenishResources(9, 6, 5, 3);
                                break;
                            case 3:
                                replenishResources(6, 7, 6, 3);
                                break;
                        }
                        break;
                }
            }
            mainForm.placeMarkers(false);
        }
        /// <summary>
        /// Same layout as the default table but with Spain's amounts. Phase 1 adds no uranium for
        /// any player count.
        /// </summary>
        private void replenishSpainResources() {
            switch (players.Count)
            {
                case 2:
                    switch (phase)
                    {
                        case 1:
                            replenishResources(3, 2, 1, 0);
                            break;
                        case 2:
                            replenishResources(4, 3, 2, 2);
                            break;
                        case 3:
                            replenishResources(2, 5, 3, 1);
                            break;
                    }
                    break;
                case 3:
                    switch (phase)
                    {
                        case 1:
                            replenishResources(4, 2, 1, 0);
                            break;
                        case 2:
                            replenishResources(5, 4, 2, 2);
                            break;
                        case 3:
                            replenishResources(2, 5, 3, 1);
                            break;
                    }
                    break;
                case 4:
                    switch (phase)
                    {
                        case 1:
                            replenishResources(4, 3, 2, 0);
                            break;
                        case 2:
                            replenishResources(6, 5, 3, 4);
                            break;
                        case 3:
                            replenishResources(3, 6, 4, 1);
                            break;
                    }
                    break;
                case 5:
                    switch (phase)
                    {
                        case 1:
                            replenishResources(4, 4, 3, 0);
                            break;
                        case 2:
                            replenishResources(7, 6, 3, 5);
                            break;
                        case 3:
                            replenishResources(3, 7, 5, 1);
                            break;
                    }
                    break;
                case 6:
                    switch (phase)
                    {
                        case 1:
                            replenishResources(6, 5, 3, 0);
                            break;
                        case 2:
                            replenishResources(8, 7, 5, 5);
                            break;
                        case 3:
                            replenishResources(4, 9, 6, 2);
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Each type is capped only by its own supply, so the order of these four calls does not
        /// change what ends up on the board.
        /// </summary>
        private void replenishResources(int coal, int oil, int garbage, int uranium)
        {
            replenishResource(Constants.ResourceType.Coal, coal);
            replenishResource(Constants.ResourceType.Oil, oil);
            replenishResource(Constants.ResourceType.Garbage, garbage);
            replenishResource(Constants.ResourceType.Uranium, uranium);
        }
        /// <summary>
        /// Places one unit per iteration, so a count of 0 places nothing.
        /// </summary>
        private void replenishResource(Constants.ResourceType type, int num)
        {
            for (int i = 0; i < num; i++)
                replenishResource(type);
        }
        /// <summary>
        /// Places at most one unit. It stops if the out-of-pool count already reaches the total
        /// supply; otherwise it fills the empty marker of this type with the highest list index,
        /// the one read last from the XML, and counts that unit as out of the pool. If no empty
        /// marker of the type remains, nothing changes.
        /// </summary>
        private void replenishResource(Constants.ResourceType type)
        {
            int total = 0;
            if (unavailResources[type] >= availResources[type])
                return;
            for (int i = resourceMarkers.Count - 1; i >= 0; i--)
            {

                if (resourceMarkers[i].Type == type && !resourceMarkers[i].Populated)
                {
                    total++;
                    unavailResources[type]++;
                    resourceMarkers[i].Populated = true;
                    return;
                }
            }
            Console.WriteLine("Added " + total + ' ' + type + " to the board");
        }
        
        /// <summary>
        /// re-organize the players list based on their powered plant choices.
        /// </summary>
        private void determinePlayerOrder()
        {
            // Order comes from Player's own comparison. List.Sort is not stable, so players that
            // compare equal can come out in either order.
            players.Sort();
            mainForm.placeMarkers(false);
        }
        /// <summary>
        /// changes the order of the power cards after a purchase.
        /// </summary>
        private void sortCards()
        {
            // Uses PowerPlantCard's own comparison, the same ordering constructDeck and
            // dealNewVisiblePlant rely on.
            visiblePlants.Sort();
        }
        /// <summary>
        /// iterate over all the cards, pay players for their powered cities.
        /// </summary>
        protected void payPlayer()
        {
            // Adds the capacity of each powered plant, capping the running total at the player's
            // city count, then pays from the table. Example: powered plants of 3 and 2 with 4
            // cities give 3, then 5 capped to 4, which pays 55.
            foreach (Player p in players) {
                int power = 0;
                foreach (PowerPlantCard pc in p.PlantsOwned) {
                    if (pc.IsPowered) {
                        power += pc.PowerCapacity;
                        if (power > p.NumOfCities) {
                            power = p.NumOfCities;
                        }
                    }
                }
                p.Money += poweredCityPayout[power];
            }
        }
        /// <summary>
        /// deals a new plant into the market, discarding any plant whose number a player's city count already reaches.
        /// </summary>
        public void dealNewVisiblePlant(int phasePerformed)
        {
            // A dealt plant is dropped and another is dealt, recursively, when any player's city
            // count has reached its minimum bid. Example: a player with 12 cities causes a plant
            // with bid 12 to be discarded. When the source is empty before phase 3, processPhase3
            // gets phasePerformed, and a value of 2 only marks phase 3 as pending. In phase 3, an
            // empty source adds nothing.
            PowerPlantCard card = dealPlant();
            if (card != null)
            {
                foreach(Player player in players) {
                    if (player.NumOfCities >= card.MinimumBid)
                    {
                        dealNewVisiblePlant(phasePerformed);
                        return;
                    }
                }
                visiblePlants.Add(card);
                visiblePlants.Sort();
            }
            else if (phase < 3)
            {
                processPhase3(phasePerformed);
            }
        }
        /// <summary>
        /// moves a plant from the market to the auction.
        /// </summary>
        public void movePlantToBeAuctioned(PowerPlantCard plant)
        {
            // If the plant is not in the market, Remove does nothing, but the plant still becomes
            // the one up for auction.
            visiblePlants.Remove(plant);
            powerPlantUpForAuction = plant;
        }
        /// <summary>
        /// Runs after every player has powered. The replacement deal passes 5, so an empty deck
        /// here starts phase 3 at once instead of leaving it pending.
        /// </summary>
        protected void replenishPlantMarket()
        {
            // In phase 3 the first visible plant is discarded, unless the market is empty. Before
            // that, the last visible plant moves to phase3Plants, which supplies the phase 3 deals.
            if (phase == 3)
            {
                if (visiblePlants.Count > 0)
                    visiblePlants.RemoveAt(0);
            }
            else
            {
                // Before phase 3, the market must hold at least one plant, or this index is -1 and
                // the access throws.
                PowerPlantCard card = visiblePlants[visiblePlants.Count - 1];
                visiblePlants.RemoveAt(visiblePlants.Count - 1);
                phase3Plants.Add(card);
            }
            dealNewVisiblePlant(5);
        }
        /// <summary>
        /// called once per round, to set the necesssary variables indicating who has bought a mill this round.
        /// </summary>
        public void setupTurnVariables()
        {
            // Leaves every player non-current, so startTurn or auctionNextPlant must choose the
            // current player next.
            foreach (Player p in players) {
                p.HasPurchasedPlant = false;
                p.HasPassed = false;
                p.IsCurrentPlayer = false;
            }
            plantAuctionedThisRound = false;
        }

        /// <summary>
        /// Called when an auction ends, with plantPurchased telling whether the plant was sold. If
        /// more players still have to buy, the next auction starts. Otherwise the round's auctions
        /// close, pending phase 3 is applied, and resource buying begins with the last player.
        /// </summary>
        public void completeSinglePlantAuction(bool plantPurchased)
        {
            powerPlantUpForAuction = null;
            // With hidePopups set, the board is not redrawn here.
            if (!hidePopups)
            {
                mainForm.placeMarkers(false);
            }
            // A sale refills the market with phase marker 2, so running out of deck during
            // auctions only marks phase 3 as pending. Once it is pending, sales are no longer
            // replaced.
            if (plantPurchased && !phase3StartedInStep2) {
                dealNewVisiblePlant(2);
                plantAuctionedThisRound = true;
            }
            // HasPassed is cleared for everyone, while HasPurchasedPlant, which is set outside
            // this method, decides whether any player still needs an auction.
            bool moreToAuction = false;
            foreach (Player p in players) {
                p.HasPassed = false;
                if (!p.HasPurchasedPlant) {
                    moreToAuction = true;
                }
            }
            if (moreToAuction)
            {
                auctionNextPlant();
            }
            else
            {
                // If nobody bought a plant this round, the first visible plant is discarded and
                // replaced; an empty market stays empty.
                if (!plantAuctionedThisRound && visiblePlants.Count > 0)
                {
                    visiblePlants.Remove(visiblePlants[0]);
                    dealNewVisiblePlant(2);
                }
                // Pending phase 3 takes effect here. phase is set to 3 before the deals, so they
                // draw from phase3Plants. The market is topped up with at most six deals and then
                // trimmed from the front down to six plants.
                if (phase3StartedInStep2)
                {
                    phase3StartedInStep2 = false;
                    phase = 3;
                    int i = 0;
                    while (visiblePlants.Count < 6 && i < 6)
                    {
                        dealNewVisiblePlant(5);
                        i++;
                    }
                    while (visiblePlants.Count > 6)
                    {
                        visiblePlants.RemoveAt(0);
                    }
                }
                // In turn 1 the order is set only after the auctions; in later turns startTurn
                // sorts before them.
                if (turnNumber == 1)
                    determinePlayerOrder();
                // Resource buying starts with the last player in the list and moves toward the
                // front.
                for (int i = 0; i < players.Count - 1; i++)
                {
                    players[i].IsCurrentPlayer = false;
                }
                players[players.Count - 1].IsCurrentPlayer = true;
                // With hidePopups set, the last player is flagged current but buyResources is not
                // called from here.
                if (!hidePopups)
                {
                    mainForm.updateCurrentPlayer();
                    players[players.Count - 1].buyResources();
                }
            }

        }
        /// <summary>
        /// Moves the current flag one place toward the front of the list and starts that player's
        /// buying. When the first player finishes, building starts again from the last player
        /// through buyCities. If no player is flagged current, nothing advances.
        /// </summary>
        public void completeBuyingResourcesForActivePlayer()
        {
            mainForm.placeMarkers(false);
            bool complete = true;
            for (int i = players.Count - 1; i >= 0; i--)
            {
                if (players[i].IsCurrentPlayer && i != 0)
                {
                    players[i].IsCurrentPlayer = false;
                    players[i - 1].IsCurrentPlayer = true;
                    mainForm.updateCurrentPlayer();
                    players[i - 1].buyResources();
                    break;
                }
                else if (players[i].IsCurrentPlayer && i == 0)
                {
                    complete = false;
                    break;
                }
            }
            if (!complete)
            {
                for (int i = 0; i < players.Count - 1; i++)
                    players[i].IsCurrentPlayer = false;
                players[players.Count - 1].IsCurrentPlayer = true;
                mainForm.updateCurrentPlayer();
                players[players.Count - 1].buyCities();
            }

        }
        /// <summary>
        /// Moves the current flag toward the front of the list for building, as the resource step
        /// does. After the first player builds, the market is cleaned, phase 2 may begin, and
        /// powering starts with players[0].
        /// </summary>
        public void completeBuyingCitiesForActivePlayer()
        {
            mainForm.placeMarkers(false);
            bool complete = true;
            for (int i = players.Count - 1; i >= 0; i--)
            {
                if (players[i].IsCurrentPlayer && i != 0)
                {
                    players[i].IsCurrentPlayer = false;
                    players[i - 1].IsCurrentPlayer = true;
                    mainForm.updateCurrentPlayer();
                    players[i - 1].buyCities();
                    break;
                }
                else if (players[i].IsCurrentPlayer && i == 0)
                {
                    complete = false;
                }
            }
            if (!complete)
            {
                for (int i = 0; i < players.Count - 1; i++)
                    players[i].IsCurrentPlayer = false;
                players[0].IsCurrentPlayer = true;
                mainForm.updateCurrentPlayer();
                // Plants to remove are collected first because removing them from visiblePlants
                // while iterating it would throw InvalidOperationException. Each removal is
                // replaced with phase marker 4, so an empty deck starts phase 3 immediately.
                List<PowerPlantCard> toBurn = new List<PowerPlantCard>();
                foreach (Player p in players)
                {
                    foreach (PowerPlantCard c in visiblePlants)
                    {
                        if (p.NumOfCities >= c.MinimumBid)
                        {
                            if (!toBurn.Contains(c))
                            {
                                toBurn.Add(c);
                            }
                        }
                    }
                }
                foreach (PowerPlantCard card in toBurn)
                {
                    visiblePlants.Remove(card);
                    dealNewVisiblePlant(4);
                }
                // The phase < 2 check keeps processPhase2 from running again once phase 2 has
                // begun.
                if (phase < 2 && isPhase2Triggered())
                {
                    processPhase2();
                }
                
                players[0].powerCities();
            }
        }
        
        /// <summary>
        /// poweredCities indexes the payout table directly, so it must be between 0 and 20. Once
        /// any player has reached the end count, no income is paid, so the final money comparison
        /// uses totals from before this payment.
        /// </summary>
        public void collectIncomeSinglePlayer(Player player, int poweredCities)
        {
            mainForm.placeMarkers(false);
            player.NumOfCitiesPowered = poweredCities;
            Console.WriteLine(player.Name + " has powered " + poweredCities + " to generate $" + poweredCityPayout[poweredCities]);
            if (!isGameOver())
                player.Money += poweredCityPayout[poweredCities];
            completePoweringCitiesForActivePlayer();
            
        }
        /// <summary>
        /// Powering passes from the front of the list to the end, the opposite direction to buying.
        /// After the last player, the market and resources are refilled, and then either turnNumber
        /// rises and startTurn runs, or determineWinner runs.
        /// </summary>
        public void completePoweringCitiesForActivePlayer()
        {
            bool complete = true;
            for (int i = 0; i < players.Count; i++)
            {
                if (players[i].IsCurrentPlayer && i + 1 < players.Count)
                {
                    players[i].IsCurrentPlayer = false;
                    players[i + 1].IsCurrentPlayer = true;
                    players[i + 1].powerCities();
                    break;
                }
                else if (players[i].IsCurrentPlayer && i + 1 == players.Count)
                {
                    complete = false;
                }
            }
            if (!complete)
            {
                replenishPlantMarket();
                replenishResources();
                if (!isGameOver())
                {
                    turnNumber++;
                    startTurn();
                }
                else
                    determineWinner();
            }
        }
        /// <summary>
        /// True as soon as any player's city count reaches NumOfCitiesToEnd; with 2 players that
        /// means 21 cities.
        /// </summary>
        public bool isGameOver()
        {
            foreach (Player p in players)
                if (p.NumOfCities >= NumOfCitiesToEnd)
                    return true;
            return false;
        }
        /// <summary>
        /// determines if the game is in phase 1 and can be transitioned into phase 2.
        /// </summary>
        private bool isPhase2Triggered()
        {
            // Threshold: 10 cities with 2 players, 7 with 3 to 5 players, and 6 with 6 players.
            // Any other count leaves it at 0, which every player meets.
            int numOfCities = 0;
            switch (players.Count)
            {
                case 2:
                    numOfCities = 10;
                    break;
                case 3:
                case 4:
                case 5:
                    numOfCities = 7;
                    break;
                case 6:
                    numOfCities = 6;
                    break;
            }
            foreach (Player p in players)
                if (p.NumOfCities >= numOfCities)
                    return true;

            return false;

        }
        /*
         * resets the round's variables, reorders player's turn order after the first round and starts the plant auction.
         */
        public void startTurn()
        {
            // Turn 1 keeps the shuffled order from newGame with players[0] current. Later turns
            // re-sort the players before the first auction.
            setupTurnVariables();
            if (turnNumber == 1)
            {
                players[0].IsCurrentPlayer = true;
                mainForm.updateCurrentPlayer();
            }
            else
                determinePlayerOrder();
            auctionNextPlant();
            
        }
        /// <summary>
        /// Besides adding the held plants, it drops the first market plant and deals a replacement
        /// with marker 5, so an empty deck at this point moves straight into phase 3.
        /// </summary>
        protected void processPhase2() {
            phase = 2;
            alertUser("Phase 2 has begun.");
            if ((mapVariant == Constants.MapVariants.Spain800600 || mapVariant == Constants.MapVariants.Spain1024768) && plantVariant == Constants.GamePlantVariants.Original)
            {
                // Only constructDeck's Original set holds plants back. The held plants go on the end
                // of the deck, which dealPlant takes from first, so the 18 plant comes out before
                // the 22 and then the 27.
                deck.AddRange(heldCards);
                heldCards = null;
            }
            visiblePlants.RemoveAt(0);
            dealNewVisiblePlant(5);
        }
        
        /// <summary>
        /// a method for managing the removal of cards in phase 3.
        /// </summary>
        private void processPhase3(int phaseInitiatedIn)
        {
            // With 2, passed from the auction steps, phase 3 is only marked as pending and
            // completeSinglePlantAuction applies it once the auctions end. Any other value
            // switches now and drops the first market plant. In both cases phase3Plants, the
            // plants set aside by replenishPlantMarket, is shuffled so it can be dealt from in
            // phase 3.
            if (phaseInitiatedIn == 2)
            {
                alertUser("The Phase 3 card has been revealed.");
                phase3StartedInStep2 = true;
            }
            else
            {
                alertUser("Phase 3 has begun.");
                visiblePlants.RemoveAt(0);
                phase = 3;
            }
            //shuffle plants
            phase3Plants.Shuffle();
        }

        
        protected List<Player> determineWinner()
        {
            // Ranks players by cities powered, then money, then total cities. A later player takes
            // the lead only when strictly ahead at the first key that differs. Example: 10 powered
            // with 20 money loses to 10 powered with 25. Players equal on all three keys are
            // collected as tied with the current leader, and that list is emptied whenever a new
            // leader appears.
            int winner = 0;
            List<int> winners = new List<int>();
            List<Player> winningPlayers = new List<Player>();
            for (int i = 1; i < players.Count; i++)
            {
                if (players[i].NumOfCitiesPowered > players[winner].NumOfCitiesPowered || (players[i].NumOfCitiesPowered == players[winner].NumOfCitiesPowered && players[i].Money > players[winner].Money) || (players[i].NumOfCitiesPowered == players[winner].NumOfCitiesPowered && players[i].Money == players[winner].Money && players[i].NumOfCities > players[winner].NumOfCities))
                {
                    winner = i;
                    winners = new List<int>();
                    Console.WriteLine("Currently " + players[winner].Name + " is highest with " + players[winner].NumOfCitiesPowered + " cities powered, $" + players[winner].Money + " and " + players[winner].Cities.Count + " total cities.");
                }
                else if (players[i].NumOfCitiesPowered == players[winner].NumOfCitiesPowered && players[i].Money == players[winner].Money && players[i].NumOfCities == players[winner].NumOfCities)
                {
                    Console.WriteLine(players[i].Name + " is tied with " + players[winner]);
                    winners.Add(i);
                }
            }
            // The returned list starts with the leader, followed by any players tied with them, in
            // list order.
            winningPlayers.Add(players[winner]);
            if (winners.Count > 0)
            {
                string winnerNames = players[winner].Name;
                foreach (int winnerIndex in winners) {
                    winnerNames += " " + players[winnerIndex].Name;
                    winningPlayers.Add(players[winnerIndex]);
                }

                alertUser(winnerNames + " have tied for the victory.");
            }
            else
                alertUser(players[winner].Name + " has won the game.");
            return winningPlayers;
        }
        /// <summary>
        /// With hidePopups set, the text goes to the console. Otherwise a modal MessageBox shows it
        /// and blocks until the user dismisses it.
        /// </summary>
        private void alertUser(string notification) {
            if (hidePopups)
                Console.WriteLine(notification);
            else
                MessageBox.Show(notification);
        }
    }
}
