/*
 * Describes the Natarian Knight as a cavalry troop with fixed values. Its combat stats are large
 * constants, while Cost, Velocity, CanCarry and CropX all return zero.
 */
using System;
using System.Web;

namespace SytaRix.Lorberix.Troops.Natarian
{
    public class NatarianKnight : NatarianTroop
    {
        public override string Name
        {
            get
            {
                return "Natarian Knight";
            }
        }

        public override TroopType Type
        {
            get
            {
                return TroopType.Cavalry;
            }
        }

        /// <summary>
        /// Attack is the highest of the three troop classes shown. DefenseInfantry (140) is above
        /// DefenseCavalry (80), the reverse of the Phalanx ordering.
        /// </summary>
        public override int Attack
        {
            get
            {
                return 170;
            }
        }

        public override int DefenseInfantry
        {
            get
            {
                return 140;
            }
        }

        public override int DefenseCavalry
        {
            get
            {
                return 80;
            }
        }

        public override WoodClayIronCrop Cost
        {
            get
            {
                // Each read still creates a fresh object, even though all four amounts are zero.
                return new WoodClayIronCrop(0, 0, 0, 0);
            }
        }

        public override int Velocity
        {
            get
            {
                return 0;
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
                return 0;
            }
        }      
    }
}
