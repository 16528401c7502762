/*
 * Maps a sensor's parameters to the icon shown for it. The static constructor fills two tables
 * keyed by subtype: a direct subtype-to-icon map and ordered lists of pattern rules. GetIconType
 * parses a sensor into SolmetorHostSensorParams and can first check legacy model-number prefixes.
 * It then returns the icon of the first matching rule for the subtype, or else the direct mapping,
 * or else the generic icon. Lookups for subtypes not seen before also write new entries into both
 * tables.
 */
using Cognex.InSight.Net;
using System.Linq;
using System.Collections.Generic;

#pragma warning disable 1591

namespace Cognex.InSight.Sensor
{
    internal static class SolmetorSensorIconTable
    {
        /// <summary>
        /// Used for subtypes with no direct mapping; InSight5000Series and InSightGeneric map to
        /// this same icon.
        /// </summary>
        private static readonly SolmetorSensorIconType GenericIcon = SolmetorSensorIconType.InSight5000;

        /// <summary>
        /// Fallback icon per subtype; several subtypes share an icon, such as the Micro icon for
        /// the Micro, 8000, 8500 and GSS 8000 subtypes.
        /// </summary>
        private static Dictionary<SolmetorHostSubtype, SolmetorSensorIconType> sSubTypeSimpleMapping = new Dictionary<SolmetorHostSubtype, SolmetorSensorIconType>();

        /// <summary>
        /// Ordered rule lists per subtype; order matters because the first rule whose IsMatch
        /// succeeds wins.
        /// </summary>
        private static Dictionary<SolmetorHostSubtype, List<SolmetorSensorIconInfo>> sSubTypePatternMapping = new Dictionary<SolmetorHostSubtype, List<SolmetorSensorIconInfo>>();

        #region Static Constructor

        static SolmetorSensorIconTable()
        {
            #region Simple Mappings
            sSubTypeSimpleMapping[SolmetorHostSubtype.InSight5000Series] = SolmetorSensorIconType.InSight5000;
            sSubTypeSimpleMapping[SolmetorHostSubtype.InSightMicroSeries] = SolmetorSensorIconType.InSightMicro;
            sSubTypeSimpleMapping[SolmetorHostSubtype.InSight8000Series] = SolmetorSensorIconType.InSightMicro;
            sSubTypeSimpleMapping[SolmetorHostSubtype.InSightEZSeries] = SolmetorSensorIconType.InSightEZ100;
            sSubTypeSimpleMapping[SolmetorHostSubtype.InSight3400] = SolmetorSensorIconType.InSight3400;
            sSubTypeSimpleMapping[SolmetorHostSubtype.InSight1700SeriesWaferReader] = SolmetorSensorIconType.InSight1700;
            sSubTypeSimpleMapping[SolmetorHostSubtype.InSightAdvantageEngineSeries] = SolmetorSensorIconType.InSightAdvantageEngine;
            sSubTypeSimpleMapping[SolmetorHostSubtype.InSightMicro1000LR] = SolmetorSensorIconType.InSightMicro1000LR;
            sSubTypeSimpleMapping[SolmetorHostSubtype.InSight500Series] = SolmetorSensorIconType.InSight500;
            sSubTypeSimpleMapping[SolmetorHostSubtype.InSight7000Series] = SolmetorSensorIconType.InSightRogue;
            sSubTypeSimpleMapping[SolmetorHostSubtype.InSightEZ700Series] = SolmetorSensorIconType.InSightEZ700;
            sSubTypeSimpleMapping[SolmetorHostSubtype.InSightMotoSightSeries] = SolmetorSensorIconType.InSightMotoSight;
            sSubTypeSimpleMapping[SolmetorHostSubtype.InSightEmulatorPcHost] = SolmetorSensorIconType.InSightEmulator;
            sSubTypeSimpleMapping[SolmetorHostSubtype.InSightEmulatorGeneric] = SolmetorSensorIconType.InSightEmulator;
            sSubTypeSimpleMapping[SolmetorHostSubtype.InSightGeneric] = SolmetorSensorIconType.InSight5000;
            sSubTypeSimpleMapping[SolmetorHostSubtype.InSight7000G2Series] = SolmetorSensorIconType.InSightZebra;
            sSubTypeSimpleMapping[SolmetorHostSubtype.InSight9000Series] = SolmetorSensorIconType.InSight9000Series;
            sSubTypeSimpleMapping[SolmetorHostSubtype.InSight2000Series] = SolmetorSensorIconType.InSight2000_xxx;
            sSubTypeSimpleMapping[SolmetorHostSubtype.InSightVS20Series]= SolmetorSensorIconType.InSightVS20Series;
            sSubTypeSimpleMapping[SolmetorHostSubtype.InSightVS70Series] = SolmetorSensorIconType.InSightVS70Series;
            sSubTypeSimpleMapping[SolmetorHostSubtype.InSightVS80Series] = SolmetorSensorIconType.InSightVS80Series;
            sSubTypeSimpleMapping[SolmetorHostSubtype.InSightGss2000] = SolmetorSensorIconType.InSight2000_xxx;
            sSubTypeSimpleMapping[SolmetorHostSubtype.InSightGss8000] = SolmetorSensorIconType.InSightMicro;
            sSubTypeSimpleMapping[SolmetorHostSubtype.InSight8500Series] = SolmetorSensorIconType.InSightMicro;

            #endregion

            #region Advanced Mappings
            // For AdvantageEngine models, "ae" followed by a digit picks the AE icon and an "adv"
            // prefix picks the DM60 icon; other model numbers fall through to the AdvantageEngine
            // default.
            AddInfo(SolmetorHostSubtype.InSightAdvantageEngineSeries, new SolmetorSensorRegexInfo("^ae\\d", SolmetorSensorIconType.InSightAE));
            AddInfo(SolmetorHostSubtype.InSightAdvantageEngineSeries, new SolmetorSensorRegexInfo("^adv", SolmetorSensorIconType.InSightDM60));

            // Matches, for example, 5400R or 5410r but not 5400, which keeps the plain 5000 icon.
            AddInfo(SolmetorHostSubtype.InSight5000Series, new SolmetorSensorRegexInfo("^54\\d0r", SolmetorSensorIconType.InSight5400R));

            // The light-control rule is added first, so a 2000-series unit that reports IS2000Mini
            // light control gets the mini icon even when its model number also matches the regex
            // below.
            AddInfo(SolmetorHostSubtype.InSight2000Series, new SolmetorSensorLightControlInfo(SolmetorLightControlType.IS2000Mini, SolmetorSensorIconType.InSight2000mini));
            // Because [mc]{0,1} is optional, this matches any model starting with 2000 or is2000,
            // such as IS2000M-110 or 2000C; its icon is the same as the subtype's direct mapping.
            AddInfo(SolmetorHostSubtype.InSight2000Series, new SolmetorSensorRegexInfo("^(is)?2000[mc]{0,1}", SolmetorSensorIconType.InSight2000_xxx));
            #endregion
        }

