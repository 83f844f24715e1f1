/*
 * Card subclass whose constructor only sets its type to Stage3.
 */
namespace PowerGrid
{
    class Stage3Card : Card
    {
        public Stage3Card()
        {
            CardType = Constants.CardType.Stage3;
       
        }
    }
}
