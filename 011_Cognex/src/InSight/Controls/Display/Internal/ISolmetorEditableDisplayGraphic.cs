/*
 * Extends a displayable graphic with editing tied to a cell location. It lists its edit modes and
 * edit handles, reports its bounds, area and selection state, and hit-tests image locations. It
 * also keeps an adjustment string, which UpdateAdjustmentString replaces.
 */
using System.Drawing;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
	public interface ISolmetorEditableDisplayGraphic : ISolmetorDisplayableGraphic
	{
		SolmetorCellLocation CellLocation { get; }

		string CurrentAdjustmentString { get; }

		SolmetorEditFlags EditFlags { get; }

		SolmetorEditFlags[] GetEditModes();

		bool CanEdit(SolmetorEditFlags mode);

		RectangleF EditBounds { get; set; }

		bool IsInBounds();

		double Area { get; }

		SolmetorEditHandle[] GetEditHandles();

		/// <summary>
		/// Applies an adjustment in the given mode from integer offsets, unlike a handle's Adjust,
		/// which takes image locations.
		/// </summary>
		void Adjust(SolmetorEditFlags editMode, int dx, int dy);

		void PaintOrigin(ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, SolmetorEditFlags editMode);

		bool Contains(SolmetorImageLocation p, ISolmetorDisplayContext context);

		SolmetorGraphic InSightGraphic { get; }

		string AdjustmentString { get; }

		void UpdateAdjustmentString(string newAdjustmentString);

		bool Selected { get; set; }

		bool Selectable { get; set; }
	}
}