        #endregion

        #region Accessors

        /// <summary>
        /// Creates and stores an empty list for unknown subtypes, so the dictionary grows with each
        /// new subtype queried; access is locked so concurrent first calls do not race.
        /// </summary>
        private static List<SolmetorSensorIconInfo> GetPatterns(SolmetorHostSubtype subtype)
        {
            List<SolmetorSensorIconInfo> list;

            lock (sSubTypePatternMapping)
            {
                if (!sSubTypePatternMapping.TryGetValue(subtype, out list))
                {
                    list = new List<SolmetorSensorIconInfo>();
                    sSubTypePatternMapping[subtype] = list;
                }
            }

            return list;
        }

        private static void AddInfo(SolmetorHostSubtype subtype, SolmetorSensorIconInfo info)
        {
            List<SolmetorSensorIconInfo> list = GetPatterns(subtype);
            list.Add(info);
        }

        private static SolmetorSensorIconType GetDefaultIcon(SolmetorHostSubtype subtype)
        {
            SolmetorSensorIconType icon;
            lock (sSubTypeSimpleMapping)
            {
                // An unknown subtype gets the generic icon, and that icon is also stored so the
                // next lookup for the subtype finds it in the map.
                if (!sSubTypeSimpleMapping.TryGetValue(subtype, out icon))
                {
                    icon = GenericIcon;
                    sSubTypeSimpleMapping[subtype] = icon;
                }
            }

            return icon;
        }

        #endregion

        #region Accessors

        public static SolmetorSensorIconType GetIconType(SolmetorInSight inSight)
        {
            SolmetorHostSensorParams param = SolmetorHostSensorParams.Parse(inSight);
            return GetIconType(param, false);
        }

        public static SolmetorSensorIconType GetIconType(SolmetorHostSensor sensor)
        {
            return GetIconType(sensor, false);
        }

        public static SolmetorSensorIconType GetIconType(SolmetorHostSensor sensor, bool checkOlderTypes)
        {
            SolmetorHostSensorParams param = SolmetorHostSensorParams.Parse(sensor);
            return GetIconType(param, checkOlderTypes);
        }

        private static SolmetorSensorIconType GetIconType(SolmetorHostSensorParams data, bool checkOlderTypes)
        {
            // Legacy checks run before any subtype rule and use only the model number: 1020 gives
            // the 1000 icon and 3400 gives the 3000 icon, whatever the subtype, while 1700 matches
            // none and goes on. ModelNumber must not be null here.
            if (checkOlderTypes)
            {
                if (data.ModelNumber.StartsWith("10", System.StringComparison.InvariantCultureIgnoreCase))
                {
                    return SolmetorSensorIconType.InSight1000;
                }
                else if (data.ModelNumber.StartsWith("3", System.StringComparison.InvariantCultureIgnoreCase))
                {
                    return SolmetorSensorIconType.InSight3000;
                }
                else if (data.ModelNumber.StartsWith("4", System.StringComparison.InvariantCultureIgnoreCase))
                {
                    return SolmetorSensorIconType.InSight4000;
                }
            }

            List<SolmetorSensorIconInfo> patterns = GetPatterns(data.Subtype);
            // A subtype with no rules gets its direct mapping; for a subtype seen for the first
            // time, the GetPatterns call above has just stored an empty list.
            if (patterns.Count == 0)
            {
                return GetDefaultIcon(data.Subtype);
            }

            // Rules are tried in insertion order; for example, a 2000-series model 2000C with
            // light control None fails the mini rule, matches the regex and returns
            // InSight2000_xxx.
            SolmetorSensorIconInfo icon = patterns.FirstOrDefault(i => i.IsMatch(data));
            if (icon != null)
            {
                return icon.Icon;
            }

            // Reached when rules exist but none match, such as an AdvantageEngine model "dm100".
            return GetDefaultIcon(data.Subtype);
        }

        #endregion
    }
}
