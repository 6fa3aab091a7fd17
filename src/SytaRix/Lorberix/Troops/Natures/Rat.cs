/*
 * Defines a Natures infantry unit as a NaturesTroop whose stat properties all return fixed
 * constants.
 */
using System;
using SytaRix.Models;
using SytaRix.Lorberix;
using HtmlAgilityPack;

namespace SytaRix.Lorberix.Troops.Natures
{
    public class Rat : NaturesTroop
    {
        public override string Name { get { return "Rat"; } }

        public override TroopType Type { get { return TroopType.Infantry; } }

        public override int Attack { get { return 10; } }

        public override int DefenseInfantry { get { return 25; } }

        public override int DefenseCavalry { get { return 20; } }

        public override WoodClayIronCrop Cost
        {
            get
            {
                // All four cost values are zero, and as with Haeduan each read returns a new
                // instance.
                return new WoodClayIronCrop(0, 0, 0, 0);
            }
        }

        public override int Velocity { get { return 20; } }

        /// <summary>
        /// CanCarry returns zero, so this unit carries nothing.
        /// </summary>
        public override int CanCarry { get { return 0; } }

        public override int CropX { get { return 1; } }
    }
}
