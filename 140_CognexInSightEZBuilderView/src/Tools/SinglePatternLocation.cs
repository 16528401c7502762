/*
 * Manages the single-pattern location tool in the EasyBuilder tool list. It builds its OPC and
 * EasyView tag lists from the base lists plus a fixed tag set, and decides visibility, support and
 * enablement from the connected system's family, the enabled tool GUIDs, the available functions
 * and the snippet file. AddTool creates an editable model region and a search region sized from
 * the current image. It adjusts the two together and hands both to the display for interactive
 * editing, with change and training-completion callbacks. The snippet file name depends on which
 * find-patterns variant the system offers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.EZBuilderView.Tools
{
    public class SinglePatternLocation : PatternToolMgr, IEasyBuilderToolSnippetProvider
    {
        #region Constants
        /// <summary>
        /// Tag names appended to the base OPC and EasyView tag lists; the FFP list does not get
        /// them.
        /// </summary>
        static readonly string[] sTagList = new[] {
            "Tag:Accept Threshold",
            "Tag:External Train",
            "Tag:Model",
            "Tag:Rotation Tolerance",
            "Tag:Search",
            "Tag:Timeout",
            "Tag:Train",
        };
        /// <summary>
        /// OverrideDisplayLabel returns true only for these two labels: the literal "Search" and
        /// the localized search-region label, matched by exact string equality.
        /// </summary>
        static readonly string[] sOverriddenLabels = new[] { "Search", Cognex.InSight.Controls.Display.Resources.InSightDisplay.SearchRegion };
        #endregion

        #region Tool Properties
        public override bool IsLocateTool { get { return true; } }
        public override bool IsInspectTool { get { return false; } }
        public override bool HasLiteUI { get { return true; } }
        #endregion

        #region Tag Management
        /// <summary>
        /// Get the list of OPC tags for this tool.
        /// </summary>
        /// <returns>A sequence of the OPC tags, without the leading brackets.</returns>
        public override IEnumerable<string> GetOpcTagList() { return ScoreAnd(base.GetOpcTagList().Concat(sTagList)); }

        /// <summary>
        /// Get the list of EasyView tags for this tool.
        /// </summary>
        /// <returns>A sequence of the EasyView tags, without the leading brackets.</returns>
        public override IEnumerable<string> GetEasyViewTagList() { return ScoreAnd(base.GetEasyViewTagList().Concat(sTagList)); }

        /// <summary>
        /// FFP tags come only from the base list passed through ScoreAnd, without sTagList.
        /// </summary>
        public override IEnumerable<string> GetFfpTagList()
        {
            return ScoreAnd(base.GetFfpTagList());
        }

        public override bool OverrideDisplayLabel(string label)
        {
            return sOverriddenLabels.Contains(label);
        }
        #endregion

        /// <summary>
        /// Only the InSight2000 family is rejected; every other family value passes.
        /// </summary>
        public override bool IsSupportedFamily(EasyBuilderFamily family)
        {
            return family != EasyBuilderFamily.InSight2000;
        }

        /// <summary>
        /// The tool is shown whenever it is supported, or when no system is connected; otherwise it
        /// is hidden on 2000-series sensors and wherever FindPatternsPlus is supported.
        /// </summary>
        protected override bool ShouldToolBeVisible
        {
            get
            {
                if (IsSupported)
                {
                    return true;
                }
                if (EZSystem == null)
                {
                    return true;
                }
                return !EZSystem.InSight.Sensor.Is2000Series && !SupportsFindPatternsPlus();
            }
        }

        /// <summary>
        /// True only on low-end IS2000-100 family systems that already hold a tool with this
        /// BrowseName, so on those systems Enabled turns false once one instance has been added.
        /// </summary>
        private bool IsToolLimitReached
        {
            get
            {
                return EZSystem != null &&
                    EZSystem.Family.IsIs2000_100SeriesLowEnd() &&
                    EZSystem.Tools.Any(
                        t => t.Manager.BrowseName == BrowseName);
            }
        }
        public override bool IsSupported
        {
            get {
                // All checks must pass: the tool is withheld where FindPatternsPlus is supported,
                // and it needs the ExtractCalibration function and the snippet file chosen by
                // SnippetFile.
                return AreAnyGuidsEnabled(Guids) &&
                    AreToolsSupported(SolmetorSupportedTools.CvtPatmax, SolmetorSupportedTools.CvtPatmax) &&
                    !SupportsFindPatternsPlus() &&
                    FunctionExists("ExtractCalibration") &&
                    SnippetFileExists(SnippetFile);
            }
        }

        public override bool Enabled
        {
            get
            {
                // A supported tool is still reported as disabled once IsToolLimitReached is true.
                return IsSupported && !IsToolLimitReached;
            }
        }

        public override string Description { 
            get 
            {
                // Pass/fail-only mode selects a separate description; with no system connected,
                // the normal description is returned.
                if (EZSystem != null && EZSystem.PassFailResultsOnly)
                {
                    return Resources.EZBuilderView.SinglePatternLocationDescriptionPassFailOnly;
                }
                else
                {
                    return Resources.EZBuilderView.SinglePatternLocationDescription;
                }
            }
        }

        public override string Instructions
        {
            get
            {
                return Resources.EZBuilderView.PatternLocationInstructions;
            }
        }

        /// <summary>
        /// IsToolLimitReached also compares existing tools against this string to count instances.
        /// </summary>
        public override string BrowseName { get { return "Location Tools|Pattern"; } }

        public override int SortId { get { return 901; } }

        public override void AddTool()
        {
            // EZSystem must already be set here; if there are no results, AddTool does nothing and
            // no editing starts.
            var results = EZSystem.InSight.Results;
            if (results != null)
            {
                var editables = new List<SolmetorEditableDisplayGraphic>();

                // The model region always starts at image location (100, 100) with a size of 100
                // by 100, whatever the image size.
                var modelRegion = new SolmetorGraphicRegion(SolmetorCellLocation.Invalid, new SolmetorImageLocation(100, 100), 100, 100, 0, 0,
                                                     Resources.EZBuilderView.Model);
                mModelRegion = GetDisplayableRegion(modelRegion, SolmetorEditFlags.Size | SolmetorEditFlags.Position | SolmetorEditFlags.Transform);
                editables.Add(mModelRegion);

                // These defaults give a 200 by 200 region at (50, 50) when there is no image. With
                // an image, the region is inset 20 pixels on each side: a 640 by 480 cropped
                // region at (0, 0) gives top 20, left 20, width 600 and height 440.
                var top = 50;
                var left = 50;
                var width = 200;
                var height = 200;
                if (results.Image != null)
                {
                    top = results.Image.CroppedRegion.Top + 20;
                    left = results.Image.CroppedRegion.Left + 20;
                    width = results.Image.CroppedRegion.Width - 40;
                    height = results.Image.CroppedRegion.Height - 40;
                }
                // The location takes top before left, and the constructor takes height before
                // width.
                var searchRegion = new SolmetorGraphicRegion(SolmetorCellLocation.Invalid, new SolmetorImageLocation(top, left), height,
                                                      width, 0, 0, Resources.EZBuilderView.Search);
                mSearchRegion = GetDisplayableRegion(searchRegion, SolmetorEditFlags.Size | SolmetorEditFlags.Position | SolmetorEditFlags.Transform);
                editables.Add(mSearchRegion);

                PatMaxPatternLocation.AdjustSearchAndModelRegions(mSearchRegion, mModelRegion, mSearchRegion); // Search region must be generated before scaling model

                // Both regions are passed for editing, with the model region as the second
                // argument; GraphicChanged and TrainFeatureCompleted are handed over as callbacks.
                EZSystem.Display.EditInternalGraphics(editables, mModelRegion, GraphicChanged, TrainFeatureCompleted);
            }
        }

        /// <summary>
        /// The suffix comes from GetFindPatternsSnippetNameAddition, given FindPatterns2 and
        /// FindPatternsPlus; IsSupported checks that this same file exists.
        /// </summary>
        protected override string SnippetFile { get { return string.Format("EasyBuilder\\SinglePatternLocation{0}.cxd", GetFindPatternsSnippetNameAddition(new[] { FindPatternTypes.FindPatterns2, FindPatternTypes.FindPatternsPlus })); } }

        /// <summary>
        /// Explicit interface implementation that exposes the protected SnippetFile.
        /// </summary>
        string IEasyBuilderToolSnippetProvider.SnippetFile { get { return SnippetFile; } }

        /// <summary>
        /// Two GUIDs are yielded; IsSupported passes both to AreAnyGuidsEnabled.
        /// </summary>
        protected override IEnumerable<Guid> Guids
        {
            get
            {
                yield return EzToolGuids.Location.Pattern;
                yield return EzToolGuids.Location.Pattern2;
            }
        }
        protected override EasyBuilderSnippetMgrIndex Index { get { return EasyBuilderSnippetMgrIndex.SinglePatternLocation; } }

        public override string[] Groups { get { return new string[] { Resources.EZBuilderView.LocationTools }; } }

        public override System.Drawing.Bitmap GetBitmap(bool large)
        {
            // Only the small icon is specific to this tool; the large one comes from the base
            // class.
            return large ? base.GetBitmap(large) : global::Cognex.Explorer.IconResources.ezbv_locsnglptrn_16;
        }

        public override System.Drawing.Bitmap GetGroupBitmap(bool large)
        {
            return large ? base.GetGroupBitmap(large) : global::Cognex.Explorer.IconResources.ezbv_locate_16;
        }
    }
}
