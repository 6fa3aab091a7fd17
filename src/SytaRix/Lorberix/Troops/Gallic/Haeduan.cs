/*
 * Defines a Gallic cavalry unit by overriding each GallicTroop stat property with a fixed
 * constant, so callers read its figures through the base type.
 */
using System;
using SytaRix.Models;
using SytaRix.Lorberix;
using HtmlAgilityPack;

namespace SytaRix.Lorberix.Troops.Gallic
{
    public class Haeduan : GallicTroop
    {
        public override string Name { get { return "Haeduan"; } }

        public override TroopType Type { get { return TroopType.Cavalry; } }

        public override int Attack { get { return 140; } }

        public override int DefenseInfantry { get { return 50; } }

        public override int DefenseCavalry { get { return 165; } }

        public override WoodClayIronCrop Cost
        {
            get
            {
                // Each read of Cost builds a fresh WoodClayIronCrop from four constants rather
                // than handing out one shared instance.
                return new WoodClayIronCrop(500, 620, 675, 170);
            }
        }

        public override int Velocity { get { return 13; } }

        public override int CanCarry { get { return 65; } }

        public override int CropX { get { return 3; } }
    }
}
