/*
 * Holds a building's type, level, name and link as public fields that the constructor sets without
 * any checks.
 */
using System;

namespace SytaRix {
    public class Building {
        public BuildingType Type;
        public int Level;
        public string Name;
        public string Link;
        public Building(BuildingType type, int level, string name, string link) {
            this.Type=type;
            this.Level=level;
            this.Name=name;
            this.Link=link;
        }
    }
}
