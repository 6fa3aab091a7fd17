/*
 * Teuton race: its name comes from Races.ToString(RaceType.Teuton), and WallBonus is fixed at
 * 1.02.
 */
namespace SytaRix.Lorberix.Races
{
    public class TeutonRace : Race
    {
        public override string ToString()
        {
            return Races.ToString(RaceType.Teuton);
        }

        public override double WallBonus
        {
            get { return 1.02; }
        }
    }
}
