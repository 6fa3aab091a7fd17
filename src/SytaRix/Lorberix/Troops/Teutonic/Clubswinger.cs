/*
 * Sets a Teutonic infantry unit's statistics as literal values that override TeutonicTroop
 * properties, so the class holds no state.
 */
using System;
using System.Windows.Forms;

namespace SytaRix.Lorberix.Troops.Teutonic
{
    public class Clubswinger : TeutonicTroop
    {
        public override string Name
        {
            get
            {
                return "Clubswinger";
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
                return 40;
            }
        }

        public override int DefenseInfantry
        {
            get
            {
                return 20;
            }
        }

        public override int DefenseCavalry
        {
            get
            {
                // Cavalry defense of 5 is a quarter of the infantry defense of 20.
                return 5;
            }
        }

        public override WoodClayIronCrop Cost
        {
            get
            {
                // Summing the amounts gives 95+75+40+40 = 250; a new object is built on each read.
                return new WoodClayIronCrop(95, 75, 40, 40);
            }
        }

        public override int Velocity
        {
            get
            {
                return 7;
            }
        }

        public override int CanCarry
        {
            get
            {
                // This is the only non-zero CanCarry in these files.
                return 60;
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
