namespace Cognex.InSight.EZBuilderView.Tools
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using Cognex.Common;
    using Cognex.Explorer;
    using Cognex.InSight.Controls.Display;
    using Cognex.InSight.Controls.Display.EZBuilder;
    using Cognex.InSight.Controls.Display.Internal;
    using Cognex.InSight.Graphic;
    using Cognex.InSight.Internal;
    using Cognex.InSight.Sensor;
    using EZBuilderViewRes = Cognex.InSight.EZBuilderView.Resources.EZBuilderView;



    /// <summary>
    /// CountEdges is an easy builder tool that is used to count edges.
    /// </summary>
    public class CountEdges : MeasureRegion, IEasyBuilderToolMgrConvert
    {
        #region Private Member Variables

        /// <summary>
        /// Snippet that AddTool loads, IsSupported checks for on disk and CreateBackup saves, so
        /// all three stay tied to this one path.
        /// </summary>
        private static readonly string CountEdgesSnippetFile = @"EasyBuilder\CountEdges.cxd";
        /// <summary>
        /// Appended to the base tag lists for both OPC and EasyView, so a tag named here shows up
        /// in both lists.
        /// </summary>
        private static readonly string[] sTagList = new[] { "Tag:Angle Range", "Tag:Edge Contrast", "Tag:Edge Transition", "Tag:Edge Width", "Tag:Find By", "Tag:Invert", "Tag:Maximum", "Tag:Minimum", "Tag:Normalize Score", "Tag:Region" };

        #endregion

        #region Public Overrides

        /// <summary>
        /// Checks whether the CountEdges tool is supported.
        /// </summary>
        public override bool IsSupported
        {
            get
            {
                // All four conditions must hold; the tool is hidden if no Guid is enabled,
                // calibration tools are missing, the ExtractCalibration function is absent or the
                // snippet file is missing.
                return AreAnyGuidsEnabled(Guids) &&
                    AreToolsSupported(SolmetorSupportedTools.Calibration) &&
                    FunctionExists("ExtractCalibration") &&
                    SnippetFileExists(CountEdgesSnippetFile);
            }
        }

        /// <summary>
        /// Checks whether tool is supported for sensor family.
        /// </summary>
        /// <param name="family">The SOLMETOR sensor family.</param>
        /// <returns>True, if the tool is supported by the family. False otherwise.</returns>
        public override bool IsSupportedFamily(EasyBuilderFamily family)
        {
            // CountEdges is not supported on the 1602.
            return family != EasyBuilderFamily.IS1602;
        }

        /// <summary>
        /// Gets the short description for the CountEdges.
        /// </summary>
        public override string Description
        {
            get { return EZBuilderViewRes.CountEdgesDescription; }
        }

        /// <summary>
        /// Gets the instructions for CountEdges tool.
        /// </summary>
        public override string Instructions
        {
            get { return EZBuilderViewRes.CountEdgesInstructions; }
        }

        /// <summary>
        /// Gets the sort order.
        /// </summary>
        public override int SortId
        {
            // Sort key among the builder tools; Count Edges uses 7100 and Measure Angle uses 5100.
            get { return 7100; }
        }

        /// <summary>
        /// Gets the OPC tag names.
        /// </summary>
        /// <returns>The collection of OPC tag names.</returns>
        public override IEnumerable<string> GetOpcTagList()
        {
            return base.GetOpcTagList().Concat(sTagList);
        }

        /// <summary>
        /// Gets the EasyView tag names.
        /// </summary>
        /// <returns>The collection of EasyView tag names.</returns>
        public override IEnumerable<string> GetEasyViewTagList()
        {
            return base.GetEasyViewTagList().Concat(sTagList);
        }

        #endregion

        #region Protected Overrides

        /// <summary>
        /// CountEdges tool guid.
        /// </summary>
        protected override IEnumerable<Guid> Guids
        {
            get
            {
                yield return EzToolGuids.Counting.Edges;
            }
        }

        /// <summary>
        /// Gets the snippet index identifier.
        /// </summary>
        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.CountEdges; }
        }

        #endregion

        #region IEasyBuilderToolMgrConvert Members

        /// <summary>
        /// Gets the name of the CountEdges tool.
        /// </summary>
        /// <returns>The name of the tool.</returns>
        public override string Name
        {
            get { return EZBuilderViewRes.Edges; }
        }

        /// <summary>
        /// Gets the browse name of the CountEdges tool.
        /// </summary>
        /// <returns>The name of the tool.</returns>
        public override string BrowseName
        {
            // The '|' splits the browse path into a category and an entry, "Counting Tools" then
            // "Edges".
            get { return @"Counting Tools|Edges"; }
        }

        /// <summary>
        /// Adds the CountEdges tool to the vision system.
        /// </summary>
        public override void AddTool()
        {
            // With English-only tags the tool gets the fixed name "Edges" so tag names stay the
            // same whatever the UI language; otherwise the localized default name is used.
            this.DefineRegion(
                CountEdgesSnippetFile,
                this.EZSystem.EnglishOnlyTags ? "Edges" : EZBuilderViewRes.CountEdgesDefaultName,
                new Size(200, 50),
                null,
                true
            );
        }

        /// <summary>
        /// Gets the CountEdges tool groups.
        /// </summary>
        public override string[] Groups
        {
            get { return new string[] { EZBuilderViewRes.CountingTools }; }
        }

        /// <summary>
        /// Gets the CountEdges tool bitmap.
        /// </summary>
        /// <param name="large">If set to true, a large image is returned.</param>
        /// <returns>A bitmap of the CountEdges tool.</returns>
        public override Bitmap GetBitmap(bool large)
        {
            if (!large)
            {
                // Only the small 16-pixel icon is specific to this tool; the large icon comes from
                // the base class.
                return IconResources.ezbv_cntedgs_16;
            }
            return base.GetBitmap(true);
        }

        /// <summary>
        /// Gets the bitmap associated with the measurement grouping.
        /// </summary>
        /// <param name="large">If set to true, a large image is returned.</param>
        /// <returns>A bitmap of the measurement grouping.</returns>
        public override Bitmap GetGroupBitmap(bool large)
        {
            if (!large)
            {
                return IconResources.ezbv_count_16;
            }
            return base.GetGroupBitmap(true);
        }

        #endregion

        #region IEasyBuilderToolMgrConvert

        /// <summary>
        /// Creates an <see cref="IEasyBuilderToolRestore"/> object for this tool that can be used
        /// to backup and restore the results of a tool.
        /// </summary>
        /// <param name="tool">The tool for which to create a backup.</param>
        /// <returns>A backup object for <paramref name="tool"/>.</returns>
        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            // Backup keeps only the snippet path, since every Count Edges tool is built from the
            // same snippet.
            return new EasyBuilderToolBackup(this.EZSystem, tool, CountEdgesSnippetFile);
        }


        #endregion
    }
}
