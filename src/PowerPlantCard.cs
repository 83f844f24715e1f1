/*
 * Describes a power plant card: which resource it burns, how much, its capacity, its minimum bid,
 * whether it belongs to the expansion set, and whether it is powered. Cards sort by minimum bid
 * through CompareTo. The same minimum bid, together with the expansion flag, picks the card's
 * picture from the project resources. Setting MinimumBid therefore changes both the sort position
 * and the image, and a bid with no matching picture yields a null image.
 */
using System;
using System.Drawing;
namespace PowerGrid
{
    /// <summary>
    /// Inherits CardType from Card and fixes it to PowerPlant in both constructors; IComparable
    /// lets Array.Sort or List.Sort order plants without a separate comparer.
    /// </summary>
    public class PowerPlantCard : Card, IComparable
    {
        /// <summary>
        /// Fuel type, stored as given with no check against BurnCost.
        /// </summary>
        private Constants.ResourceType resource;
        /// <summary>
        /// Units burned, stored without any range check.
        /// </summary>
        private int burnCost;
        /// <summary>
        /// Capacity value, kept without being interpreted by this class.
        /// </summary>
        private int powerCapacity;
        /// <summary>
        /// Chooses which image set Image searches; only the second constructor sets it, so a
        /// default-built card counts as a base card.
        /// </summary>
        private bool isExpansion;
        /// <summary>
        /// Starts at 0, which matches no image case, so a default-built card has a null Image until
        /// MinimumBid is set.
        /// </summary>
        private int minimumBid = 0;
        /// <summary>
        /// Set explicitly only by the default constructor; a bool field defaults to false anyway,
        /// so cards from both constructors start unpowered.
        /// </summary>
        private bool isPowered;

        public PowerPlantCard()
        {
            // The card type is set here because Card itself leaves it at the enum's default value.
            CardType = Constants.CardType.PowerPlant;
            isPowered = false;
        }

        /// <summary>
        /// Goes through the public setters for bid, burn cost, capacity and resource, but writes
        /// isExpansion directly because IsExpansion has no setter.
        /// </summary>
        public PowerPlantCard(int minimumBid, int burnCost, int powerCapacity, Constants.ResourceType type, bool isExpansion)
        {
            this.CardType = Constants.CardType.PowerPlant;
            this.MinimumBid = minimumBid;
            this.BurnCost = burnCost;
            this.PowerCapacity = powerCapacity;
            this.Resource = type;
            this.isExpansion = isExpansion;
        }

        /// <summary>
        /// Orders plants by ascending MinimumBid, so a 13 sorts before a 25, and equal bids return
        /// 0. obj must be a non-null PowerPlantCard: another type fails the cast with
        /// InvalidCastException, and null fails when MinimumBid is read.
        /// </summary>
        public int CompareTo(object obj)
        {
            PowerPlantCard ppc = (PowerPlantCard)obj;
            return this.MinimumBid.CompareTo(ppc.MinimumBid);
        }

