/*
 * Defines the Roman troop family. The base is partial, so its members may be split across files,
 * and Imperian supplies constant stats through overrides.
 */
using SytaRix.Lorberix.Races;

namespace SytaRix.Lorberix.Troops.Roman
{
    // All Roman troops inherit from this class
    public abstract partial class RomanTroop : Troop
    {
        /// <summary>
        /// Shared by all Roman subclasses, which report Roman without overriding it.
        /// </summary>
        public RaceType Race { get { return RaceType.Roman; } }
    }

    public class Imperian : RomanTroop
    {
        public override string Name { get { return "Imperian"; } }
        public override TroopType Type { get { return TroopType.Infantry; } }
        public override int Attack { get { return 70; } }
        public override int DefenseInfantry { get { return 40; } }
        public override int DefenseCavalry { get { return 25; } }
        /// <summary>
        /// Built anew on each read from four constants: 150, 160, 210 and 80.
        /// </summary>
        public override WoodClayIronCrop Cost { get { return new WoodClayIronCrop(150, 160, 210, 80); } }
        public override int Velocity { get { return 7; } }
        public override int CanCarry { get { return 50; } }
        public override int CropX { get { return 1; } }
    }
}
