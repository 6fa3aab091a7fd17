/*
 * Fixed figures for one cavalry troop of the TeutonicTroop family: each property overrides a base
 * member with a constant, so instances hold no state of their own.
 */
using System;

namespace SytaRix.Lorberix.Troops.Teutonic
{
    public class TeutonicKnight : TeutonicTroop
    {
        public override string Name
        {
            get { return "Teutonic Knight"; }
        }

        public override TroopType Type
        {
            get { return TroopType.Cavalry; }
        }

        public override int Attack
        {
            get { return 150; }
        }

        public override int DefenseInfantry
        {
            get { return 50; }
        }

        public override int DefenseCavalry
        {
            get { return 75; }
        }

        public override WoodClayIronCrop Cost
        {
            // A new object is built on every read, so a caller that changes the returned cost does
            // not change the value later reads return.
            get { return new WoodClayIronCrop(450, 515, 480, 80); }
        }

        public override int Velocity
        {
            get { return 9; }
        }

        public override int CanCarry
        {
            get { return 80; }
        }

        public override int CropX
        {
            get { return 3; }
        }
    }
}
