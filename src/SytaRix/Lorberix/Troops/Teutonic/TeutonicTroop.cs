using SytaRix;

namespace SytaRix.Lorberix.Troops.Teutonic
{
    /// <summary>
    /// Groups Teutonic units such as Ram under one type and adds nothing to Troop.
    /// </summary>
    public abstract partial class TeutonicTroop : Troop
    {
    }
}
