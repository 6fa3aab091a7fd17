/*
 * Describes the Druidrider as a table of constants. Each override returns a literal, so the class
 * keeps no state and every instance reports the same values.
 */
using System;

namespace SytaRix.Lorberix.Troops.Gallic
{
    /// <summary>
    /// Gallic mounted unit; its Type is Cavalry.
    /// </summary>
    public class Druidrider : GallicTroop
    {
        public override string Name
        {
            get { return "Druidrider"; }
        }

        /// <summary>
        /// Cavalry here, while the other troop classes shown return Infantry.
        /// </summary>
        public override TroopType Type
        {
            get { return TroopType.Cavalry; }
        }

        public override int Attack
        {
            get { return 45; }
        }

        public override int DefenseInfantry
        {
            get { return 115; }
        }

        /// <summary>
        /// Defence against cavalry (55) is half of the defence against infantry (115), rounded up.
        /// </summary>
        public override int DefenseCavalry
        {
            get { return 55; }
        }

        public override WoodClayIronCrop Cost //Wood, Clay, Iron, Crop
        {
            // Each read builds a new WoodClayIronCrop, so changing the returned object does not
            // affect later reads.
            get { return new WoodClayIronCrop(360, 330, 280, 120); }
        }

        public override int Velocity
        {
            get { return 16; }
        }

        public override int CanCarry
        {
            get { return 35; }
        }

        public override int CropX
        {
            get { return 2; }
        }
    }
}
