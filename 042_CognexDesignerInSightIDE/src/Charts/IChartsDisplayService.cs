using System.Windows;
using System.Windows.Controls;
using Cognex.InSight.Sheet;
using Cognex.InSight.Chart;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Charts.DataSeriesRenderers;
using Cognex.InSight.Sheet.Blocks;

namespace Cognex.Designer.InSight.IDE.Charts
{
	interface IChartsDisplayService
	{
		void Refresh();
		/// <summary>
		/// Supplies the display control that the charts draw on and refresh.
		/// </summary>
		void SetDisplayControl( SolmetorInSightDisplay display );
	}
}
