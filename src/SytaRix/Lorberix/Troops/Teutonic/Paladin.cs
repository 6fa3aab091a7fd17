/*
 * Constant stat sheet for a Teutonic cavalry unit. Every property overrides TeutonicTroop with a
 * literal, and Cost builds a new value on each read.
 */
using System;

namespace SytaRix.Lorberix.Troops.Teutonic
{
    public class Paladin : TeutonicTroop
    {
        public override string Name
        {
            get { return "Paladin"; }
        }

        public override TroopType Type
        {
            get { return TroopType.Cavalry; }
        }

        public override int Attack
        {
            get { return 55; }
        }

        /// <summary>
        /// Defense against infantry, 100, is two and a half times its defense against cavalry, 40.
        /// </summary>
        public override int DefenseInfantry
        {
            get { return 100; }
        }

        public override int DefenseCavalry
        {
            get { return 40; }
        }

        public override WoodClayIronCrop Cost
        {
            get { return new WoodClayIronCrop(370, 270, 290, 75); }
        }

        public override int Velocity
        {
            get { return 10; }
        }

        public override int CanCarry
        {
            get { return 110; }
        }

        public override int CropX
        {
            get { return 2; }
        }
    }
}
