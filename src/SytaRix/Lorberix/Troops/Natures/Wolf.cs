/*
 * Describes the Wolf nature troop purely as constants: an infantry unit with attack 100, defense
 * 80 against infantry and 70 against cavalry, velocity 20, no carrying capacity and zero cost.
 */
using System;

namespace SytaRix.Lorberix.Troops.Natures
{
    public class Wolf : NaturesTroop
    {
        public override string Name
        {
            get { return "Wolf"; }
        }

        public override TroopType Type
        {
            get { return TroopType.Infantry; }
        }

        public override int Attack
        {
            get { return 100; }
        }

        public override int DefenseInfantry
        {
            get { return 80; }
        }

        public override int DefenseCavalry
        {
            get { return 70; }
        }

        public override WoodClayIronCrop Cost
        {
            get { return new WoodClayIronCrop(0, 0, 0, 0); }
        }

        public override int Velocity
        {
            get { return 20; }
        }

        public override int CanCarry
        {
            get { return 0; }
        }

        public override int CropX
        {
            // Apart from the name and combat values, CropX is the only value that differs from
            // Snake, 2 here against 1 there.
            get { return 2; }
        }
    }
}
