/*
 * Describes the Wild Boar, a Natures infantry troop, as constant stats returned by literal
 * getters, with no stored state.
 */
using System;

namespace SytaRix.Lorberix.Troops.Natures
{
    public class WildBoar : NaturesTroop
    {
        public override string Name
        {
            get { return "Wild Boar"; }
        }

        public override TroopType Type
        {
            get { return TroopType.Infantry; }
        }

        public override int Attack
        {
            get { return 50; }
        }

        public override int DefenseInfantry
        {
            get { return 70; }
        }

        public override int DefenseCavalry
        {
            get { return 33; }
        }

        public override WoodClayIronCrop Cost //Wood, Clay, Iron, Crop
        {
            // Zero in all four resources, and each read returns a new instance.
            get { return new WoodClayIronCrop(0, 0, 0, 0); }
        }

        public override int Velocity
        {
            get { return 20; }
        }

        public override int CanCarry
        {
            // CanCarry is 0 even though Velocity is 20.
            get { return 0; }
        }

        public override int CropX
        {
            get { return 2; }
        }
    }
}
