/*
 * Base type for races; each subclass returns a fixed WallBonus.
 */
namespace SytaRix.Lorberix.Races
{
    public abstract class Race
    {
        public abstract double WallBonus { get;}
    }
}
