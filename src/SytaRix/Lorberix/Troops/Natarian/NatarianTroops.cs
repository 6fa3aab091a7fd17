/*
 * Defines the Natarian troop family. An abstract base fixes the race to Natar, and Settler
 * supplies its fixed stats through property overrides that return constants.
 */
using SytaRix.Lorberix.Races;

namespace SytaRix.Lorberix.Troops.Natarian
{
    // All Natarian troops inherit from this class
    public abstract class NatarianTroop : Troop
    {
        /// <summary>
        /// Declared once on the base, so every Natarian subclass reports Natar without restating
        /// it.
        /// </summary>
        public RaceType Race { get { return RaceType.Natar; } }
    }

    public class Settler : NatarianTroop
    {
        public override string Name { get { return "Settler"; } }
        public override TroopType Type { get { return TroopType.Infantry; } }
        public override int Attack { get { return 30; } }
        public override int DefenseInfantry { get { return 40; } }
        public override int DefenseCavalry { get { return 40; } }
        /// <summary>
        /// Each read builds a new WoodClayIronCrop, here with all four amounts zero.
        /// </summary>
        public override WoodClayIronCrop Cost { get { return new WoodClayIronCrop(0, 0, 0, 0); } }
        public override int Velocity { get { return 0; } }
        public override int CanCarry { get { return 0; } }
        public override int CropX { get { return 0; } }
    }
}
