/*
 * Describes the Roman Legionnaire as fixed constants: infantry with attack 40, defense 35 against
 * infantry and 50 against cavalry, velocity 6, carrying capacity 50 and CropX 1.
 */
using System;

namespace SytaRix.Lorberix.Troops.Roman
{
    /// <summary>
    /// Roman infantry unit whose stats are all fixed constants.
    /// </summary>
    public class Legionnaire : RomanTroop
    {
        public override string Name
        {
            get { return "Legionnaire"; }
        }

        public override TroopType Type
        {
            get { return TroopType.Infantry; }
        }

        public override int Attack
        {
            get { return 40; }
        }

        public override int DefenseInfantry
        {
            get { return 35; }
        }

        public override int DefenseCavalry
        {
            get { return 50; }
        }

        public override WoodClayIronCrop Cost
        {
            // A fresh WoodClayIronCrop is built on every read; unlike the Snake and Wolf costs,
            // all four of its values are non-zero.
            get { return new WoodClayIronCrop(120, 100, 150, 30); }
        }

        public override int Velocity
        {
            get { return 6; }
        }

        public override int CanCarry
        {
            // The only troop in these files with a non-zero CanCarry.
            get { return 50; }
        }

        public override int CropX
        {
            get { return 1; }
        }
    }
}
