/*
 * Describes the Teutonic Ram as fixed constants: typed as infantry, attack 65, defense 30 against
 * infantry and 80 against cavalry, carrying nothing, with CropX 3.
 */
using System;

namespace SytaRix.Lorberix.Troops.Teutonic
{
    public class Ram : TeutonicTroop
    {
        public override string Name
        {
            get { return "Ram"; }
        }

        public override TroopType Type
        {
            get { return TroopType.Infantry; }
        }

        public override int Attack
        {
            get { return 65; }
        }

        public override int DefenseInfantry
        {
            get { return 30; }
        }

        public override int DefenseCavalry
        {
            get { return 80; }
        }

        public override WoodClayIronCrop Cost
        {
            // Each read builds a new WoodClayIronCrop from 1000, 300, 350 and 70.
            get { return new WoodClayIronCrop(1000, 300, 350, 70); }
        }

        public override int Velocity
        {
            // Velocity 4 is the lowest among the troops in these files, against 6 for Legionnaire
            // and 20 for Snake and Wolf.
            get { return 4; }
        }

        public override int CanCarry
        {
            get { return 0; }
        }

        public override int CropX
        {
            get { return 3; }
        }
    }
}
