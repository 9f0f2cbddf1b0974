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

    public class PlatformRegionProvider
    {
        private Dictionary<Region, List<Platform>> _platformRegionMap;

        public PlatformRegionProvider() {
            _platformRegionMap = new Dictionary<Region, List<Platform>>();

            // Keep each platform in only one region, because the lookup returns the first list
            // that contains it.
            _platformRegionMap.Add(Region.NorthAmerica, new List<Platform>() { Platform.AmazonCom, Platform.AmazonCa, Platform.AmazonMx });
            _platformRegionMap.Add(Region.Europe, new List<Platform>() { Platform.AmazonDe, Platform.AmazonIt, Platform.AmazonUk, Platform.AmazonEs, Platform.AmazonFr, Platform.AmazonNl, Platform.AmazonPl, Platform.AmazonSe, Platform.AmazonTr });
            _platformRegionMap.Add(Region.FarEast, new List<Platform>() { Platform.AmazonJp });
        }

        /// <summary>
        /// The result includes the given platform itself.
        /// </summary>
        public List<Platform> GetAllPlatformsForRegion(Platform platform)
        {
            foreach (var kv in _platformRegionMap)
            {
                if (kv.Value.Contains(platform))
                {
                    // This returns the map's own list, so a caller that modifies it changes the
                    // region for every later lookup.
                    return kv.Value;
                }
            }
            // A platform missing from every region ends up here.
            throw new ArgumentOutOfRangeException($"{platform} not found");
        }
    }
}
