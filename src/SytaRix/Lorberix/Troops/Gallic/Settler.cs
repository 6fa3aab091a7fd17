/*
 * Describes a Gallic infantry troop whose stats are all fixed constants: attack 0, defense 80
 * against both infantry and cavalry, velocity 5, carry capacity 3000 and a CropX of 1.
 */
using System;

namespace SytaRix.Lorberix.Troops.Gallic
{
    public class Settler : GallicTroop
    {
        public override string Name
        {
            get { return "Settler"; }
        }

        public override TroopType Type
        {
            get { return TroopType.Infantry; }
        }

        public override int Attack
        {
            get { return 0; }
        }

        public override int DefenseInfantry
        {
            get { return 80; }
        }

        public override int DefenseCavalry
        {
            get { return 80; }
        }

        public override WoodClayIronCrop Cost
        {
            // Each read of this property builds a new cost object, so no caller shares or changes
            // another caller's instance.
            get { return new WoodClayIronCrop(5500, 7000, 5300, 4900); }
        }

        public override int Velocity
        {
            get { return 5; }
        }

        public override int CanCarry
        {
            get { return 3000; }
        }

        public override int CropX
        {
            get { return 1; }
        }
    }
}
