using SytaRix;

namespace SytaRix.Lorberix.Troops.Roman
{
    /// <summary>
    /// Groups Roman units such as Legionnaire under one type and adds nothing to Troop.
    /// </summary>
    public abstract partial class RomanTroop : Troop
    {
    }
}
