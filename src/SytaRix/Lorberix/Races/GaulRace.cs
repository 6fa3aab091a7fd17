/*
 * Gaul race: its text comes from Races.ToString, and its wall multiplier is 1.025 per wall level.
 */
namespace SytaRix.Lorberix.Races {
    public class GaulRace : Race {
        public override string ToString() {
            return Races.ToString(RaceType.Gaul);
        }

        public override double WallBonus {
            get {
                return 1.025;
            }
        }
    }
}
