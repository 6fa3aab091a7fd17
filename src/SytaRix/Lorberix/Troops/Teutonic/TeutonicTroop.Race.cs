/*
 * Through a TeutonicTroop reference, Race always reads RaceType.Teuton, a constant.
 */
using SytaRix.Lorberix.Races;

namespace SytaRix.Lorberix.Troops.Teutonic {
	public abstract partial class TeutonicTroop : Troop {
		public RaceType Race {
			get { return RaceType.Teuton; }
		}
	}
}