        /// <summary>
        /// Computed on each read rather than stored: the expansion flag picks the set, then
        /// MinimumBid picks the picture whose name ends in that number.
        /// </summary>
        public Image Image
        {
            get
            {
                // Base set: bids 3 to 40 each have a picture, followed only by 42, 44, 46 and 50.
                if (!isExpansion)
                {
                    // MinimumBid doubles as the card number here, so a base card with bid 10
                    // returns powerplant_10.
                    switch (MinimumBid)
                    {
                        case 3:
                            return Properties.Resources.powerplant_3;
                        case 4:
                            return Properties.Resources.powerplant_4;
                        case 5:
                            return Properties.Resources.powerplant_5;
                        case 6:
                            return Properties.Resources.powerplant_6;
                        case 7:
                            return Properties.Resources.powerplant_7;
                        case 8:
                            return Properties.Resources.powerplant_8;
                        case 9:
                            return Properties.Resources.powerplant_9;
                        case 10:
                            return Properties.Resources.powerplant_10;
                        case 11:
                            return Properties.Resources.powerplant_11;
                        case 12:
                            return Properties.Resources.powerplant_12;
                        case 13:
                            return Properties.Resources.powerplant_13;
                        case 14:
                            return Properties.Resources.powerplant_14;
                        case 15:
                            return Properties.Resources.powerplant_15;
                        case 16:
                            return Properties.Resources.powerplant_16;
                        case 17:
                            return Properties.Resources.powerplant_17;
                        case 18:
                            return Properties.Resources.powerplant_18;
                        case 19:
                            return Properties.Resources.powerplant_19;
                        case 20:
                            return Properties.Resources.powerplant_20;
                        case 21:
                            return Properties.Resources.powerplant_21;
                        case 22:
                            return Properties.Resources.powerplant_22;
                        case 23:
                            return Properties.Resources.powerplant_23;
                        case 24:
                            return Properties.Resources.powerplant_24;
                        case 25:
                            return Properties.Resources.powerplant_25;
                        case 26:
                            return Properties.Resources.powerplant_26;
                        case 27:
                            return Properties.Resources.powerplant_27;
                        case 28:
                            return Properties.Resources.powerplant_28;
                        case 29:
                            return Properties.Resources.powerplant_29;
                        case 30:
                            return Properties.Resources.powerplant_30;
                        case 31:
                            return Properties.Resources.powerplant_31;
                        case 32:
                            return Properties.Resources.powerplant_32;
                        case 33:
                            return Properties.Resources.powerplant_33;
                        case 34:
                            return Properties.Resources.powerplant_34;
                        case 35:
                            return Properties.Resources.powerplant_35;
                        case 36:
                            return Properties.Resources.powerplant_36;
                        case 37:
                            return Properties.Resources.powerplant_37;
                        case 38:
                            return Properties.Resources.powerplant_38;
                        case 39:
                            return Properties.Resources.powerplant_39;
                        case 40:
                            return Properties.Resources.powerplant_40;
                        // Above 40 the base cases skip numbers, so bids such as 41, 43, 45 or 47
                        // fall through the switch to the null return.
                        case 42:
                            return Properties.Resources.powerplant_42;
                        case 44:
                            return Properties.Resources.powerplant_44;
                        case 46:
                            return Properties.Resources.powerplant_46;
                        case 50:
                            return Properties.Resources.powerplant_50;
                    }
                }
                else
                {
                    // The expansion set covers 1 to 16, 19 to 40, then 42, 44, 46, 50, 52, 54, 57
                    // and 60. With 17 and 18 absent, an expansion card with bid 17 gets null while
                    // a base card with bid 17 gets its picture.
                    switch (MinimumBid)
                    {
                        case 1:
                            return Properties.Resources.expansion_powerplant_1;
                        case 2:
                            return Properties.Resources.expansion_powerplant_2;
                        case 3:
                            return Properties.Resources.expansion_powerplant_3;
                        case 4:
                            return Properties.Resources.expansion_powerplant_4;
                        case 5:
                            return Properties.Resources.expansion_powerplant_5;
                        case 6:
                            return Properties.Resources.expansion_powerplant_6;
                        case 7:
                            return Properties.Resources.expansion_powerplant_7;
                        case 8:
                            return Properties.Resources.expansion_powerplant_8;
                        case 9:
                            return Properties.Resources.expansion_powerplant_9;
                        case 10:
                            return Properties.Resources.expansion_powerplant_10;
                        case 11:
                            return Properties.Resources.expansion_powerplant_11;
                        case 12:
                            return Properties.Resources.expansion_powerplant_12;
                        case 13:
                            return Properties.Resources.expansion_powerplant_13;
                        case 14:
                            return Properties.Resources.expansion_powerplant_14;
                        case 15:
                            return Properties.Resources.expansion_powerplant_15;
                        case 16:
                            return Properties.Resources.expansion_powerplant_16;
                        case 19:
                            return Properties.Resources.expansion_powerplant_19;
                        case 20:
                            return Properties.Resources.expansion_powerplant_20;
                        case 21:
                            return Properties.Resources.expansion_powerplant_21;
                        case 22:
                            return Properties.Resources.expansion_powerplant_22;
                        case 23:
                            return Properties.Resources.expansion_powerplant_23;
                        case 24:
                            return Properties.Resources.expansion_powerplant_24;
                        case 25:
                            return Properties.Resources.expansion_powerplant_25;
                        case 26:
                            return Properties.Resources.expansion_powerplant_26;
                        case 27:
                            return Properties.Resources.expansion_powerplant_27;
                        case 28:
                            return Properties.Resources.expansion_powerplant_28;
                        case 29:
                            return Properties.Resources.expansion_powerplant_29;
                        case 30:
                            return Properties.Resources.expansion_powerplant_30;
                        case 31:
                            return Properties.Resources.expansion_powerplant_31;
                        case 32:
                            return Properties.Resources.expansion_powerplant_32;
                        case 33:
                            return Properties.Resources.expansion_powerplant_33;
                        case 34:
                            return Properties.Resources.expansion_powerplant_34;
                        case 35:
                            return Properties.Resources.expansion_powerplant_35;
                        case 36:
                            return Properties.Resources.expansion_powerplant_36;
                        case 37:
                            return Properties.Resources.expansion_powerplant_37;
                        case 38:
                            return Properties.Resources.expansion_powerplant_38;
                        case 39:
                            return Properties.Resources.expansion_powerplant_39;
                        case 40:
                            return Properties.Resources.expansion_powerplant_40;
                        case 42:
                            return Properties.Resources.expansion_powerplant_42;
                        case 44:
                            return Properties.Resources.expansion_powerplant_44;
                        case 46:
                            return Properties.Resources.expansion_powerplant_46;
                        case 50:
                            return Properties.Resources.expansion_powerplant_50;
                        // Bids 52, 54, 57 and 60 exist only in this switch; a base card with bid
                        // 52 returns null.
                        case 52:
                            return Properties.Resources.expansion_powerplant_52;
                        case 54:
                            return Properties.Resources.expansion_powerplant_54;
                        case 57:
                            return Properties.Resources.expansion_powerplant_57;
                        case 60:
                            return Properties.Resources.expansion_powerplant_60;
                    }
                }
                // Reached by any bid without a case in the chosen switch, including the 0 left by
                // the default constructor and any negative value; callers receive null rather than
                // an exception.
                return null;
            }
        }

        /// <summary>
        /// Read-only; the flag can be set only through the five-argument constructor.
        /// </summary>
        public bool IsExpansion
        {
            get
            {
                return isExpansion;
            }
        }

        /// <summary>
        /// Drives both CompareTo and Image, so changing it moves the card in any later sort and
        /// swaps its picture.
        /// </summary>
        public int MinimumBid
        {
            get { return minimumBid; }
            set { minimumBid = value; }
        }

        public Constants.ResourceType Resource
        {
            get { return resource; }
            set { resource = value; }
        }

        /// <summary>
        /// BurnCost and PowerCapacity are plain stored values with no range checks; neither affects
        /// sorting or the image.
        /// </summary>
        public int BurnCost
        {
            get { return burnCost; }
            set { burnCost = value; }
        }

        public int PowerCapacity
        {
            get { return powerCapacity; }
            set { powerCapacity = value; }
        }

        /// <summary>
        /// The only state flag with a public setter; nothing in this class reads it or resets it.
        /// </summary>
        public bool IsPowered
        {
            get { return isPowered; }
            set { isPowered = value; }
        }
    }
}
