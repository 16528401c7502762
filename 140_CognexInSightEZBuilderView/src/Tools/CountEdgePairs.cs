namespace Cognex.InSight.EZBuilderView.Tools
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    using Cognex.Explorer;
    using Cognex.InSight;
    using Cognex.InSight.Cell;
    using Cognex.InSight.Controls.Display;
    using Cognex.InSight.Controls.Display.EZBuilder;
    using Cognex.InSight.EZBuilderView.Resources;
    using Cognex.InSight.Graphic;
    using Cognex.InSight.Internal;
    using Cognex.InSight.JobView;
    using Cognex.InSight.Sensor;

    /// <summary>
    /// Class to manage the easy builder Count Edges Pairs tool
    /// </summary>
    public class CountEdgePairs : MeasureRegion, IEasyBuilderToolMgrConvert
    {
        /// <summary>
        /// Edge pairs snippet file
        /// </summary>
        private static readonly string CountEdgePairsSnippetFile = "EasyBuilder\\CountEdgePairs.cxd";

        /// <summary>
        /// Gets a value indicating whether the EasyBuilderSnippetMgr is supported on the current system.
        /// </summary>
        public override bool IsSupported
        {
            // Needs the Blob tool and the ExtractCalibration function as well as its snippet file.
            get { return this.AreAnyGuidsEnabled(this.Guids) && this.AreToolsSupported(SolmetorSupportedTools.Blob) && this.FunctionExists("ExtractCalibration") && this.SnippetFileExists(CountEdgePairsSnippetFile); }
        }

        /// <summary>
        /// Gets if this EZ Builder tool family is supported.  Edge pairs measures the image as an example so we support all
        /// families but InSight 7000 and InSight LI
        /// </summary>
        /// <param name="family">The EZ Builder family InSight 54XX, InSight Micro, InSight LI etc</param>
        /// <returns>True if the family supports this EZ Builder tool and false if not</returns>
        public override bool IsSupportedFamily(EasyBuilderFamily family)
        {
            // Both InSight 7000 and InSight LI are excluded; every other family is accepted.
            return family != EasyBuilderFamily.InSight7000 && family != EasyBuilderFamily.InSightLI;
        }
        /// <summary>
        /// Gets the string that describes the overall purpose of this tool.
        /// </summary>
        public override string Description
        {
            get { return Resources.EZBuilderView.CountEdgePairsDescription; }
        }

        /// <summary>
        /// Gets a string describing how to use the tool, the parameters and running the tool.
        /// </summary>
        public override string Instructions
        {
            get { return Resources.EZBuilderView.CountEdgePairsInstructions; }
        }

        /// <summary>
        /// Gets the SortId for this tool category.
        /// </summary>
        public override int SortId
        {
            get { return 7200; }
        }

        /// <summary>
        /// Gets the easy builder GUID for this tool.
        /// </summary>
        protected override IEnumerable<Guid> Guids { get { yield return EzToolGuids.Counting.EdgePairs; } }

        /// <summary>
        /// Gets the part of the locale string where the tools are to be found (Counting Tools|Edge Pairs).
        /// </summary>
        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.CountEdgePairs; }
        }

        /// <summary>
        /// Gets the name of this easy builder tool.
        /// </summary>
        public override string Name
        {
            get { return Resources.EZBuilderView.EdgePairs; }
        }

        /// <summary>
        /// Gets the easy builder name that is used direclty on easy builder localization strings.
        /// </summary>
        public override string BrowseName
        {
            get { return "Counting Tools|Edge Pairs"; }
        }

        /// <summary>
        /// Add an Edge Pairs inspection to the vision system.
        /// </summary>
        public override void AddTool()
        {
            // The default region is 200 by 50 and can be moved, resized and rotated.
            this.DefineRegion(CountEdgePairsSnippetFile, this.EZSystem.EnglishOnlyTags ? "EdgePairs" : Resources.EZBuilderView.CountEdgePairsDefaultName, new Size(200, 50), SolmetorEditFlags.Size | SolmetorEditFlags.Position | SolmetorEditFlags.Rotation);
        }

        /// <summary>
        /// Initializes the list box range for edge transition 1 and edge transition 2 depending upon the tilt
        /// of the measure edges being first edge score.
        /// </summary>
        /// <param name="system">The EasyBuilderSystem the EasyBuilderTool was inserted on.</param>
        /// <param name="tool">EasyBuilderTool that was added to spreadsheet.</param>
        private void InitEdgeTransitions(EasyBuilderSystem system, EasyBuilderTool tool)
        {
            // Results are refreshed first so the score cell holds a value computed from the newly
            // inserted tool.
            system.UpdateResults();
            var scoreLoc = tool.FindTaggedLocation("FirstEdgeScore");
            var edgeTransitions1 = tool.FindTaggedLocation("Edge1Transition");

            var edgeTransitions2 = tool.FindTaggedLocation("Edge2Transition");

            // If any tagged cell is missing, the transitions keep the snippet's defaults.
            if (scoreLoc.IsValid && edgeTransitions1.IsValid && edgeTransitions2.IsValid)
            {
                var score = system.InSight.Results.Cells[scoreLoc] as SolmetorCellFloat;
                var scorevalue = 0.0f;
                var edge1 = system.InSight.Results.Cells[edgeTransitions1] as SolmetorCellListBox;
                var edge2 = system.InSight.Results.Cells[edgeTransitions2] as SolmetorCellListBox;

                // An errored or missing score leaves the list boxes untouched.
                if (score != null && !score.Error && edge1 != null && edge2 != null)
                {
                    scorevalue = score.Value;

                    try
                    {
                        // A positive score gives edge 1 index 0 and edge 2 index 1; zero or
                        // negative swaps them, so the two edges always get opposite indexes.
                        if (scorevalue > 0)
                        {
                            system.InSight.SetListBoxIndex(edgeTransitions1, 0);
                            system.InSight.SetListBoxIndex(edgeTransitions2, 1);
                        }
                        else
                        {
                            system.InSight.SetListBoxIndex(edgeTransitions1, 1);
                            system.InSight.SetListBoxIndex(edgeTransitions2, 0);
                        }
                    }
                    catch (SolmetorNetworkException)
                    {
                    }
                }
            }
        }
        /// <summary>
        /// Gets the grouping for how tools are displayed in the easy builder toolbox.
        /// </summary>
        /// <remarks>
        /// This property defines where in the Easy Builder list of tools 
        /// this tool should be available for the user to add. 
        /// One tool can be in multiple groups depending on your need.
        /// </remarks>
        public override string[] Groups
        {
            get { return new string[] { Resources.EZBuilderView.CountingTools }; }
        }

        /// <summary>
        /// Get the bitmap for this tool to be shown in the easy builder list of tools the user can add to the spreadsheet
        /// </summary>
        /// <param name="large">True to get the large image for the tool and false for the small image to get.</param>
        /// <returns>The image and empty string if large is true, else the rectangle is the image size and the string is the text for this image at 90 degress to the left of where the image would render.</returns>
        public override Bitmap GetBitmap(bool large)
        {
            if (!large)
            {
                return IconResources.ezbv_cntedgprs_16;
            }

            return base.GetBitmap(true);
        }

        /// <summary>
        /// Get the group bitmap which is the container that holds similar tasks such as identification and counting tool groups.
        /// </summary>
        /// <param name="large">True to get the large image for the tool and false for the small image to get.</param>
        /// <returns>The image.</returns>
        public override Bitmap GetGroupBitmap(bool large)
        {
            if (!large)
            {
                return IconResources.ezbv_count_16;
            }

            return base.GetGroupBitmap(true);
        }
        /// <summary>
        /// Creates a backup IEasyBuilderToolRestore class that can save out easy builder tools and restore them to the spreadsheet.
        /// Used when upgrading snippets so the easy builder tool can be replaced in the spreadsheet.
        /// </summary>
        /// <param name="tool">the easy builder tool to save to return the backup class for</param>
        /// <returns>The easy builder backup for this tool type.</returns>
        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            return new EasyBuilderToolBackup(this.EZSystem, tool, CountEdgePairsSnippetFile);
        }

        /// <summary>
        /// Called after the EasyBuilder Snippet is inserted.
        /// </summary>
        /// <param name="system">The EasyBuilderSystem the EasyBuilderTool was inserted on.</param>
        /// <param name="tool">EasyBuilderTool that was added to spreadsheet.</param>
        protected override void OnAfterInsertSnippet(EasyBuilderSystem system, EasyBuilderTool tool)
        {
            // Only the edge transitions are set after insertion; the base class version is not
            // called.
            this.InitEdgeTransitions(system, tool);
        }
    }
}
