/*
 * Constant stats of a Gallic cavalry unit; it is fourth in Troops.Gallic, so ImageIndexToTroop
 * looks it up at position 3 for index 24.
 */
namespace SytaRix.Lorberix.Troops.Gallic
{
    public class TheutatesThunder : GallicTroop
    {
        public override string Name { get { return "Theutates Thunder"; } }
        public override TroopType Type { get { return TroopType.Cavalry; } }
        public override int Attack { get { return 90; } }
        public override int DefenseInfantry { get { return 25; } }
        public override int DefenseCavalry { get { return 40; } }
        /// <summary>
        /// Built anew on each read, so a change made to one returned cost does not show up in the
        /// next.
        /// </summary>
        public override WoodClayIronCrop Cost { get { return new WoodClayIronCrop(350, 450, 230, 60); } }
        public override int Velocity { get { return 19; } }
        public override int CanCarry { get { return 75; } }
        public override int CropX { get { return 2; } }
    }
}
