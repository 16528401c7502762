/*
 * Picks the explorer icon for a sensor kind, in one of two variants chosen by whether its live
 * view is showing. A static table maps each SolmetorSensorIconType to an ExplorerIconEntry holding
 * both variants. The table lists only the plain icon, and the implicit conversion builds each
 * entry by finding the matching ShowingView member by name. GetIcon looks the kind up, uses the
 * generic icon for kinds missing from the table, stores that fallback, and then returns the
 * variant for the requested state.
 */
using Cognex.InSight.Sensor;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Explorer
{
    /// <summary>
    /// Used internally to help ExplorerIconProvider do what it does.
    /// </summary>
    class ExplorerIconEntry
    {
        /// <summary>
        /// Holds a fixed pair of icons: both are set once here, and the private setters keep them
        /// unchanged afterwards.
        /// </summary>
        public ExplorerIconEntry(ExplorerIcons disconnected, ExplorerIcons connected)
        {
            Disconnected = disconnected;
            Connected = connected;
        }

        public ExplorerIcons Disconnected
        {
            get;
            private set;
        }
        public ExplorerIcons Connected
        {
            get;
            private set;
        }

        /// <summary>
        /// Lets the mapping table list only the plain icon; the live-view variant is derived, e.g.
        /// InSight3xxx pairs with InSight3xxxShowingView.
        /// </summary>
        public static implicit operator ExplorerIconEntry(ExplorerIcons disconnected)
        {
            // Enum.Parse throws ArgumentException when no member has this name. Every icon given
            // to this conversion, including each value in the mapping table, must therefore have a
            // matching ShowingView member, or the static table cannot be built.
            string iconName = String.Format("{0}ShowingView", disconnected);
            ExplorerIcons connected = (ExplorerIcons)Enum.Parse(typeof(ExplorerIcons), iconName);
            return new ExplorerIconEntry(disconnected, connected);
        }
    }

    /// <summary>
    /// Used to map from the SolmetorSensorIconType enumeration values
    ///  to the Explorer Icon
    /// </summary>
    public static class ExplorerIconProvider
    {
        /// <summary>
        /// Several kinds share one icon, e.g. InSight3400 and InSight3000 both show
        /// InSight3xxx.
        /// </summary>
        private static readonly Dictionary<SolmetorSensorIconType, ExplorerIconEntry> sIconMapping = new Dictionary<SolmetorSensorIconType, ExplorerIconEntry>
        {
            {SolmetorSensorIconType.Generic, ExplorerIcons.InSight},
            {SolmetorSensorIconType.InSight5000, ExplorerIcons.InSight},
            {SolmetorSensorIconType.InSight5400R, ExplorerIcons.InSight5400R},
            {SolmetorSensorIconType.InSightEmulator, ExplorerIcons.Emulator},
            {SolmetorSensorIconType.InSight3400, ExplorerIcons.InSight3xxx},
            {SolmetorSensorIconType.InSight1000, ExplorerIcons.InSight10xx},
            {SolmetorSensorIconType.InSight3000, ExplorerIcons.InSight3xxx},
            {SolmetorSensorIconType.InSight4000, ExplorerIcons.InSight4xxx},
            {SolmetorSensorIconType.InSight1700, ExplorerIcons.InSight17xx},
            {SolmetorSensorIconType.InSightAE, ExplorerIcons.InSightAdvantageEngine},
            {SolmetorSensorIconType.InSightMicro, ExplorerIcons.InSightMicro},
            {SolmetorSensorIconType.InSightMicro1000LR, ExplorerIcons.InSightEZ},
            {SolmetorSensorIconType.InSightDM60, ExplorerIcons.InSightDM60},
            {SolmetorSensorIconType.InSight500, ExplorerIcons.InSight},
            {SolmetorSensorIconType.InSightRogue, ExplorerIcons.InSightRogue},
            {SolmetorSensorIconType.InSightEZ100, ExplorerIcons.InSightEZ},
            {SolmetorSensorIconType.InSightAdvantageEngine, ExplorerIcons.InSightAdvantageEngine},
            {SolmetorSensorIconType.InSightMotoSight, ExplorerIcons.InSightMSxxx},
            {SolmetorSensorIconType.InSightEZ700, ExplorerIcons.InSightEZ},
            {SolmetorSensorIconType.InSight8000, ExplorerIcons.InSightMicro},
            {SolmetorSensorIconType.InSight2000mini, ExplorerIcons.InSight2000mini_xxx},
            {SolmetorSensorIconType.InSight2000_xxx, ExplorerIcons.InSight2000_xxx},
            {SolmetorSensorIconType.InSightZebra, ExplorerIcons.InSight},
            {SolmetorSensorIconType.InSight9000Series, ExplorerIcons.InSight9000},
            {SolmetorSensorIconType.InSightVS20Series, ExplorerIcons.InSightVS20_xxx},
            {SolmetorSensorIconType.InSightVS70Series, ExplorerIcons.InSightVS70_xxx},
            {SolmetorSensorIconType.InSightVS80Series, ExplorerIcons.InSightVS80_xxx},
            {SolmetorSensorIconType.InSightMicro2100, ExplorerIcons.InSightMicro},
            {SolmetorSensorIconType.InSightMicro2100LR, ExplorerIcons.InSightEZ},
            {SolmetorSensorIconType.InSight2100, ExplorerIcons.InSight2000_xxx},
            {SolmetorSensorIconType.InSightWafer, ExplorerIcons.InSight17xx},
            {SolmetorSensorIconType.InSightAdvantage, ExplorerIcons.InSightAdvantageEngine},
            {SolmetorSensorIconType.InSightAdvantageEngine2, ExplorerIcons.InSightAdvantageEngine},
            {SolmetorSensorIconType.InSight7000, ExplorerIcons.InSight78xx},
            {SolmetorSensorIconType.InSight7000G2, ExplorerIcons.InSight78xx},
            {SolmetorSensorIconType.InSight7000EZ, ExplorerIcons.InSight78xx},
        };

        /// <summary>
        /// GetIcon uses this for kinds missing from the table; through the implicit conversion, the
        /// fallback entry pairs InSight with InSightShowingView.
        /// </summary>
        private const ExplorerIcons GenericIcon = ExplorerIcons.InSight;

        public static ExplorerIcons GetIcon(SolmetorSensorIconType icon, Boolean viewShowing)
        {
            ExplorerIconEntry iconEntry;
            // On a miss, TryGetValue leaves iconEntry null, so the branch below must assign it
            // before the state check reads it.
            if (!sIconMapping.TryGetValue(icon, out iconEntry))
            {
                // Unknown kinds get the generic In-Sight icon in both states, matching the entry for
                // Generic.
                iconEntry = GenericIcon;
                // Storing the fallback lets later calls for the same kind hit the table instead of
                // building a new entry and parsing its name again.
                sIconMapping[icon] = iconEntry;
            }

            // viewShowing selects the variant: false gives the plain icon and true gives the
            // ShowingView one. For example, InSight3000 with true returns InSight3xxxShowingView.
            if (!viewShowing)
            {
                return iconEntry.Disconnected;
            }
            else
            {
                return iconEntry.Connected;
            }
        }
    }
}
