/*
 * Groups marketplace platforms into three fixed regions and, given one platform, returns every
 * platform in its region. The map is built once in the static constructor, and the lookup scans it
 * region by region.
 */
using CYLATRO.Wawi.Amazon.Contracts.Domain;
using System;
using System.Collections.Generic;

namespace CYLATRO.Wawi.Amazon.Repricer.Verwaltung.DataProvider
{
    enum Region
    {
        NorthAmerica,
        Europe,
        FarEast,
    }

    public static class PlatformRegionProvider
    {
        private static Dictionary<Region, List<Platform>> _platformRegionMap;

        static PlatformRegionProvider() {
            _platformRegionMap = new Dictionary<Region, List<Platform>>();

            _platformRegionMap.Add(Region.NorthAmerica, new List<Platform>() { Platform.Com, Platform.ComCa, Platform.ComMx });
            _platformRegionMap.Add(Region.Europe, new List<Platform>() { Platform.De, Platform.ComIt, Platform.ComGb, Platform.ComEs, Platform.ComFr, Platform.ComNl, Platform.ComPl, Platform.ComSe, Platform.ComTr });
            _platformRegionMap.Add(Region.FarEast, new List<Platform>() { Platform.ComJp, Platform.ComAu });
        }

        /// <summary>
        /// Returns the map's own list rather than a copy, so a caller that changes it changes later
        /// results; for example, Platform.ComCa yields Com, ComCa and ComMx.
        /// </summary>
        public static List<Platform> GetAllPlatformsForRegion(Platform platform)
        {
            foreach (var kv in _platformRegionMap)
            {
                if (kv.Value.Contains(platform))
                {
                    return kv.Value;
                }
            }
            // Reached for any platform value that appears in none of the three region lists.
            throw new ArgumentOutOfRangeException($"{platform} not found");
        }
    }
}
