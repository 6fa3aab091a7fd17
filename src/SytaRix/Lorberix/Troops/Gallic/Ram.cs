/*
 * Gives a Gallic unit's fixed statistics through constant overrides of GallicTroop properties.
 * There are no fields or constructor logic, so instances are interchangeable and reading a
 * property has no side effects.
 */
using System;
using System.Windows.Forms;

namespace SytaRix.Lorberix.Troops.Gallic
{
    public class Ram : GallicTroop
    {
        public override string Name
        {
            get
            {
                return "Ram";
            }
        }

        public override TroopType Type
        {
            get
            {
                return TroopType.Infantry;
            }
        }

        public override int Attack
        {
            get
            {
                // An Attack of 50 exceeds its infantry defense of 30.
                return 50;
            }
        }

        public override int DefenseInfantry
        {
            get
            {
                return 30;
            }
        }

        public override int DefenseCavalry
        {
            get
            {
                // DefenseCavalry is more than three times DefenseInfantry here.
                return 105;
            }
        }

        public override WoodClayIronCrop Cost
        {
            get
            {
                // Wood is the largest share, 950 of a 1910 total, and a new object is built on
                // each read.
                return new WoodClayIronCrop(950, 555, 330, 75);
            }
        }

        public override int Velocity
        {
            get
            {
                // A Velocity of 4 is the slowest of the units in these files.
                return 4;
            }
        }

        public override int CanCarry
        {
            get
            {
                return 0;
            }
        }

        public override int CropX
        {
            get
            {
                // A CropX of 3 is the same value the Crocodile returns.
                return 3;
            }
        }
    }
}
