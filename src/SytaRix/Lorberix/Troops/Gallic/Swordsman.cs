/*
 * Stat sheet for one Gallic infantry unit. Each property overrides a GallicTroop member with a
 * constant, so nothing is stored or computed and no read changes any state.
 */
using System;

namespace SytaRix.Lorberix.Troops.Gallic
{
    public class Swordsman : GallicTroop
    {
        public override string Name
        {
            get { return "Swordsman"; }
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
            get { return 35; }
        }

        public override int DefenseCavalry
        {
            get { return 20; }
        }

        public override WoodClayIronCrop Cost
        {
            // Each read constructs a fresh WoodClayIronCrop from the four constants 140, 140, 185
            // and 60; nothing is cached between reads.
            get { return new WoodClayIronCrop(140, 140, 185, 60); }
        }

        public override int Velocity
        {
            get { return 6; }
        }

        public override int CanCarry
        {
            get { return 45; }
        }

        public override int CropX
        {
            get { return 1; }
        }
    }
}
