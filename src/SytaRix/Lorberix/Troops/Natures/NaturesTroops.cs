/*
 * Defines the Nature troop family. An abstract base fixes the race to Nature, and Bear supplies
 * its combat, movement and CropX figures as constants through property overrides.
 */
using SytaRix.Lorberix.Races;

namespace SytaRix.Lorberix.Troops.Natures
{
    // All Natures' troop inherit from this class
    public abstract class NaturesTroop : Troop
    {
        /// <summary>
        /// Every Nature subclass inherits this value, so none needs to restate its race.
        /// </summary>
        public RaceType Race { get { return RaceType.Nature; } }
    }

    public class Bear : NaturesTroop
    {
        public override string Name { get { return "Bear"; } }
        public override TroopType Type { get { return TroopType.Infantry; } }
        public override int Attack { get { return 250; } }
        public override int DefenseInfantry { get { return 140; } }
        /// <summary>
        /// Defense depends on the attacker's type: 200 against cavalry, but only 140 against
        /// infantry.
        /// </summary>
        public override int DefenseCavalry { get { return 200; } }
        public override WoodClayIronCrop Cost { get { return new WoodClayIronCrop(0, 0, 0, 0); } }
        public override int Velocity { get { return 20; } }
        public override int CanCarry { get { return 0; } }
        public override int CropX { get { return 3; } }
    }
}
