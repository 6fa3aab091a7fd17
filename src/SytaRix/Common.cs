using System;
using System.Collections.Generic;

using System.Xml.Serialization;
using System.ComponentModel;
using System.Drawing;
using SytaRix.TPBot;
using SytaRix.Lorberix;
using SytaRix.Coords;

namespace SytaRix
{
    ///<summary>Represents market filter.</summary>
    public class MarketFilter
    {
        /// <summary>
        /// Indicates whether only offers in village(active production) are shown
        /// </summary>
        public bool Avaliable;
        /// <summary>
        /// Whether to show offers to sell each of the available resource types
        /// </summary>
        public bool[] SellFilter = new bool[] { true, true, true, true };
        /// <summary>
        /// Whether to show offers to buy each of the available resource types
        /// </summary>
        public bool[] BuyFilter = new bool[] { true, true, true, true };
        /// <summary>
        /// Minimum ratio to show to exchange two resources (give resource is divided by resource want)
        /// </summary>
        public int Ratio = 5;
        /// <summary>
        /// Maximum offer transport time. Default is five hours.
        /// </summary>
        public int MaximumTime = 5;
    }
    /// <summary>
    /// Represent a predefined cranny capacity
    /// </summary>
    public class CrannyItem
    {
        /// <param name="capacity">Cranny capacity in resource units</param>
        public CrannyItem(int capacity)
        {
            this.capacity = capacity;
        }
        /// <param name="capacity">Cranny capacity in resource units</param>
        /// <param name="text">String to display instead of number</param>
        public CrannyItem(int capacity, string text)
        {
            this.capacity = capacity;
            this.text = text;
        }
        /// <summary>
        /// Returns string representation of the cranny capacity.
        /// </summary>
        public override string ToString()
        {
            // A text, when set, replaces the number. Otherwise "G" prints plain digits, so a
            // capacity of 1500 shows as "1500".
            return text == null ? capacity.ToString("G") : text;
        }
        /// <summary>
        /// Capacity in resource units
        /// </summary>
        public int capacity;
        /// <summary>
        /// String to display instead of number. For example Romans
        /// </summary>
        public string text;
    }
    public class FlagItem
    {
        public int flagID;
        public int X;
        public int Y;
    }
    public class FlagType
    {
        public int ID;
        public string Text;
        public Color Color;
        public int Order;
    }
    public class Highlight:IComparable<Highlight>
    {
        public string ConditionText;
        public HighlightType HighlightType;
        public HighlightConditionType ConditionType;
        public Color Color;
        public int Priority;
        public bool WarnBeforeAttack;

        public int CompareTo(Highlight other)
        {
            // The subtraction is reversed so that higher priorities sort first. For priorities 5
            // and 2, 2 - 5 = -3, so the 5 comes before the 2.
            return other.Priority - this.Priority;
        }
    }
    public class MapBookmark
    {
        public int KID;
        public int X;
        public int Y;
        public string Describtion;
        public int Order;
    }
    public class ResourcesEstimate
    {
        public ResourceType most;
        public WoodClayIronCrop resNeeded = new WoodClayIronCrop();
        public double[] times = new double[4];
    }
    /// <summary>
    /// Abstract base class for classes that represent 4 resources: wood, clay, iron and crop.
    /// </summary>
    public abstract class WoodClayIronCropBase : IWoodClayIronCrop, INotifyPropertyChanged
    {
        /// <summary>
        /// Whether indexer set accessor is supported
        /// </summary>
        public virtual bool CanSetIndexer { get { return false; } }
        /// <summary>
        /// Retrieves indexed resource in the range from 0 (wood) to 3 (crop).
        /// </summary>
        public virtual int this[int index]
        {
            // The base holds no storage: every resource reads as 0, so Total is 0 unless a
            // subclass overrides this indexer.
            get { return 0; }
            set
            {
                // Even when CanSetIndexer is true, this base setter stores nothing. Writable
                // subclasses override both the flag and the indexer.
                if (!this.CanSetIndexer) throw new NotSupportedException();
            }
        }
        /// <summary>
        /// Retrieves total number of all resources
        /// </summary>
        public int Total { get { return this[0] + this[1] + this[2] + this[3]; } }
        /// <summary>
        /// Retrieves name of the resource by its index
        /// </summary>
        /// <param name="index">Index of requested resource</param>
        public static string GetNameOfIndex(int index)
        {
            switch (index)
            {
                case 0: return "Wood";
                case 1: return "Clay";
                case 2: return "Iron";
                case 3: return "Crop";
                // Indexes outside 0 to 3 have no name and give null.
                default: return null;
            }
        }

