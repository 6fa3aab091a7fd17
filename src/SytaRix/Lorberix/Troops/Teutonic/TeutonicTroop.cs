using SytaRix.Lorberix.Races;

namespace SytaRix.Lorberix.Troops.Teutonic {
	public abstract class TeutonicTroop : Troop {
		public RaceType Race {
			get { return RaceType.Teuton; }
		}
	}
}
