/*
 * Maps each sensor icon type to a pair of explorer icons, one for when the sensor's view is hidden
 * and one for when it is showing. The implicit conversion lets each table entry name just the
 * hidden-view icon and derives its showing-view partner by enum name. GetIcon reads the shared
 * static table, and for unmapped types it falls back to the generic sensor icon, adding that
 * fallback to the table.
 */
using System.Collections.Generic;
using Cognex.InSight;
using Cognex.InSight.Net;
using Cognex.InSight.Sensor;

namespace Cognex.Explorer
{
	internal class ExplorerIconEntry
	{
		public ExplorerIconEntry(ExplorerIcons disconnected, ExplorerIcons connected)
		{
			Disconnected = disconnected;
			Connected = connected;
		}

		public ExplorerIcons Disconnected { get; private set; }
		public ExplorerIcons Connected { get; private set; }

		public static implicit operator ExplorerIconEntry(ExplorerIcons disconnected)
		{
			// For example, ExplorerIcons.IS5000 yields the name "IS5000ShowingView".
			var name = $"{disconnected}ShowingView";
			// Enum.Parse throws if no member has that name, so every icon used in the table needs
			// a matching ShowingView member.
			var connected = (ExplorerIcons)System.Enum.Parse(typeof(ExplorerIcons), name);
			return new ExplorerIconEntry(disconnected, connected);
		}
	}

	public static class ExplorerIconProvider
	{
		/// <summary>
		/// Several sensor types share one icon pair; for example, IPX1 and IPX2 both map to IS5000.
		/// </summary>
		private static readonly Dictionary<SolmetorSensorIconType, ExplorerIconEntry> sIconMapping = new Dictionary
			<SolmetorSensorIconType, ExplorerIconEntry>
		{
			{SolmetorSensorIconType.Generic, ExplorerIcons.Sensor},
			{SolmetorSensorIconType.InlineKSoMk1, ExplorerIcons.InlineKSoMk1},
			{SolmetorSensorIconType.KSMk2, ExplorerIcons.KSMk2},
			{SolmetorSensorIconType.IS8200, ExplorerIcons.IS8200},
			{SolmetorSensorIconType.IXMk2, ExplorerIcons.IS1700},
			{SolmetorSensorIconType.IPX2, ExplorerIcons.IS5000},
			{SolmetorSensorIconType.IPX1, ExplorerIcons.IS5000},
			{SolmetorSensorIconType.IPX8, ExplorerIcons.IS7000},
			{SolmetorSensorIconType.ID700O, ExplorerIcons.ID1000},
			{SolmetorSensorIconType.IS1103, ExplorerIcons.Sensor},
			{SolmetorSensorIconType.IS2020, ExplorerIcons.ID2000},
			{SolmetorSensorIconType.OEM100, ExplorerIcons.IS9000},
			{SolmetorSensorIconType.OEM160, ExplorerIcons.DS700},
			{SolmetorSensorIconType.DVT800, ExplorerIcons.DataManidx800},
			{SolmetorSensorIconType.InSight, ExplorerIcons.DataManidx800},
			{SolmetorSensorIconType.ID900, ExplorerIcons.ID900},
			{SolmetorSensorIconType.VCDS, ExplorerIcons.DataManidx300},
			{SolmetorSensorIconType.IMG, ExplorerIcons.DS1501},
			{SolmetorSensorIconType.DVT500, ExplorerIcons.DataMan500},
			{SolmetorSensorIconType.DX8200, ExplorerIcons.IS9000},
			{SolmetorSensorIconType.DX8210, ExplorerIcons.DS1501},
			{SolmetorSensorIconType.PROG, ExplorerIcons.UnknownSensor500},
			{SolmetorSensorIconType.OEM120, ExplorerIcons.IS9100},
			{SolmetorSensorIconType.SOLMETOR2130, ExplorerIcons.ID2130},
		};


		public static ExplorerIcons GetIcon(SolmetorHostSensor sensor, bool viewShowing)
		{
			var iconType = SolmetorSensorIconTable.GetIconType(sensor, true);

			if (!sIconMapping.TryGetValue(iconType, out var icons))
			{
				icons = ExplorerIcons.Sensor;
				// Storing the fallback means later calls for the same unmapped type find it
				// directly.
				sIconMapping[iconType] = icons;
			}

			return viewShowing ? icons.Connected : icons.Disconnected;
		}
	}
}
