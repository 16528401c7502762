/*
 * Base class for edge inspection tool managers. It provides the support check, which requires an
 * edge-capable sensor no older than the version compared in code. It also builds the edit-panel
 * tables from tagged cell ranges of a placed tool. Static helpers turn a line, a plain region or a
 * circle into the masked region form that tools receive. Subclasses start an interactive
 * definition with DefineRegion, DefineAnnulus or DefineLine. DefineGraphic stores the snippet and
 * base name and hands the graphic to the display. DefineGraphicChanged refits it during dragging,
 * and DefineGraphicCompleted converts it, adds an undo entry and clears all four fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Drawing;
using System.Windows.Forms;

using Cognex.Explorer;
using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.EZBuilderView.Tools {
    public abstract class InspectEdgeToolMgr : EasyBuilderToolMgr {

        #region Implementation of IEasyBuilderToolMgr

        public bool InspectEdgeToolsSupported {
            get {
                // Requires a connected sensor that supports the Edge tool; a CompareTo result
                // below zero means the sensor version is older than 4.5.0.1.128, which rejects it.
                return (EZSystem.InSight != null && EZSystem.InSight.Sensor.SupportsTool(SolmetorSupportedTools.Edge) &&
                        !(EZSystem.InSight.Sensor.Version.CompareTo(4, 5, 0, 1, 128) < 0));
            }
        }

        public override bool IsLocateTool {
            get {
                return false;
            }
        }

        public override bool IsInspectTool {
            get {
                return true;
            }
        }

        public override bool SupportsImageInput {
            get {
                return true;
            }
        }

        /// <summary>
        /// Refits any graphic still being defined, so a line or region from the previous image does
        /// not sit outside the new edit bounds.
        /// </summary>
        protected override void OnSourceImageChanged() {
            base.OnSourceImageChanged();
            if (mLine != null) {
                mLine.EditBounds = EditBounds;
                EasyEditLine.FitLine(mLine);
            }
            if (mRegion != null) {
                mRegion.EditBounds = EditBounds;
                EasyEditMaskedRegion.FitMaskedRegion(mRegion);
            }
        }

        /// <summary>
        /// Adds tables in a fixed order: statistics, then each defect range, then gaps, then
        /// position defects. A table is added only when both its start and end tags resolve to
        /// valid cells, so the result can be empty.
        /// </summary>
        public override List<Control> GetEditControls(EasyBuilderTool tool) {
            List<Control> extraControls = new List<Control>();
            SolmetorCellLocation startList = tool.FindTaggedLocation("StatisticsListStart");
            SolmetorCellLocation endList = tool.FindTaggedLocation("StatisticsListEnd");
            List<SolmetorCellLocation> startDefectList = tool.FindAllTaggedLocations("DefectListStart");
            List<SolmetorCellLocation> endDefectList = tool.FindAllTaggedLocations("DefectListEnd");
            SolmetorCellLocation startGapList = tool.FindTaggedLocation("GapListStart");
            SolmetorCellLocation endGapList = tool.FindTaggedLocation("GapListEnd");
            SolmetorCellLocation startPositionDefectList = tool.FindTaggedLocation("PositionDefectListStart");
            SolmetorCellLocation endPositionDefectList = tool.FindTaggedLocation("PositionDefectListEnd");

            if (startList.IsValid && endList.IsValid) {
                InspectEdgeTable statisticsTable = new InspectEdgeTable(EZSystem, tool, new SolmetorCellRange(startList, endList));
                statisticsTable.Text = Resources.EZBuilderView.InspectEdgeStatisticsTable;
                extraControls.Add(statisticsTable);
            }
            // Defect start and end tags are paired by index. If there are fewer ends than starts,
            // Debug.Assert fires in debug builds and pairing stops. Extra end tags are ignored.
            for (int i = 0; i < startDefectList.Count; i++) {
                if (i >= endDefectList.Count) {
                    System.Diagnostics.Debug.Assert(false);
                    break;
                }
                if (startDefectList[i].IsValid && endDefectList[i].IsValid) {
                    InspectEdgeTable defectTable = new InspectEdgeTable(EZSystem, tool, new SolmetorCellRange(startDefectList[i], endDefectList[i]));

                    // Title precedence: the start cell's comment, then the single-table title,
                    // then a numbered title. For example, two pairs with no comments get the pair
                    // title formatted with 0 and with 1.
                    SolmetorComment comment = EasyBuilderSnippet.GetCellComment(EZSystem.InSight, startDefectList[i]);
                    if (comment != null) {
                        defectTable.Text = comment.Text;
                    } else if (startDefectList.Count == 1) {
                        defectTable.Text = Resources.EZBuilderView.InspectEdgeDefectTableTitle;
                    } else {
                        defectTable.Text = string.Format(Resources.EZBuilderView.InspectEdgePairDefectTableTitle, i);
                    }
                    extraControls.Add(defectTable);
                }
            }

            if (startGapList.IsValid && endGapList.IsValid) {
                InspectEdgeTable gapTable = new InspectEdgeTable(EZSystem, tool, new SolmetorCellRange(startGapList, endGapList));
                gapTable.Text = Resources.EZBuilderView.InspectEdgeGapTableTitle;
                extraControls.Add(gapTable);
            }
            if (startPositionDefectList.IsValid && endPositionDefectList.IsValid) {
                InspectEdgeTable positionTable = new InspectEdgeTable(EZSystem, tool, new SolmetorCellRange(startPositionDefectList, endPositionDefectList));
                positionTable.Text = Resources.EZBuilderView.InspectEdgePositionTableTitle;
                extraControls.Add(positionTable);
            }
            return extraControls;
        }
        #endregion

        #region Managed Region
        /// <summary>
        /// Wraps one plain region as a single added subregion, with an invalid cell location and an
        /// empty name.
        /// </summary>
        internal static SolmetorGraphicMaskedRegion MaskedRegionFromRegion(SolmetorGraphicRegion region) {
            SolmetorCompositeSubregion subregion = new SolmetorCompositeSubregion(region, SolmetorCompositeOperation.Add);
            return new SolmetorGraphicMaskedRegion(SolmetorCellLocation.Invalid, new SolmetorCompositeSubregion[] {
                            subregion
                        }, string.Empty);
        }

        /// <summary>
        /// Builds a new masked region from the given one instead of returning the same instance.
        /// </summary>
        internal static SolmetorGraphicMaskedRegion MaskedRegionFromRegion(SolmetorGraphicMaskedRegion region) {
            return new SolmetorGraphicMaskedRegion(region);
        }

        /// <summary>
        /// Converts a drawn line into a band 60 wide and as long as the line, turned to the line's
        /// angle. The start corner is moved back by 30, half the width, along (cos, sin) of that
        /// angle, so the line runs down the band's middle. For an angle of 0, the location is the
        /// start point's row minus 30 with the same column.
        /// </summary>
        internal static SolmetorGraphicMaskedRegion MaskedRegionFromLine(SolmetorGraphicLine line) {
            // Create a radial region.
            double angle = EasyBuilderSystem.PointToPointAngle(line.StartPoint, line.EndPoint);
            // PointToPointAngle returns degrees; the cosine and sine below need radians, while the
            // region constructor takes the angle in degrees.
            float angleInRadians = (float)((angle * Math.PI) / 180);    // Convert angle to radians.
            float length = EasyBuilderSystem.PointToPointDist(line.StartPoint, line.EndPoint);
            // The region is offset away from the center line and extended out from the ends for ease of editing.
            SolmetorImageLocation loc = new SolmetorImageLocation(line.StartPoint.Row - 30 * Math.Cos(angleInRadians), line.StartPoint.Column - 30 * Math.Sin(angleInRadians));
            SolmetorGraphicRegion region = new SolmetorGraphicRegion(SolmetorCellLocation.Invalid, loc, 60f, length, (float)angle, 0, string.Empty);

            return MaskedRegionFromRegion(region);
        }

        /// <summary>
        /// Converts a circle into a full 360-degree curved region whose width is the circumference.
        /// extendInward is the smallest gap between the circle and any side of the edit bounds. The
        /// band's thickness is twice that gap, clamped to the range 10 to 40. Examples: a gap of 8
        /// gives 16, a gap of 3 gives 10, and empty bounds leave MaxValue, giving 40.
        /// </summary>
        internal static SolmetorGraphicMaskedRegion MaskedRegionFromCircle(SolmetorGraphicCircle circle) {
            // The radial region is extended inside the defined circle if possible. This makes it easier to manipulate.
            float extendInward = float.MaxValue;
            if (!(circle.EditBounds.IsEmpty)) {
                // Determine how much room is available to extend region inward. Choose minimum.
                extendInward = Math.Min(extendInward, circle.Center.Column - circle.Radius - circle.EditBounds.Left);
                extendInward = Math.Min(extendInward, circle.Center.Row - circle.Radius - circle.EditBounds.Top);
                extendInward = Math.Min(extendInward, circle.EditBounds.Right - circle.Center.Column - circle.Radius);
                extendInward = Math.Min(extendInward, circle.EditBounds.Bottom - circle.Center.Row - circle.Radius);
            }
            // Apply a bounded width to the region.
            float width = Math.Min(40, extendInward * 2);
            width = Math.Max(10, width);
            SolmetorGraphicRegion region = new SolmetorGraphicRegion();
            // Places the band's starting row at center row plus radius, minus half the thickness.
            region.Location = new SolmetorImageLocation(circle.Center.Row + circle.Radius - width / 2, circle.Center.Column);
            region.Height = width;
            region.Width = (float)(2 * Math.PI * circle.Radius);
            region.Curve = 360;
            region.Angle = 0;
            return MaskedRegionFromRegion(region);
        }

        /// <summary>
        /// Add a region that the user can manipulate as defining the region of a new EasyBuilder tool.
        /// </summary>
        private void DefineGraphic(SolmetorEditableDisplayGraphic graphic, string snippet, string baseName) {
            // With no results there is nothing to edit against, so the definition silently does
            // not start and no state is saved.
            if (EZSystem.InSight.Results == null) {
                return;
            }
            // Save tool information
            mSnippetFile = snippet;
            // Kept until DefineGraphicCompleted reads them for the undo entry and then clears
            // them.
            mBaseName = baseName;
            List<SolmetorEditableDisplayGraphic> graphics = new List<SolmetorEditableDisplayGraphic>();
            graphic.Color = UnselectedColor;
            graphic.SelectedColor = SelectedColor;

            graphic.EditBounds = EditBounds;
            graphics.Add(graphic);
            // Edit region.
            this.EZSystem.Display.EditInternalGraphics(graphics, graphic, new SolmetorEditEventHandler(DefineGraphicChanged), new SolmetorEditEventHandler(DefineGraphicCompleted));
        }

        private void DefineRegion(SolmetorGraphicRegion region, string snippet, string baseName) {
            // Default to an added region.
            SolmetorCompositeSubregion subregion = new SolmetorCompositeSubregion(region, SolmetorCompositeOperation.Add);
            SolmetorGraphicMaskedRegion mask = new SolmetorGraphicMaskedRegion(new SolmetorCompositeSubregion[] { subregion });

            // Stored before editing starts, so the change and completion handlers can recognise
            // this graphic by reference.
            mRegion = new SolmetorDisplayableMaskedRegion(mask);
            // A region may only be transformed as a whole; its subregions cannot be edited here.
            mRegion.EditFlags = SolmetorEditFlags.AllowTransform;
            DefineGraphic(mRegion, snippet, baseName);
        }

        /// <summary>
        /// Add a region that the user can manipulate as defining the region of a new EasyBuilder tool.
        /// </summary>
        protected void DefineRegion(string snippet, string baseName) {
            // The default starting region is at row 100, column 100 with sizes 25 and 100 and no
            // rotation; the user then drags it into place.
            SolmetorGraphicRegion region = new SolmetorGraphicRegion(SolmetorCellLocation.Invalid, new SolmetorImageLocation(100, 100),
                                                           25, 100, 0, 0, string.Empty);
            DefineRegion(region, snippet, baseName);
        }

        /// <summary>
        /// Add an annulus that the user can manipulate as defining the region of a new EasyBuilder tool.
        /// </summary>
        protected void DefineAnnulus(string snippet, string baseName) {
            // Uses the same path as DefineRegion but with the curved parameters shown: location
            // 200,200, sizes 50 and 300, and angle and curve values of -180 and -360.
            SolmetorGraphicRegion region = new SolmetorGraphicRegion(SolmetorCellLocation.Invalid, new SolmetorImageLocation(200, 200),
                                                           50, 300, -180, -360, string.Empty);
            DefineRegion(region, snippet, baseName);
        }

        /// <summary>
        /// Add a line that the user can manipulate as defining the region of a new EasyBuilder tool.
        /// </summary>
        protected void DefineLine(string snippet, string baseName) {
            SolmetorGraphicLine line = new SolmetorGraphicLine(SolmetorCellLocation.Invalid, new SolmetorImageLocation(100, 100),
                                                     new SolmetorImageLocation(100, 200), string.Empty);
            mLine = new SolmetorDisplayableLine(line);
            // A line may be moved and scaled, unlike a region, which takes a full transform.
            mLine.EditFlags = SolmetorEditFlags.AllowTranslate | SolmetorEditFlags.AllowScale;
            DefineGraphic(mLine, snippet, baseName);
        }

        /// <summary>
        /// Called on each edit. The graphic is matched by reference against whichever of mLine or
        /// mRegion is active, and other values are ignored.
        /// </summary>
        private void DefineGraphicChanged(object sender, SolmetorEditEventArgs e) {
            if (e.Value == null) {
                return;
            }
            // Check for changes in line or region.
            if (e.Value == mLine) {
                // The display is told the focus graphic changed only when FitLine reports that it
                // adjusted the line.
                if (EasyEditLine.FitLine(mLine)) {
                    this.EZSystem.Display.InteractiveGraphics.FocusGraphicChanged();
                }

            } else if (e.Value == mRegion) {
                EasyEditMaskedRegion.FitMaskedRegion(mRegion);

            }
        }

        /// <summary>
        /// Only an accepted edit of exactly one graphic that is the current line or region records
        /// a tool; any other result does nothing, yet the finally block still runs.
        /// </summary>
        private void DefineGraphicCompleted(object sender, SolmetorEditEventArgs e) {
            try {
                if (!e.Accept) {
                    return;
                }
                ISolmetorEditableDisplayGraphic[] graphics = e.Value as ISolmetorEditableDisplayGraphic[];
                if (graphics == null) {
                    return;
                }
                if (graphics.Length != 1) {
                    return;
                }
                SolmetorGraphic[] createdGraphics = new SolmetorGraphic[1];
                if (graphics[0] == mLine) {
                    // A line becomes a banded masked region here; a region is copied into a new
                    // masked region.
                    createdGraphics[0] = MaskedRegionFromLine(mLine.Line);
                } else if (graphics[0] == mRegion) {
                    createdGraphics[0] = MaskedRegionFromRegion(mRegion.MaskedRegion);
                } else {
                    return;
                }
                UndoToolAdd undo = new UndoToolAdd(EZSystem, mSnippetFile, mBaseName) {
                    SourceImageCellLocation = SourceImageCellLocation,
                    Graphics = createdGraphics,
                    AddToolActions = this
                };
                // This manager is passed as the add-tool action, and the new tool comes from the
                // snippet and base name saved by DefineGraphic.
                this.EZSystem.AddUndo(undo);
            } finally {
                // Cleared in every outcome, so a later change event or definition cannot match a
                // stale graphic or reuse the old snippet.
                mSnippetFile = null;
                mBaseName = null;
                mLine = null;
                mRegion = null;
                FireEditComplete();
            }
        }
        #endregion

        /// <summary>
        /// These four fields are set only while one interactive definition is in progress; at most
        /// one of mLine and mRegion is expected to be set at a time.
        /// </summary>
        private string mSnippetFile;
        private string mBaseName;
        private SolmetorDisplayableLine mLine;
        private SolmetorDisplayableMaskedRegion mRegion;
    }
}
