/*
 * Troop base for the Gaul race; Race always returns RaceType.Gaul.
 */
using SytaRix.Lorberix.Races;

namespace SytaRix.Lorberix.Troops.Gallic {
	public abstract class GallicTroop : Troop {
		public RaceType Race {
			get { return RaceType.Gaul; }
		}
	}
}
