/*
 * Infantry or cavalry class of a unit; the default value is Infantry.
 */
namespace SytaRix.Lorberix.Troops
{
    public enum TroopType
    {
        Infantry,
        Cavalry
    }
}
