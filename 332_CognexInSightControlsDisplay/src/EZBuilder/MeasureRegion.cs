/*
 * Lets the user draw a region on the image before a measurement tool is added. DefineRegion stores
 * the snippet file and base name and hands one editable region to the display with two callbacks.
 * MeasureRegionChanged keeps the region inside the edit bounds while it is edited, and
 * MeasureRegionCompleted turns an accepted region into an undoable tool add. mEditableRegion is
 * shared with OnSourceImageChanged, which refits it to a new image.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Internal;
using Cognex.InSight.Graphic;
using Cognex.InSight.Controls.Display.Resources;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    public abstract class MeasureRegion : EasyBuilderToolMgr
    {
        private static readonly Size DefaultRegionSize = new Size(100, 100);
        private static readonly SolmetorEditFlags DefaultRegionEditFlags = (SolmetorEditFlags)15;

        private string mSnippetFileName;
        private string mBaseName;
        private SolmetorDisplayableRegion mEditableRegion;

        public MeasureRegion()
        {
        }

        public override string Instructions { get { return InSightDisplay.MeasureRegionInstructions; } }

        public override bool SupportsImageInput { get { return true; } }

        protected void DefineRegion(string snippetFileName, string baseName, Size? size = null, SolmetorEditFlags? editFlags = null, bool edge = false)
        {
            if (size == null)
                size = DefaultRegionSize;
            if (editFlags == null)
                editFlags = DefaultRegionEditFlags;

            mSnippetFileName = snippetFileName;
            mBaseName = baseName;

            var results = EZSystem.InSight.Results;
            // Without results the region is never handed to the display, so neither callback runs.
            if (results != null)
            {
                // The constructor takes height before width. No cell location is attached because
                // the region is not yet tied to cells.
                var graphic = new SolmetorGraphicRegion(SolmetorCellLocation.Invalid, new SolmetorImageLocation(100f, 100f), size.Value.Height, size.Value.Width, 0f, 0f, string.Empty);
                mEditableRegion = GetDisplayableRegion(graphic, editFlags.Value);
                if (edge)
                    mEditableRegion.DisplayAxisLabels = SolmetorDisplayableRegion.AxisLabel.YArrowOnly;

                List<SolmetorEditableDisplayGraphic> editableGraphics = new List<SolmetorEditableDisplayGraphic>();
                editableGraphics.Add(mEditableRegion);
                EZSystem.Display.EditInternalGraphics(editableGraphics, mEditableRegion, MeasureRegionChanged, MeasureRegionCompleted);
            }
        }

        protected override void OnSourceImageChanged()
        {
            base.OnSourceImageChanged();
            if (mEditableRegion != null)
            {
                mEditableRegion.EditBounds = EditBounds;
                EasyEditRegion.FitRegion(mEditableRegion);
            }
        }

        protected void MeasureRegionChanged(object sender, SolmetorEditEventArgs e)
        {
            if (e.Value is SolmetorDisplayableRegion)
            {
                var region = e.Value as SolmetorDisplayableRegion;
                // The display is notified only when FitRegion actually moved or resized the
                // region.
                if (EasyEditRegion.FitRegion(region))
                    EZSystem.Display.InteractiveGraphics.FocusGraphicChanged();
            }
        }

        protected void MeasureRegionCompleted(object sender, SolmetorEditEventArgs e)
        {
            if (e.Accept)
            {
                // Here Value holds an array of graphics, unlike the single region in the change
                // callback. Only the first displayable region is kept.
                ISolmetorEditableDisplayGraphic[] array = e.Value as ISolmetorEditableDisplayGraphic[];
                SolmetorDisplayableRegion region = (array == null) ? null : array.OfType<SolmetorDisplayableRegion>().FirstOrDefault();
                if (region != null)
                {
                    // Copies the edited geometry into a new graphic with no cell location and an
                    // empty label, and records it for undo.
                    var graphicRegion = new SolmetorGraphicRegion(SolmetorCellLocation.Invalid, region.Region.Location, region.Region.Height, region.Region.Width, region.Region.Angle, region.Region.Curve, string.Empty);
                    EZSystem.AddUndo(new UndoToolAdd(EZSystem, mSnippetFileName, mBaseName) { SourceImageCellLocation = SourceImageCellLocation, Graphics = new SolmetorGraphic[] { graphicRegion }, AddToolActions = this });
                }
            }
            // Cleared whether or not the edit was accepted, so later image changes no longer refit
            // it.
            mEditableRegion = null;
            FireEditComplete();
        }
    }
}
