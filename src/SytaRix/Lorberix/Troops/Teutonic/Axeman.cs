/*
 * Fixed stats for a Teutonic infantry unit, read through the Troop base members. Attack and the
 * defense values go into Simulator's upgrade formula, and Cost, CropX and CanCarry into the loss
 * and carry totals.
 */
using SytaRix.Lorberix.Races;

namespace SytaRix.Lorberix.Troops.Teutonic {
    public class Axeman : TeutonicTroop {
        public override string Name {
            get { return "Axeman"; }
        }
        public override TroopType Type {
            get { return TroopType.Infantry; }
        }

        public override int Attack {
            get { return 60; }
        }
        public override int DefenseInfantry {
            get { return 30; }
        }
        public override int DefenseCavalry {
            get { return 30; }
        }

        public override WoodClayIronCrop Cost {
            get { return new WoodClayIronCrop(130, 120, 170, 70); }
        }
        public override int Velocity {
            get { return 6; }
        }
        public override int CanCarry {
            get { return 50; }
        }
        /// <summary>
        /// CropX also weights upgrades: here 300 * 1 / 7 ≈ 42.86 is added to the base stat before
        /// it is scaled by 1.007^level − 1, so attack 60 at level 20 becomes about 75.4.
        /// </summary>
        public override int CropX {
            get { return 1; }
        }
    }
}
