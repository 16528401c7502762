/*
 * Adds an image compare filter tool. AddTool calls DefineRegion, which builds a region and keeps
 * it in mEditableRegion, then hands it to the display for interactive editing with
 * MeasureRegionChanged and MeasureRegionCompleted as callbacks. While the edit runs, the region is
 * refit on each change and whenever the source image changes. When the edit ends, an accepted
 * single region becomes an UndoToolAdd for the snippet. mEditableRegion is then cleared and
 * FireEditComplete is raised, whether the edit was accepted or not.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Cognex.Common;
using Cognex.Explorer;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.EZBuilderView.Behaviors;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.EZBuilderView.Tools
{
    public class ImageCompareFilter : EasyBuilderToolMgr, IEasyBuilderToolMgrConvert
    {
        #region Private Member Variables (3)

        private static readonly string ImageCompareFilterSnippetFile = @"EasyBuilder\ImageCompareFilter.cxd";
        /// <summary>
        /// Set only while an interactive edit is pending: DefineRegion assigns it and
        /// MeasureRegionCompleted clears it. OnSourceImageChanged acts only while it is set.
        /// </summary>
        private SolmetorDisplayableRegion mEditableRegion;

        #endregion

        #region Protected Properties (2)

        protected override IEnumerable<Guid> Guids
        {
            get
            {
                yield return EzToolGuids.ImageFilter.Compare;
            }
        }

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get
            {
                return EasyBuilderSnippetMgrIndex.ImageCompareFilter;
            }
        }

        #endregion

        #region Protected Methods (2)

        protected void DefineRegion(string snippetFileName, string baseName, Size size, SolmetorEditFlags editFlags, bool edge)
        {
            // When the result set is null the method does nothing: no edit starts, neither
            // callback runs and FireEditComplete is not raised.
            SolmetorResultSet Resset = EZSystem.InSight.Results;
            if (Resset != null)
            {
                List<SolmetorEditableDisplayGraphic> graphics = new List<SolmetorEditableDisplayGraphic>();

                // measure region
                SolmetorGraphicRegion graphicRegion = new SolmetorGraphicRegion(
                    SolmetorCellLocation.Invalid,
                    new SolmetorImageLocation(100, 100),
                    size.Height,
                    size.Width,
                    0,
                    0,
                    string.Empty);

                // The region starts at image location (100, 100) with angle and curve 0.
                // GetDisplayableRegion wraps it with the edit flags, and keeping the wrapper in
                // the field lets a later source image change refit it.
                mEditableRegion = GetDisplayableRegion(graphicRegion, editFlags);
                // Origin and X axis labels are added only when edge is true; AddTool passes false.
                if (edge)
                    mEditableRegion.DisplayAxisLabels = SolmetorDisplayableRegion.AxisLabel.Origin | SolmetorDisplayableRegion.AxisLabel.XAxis;
                graphics.Add(mEditableRegion);
                // The list holds only the one region, which is also passed on its own. Changes go
                // to MeasureRegionChanged and the end of the edit to MeasureRegionCompleted.
                EZSystem.Display.EditInternalGraphics(graphics, mEditableRegion, MeasureRegionChanged, MeasureRegionCompleted);
            }
        }

        #endregion

        #region Protected Override Methods (3)

        /// <summary>
        /// The base handling runs first, then the pending region is refit.
        /// </summary>
        protected override void OnSourceImageChanged()
        {
            base.OnSourceImageChanged();
            // After an edit completes the field is null, so source image changes no longer touch
            // any region.
            if (mEditableRegion != null)
            {
                mEditableRegion.EditBounds = EditBounds; // Update the region with the source image bounds
                EasyEditRegion.FitRegion(mEditableRegion); // Force the region to fit within the new bounds
            }
        }

        #endregion

        #region Public Properties (6)

        public override bool IsSupported
        {
            get
            {
                // No device function is checked; the tool needs an enabled GUID, CompareImage
                // support and the snippet file.
                return AreAnyGuidsEnabled(Guids) &&
                       AreToolsSupported(SolmetorSupportedTools.CompareImage) &&
                       SnippetFileExists(ImageCompareFilterSnippetFile);
            }
        }

        public override string Description
        {
            get
            {
                return EZBuilderView.Resources.EZBuilderView.ImageCompareFilterDescription;
            }
        }

        public override string Name
        {
            get
            {
                return EZBuilderView.Resources.EZBuilderView.ImageCompareFilterName;
            }
        }

        /// <summary>
        /// BrowseName is used to define where the tool is located in Guided Setup's list of tools.
        /// Categories or groupings have a / in the name like 'Inspection/Blob'.
        /// </summary>
        public override string BrowseName
        {
            get
            {
                return "Image Filter Tools|Compare";
            }
        }

        public override int SortId
        {
            get
            {
                return 19000;
            }
        }

        public override string Instructions
        {
            get
            {
                return EZBuilderView.Resources.EZBuilderView.ImageCompareFilterInstructions;
            }
        }

        public override bool SupportsImageInput
        {
            get { return true; }
        }

        public override string[] Groups
        {
            get
            {
                return new string[] { EZBuilderView.Resources.EZBuilderView.ImageFilterTools };
            }
        }

        #endregion

        #region Public Override Methods (9)
        /// <summary>
        /// Returns false for SolmetorInSight and SolmetorInSight7400 and true for every other
        /// family.
        /// </summary>
        public override bool IsSupportedFamily(EasyBuilderFamily family)
        {
            return family != EasyBuilderFamily.SolmetorInSight && family != EasyBuilderFamily.SolmetorInSight7400;
        }
        public override void AddTool()
        {
            // Unlike the color filters, all edit flags are allowed. The default name is "Filter"
            // when EnglishOnlyTags is set, otherwise a resource string.
            DefineRegion(ImageCompareFilterSnippetFile, EZSystem.EnglishOnlyTags ? "Filter" : EZBuilderView.Resources.EZBuilderView.DefaultFilterName, new Size(100, 100), SolmetorEditFlags.All, false);
        }
        /// <summary>
        /// Both sizes return this tool's own icons; the base bitmap is never used here.
        /// </summary>
        public override Bitmap GetBitmap(bool large)
        {
            if (!large)
                return IconResources.ezbv_compareflt_16;
            return IconResources.ezbv_compareflt_32;
        }

        // Returns the bitmap to represent the group specified by Groups in EasyBuilder.
        public override Bitmap GetGroupBitmap(bool large)
        {
            if (!large)
                return IconResources.ezbv_imgfltr_16;
            return base.GetGroupBitmap(large);
        }
        /// <summary>
        /// The backup uses the same snippet file that the completed edit adds.
        /// </summary>
        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            return new EasyBuilderToolBackup(EZSystem, tool, ImageCompareFilterSnippetFile);
        }
        #endregion

        #region Protected Methods (2)

        /// <summary>
        /// Other kinds of edit values are ignored. The display refresh happens only when FitRegion
        /// returns true.
        /// </summary>
        protected void MeasureRegionChanged(object sender, SolmetorEditEventArgs e)
        {
            if (e.Value is SolmetorDisplayableRegion) // just fit the value here during interactive editing so that the graphic is re-drawn in previous positions
            {
                if (e.Value is SolmetorDisplayableRegion && EasyEditRegion.FitRegion((SolmetorDisplayableRegion)e.Value))
                {
                    EZSystem.Display.InteractiveGraphics.FocusGraphicChanged(); // force any interactive graphics to refresh if the region changes
                }
            }
        }
        protected void MeasureRegionCompleted(object sender, SolmetorEditEventArgs e)
        {
            // A cancelled edit, or a value that is not a graphics array, adds nothing and goes
            // straight to the reset below.
            if (e.Accept && e.Value is ISolmetorEditableDisplayGraphic[]) // go ahead and insert the drag and drop value
            {
                ISolmetorEditableDisplayGraphic[] graphicsArray = e.Value as ISolmetorEditableDisplayGraphic[];
                // Exactly one graphic is required; an array with none or with several adds no
                // tool.
                if (graphicsArray.Length == 1)
                {
                    if (graphicsArray[0] is SolmetorDisplayableRegion displayRegion)
                    {
                        // A new region is built from the edited region's location, height, width,
                        // angle and curve, with an invalid cell location and an empty string, as
                        // in DefineRegion.
                        SolmetorGraphicRegion region = new SolmetorGraphicRegion(SolmetorCellLocation.Invalid, displayRegion.Region.Location, displayRegion.Region.Height,
                            displayRegion.Region.Width, displayRegion.Region.Angle, displayRegion.Region.Curve, string.Empty);
                        // The same region object fills both entries of the Graphics array passed
                        // to the undo entry.
                        var list = new SolmetorGraphic[] { region, region };

                        // Same naming rule as AddTool: "Filter" with EnglishOnlyTags, otherwise
                        // the resource string.
                        var defaultName = EZSystem.EnglishOnlyTags ? "Filter" : EZBuilderView.Resources.EZBuilderView.DefaultFilterName;

                        // The tool is added through EZSystem.AddUndo. The entry carries the
                        // snippet path, the default name, the current source image cell location,
                        // the graphics and this manager as AddToolActions.
                        EZSystem.AddUndo(new UndoToolAdd(EZSystem, ImageCompareFilterSnippetFile, defaultName)
                        {
                            SourceImageCellLocation = SourceImageCellLocation,
                            Graphics = list,
                            AddToolActions = this,
                        });
                    }
                }
            }

            // reset the getting edits
            mEditableRegion = null;

            // notify that getting edits is over
            FireEditComplete();
        }

        #endregion
    }
}
