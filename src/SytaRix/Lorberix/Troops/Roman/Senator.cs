/*
 * Describes the Roman Senator as constant stats returned by literal getters, with no stored state.
 */
using System;

namespace SytaRix.Lorberix.Troops.Roman
{
    public class Senator : RomanTroop
    {
        public override string Name
        {
            get { return "Senator"; }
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
            get { return 40; }
        }

        public override int DefenseCavalry
        {
            get { return 30; }
        }

        public override WoodClayIronCrop Cost //Wood, Clay, Iron, Crop
        {
            // These amounts total 140450 (30750 + 27200 + 45000 + 37500). That is far above the
            // Catapult's 2760, and each read builds a new instance.
            get { return new WoodClayIronCrop(30750, 27200, 45000, 37500); }
        }

        public override int Velocity
        {
            get { return 4; }
        }

        public override int CanCarry
        {
            // Carries nothing and moves at 4.
            get { return 0; }
        }

        public override int CropX
        {
            get { return 5; }
        }
    }
}
