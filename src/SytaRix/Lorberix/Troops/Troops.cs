/*
 * Holds one TroopCollection per tribe, each filled once during static initialization with new unit
 * instances in the order listed, and turns an image index 1..40 into one of those units.
 * ImageIndexToTroop depends on the order of the arguments to Collect, so reordering a list changes
 * which unit an index returns.
 */
namespace SytaRix.Lorberix.Troops
{
    /// <summary>
    /// Each tribe's ten units in the game's order.
    /// </summary>
    public static class Troops
    {
        public static readonly TroopCollection Roman = Collect(
            new Roman.Legionnaire(), new Roman.Praetorian(), new Roman.Imperian(), new Roman.EquitesLegati(),
            new Roman.EquitesImperatoris(), new Roman.EquitesCaesaris(), new Roman.BatteringRam(),
            new Roman.FireCatapult(), new Roman.Senator(), new Roman.Settler());

        public static readonly TroopCollection Teutonic = Collect(
            new Teutonic.Clubswinger(), new Teutonic.Spearman(), new Teutonic.Axeman(), new Teutonic.Scout(),
            new Teutonic.Paladin(), new Teutonic.TeutonicKnight(), new Teutonic.Ram(), new Teutonic.Catapult(),
            new Teutonic.Chief(), new Teutonic.Settler());

        public static readonly TroopCollection Gallic = Collect(
            new Gallic.Phalanx(), new Gallic.Swordsman(), new Gallic.Pathfinder(), new Gallic.TheutatesThunder(),
            new Gallic.Druidrider(), new Gallic.Haeduan(), new Gallic.Ram(), new Gallic.Trebuchet(),
            new Gallic.Chieftain(), new Gallic.Settler());

        public static readonly TroopCollection Natures = Collect(
            new Natures.Rat(), new Natures.Spider(), new Natures.Snake(), new Natures.Bat(), new Natures.WildBoar(),
            new Natures.Wolf(), new Natures.Bear(), new Natures.Crocodile(), new Natures.Tiger(), new Natures.Elephant());

        /// <summary>
        /// Image index 1..10 Roman, 11..20 Teutonic, 21..30 Gallic, 31..40 Natures; null otherwise.
        /// </summary>
        public static Troop ImageIndexToTroop(int index)
        {
            // Outside 1..40 the tribe index would fall outside 0..3, so those values return null
            // instead.
            if (index < 1 || index > 40)
                return null;
            TroopCollection[] tribes = { Roman, Teutonic, Gallic, Natures };
            // Example: index 24 gives tribe (24 - 1) / 10 = 2, which is Gallic, and position (24 -
            // 1) % 10 = 3 in that collection.
            return tribes[(index - 1) / 10][(index - 1) % 10];
        }

        /// <summary>
        /// Adds the units one at a time through AddTroop in the order given; a call with no units
        /// gives an empty collection.
        /// </summary>
        private static TroopCollection Collect(params Troop[] troops)
        {
            TroopCollection collection = new TroopCollection();
            foreach (Troop troop in troops)
                collection.AddTroop(troop);
            return collection;
        }
    }
}
