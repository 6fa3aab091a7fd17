/*
 * Constant stats of a Natures infantry unit whose Cost is all zeros and whose CanCarry is 0; it is
 * second in Troops.Natures, which ImageIndexToTroop reads at position 1 for index 32.
 */
namespace SytaRix.Lorberix.Troops.Natures
{
    public class Spider : NaturesTroop
    {
        public override string Name { get { return "Spider"; } }
        public override TroopType Type { get { return TroopType.Infantry; } }
        public override int Attack { get { return 20; } }
        public override int DefenseInfantry { get { return 35; } }
        public override int DefenseCavalry { get { return 40; } }
        public override WoodClayIronCrop Cost { get { return new WoodClayIronCrop(0, 0, 0, 0); } }
        public override int Velocity { get { return 20; } }
        public override int CanCarry { get { return 0; } }
        public override int CropX { get { return 1; } }
    }
}
