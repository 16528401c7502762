using System.Drawing;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
	public interface ISolmetorDisplayableGraphic
	{
		void Paint(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context);

		bool Visible { get; set; }

		/// <summary>
		/// The default colour; ISolmetorDisplayContext.GetDrawColor may replace it for a given cell.
		/// </summary>
		Color Color { get; set; }
	}
}
