using System.Collections.Generic;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Remoting.Serialization;

namespace Cognex.Designer.InSight
{
	/// <summary>
	/// The spreadsheet that a component (a sheet block, a standalone sheet) contains: its view of
	/// the sensor and the editable graphics read from it.
	/// </summary>
	public class Spreadsheet
	{
		private static int displayResultsTimeout;
		private readonly ISpreadsheetContainer parent;
		private readonly SolmetorInSight inSight;

		/// <summary>
		/// How long (ms) an editor waits for the display to show new results; set once for every
		/// sheet from the device's configuration.
		/// </summary>
		public static int DisplayResultsTimeout
		{
			get { return displayResultsTimeout; }
			set { displayResultsTimeout = value; }
		}

		public Spreadsheet(ISpreadsheetContainer parent)
		{
			this.parent = parent;
			inSight = new SolmetorInSight();
		}

		/// <summary>The component that contains the spreadsheet.</summary>
		public ISpreadsheetContainer Parent
		{
			get { return parent; }
		}

		/// <summary>The view of the spreadsheet on its sensor.</summary>
		public SolmetorInSight InSight
		{
			get { return inSight; }
		}

		/// <summary>
		/// The editable graphics of the sheet: for each graphic cell of the last results, the edit
		/// infos the sensor gives for it, named by the cell's location. None while offline.
		/// </summary>
		public EditGraphicInfo[] GetEditableGraphics()
		{
			var list = new List<EditGraphicInfo>();
			if (inSight.State == SolmetorInSightState.Offline || inSight.Results == null)
			{
				return list.ToArray();
			}
			foreach (object item in inSight.Results.Cells)
			{
				var cell = item as SolmetorCellEditGraphic;
				if (cell == null)
				{
					continue;
				}
				SolmetorCogEditInfo[] infos = inSight.CogSocket.Sheet.GetEditInfoAsync(cell.Location).Result;
				foreach (SolmetorCogEditInfo info in infos ?? new SolmetorCogEditInfo[0])
				{
					list.Add(new EditGraphicInfo(info, cell.Location.ToString()));
				}
			}
			return list.ToArray();
		}
	}
}
