using System.ComponentModel;

namespace SytaRix
{
    /// <summary>
    /// Read access to four resources: wood, clay, iron and crop.
    /// </summary>
    public interface IWoodClayIronCrop : INotifyPropertyChanged
    {
        int this[int index] { get; }
    }

    public enum OperationType
    {
        add,
        sub,
        mul,
        div
    }

    public enum ResourceType
    {
        Wood = 0,
        Clay = 1,
        Iron = 2,
        Crop = 3
    }

    /// <summary>
    /// Stored as a number in x_highlights.highlight_type.
    /// </summary>
    public enum HighlightType
    {
        MYVILLAGE,
        MYALLIANCE,
        ALLY,
        NAP,
        ENEMY,
        ALLIANCE,
        PLAYER
    }

    /// <summary>
    /// Stored as a number in x_highlights.
    /// </summary>
    public enum HighlightConditionType
    {
        CONTAINS,
        IS_EXACTLY,
        REGEX,
        EQUAL = IS_EXACTLY
    }

    public enum BuildingType
    {
    }

    public enum CacheType
    {
        UNKNOWN = 0,
        SQL,
        CACHE,
        NEW,
        NORMAL
    }

    public enum SquareType
    {
        NormalSquare = 0,
        CenterSquare,
        MiddleSquare
    }

    public enum MsgType
    {
        NONE
    }

    /// <summary>
    /// Ties of an alliance as stored in x_alliance.alliance_type: 1 confederacy, 2 NAP, 3 war.
    /// </summary>
    public enum DiplomacyType
    {
        None = 0,
        Alliance,
        NonAggressionPact,
        Enemy
    }

    /// <summary>
    /// The user's flag, cranny and note of one map field (x_flags).
    /// </summary>
    public class Flags
    {
        public int flagID;
        public int cranny;
        public string note;
    }

    /// <summary>
    /// One side of a battle: troops, their upgrade levels and losses in the tribe's unit order.
    /// </summary>
    public class Army
    {
        public int[] Troops = new int[10];
        public int[] Levels = new int[10];
        public int[] Losts = new int[10];
        public int Wall;
    }
}

namespace SytaRix.Lorberix
{
    /// <summary>
    /// Stored by name in the settings.
    /// </summary>
    public enum AttackType
    {
    }
}
