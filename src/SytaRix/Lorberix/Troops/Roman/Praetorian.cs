/*
 * Constant stats of a Roman infantry unit that defends better against infantry (65) than cavalry
 * (35); it is second in Troops.Roman, so ImageIndexToTroop gives it for index 2 at position 1.
 */
namespace SytaRix.Lorberix.Troops.Roman
{
    public class Praetorian : RomanTroop
    {
        public override string Name { get { return "Praetorian"; } }
        public override TroopType Type { get { return TroopType.Infantry; } }
        public override int Attack { get { return 30; } }
        public override int DefenseInfantry { get { return 65; } }
        public override int DefenseCavalry { get { return 35; } }
        public override WoodClayIronCrop Cost { get { return new WoodClayIronCrop(100, 130, 160, 70); } }
        public override int Velocity { get { return 5; } }
        public override int CanCarry { get { return 20; } }
        public override int CropX { get { return 1; } }
    }
}
