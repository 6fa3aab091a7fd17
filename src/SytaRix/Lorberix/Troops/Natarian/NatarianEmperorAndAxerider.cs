/*
 * Two constant stat sheets derived from NatarianTroop: an infantry unit and a cavalry unit, each
 * overriding every shown property with a literal. Both return zero for Cost, Velocity, CanCarry
 * and CropX, so only their name, type, attack and two defense values set them apart.
 */
using System;

namespace SytaRix.Lorberix.Troops.Natarian
{
    /// <summary>
    /// Defends equally against infantry and cavalry, 50 each, while Axerider below has 80 and 50.
    /// </summary>
    public class NatarianEmperor : NatarianTroop
    {
        public override string Name
        {
            get { return "Natarian Emperor"; }
        }

        public override TroopType Type
        {
            get { return TroopType.Infantry; }
        }

        public override int Attack
        {
            get { return 80; }
        }

        public override int DefenseInfantry
        {
            get { return 50; }
        }

        public override int DefenseCavalry
        {
            get { return 50; }
        }

        public override WoodClayIronCrop Cost
        {
            get { return new WoodClayIronCrop(0, 0, 0, 0); }
        }

        public override int Velocity
        {
            get { return 0; }
        }

        public override int CanCarry
        {
            get { return 0; }
        }

        public override int CropX
        {
            get { return 0; }
        }
    }

    /// <summary>
    /// Cavalry counterpart whose attack of 155 is the highest in these troop files, against 80 for
    /// NatarianEmperor.
    /// </summary>
    public class Axerider : NatarianTroop
    {
        public override string Name
        {
            get { return "Axerider"; }
        }

        public override TroopType Type
        {
            get { return TroopType.Cavalry; }
        }

        public override int Attack
        {
            get { return 155; }
        }

        public override int DefenseInfantry
        {
            get { return 80; }
        }

        public override int DefenseCavalry
        {
            get { return 50; }
        }

        public override WoodClayIronCrop Cost
        {
            // All four cost arguments are zero, the same as for NatarianEmperor.
            get { return new WoodClayIronCrop(0, 0, 0, 0); }
        }

        public override int Velocity
        {
            get { return 0; }
        }

        public override int CanCarry
        {
            get { return 0; }
        }

        public override int CropX
        {
            get { return 0; }
        }
    }
}
