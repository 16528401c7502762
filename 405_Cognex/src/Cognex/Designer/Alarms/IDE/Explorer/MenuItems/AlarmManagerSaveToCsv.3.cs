/*
 * Adds a context-menu entry, second in the 3SaveLoad category after loading, that saves all alarms
 * of the selected alarm node to CSV.
 */
using Cognex.Designer.Alarms.IDE.Properties;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using System.Linq;
using System.Composition;

namespace Cognex.Designer.Alarms.IDE.Explorer.MenuItems
{
	[ExportContextMenuEntry(typeof(Resources), nameof(Resources._SaveAllAlarmsToCSV), null,
		OrderSet = 2, CategorySet = "3SaveLoad")]
	public class AlarmManagerSaveToCsv : Cognex.Designer.IDE.Explorer.Internal.MenuItems.BaseMenuItem
	{
		[ImportingConstructor]
		public AlarmManagerSaveToCsv(IDevEnvModeProvider modeProvider) : base(modeProvider)
		{
		}

		public override bool IsVisible(IBaseNode[] selectedNodes)
		{
			// The entry shows only for a single selected AlarmNode, so an empty or mixed selection
			// hides it.
			return selectedNodes.Length == 1 && selectedNodes.All(n => n is AlarmNode);
		}

		/// <summary>
		/// The cast and First() assume that IsVisible has already been checked.
		/// </summary>
		public override void Execute(IBaseNode[] selectedNodes)
		{
			((AlarmNode)selectedNodes.First()).SaveToCsv();
		}
	}
}
