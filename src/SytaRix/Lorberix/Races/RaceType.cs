namespace SytaRix.Lorberix.Races
{
    /// <summary>
    /// Tribes as the game numbers them (x_world.map_tribe), 0 when not known.
    /// </summary>
    public enum RaceType
    {
        Unknown = 0,
        Roman = 1,
        Teuton = 2,
        Gaul = 3,
        Nature = 4,
        Natar = 5
    }
}
