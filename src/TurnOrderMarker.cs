using System.Windows.Forms;

namespace PowerGrid {
    // This allows the displaying of a turn order marker
    public class TurnOrderMarker : BoardMarker {
        /// <summary>
        /// Adds no state or behaviour; position and size pass straight to BoardMarker.
        /// </summary>
        public TurnOrderMarker(int x, int y, int sizeX, int sizeY) : base(x, y, sizeX, sizeY) {
        }
    }
}
