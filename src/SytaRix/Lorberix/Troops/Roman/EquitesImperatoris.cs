/*
 * Fixed stats for a Roman cavalry unit. Attack and the two defense values feed the battle sums in
 * Simulator, and as a Cavalry type its attack would count toward the cavalry share. Cost and CropX
 * feed the loss totals, and CanCarry feeds the carry total.
 */
using SytaRix.Lorberix.Races;

namespace SytaRix.Lorberix.Troops.Roman {
    public class EquitesImperatoris : RomanTroop {
        public override string Name {
            get { return "Equites Imperatoris"; }
        }
        public override TroopType Type {
            get { return TroopType.Cavalry; }
        }

        public override int Attack {
            get { return 120; }
        }
        public override int DefenseInfantry {
            get { return 65; }
        }
        public override int DefenseCavalry {
            get { return 50; }
        }

        /// <summary>
        /// A new instance is built on every read, so changing the returned cost never alters what
        /// later reads see.
        /// </summary>
        public override WoodClayIronCrop Cost {
            get { return new WoodClayIronCrop(550, 440, 320, 100); }
        }
        public override int Velocity {
            get { return 14; }
        }
        public override int CanCarry {
            get { return 100; }
        }
        public override int CropX {
            get { return 3; }
        }
    }
}
