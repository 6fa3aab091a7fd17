/*
 * Constant stats of a Roman unit typed as infantry, with velocity 3 and nothing carried; it is
 * eighth in Troops.Roman, so index 8 reaches position 7 through ImageIndexToTroop.
 */
namespace SytaRix.Lorberix.Troops.Roman
{
    public class FireCatapult : RomanTroop
    {
        public override string Name { get { return "Fire Catapult"; } }
        public override TroopType Type { get { return TroopType.Infantry; } }
        public override int Attack { get { return 75; } }
        public override int DefenseInfantry { get { return 60; } }
        public override int DefenseCavalry { get { return 10; } }
        public override WoodClayIronCrop Cost { get { return new WoodClayIronCrop(950, 1350, 600, 90); } }
        public override int Velocity { get { return 3; } }
        public override int CanCarry { get { return 0; } }
        public override int CropX { get { return 6; } }
    }
}
