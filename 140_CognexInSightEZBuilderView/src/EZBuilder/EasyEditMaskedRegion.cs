using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Graphic;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// Represents a masked region easy edit tool: one edit cell (SolmetorCellEditMaskedRegion) whose subregions give the graphic.
    /// </summary>
    public class EasyEditMaskedRegion : EasyEditCompositeBase
    {
        public EasyEditMaskedRegion(SolmetorCellLocation location)
            : base(EasyEditShapes.MaskedRegion, location)
        {
        }

        public override string DisplayName => InSightDisplay.MaskedRegionShape;
        public override string BrowseName => "MaskedRegion";

        public override SolmetorEditableDisplayGraphic GetGraphic(SolmetorCellCollection cells, string label, EasyEditStatus status, string labelOverride)
        {
            var graphic = new SolmetorDisplayableMaskedRegion(new SolmetorGraphicMaskedRegion(CellRange.Location, new SolmetorCompositeSubregion[0], label));
            graphic.AutoHighlight = true;
            graphic.Tag = this;
            Update(cells, status, graphic, labelOverride);
            return graphic;
        }

        public override void Update(SolmetorCellCollection cells, EasyEditStatus status, bool isEnabled, SolmetorEditableDisplayGraphic editableGraphic, string labelOverride)
        {
            var disp = editableGraphic as SolmetorDisplayableMaskedRegion;
            if (disp == null)
            {
                return;
            }
            // The cell's subregions replace the graphic's; an error or another cell hides it.
            var cell = cells[disp.CellLocation] as SolmetorCellEditMaskedRegion;
            if (cell != null && !cell.Error)
            {
                UpdateSubregions(disp.MaskedRegion, cell.Subregions);
                if (labelOverride != null)
                {
                    disp.MaskedRegion.Label = labelOverride;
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
        /// Fits the masked region's primary region into its edit bounds as <see cref="EasyEditRegion.FitRegion"/> fits a
        /// region (its masks follow it); true where it changed.
        /// </summary>
        public static bool FitMaskedRegion(SolmetorDisplayableMaskedRegion maskedRegion)
        {
            SolmetorGraphicRegion primary = maskedRegion?.PrimaryRegion;
            if (primary == null)
            {
                return false;
            }
            var region = new SolmetorDisplayableRegion(primary) { EditBounds = maskedRegion.EditBounds };
            region.EditFlags = maskedRegion.EditFlags;
            if (!EasyEditRegion.FitRegion(region))
            {
                return false;
            }
            maskedRegion.PrimaryRegion = region.Region;
            return true;
        }

        /// <summary>
        /// The masked region has no value cells of its own to offer as signals.
        /// </summary>
        public override EasyBuilderSignals GetSignals(EasyBuilderSignals signals, string baseName, bool useXY, bool englishOnly)
        {
            return signals;
        }
    }
}
