/*
 * Supplies one Gallic unit's fixed statistics by overriding each GallicTroop property with a
 * getter that returns a constant. The class holds no state, so any property can be read in any
 * order and always gives the same value.
 */
using System;
using System.Windows.Forms;

namespace SytaRix.Lorberix.Troops.Gallic
{
    public class Chieftain : GallicTroop
    {
        public override string Name
        {
            get
            {
                return "Chieftain";
            }
        }

        public override TroopType Type
        {
            get
            {
                // Reported as infantry, and its two defense values are equal at 50 each.
                return TroopType.Infantry;
            }
        }

        public override int Attack
        {
            get
            {
                return 40;
            }
        }

        public override int DefenseInfantry
        {
            get
            {
                return 50;
            }
        }

        public override int DefenseCavalry
        {
            get
            {
                return 50;
            }
        }

        public override WoodClayIronCrop Cost
        {
            get
            {
                // Total 30750+45400+31000+37500 = 144650. A new
                // object is built on each read.
                return new WoodClayIronCrop(30750, 45400, 31000, 37500);
            }
        }

        public override int Velocity
        {
            get
            {
                return 5;
            }
        }

        public override int CanCarry
        {
            get
            {
                // A CanCarry of 0 means this unit adds nothing to any total summed from CanCarry.
                return 0;
            }
        }

        public override int CropX
        {
            get
            {
                // A CropX of 4 is the highest among the units in these files.
                return 4;
            }
        }
    }
}
