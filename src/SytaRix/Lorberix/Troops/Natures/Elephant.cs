/*
 * Constant stats of a Natures infantry unit with all-zero cost and zero carry; it is tenth in
 * Troops.Natures, so ImageIndexToTroop looks it up at position 9 for index 40, the highest index
 * it accepts.
 */
namespace SytaRix.Lorberix.Troops.Natures
{
    public class Elephant : NaturesTroop
    {
        public override string Name { get { return "Elephant"; } }
        public override TroopType Type { get { return TroopType.Infantry; } }
        public override int Attack { get { return 600; } }
        public override int DefenseInfantry { get { return 440; } }
        public override int DefenseCavalry { get { return 520; } }
        public override WoodClayIronCrop Cost { get { return new WoodClayIronCrop(0, 0, 0, 0); } }
        public override int Velocity { get { return 20; } }
        public override int CanCarry { get { return 0; } }
        public override int CropX { get { return 5; } }
    }
}
