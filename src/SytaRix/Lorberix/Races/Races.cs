namespace SytaRix.Lorberix.Races
{
    /// <summary>
    /// The playable tribes and their display names.
    /// </summary>
    public static class Races
    {
        public static readonly Race Roman = new RomanRace();
        public static readonly Race Gaul = new GaulRace();
        public static readonly Race Teuton = new TeutonRace();

        /// <summary>
        /// Name of the tribe; empty for Unknown and Nature.
        /// </summary>
        public static string ToString(RaceType race)
        {
            switch (race)
            {
                case RaceType.Roman: return Properties.Resources.ROMAN;
                case RaceType.Teuton: return Properties.Resources.GERMAN;
                case RaceType.Gaul: return Properties.Resources.GAUL;
                case RaceType.Natar: return Properties.Resources.NATARS;
                default: return "";
            }
        }
    }
}
