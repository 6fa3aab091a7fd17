/*
 * Sets a Teutonic unit's statistics as constant overrides of TeutonicTroop. With Attack and
 * CanCarry both 0, its only non-zero combat numbers are its two defense values.
 */
using System;
using System.Windows.Forms;

namespace SytaRix.Lorberix.Troops.Teutonic
{
    public class Scout : TeutonicTroop
    {
        public override string Name
        {
            get
            {
                return "Scout";
            }
        }

        public override TroopType Type
        {
            get
            {
                // Typed as Infantry, like the Clubswinger; only the Pathfinder is Cavalry here.
                return TroopType.Infantry;
            }
        }

        public override int Attack
        {
            get
            {
                return 0;
            }
        }

        public override int DefenseInfantry
        {
            get
            {
                return 10;
            }
        }

        public override int DefenseCavalry
        {
            get
            {
                return 5;
            }
        }

        public override WoodClayIronCrop Cost
        {
            get
            {
                // Summing the amounts gives 160+100+50+50 = 360; a new object is built on each
                // read.
                return new WoodClayIronCrop(160, 100, 50, 50);
            }
        }

        public override int Velocity
        {
            get
            {
                // A Velocity of 9 is faster than the Clubswinger's 7 in the same namespace.
                return 9;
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
                return 1;
            }
        }
    }
}
