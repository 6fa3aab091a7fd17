/*
 * Describes the Gallic Phalanx as an infantry troop whose stats are fixed. Each property overrides
 * a GallicTroop member with a constant, so the values never change while the program runs.
 */
using System;
using System.Web;

namespace SytaRix.Lorberix.Troops.Gallic
{
    public class Phalanx : GallicTroop
    {
        public override string Name
        {
            get
            {
                return "Phalanx";
            }
        }

        public override TroopType Type
        {
            get
            {
                return TroopType.Infantry;
            }
        }

        public override int Attack
        {
            get
            {
                return 15;
            }
        }

        public override int DefenseInfantry
        {
            get
            {
                return 40;
            }
        }

        public override int DefenseCavalry
        {
            get
            {
                return 50;
            }
        }

        public override WoodClayIronCrop Cost
        {
            get
            {
                // Each read builds a new WoodClayIronCrop from four amounts in the constructor's
                // parameter order. Callers never share one instance, so changing the returned
                // object does not affect later reads.
                return new WoodClayIronCrop(100, 130, 55, 30);
            }
        }

        public override int Velocity
        {
            get
            {
                return 7;
            }
        }

        public override int CanCarry
        {
            get
            {
                return 35;
            }
        }

        public override int CropX
        {
            get
            {
                // A constant 1, the lowest non-zero CropX among the three troop classes shown
                // here.
                return 1;
            }
        }
    }
}
