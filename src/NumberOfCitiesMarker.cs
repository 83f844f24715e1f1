/*
 * A BoardMarker subclass whose constructor passes position and size straight through.
 */
namespace PowerGrid
{
    public class NumberOfCitiesMarker : BoardMarker
    {
        public NumberOfCitiesMarker(int x, int y, int sizeX, int sizeY) : base(x, y, sizeX, sizeY)
        {

        }

    }
}
