/*
 * Constant stat sheet for one NaturesTroop infantry unit; every property returns a literal and
 * nothing is stored.
 */
using System;

namespace SytaRix.Lorberix.Troops.Natures
{
    public class Bat : NaturesTroop
    {
        public override string Name
        {
            get { return "Bat"; }
        }

        public override TroopType Type
        {
            get { return TroopType.Infantry; }
        }

        public override int Attack
        {
            get { return 80; }
        }

        public override int DefenseInfantry
        {
            get { return 66; }
        }

        public override int DefenseCavalry
        {
            get { return 50; }
        }

        public override WoodClayIronCrop Cost
        {
            // All four cost arguments are zero, yet CropX is 1 and Velocity is 20, so in this
            // class those values do not follow from Cost.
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
