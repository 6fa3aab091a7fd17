/*
 * Describes the Tiger, a Natures troop with fixed values. It is typed as infantry, with high
 * combat stats, a velocity of 20, no cost, no carrying capacity and a CropX of 3.
 */
using System;
using System.Web;

namespace SytaRix.Lorberix.Troops.Natures
{
    public class Tiger : NaturesTroop
    {
        public override string Name
        {
            get
            {
                return "Tiger";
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
                return 200;
            }
        }

        public override int DefenseInfantry
        {
            get
            {
                return 170;
            }
        }

        public override int DefenseCavalry
        {
            get
            {
                // DefenseCavalry (250) is higher than both Attack (200) and DefenseInfantry (170).
                return 250;
            }
        }

        public override WoodClayIronCrop Cost
        {
            get
            {
                return new WoodClayIronCrop(0, 0, 0, 0);
            }
        }

        public override int Velocity
        {
            get
            {
                return 20;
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
                // A CropX of 3, compared with 1 for the Phalanx and 0 for the Natarian Knight.
                return 3;
            }
        }       
    }
}
