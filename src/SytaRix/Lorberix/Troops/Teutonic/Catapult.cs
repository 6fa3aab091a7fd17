/*
 * Describes the Teutonic Catapult as constant stats returned by literal getters, with no stored
 * state.
 */
using System;

namespace SytaRix.Lorberix.Troops.Teutonic
{
    public class Catapult : TeutonicTroop
    {
        public override string Name
        {
            get { return "Catapult"; }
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
            get { return 60; }
        }

        public override int DefenseCavalry
        {
            // Defence against cavalry is 10, a sixth of the 60 against infantry.
            get { return 10; }
        }

        public override WoodClayIronCrop Cost //Wood, Clay, Iron, Crop
        {
            // These amounts total 2760 (900 + 1200 + 600 + 60), and each read builds a new
            // instance.
            get { return new WoodClayIronCrop(900, 1200, 600, 60); }
        }

        public override int Velocity
        {
            get { return 3; }
        }

        public override int CanCarry
        {
            get { return 0; }
        }

        public override int CropX
        {
            // A CropX of 6 is the largest value in the troop classes shown.
            get { return 6; }
        }
    }
}
