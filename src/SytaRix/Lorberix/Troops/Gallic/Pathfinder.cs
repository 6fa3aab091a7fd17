/*
 * Describes one Gallic cavalry unit as a set of constant overrides of GallicTroop properties, with
 * no state of its own. Its Attack and CanCarry are both zero.
 */
using System;
using System.Windows.Forms;

namespace SytaRix.Lorberix.Troops.Gallic
{
    public class Pathfinder : GallicTroop
    {
        public override string Name
        {
            get
            {
                return "Pathfinder";
            }
        }

        public override TroopType Type
        {
            get
            {
                // This is the only unit in these files typed as Cavalry; the others all report
                // Infantry.
                return TroopType.Cavalry;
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
                // It defends twice as well against infantry (20) as against cavalry (10).
                return 20;
            }
        }

        public override int DefenseCavalry
        {
            get
            {
                return 10;
            }
        }

        public override WoodClayIronCrop Cost
        {
            get
            {
                // Built anew on each read, so callers may modify it. Total cost is 380.
                return new WoodClayIronCrop(170, 150, 20, 40);
            }
        }

        public override int Velocity
        {
            get
            {
                // A Velocity of 17 is the second highest here, behind the Crocodile's 20.
                return 17;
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
                return 2;
            }
        }
    }
}
