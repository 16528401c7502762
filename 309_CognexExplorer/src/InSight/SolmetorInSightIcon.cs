/*
 * Maps a sensor model number, and whether its view is showing, to an explorer icon, choosing the
 * enabled or disabled variant of the matching family.
 */
using System;

using Cognex.InSight;
using Cognex.InSight.Internal;
using Cognex.InSight.Explorer.Resources;
using System.Globalization;
using Cognex.InSight.Net;


namespace Cognex.Explorer.InSight
{
	public static class SolmetorInSightIcon
	{
        public static ExplorerIcons GetIcon(string modelNumber, bool viewShowing)
        {
            ExplorerIcons icon = ExplorerIcons.InSight;
            
            // With no model number, only the generic icons are used: InSightOnline when the view
            // is showing, InSight otherwise.
            if (string.IsNullOrEmpty(modelNumber))
            {
                if (!viewShowing)
                    return ExplorerIcons.InSight;
                else
                    return ExplorerIcons.InSightOnline;
            }

            // The first matching prefix wins, so order matters: 1020 matches 10 and gets the
            // Micron icon, and ism1000lr is tested before the series prefixes, so it always gets
            // the EZ icon. Numeric and 5400R/5410R prefixes are compared case-sensitively; the
            // others are compared against the lowercased model number.
            if (modelNumber.StartsWith("17"))
                icon = viewShowing ? ExplorerIcons.InSightPlus : ExplorerIcons.InSightPlusDisable;
            else if (modelNumber.StartsWith("10"))
                icon = viewShowing ? ExplorerIcons.InSightMicron : ExplorerIcons.InSightMicronDisable;
            else if (modelNumber.StartsWith("3"))
                icon = viewShowing ? ExplorerIcons.InSightNetwork : ExplorerIcons.InSightNetworkDisable;
            else if (modelNumber.StartsWith("4"))
                icon = viewShowing ? ExplorerIcons.InSightOpticalReader : ExplorerIcons.InSightOpticalReaderDisable;
            else if(modelNumber.ToLower(CultureInfo.InvariantCulture).StartsWith("ism1000lr"))
                icon = viewShowing ? ExplorerIcons.InSightEZ : ExplorerIcons.InSightEZDisable;
            else if(modelNumber.ToLower(CultureInfo.InvariantCulture).StartsWith(SolmetorHostSensor.InSightMicroSeriesPrefix))
                icon = viewShowing ? ExplorerIcons.InSightMicro : ExplorerIcons.InSightMicroDisable;
			else if (modelNumber.ToLower(CultureInfo.InvariantCulture).StartsWith(SolmetorHostSensor.InSightEZSeriesPrefix))
				icon = viewShowing ? ExplorerIcons.InSightEZ : ExplorerIcons.InSightEZDisable;
            else if (modelNumber.StartsWith("5400R") ||
                modelNumber.StartsWith("5410R"))
                icon = viewShowing ? ExplorerIcons.InSight1076 : ExplorerIcons.InSight1076Disable;
            else if (modelNumber.ToLower(CultureInfo.InvariantCulture).StartsWith(SolmetorHostSensor.InSightAdvantageSeriesPrefix))
                icon = viewShowing ? ExplorerIcons.InSightAdvantage : ExplorerIcons.InSightAdvantageDisable;
            else
                icon = viewShowing ? ExplorerIcons.InSightOnline : ExplorerIcons.InSight;
            
            // Unmatched models fall back to the generic icons with the mapping reversed from the
            // enabled pairs: InSightOnline when showing, InSight when not.
            return icon;
        }
	}
}
