/*
 * Base card storing only a card type, read and set freely.
 */
namespace PowerGrid
{
    public class Card
    {
        private Constants.CardType type;

        public Constants.CardType CardType
        {
            get { return type; }
            set { type = value; }
        }
    }
}
