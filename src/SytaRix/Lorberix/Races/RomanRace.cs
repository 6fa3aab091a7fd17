/*
 * Roman race: its name comes from Races.ToString(RaceType.Roman), and WallBonus is fixed at 1.03.
 */
namespace SytaRix.Lorberix.Races
{
    public class RomanRace : Race
    {
        public override string ToString()
        {
            return Races.ToString(RaceType.Roman);
        }

        public override double WallBonus
        {
            get { return 1.03; }
        }
    }
}