        /// <summary>
        /// Retrieves index of resource by its name
        /// </summary>
        /// <param name="name">Name of the resource. Will be cast into upper case.</param>
        public static int GetIndexByName(string name)
        {
            // A null name throws here. Matching ignores case, so "wood" and "WOOD" both give 0.
            switch (name.ToUpper())
            {
                case "WOOD": return 0;
                case "CLAY": return 1;
                case "IRON": return 2;
                case "CROP": return 3;
            }
            // Unknown names give -1, which the string indexer passes on. WoodClayIronCrop then
            // throws IndexOutOfRangeException.
            return -1;
        }
        /// <summary>
        /// Indexer using ResourceType enumeration
        /// </summary>
        public int this[ResourceType resourceType]
        {
            get
            {
                // The enum value is cast straight to an index, and the virtual indexer decides
                // whether it is in range.
                return this[(int)resourceType];
            }
            set
            {
                this[(int)resourceType] = value;
            }
        }
        /// <summary>
        /// Indexer using string representation of resource name
        /// </summary>
        public int this[string resourceName]
        {
            get { return this[GetIndexByName(resourceName)]; }
            set { this[GetIndexByName(resourceName)] = value; }
        }
        /// <summary>
        /// Wood or ResourceType.Wood resource
        /// </summary>
		public int Wood
		{
			get { return this[0]; }
			set { this[0] = value; }
		}
        /// <summary>
        /// Clay or ResourceType.Clay resource
        /// </summary>
		public int Clay
		{
			get { return this[1]; }
			set { this[1] = value; }
		}
        /// <summary>
        /// Iron or ResourceType.Iron resource
        /// </summary>
		public int Iron
		{
			get { return this[2]; }
			set { this[2] = value; }
		}
        /// <summary>
        /// Crop or ResourceType.Crop resource
        /// </summary>
		public int Crop
		{
			get { return this[3]; }
			set { this[3] = value; }
		}
        /// <summary>
        /// Delegate for OnPropertyChanged event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises OnPropertyChanged event
        /// </summary>
        /// <param name="propertyName">Name of the property raising the event.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Event arguments are built only when a handler is attached.
            if (this.PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                // Total is derived from all four values, so every reported change also reports
                // Total. One change therefore raises two events.
                PropertyChanged(this, new PropertyChangedEventArgs("Total"));
            }
        }
    }

    public class WoodClayIronCrop : WoodClayIronCropBase, ICloneable
    {
        /// <summary>
        /// Wood, clay, iron and crop sit at indexes 0 to 3, matching GetNameOfIndex.
        /// </summary>
        int[] resources = new int[4];

        /// <summary>
        /// Constructor creating an instance with all resources set to zero.
        /// </summary>
        public WoodClayIronCrop()
        {
            this.resources[0] = this.resources[1] = this.resources[2] = this.resources[3] = 0;
        }
        /// <summary>
        /// Constructor creating an instance with given resource set
        /// </summary>
        /// <param name="wood">Wood resource</param>
        /// <param name="clay">Clay resource</param>
        /// <param name="iron">Iron resource</param>
        /// <param name="crop">Crop resource</param>
        public WoodClayIronCrop(int wood, int clay, int iron, int crop)
        {
            this.resources[0] = wood;
            this.resources[1] = clay;
            this.resources[2] = iron;
            this.resources[3] = crop;
        }
        /// <summary>
        /// Retrieves or sets indexed resource in the range from 0 (wood) to 3 (crop)
        /// </summary>
        public override int this[int index]
        {
            // Indexes outside 0 to 3 throw IndexOutOfRangeException from the array.
            get { return this.resources[index]; }
            set
            {
                // Writing an equal value changes nothing and raises no event.
                if (this.resources[index] == value) return;
                this.resources[index] = value;
                this.OnPropertyChanged(GetNameOfIndex(index));
            }
        }
        /// <summary>
        /// Clone method that will create a copy of this instance. Needed by ICloneable interface.
        /// </summary>
        public virtual object Clone()
        {
            WoodClayIronCrop result = new WoodClayIronCrop();
            // The clone gets its own array, so later changes to either instance do not reach the
            // other. Event handlers are not carried over.
            this.resources.CopyTo(result.resources, 0);
            return result;
        }
        /// <summary>
        /// Copies all resource from this instance to the target instance. The target instance is then returned.
        /// </summary>
        public virtual WoodClayIronCrop CopyTo(WoodClayIronCrop target)
        {
            // The loop writes straight to the array instead of through the indexer, so no event
            // fires mid-copy. Handlers on target see the finished copy, and only changed resources
            // are reported, each followed by a Total event.
            List<int> Changes = new List<int>();
            for (int i = 0; i < 4; i++)
            {
                if (target.resources[i] != this.resources[i])
                {
                    target.resources[i] = this.resources[i];
                    Changes.Add(i);
                }
            }
            foreach (int i in Changes)
                target.OnPropertyChanged(GetNameOfIndex(i));
            return target;
        }
        /// <summary>
        /// Copies all resources from the source instance to this instance. This instance is then returned.
        /// </summary>
        public virtual WoodClayIronCrop CopyFrom(WoodClayIronCrop source)
        {
            // This follows the same order as CopyTo: copy everything first, then raise events on
            // this instance for the changed resources only.
            List<int> Changes = new List<int>();
            for (int i = 0; i < 4; i++)
            {
                if (this.resources[i] != source.resources[i])
                {
                    this.resources[i] = source.resources[i];
                    Changes.Add(i);
                }
            }
            foreach (int i in Changes)
                this.OnPropertyChanged(GetNameOfIndex(i));
            return this;
        }
        /// <summary>
        /// Comapares this instance to another object. Instances are considered equal if they have the same resource set
        /// </summary>
        public override bool Equals(object obj)
        {
            // Subclass instances also compare by their four values. Null or any other type is
            // unequal.
            WoodClayIronCrop other = obj as WoodClayIronCrop;
            if (other == null) return false;
            for (int i = 0; i < 4; i++)
            {
                if (other.resources[i] != this.resources[i]) return false;
            }
            return true;
        }
        /// <summary>
        /// Return a hash code for this instance.
        /// </summary>
        public override int GetHashCode()
        {
            // Equal instances give equal hashes, but different ones can collide: (1, 2, 3, 0) and
            // (0, 0, 0, 0) both hash to 0. The values are mutable, so an instance used as a
            // dictionary key must not be changed.
            return this.resources[0] ^ this.resources[1] ^ this.resources[2] ^ this.resources[3];
        }
        /// <summary>
        /// Whether indexer set accessor is supported
        /// </summary>
        public override bool CanSetIndexer { get { return true; } }
    }
}
