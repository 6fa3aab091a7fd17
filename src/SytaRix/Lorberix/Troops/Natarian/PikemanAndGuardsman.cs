/*
 * Defines two Natarian infantry troops as tables of constants whose getters return literals, with
 * no state. Both have zero on every cost amount and on Velocity, CanCarry and CropX. They differ
 * only in Name, Attack and their two defence values.
 */
using System;

namespace SytaRix.Lorberix.Troops.Natarian
{
    /// <summary>
    /// Pikeman attacks for 20. It defends better against cavalry (50) than against infantry (35).
    /// </summary>
    public class Pikeman : NatarianTroop
    {
        public override string Name
        {
            get { return "Pikeman"; }
        }

        public override TroopType Type
        {
            get { return TroopType.Infantry; }
        }

        public override int Attack
        {
            get { return 20; }
        }

        public override int DefenseInfantry
        {
            get { return 35; }
        }

        public override int DefenseCavalry
        {
            get { return 50; }
        }

        public override WoodClayIronCrop Cost //Wood, Clay, Iron, Crop
        {
            // All four amounts are zero, and a new instance is built on every read.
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
    /// Guardsman attacks for 100, five times the Pikeman's 20. It defends at 90 against infantry
    /// and 75 against cavalry.
    /// </summary>
    public class Guardsman : NatarianTroop
    {
        public override string Name
        {
            get { return "Guardsman"; }
        }

        public override TroopType Type
        {
            get { return TroopType.Infantry; }
        }

        public override int Attack
        {
            get { return 100; }
        }

        public override int DefenseInfantry
        {
            get { return 90; }
        }

        public override int DefenseCavalry
        {
            get { return 75; }
        }

        public override WoodClayIronCrop Cost //Wood, Clay, Iron, Crop
        {
            // As with Pikeman, the cost is zero in every resource, and each read returns a new
            // instance.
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
