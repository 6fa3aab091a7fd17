/*
 * Holds the fixed data for one building type: a level cap, an exponent, base wood, clay, iron and
 * crop costs, three build-time values and an array of building-type and number pairs. Clone gives
 * a copy whose cost object is independent of the original.
 */
using System;
using System.Collections.Generic;

namespace SytaRix
{
    public class BuildingInfo: ICloneable
    {
        public BuildingType buldingType;
        public int maxLevel;
        public double exponent;
        public WoodClayIronCrop resources;
        public int buildTime;
        public double buildTimeM;
        public int buildTimeS;
        public KeyValuePair<BuildingType, int>[] require;
        public BuildingInfo(BuildingType bt, int max, double exponent,
                int wood, int clay, int iron, int crop, int buildTime, double buildTimeM, int buildTimeS,
                KeyValuePair<BuildingType, int>[] require)
        {
            this.buldingType = bt;
            this.maxLevel = max;
            this.exponent = exponent;
            this.resources = new WoodClayIronCrop(wood, clay, iron, crop);

            this.buildTime = buildTime;
            this.buildTimeM = buildTimeM;
            this.buildTimeS = buildTimeS;
            this.require = require;
        }

        public object Clone()
        {
            BuildingInfo res = (BuildingInfo)(this.MemberwiseClone());
            // MemberwiseClone copies only references, so the costs are cloned separately; the
            // require array stays shared between the original and the copy.
            res.resources = (WoodClayIronCrop)resources.Clone();
            return res;
        }
    }
}
