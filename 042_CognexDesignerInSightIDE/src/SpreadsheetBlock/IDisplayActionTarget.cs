using Cognex.InSight.Controls.Display;
using Cognex.Designer.InSight.IDE.Actions;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.InSight.IDE.SpreadsheetBlock
{
	public interface IDisplayActionTarget
	{
		/// <summary>
		/// Access to the display control, to allow executing toolbar actions.
		/// </summary>
		SolmetorInSightDisplay Display { get; }
		/// <summary>
		/// Flags for the editors whose toolbar actions apply to this target.
		/// </summary>
		ActionVisibility ActionVisibility { get; }
	}
}
