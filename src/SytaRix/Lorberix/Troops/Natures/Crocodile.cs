/*
 * Defines a nature unit through constant overrides of NaturesTroop. It returns the largest Attack,
 * defense and Velocity values among the units in these files.
 */
using System;
using System.Windows.Forms;

namespace SytaRix.Lorberix.Troops.Natures
{
    public class Crocodile : NaturesTroop
    {
        public override string Name
        {
            get
            {
                return "Crocodile";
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
                // An Attack of 450 is nine times the next highest here, the Ram's 50.
                return 450;
            }
        }

        public override int DefenseInfantry
        {
            get
            {
                return 380;
            }
        }

        public override int DefenseCavalry
        {
            get
            {
                // Cavalry defense (240) is 140 lower than infantry defense (380).
                return 240;
            }
        }

        public override WoodClayIronCrop Cost
        {
            get
            {
                // Every resource is 0, so cost sums count nothing
                // for this unit.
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
                // CanCarry is 0 here, as for every unit in these files except the Clubswinger,
                // which carries 60.
                return 0;
            }
        }

        public override int CropX
        {
            get
            {
                return 3;
            }
        }
    }
}
