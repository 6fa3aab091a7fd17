/*
 * Describes the Snake nature troop purely as constants: an infantry unit with attack 60, defense
 * 40 against infantry and 60 against cavalry, velocity 20, no carrying capacity and CropX 1.
 */
using System;

namespace SytaRix.Lorberix.Troops.Natures
{
    public class Snake : NaturesTroop
    {
        public override string Name
        {
            get { return "Snake"; }
        }

        public override TroopType Type
        {
            get { return TroopType.Infantry; }
        }

        public override int Attack
        {
            get { return 60; }
        }

        public override int DefenseInfantry
        {
            get { return 40; }
        }

        public override int DefenseCavalry
        {
            get { return 60; }
        }

        public override WoodClayIronCrop Cost
        {
            // Returns a new all-zero WoodClayIronCrop on each read, so callers get a separate
            // instance every time.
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
            get { return 1; }
        }
    }
}
