/*
 * Shared enums and string constants for the game: card kinds, plant-deck variants, map choices
 * that pair a country map with a screen size, player colors, board regions, resource types, and
 * the display names for the three kinds of computer player.
 */
namespace PowerGrid
{
    public class Constants
    {
        public enum CardType
        {
            Stage3,
            PowerPlant
        }
        public enum GamePlantVariants
        {
            Original,
            ExpansionOnly,
            ExpansionBaseMix
        }
        public enum MapVariants
        {
            US800600,
            France800600,
            US1024768,
            France1024768,
            Spain800600,
            Spain1024768
        }
        public enum PlayerColor
        {
            Red,
            Green,
            Blue,
            Yellow,
            Black,
            Purple
        }
        public enum Regions // null = 0
        {
            /// <summary>
            /// Purple is set to 1 explicitly, so the members after it count up from there: Teal is
            /// 2, Red 3, and so on up to Green at 6.
            /// </summary>
            Purple = 1,
            Teal, 
            Red, 
            Yellow, 
            Brown, 
            Green
        }
        
        public enum ResourceType
        {
            Coal,
            Oil,
            Garbage,
            Uranium,
            /// <summary>
            /// In the burn dialog these plants may mix coal and oil, so they get a separate counter
            /// for each.
            /// </summary>
            CoalOilHybrid,
            Green // Plants that need no resources to be powered
        }
        public const string NORMAL_COMPUTER_PLAYER = "Computer";
        public const string PITA_COMPUTER_PLAYER = "PITA Computer";
        public const string HOARDING_COMPUTER_PLAYER = "Hoarding Computer";
    }
}
