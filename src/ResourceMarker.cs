/*
 * Holds rectangles on the board: BoardMarker keeps a position and a size, and ResourceMarker adds
 * a resource type, cost, populated flag and fixed key. Resource markers sort by cost, with the key
 * breaking ties, so markers of equal cost still get a fixed order.
 */
using System;
using System.Windows.Forms;

namespace PowerGrid
{
    public class BoardMarker
    {
        private int x;
        private int y;
        private int sizeX;
        private int sizeY;

        public BoardMarker(int x, int y, int sizeX, int sizeY)
        {
            this.x = x;
            this.y = y;
            this.sizeX = sizeX;
            this.sizeY = sizeY;
        }

        public int X
        {
            get { return x; }
            set { x = value; }
        }

        public int Y
        {
            get { return y; }
            set { y = value; }
        }

        public int SizeX
        {
            get { return sizeX; }
            set { sizeX = value; }
        }

        public int SizeY
        {
            get { return sizeY; }
            set { sizeY = value; }
        }
    }

    public class ResourceMarker : BoardMarker, IComparable
    {
        private Constants.ResourceType type;
        private int cost;
        private bool populated;
        /// <summary>
        /// Sort tie-breaker; read-only after construction, so the order among equal costs cannot
        /// change.
        /// </summary>
        private int key;

        public ResourceMarker(int x, int y, int sizeX, int sizeY, Constants.ResourceType type, int cost, int key) : base(x, y, sizeX, sizeY)
        {
            this.type = type;
            this.cost = cost;
            // New markers start empty; nothing in this class sets the flag again.
            this.populated = false;
            this.key = key;
        }

        /// <summary>
        /// With cost 3 key 7 and cost 3 key 2, the key-2 marker sorts first; any cost-2 marker
        /// sorts before a cost-3 one whatever the keys. obj must be a non-null ResourceMarker, or
        /// the cast or field read throws.
        /// </summary>
        public int CompareTo(object obj)
        {
            ResourceMarker r = (ResourceMarker)obj;
            if (cost == r.cost)
                return key.CompareTo(r.key);
            else
                return cost.CompareTo(r.Cost);
        }

        public int Key
        {
            get
            {
                return key;
            }
        }

        public Constants.ResourceType Type
        {
            get { return type; }
            set { type = value; }
        }

        public int Cost
        {
            get { return cost; }
            set { cost = value; }
        }
        public bool Populated
        {
            get { return populated; }
            set { populated = value; }
        }
    }
}
