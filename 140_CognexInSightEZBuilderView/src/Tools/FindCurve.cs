/*
 * Provides a curve-location tool for the EasyBuilder tool list, shown as available only when the
 * sensor supports two tools and the snippet file exists. AddTool builds a default editable region
 * and starts an interactive edit on the display. DefineCurveChanged refits the region while it is
 * dragged. DefineCurveCompleted turns each accepted region into an undoable tool add built from
 * the snippet file. The region is kept in mDisplayableRegion, so a source-image change after
 * AddTool moves its edit bounds and refits it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Cognex.InSight;
using Cognex.InSight.Internal;
using Cognex.InSight.Graphic;
using Cognex.InSight.Sensor;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;

namespace Cognex.InSight.EZBuilderView.Tools
{
    public class FindCurve : EasyBuilderToolMgr, IEasyBuilderToolMgrConvert
    {
        /// <summary>
        /// One snippet path is shared by Enabled, the undo entry and CreateBackup, so all three use
        /// the same file.
        /// </summary>
        private static string sFindCurveSnippetFile = Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.NL("EasyBuilder\\FindCurve.cxd");

        /// <summary>
        /// Stays null until AddTool runs, which is why OnSourceImageChanged checks it first.
        /// </summary>
        private SolmetorDisplayableRegion mDisplayableRegion;

        public FindCurve()
        {
        }

        public override bool Enabled
        {
            get
            {
                // All three checks must hold; because of short-circuiting, the snippet file is
                // checked only after both tool-support checks pass.
                return base.EZSystem.InSight.Sensor.SupportsTool(SolmetorSupportedTools.FindPatternPxPyIs) &&
                    base.EZSystem.InSight.Sensor.SupportsTool(SolmetorSupportedTools.FindCurve) &&
                    base.SnippetFileExists(sFindCurveSnippetFile);
            }
        }

        public override int SortId
        {
            get { return 11900; }
        }

        public override string BrowseName
        {
            get { return "Location Tools|Curve"; }
        }

        public override bool IsSupportedTool(Guid guid)
        {
            // The Guid is rebuilt on every call and compared with Guid.Equals, so only that exact
            // value matches.
            Guid thisGuid = new Guid(Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.NL("2F09D8D1-EEB0-4d91-A69C-66D29EF92B8D"));
            return guid.Equals(thisGuid);
        }

        public override string Description
        {
            get { return Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.FindCurveDescription(); }
        }

        public override string Instructions
        {
            get { return Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.FindCurveInstructions(); }
        }

        public override string Name
        {
            get { return Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.FindCurve(); }
        }

        public override bool SupportsImageInput
        {
            get { return true; }
        }

        protected override void OnSourceImageChanged()
        {
            base.OnSourceImageChanged();
            if (mDisplayableRegion != null)
            {
                // The region's edit bounds follow the new image before it is refitted into them.
                mDisplayableRegion.EditBounds = base.EditBounds;
                EasyEditRegion.FitRegion(mDisplayableRegion);
            }
        }

        public override void AddTool()
        {
            SolmetorResultSet r = base.EZSystem.InSight.Results;
            // With no result set, no edit session starts, so neither edit handler runs and
            // FireEditComplete is not called.
            if (r != null)
            {
                List<SolmetorEditableDisplayGraphic> g = new List<SolmetorEditableDisplayGraphic>();

                // The constructor order used when rebuilding the region in DefineCurveCompleted
                // gives these defaults: location (100, 100), height 20, width 100, angle 90 and
                // curve 90.
                SolmetorGraphicRegion graphic = new SolmetorGraphicRegion(SolmetorCellLocation.Invalid, new SolmetorImageLocation(100.0f, 100.0f), 20.0f, 100.0f, 90.0f, 90.0f, String.Empty);
                mDisplayableRegion = new SolmetorDisplayableRegion(graphic);
                // These flags set which handles and gestures the display offers while the region
                // is edited.
                mDisplayableRegion.EditFlags = SolmetorEditFlags.Center | SolmetorEditFlags.Move | SolmetorEditFlags.Size | SolmetorEditFlags.Width |
                                               SolmetorEditFlags.Height | SolmetorEditFlags.Angle | SolmetorEditFlags.Extent | SolmetorEditFlags.Arc |
                                               SolmetorEditFlags.ClickAroundCenter;

                mDisplayableRegion.Color = UnselectedColor;
                mDisplayableRegion.SelectedColor = SelectedColor;

                mDisplayableRegion.EditBounds = base.EditBounds;

                // The list starts empty, so the region is its only graphic and is also passed as
                // the graphic being edited.
                g.Insert(0, mDisplayableRegion);

                // DefineCurveChanged runs as the region changes, and DefineCurveCompleted runs
                // when the edit ends.
                base.EZSystem.Display.EditInternalGraphics(g, mDisplayableRegion, new SolmetorEditEventHandler(DefineCurveChanged), new SolmetorEditEventHandler(DefineCurveCompleted));
            }
        }

        private void DefineCurveChanged(object sender, SolmetorEditEventArgs e)
        {
            if (e.Value is SolmetorDisplayableRegion)
            {
                SolmetorDisplayableRegion dr = e.Value as SolmetorDisplayableRegion;
                // FitRegion is applied on every change, the same call used after an image change.
                EasyEditRegion.FitRegion(dr);
            }
        }

        private void DefineCurveCompleted(object sender, SolmetorEditEventArgs e)
        {
            // A rejected edit or a value of another type adds nothing, but FireEditComplete below
            // still runs.
            if (e.Accept && e.Value is ISolmetorEditableDisplayGraphic[])
            {
                ISolmetorEditableDisplayGraphic[] o = e.Value as ISolmetorEditableDisplayGraphic[];
                if (o != null && o.Length > 0)
                {
                    for (int i = 0; i < o.Length; i++)
                    {
                        ISolmetorEditableDisplayGraphic displayableGraphic = o[i];
                        // Entries that are not regions are skipped, and each region found adds its
                        // own undo entry, so two regions would add two tools.
                        SolmetorDisplayableRegion x = (object)displayableGraphic as SolmetorDisplayableRegion;
                        if (x != null)
                        {
                            // Only location, height, width, angle and curve are copied, into a new
                            // graphic with an invalid cell location.
                            SolmetorGraphicRegion g = new SolmetorGraphicRegion(SolmetorCellLocation.Invalid, x.Region.Location, x.Region.Height, x.Region.Width, x.Region.Angle, x.Region.Curve, String.Empty);
                            SolmetorGraphic[] graphics = new SolmetorGraphic[] { g };
                            // The tag is the literal "Curve" when EnglishOnlyTags is set and the
                            // localized text otherwise; the current source image cell goes with
                            // it.
                            base.EZSystem.AddUndo(new UndoToolAdd(base.EZSystem, sFindCurveSnippetFile, (base.EZSystem.EnglishOnlyTags ? "Curve" : Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.Curve())) { SourceImageCellLocation = SourceImageCellLocation, Graphics = graphics });
                        }
                    }
                }
            }
            // Runs whether or not the edit was accepted.
            base.FireEditComplete();
        }

        public override string[] Groups
        {
            get { return new string[] { Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.GeometryTools() }; }
        }

        public override Bitmap GetBitmap(bool large)
        {
            if (large)
            {
                return base.GetBitmap(large);
            }
            // Only the small icon comes from this tool's resources, and the large one comes from
            // the base class.
            return Properties.Resources.fndcrvc16;
        }

        public override Bitmap GetGroupBitmap(bool large)
        {
            if (large)
            {
                return base.GetGroupBitmap(large);
            }
            return Cognex.Explorer.ExplorerImageList.GetIcon(Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.NL("Icons.VisionTools_16x16_high.png"), 25, true);
        }

        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            // The backup is tied to the same snippet file used when adding the tool.
            return new EasyBuilderToolBackup(base.EZSystem, tool, sFindCurveSnippetFile);
        }
    }
}
