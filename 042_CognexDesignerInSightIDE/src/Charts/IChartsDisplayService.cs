/*
 * Declares a service that receives a display control and can be told to refresh.
 */
using System.Windows;
using System.Windows.Controls;
using Cognex.InSight.Controls.Display;

namespace Cognex.Designer.InSight.IDE.Charts
{
	interface IChartsDisplayService
	{
		void Refresh();
		void SetDisplayControl( SolmetorInSightDisplay display );
	}
}
