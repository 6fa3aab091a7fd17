/*
 * Constant stats of a Roman unit with attack 0 and the same defence, 80, against both unit types;
 * it is last of the ten in Troops.Roman, so ImageIndexToTroop returns it for index 10.
 */
namespace SytaRix.Lorberix.Troops.Roman
{
    public class Settler : RomanTroop
    {
        public override string Name { get { return "Settler"; } }
        public override TroopType Type { get { return TroopType.Infantry; } }
        public override int Attack { get { return 0; } }
        public override int DefenseInfantry { get { return 80; } }
        public override int DefenseCavalry { get { return 80; } }
        public override WoodClayIronCrop Cost { get { return new WoodClayIronCrop(5800, 5300, 7200, 5500); } }
        public override int Velocity { get { return 5; } }
        public override int CanCarry { get { return 3000; } }
        public override int CropX { get { return 1; } }
    }
}
