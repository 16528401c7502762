using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Graphic;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// Represents a composite region easy edit tool: one edit cell (SolmetorCellEditComposite) whose subregions give the graphic.
    /// </summary>
    public class EasyEditComposite : EasyEditCompositeBase
    {
        public EasyEditComposite(SolmetorCellLocation location)
            : base(EasyEditShapes.Composite, location)
        {
        }

        public override string DisplayName => InSightDisplay.CompositeRegionShape;
        public override string BrowseName => "Composite";

        public override SolmetorEditableDisplayGraphic GetGraphic(SolmetorCellCollection cells, string label, EasyEditStatus status, string labelOverride)
        {
            var graphic = new SolmetorDisplayableComposite(new SolmetorGraphicComposite(CellRange.Location, new SolmetorCompositeSubregion[0], label));
            graphic.AutoHighlight = true;
            graphic.Tag = this;
            Update(cells, status, graphic, labelOverride);
            return graphic;
        }

        public override void Update(SolmetorCellCollection cells, EasyEditStatus status, bool isEnabled, SolmetorEditableDisplayGraphic editableGraphic, string labelOverride)
        {
            var disp = editableGraphic as SolmetorDisplayableComposite;
            if (disp == null)
            {
                return;
            }
            // The cell's subregions replace the graphic's; an error or another cell hides it.
            var cell = cells[disp.CellLocation] as SolmetorCellEditComposite;
            if (cell != null && !cell.Error)
            {
                UpdateSubregions(disp.CompositeRegion, cell.Subregions);
                if (labelOverride != null)
                {
                    disp.CompositeRegion.Label = labelOverride;
                }
                disp.Visible = cell.Enabled;
                disp.EditFlags = cell.EditFlags;
                UpdateGraphicColor(disp, status, cells, disp.CellLocation);
            }
            else
            {
                disp.Visible = false;
                disp.EditFlags = 0;
            }
        }

        /// <summary>
        /// The composite region has no value cells of its own to offer as signals.
        /// </summary>
        public override EasyBuilderSignals GetSignals(EasyBuilderSignals signals, string baseName, bool useXY, bool englishOnly)
        {
            return signals;
        }
    }
}
