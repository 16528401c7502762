namespace Cognex.InSight.EZBuilderView.Tools
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    using Cognex.Explorer;
    using Cognex.InSight;
    using Cognex.InSight.Controls.Display;
    using Cognex.InSight.Controls.Display.EZBuilder;
    using Cognex.InSight.Controls.Display.Internal;
    using Cognex.InSight.EZBuilderView.Resources;
    using Cognex.InSight.Graphic;
    using Cognex.InSight.Internal;
    using Cognex.InSight.JobView;
    using Cognex.InSight.Sensor;

    /// <summary>
    /// Class to manage the easy builder Count Blobs tool
    /// </summary>
    public class CountBlobs : CompositeRegionToolMgrWithBackCompat, IEasyBuilderToolMgrConvert, IEasyBuilderAddToolActions
    {
        /// <summary>
        /// Gets a value indicating whether the EasyBuilderSnippetMgr is supported on the current system.
        /// </summary>
        public override bool IsSupported
        {
            // Requires the Analyze and Blob tools and the ExtractCalibration function, and checks
            // the snippet variant chosen by SnippetFile.
            get { return this.AreAnyGuidsEnabled(this.Guids) && this.AreToolsSupported(SolmetorSupportedTools.Analyze, SolmetorSupportedTools.Blob) && this.FunctionExists("ExtractCalibration") && this.SnippetFileExists(this.SnippetFile); }
        }
        /// <summary>
        /// Gets if this EZ Builder tool family is supported.  In the case of counting tools they are supported for all families besides InSightLI
        /// because that family doesn't have the calibration fixtures.
        /// </summary>
        /// <param name="family">The EZ Builder family InSight 54XX, InSight Micro, InSight LI etc</param>
        /// <returns>True if the family supports this EZ Builder tool and false if not</returns>
        public override bool IsSupportedFamily(EasyBuilderFamily family)
        {
            // Every family except InSight LI is accepted.
            return family != EasyBuilderFamily.InSightLI;
        }

        /// <summary>
        /// Gets the SortId for this tool category.
        /// </summary>
        public override int SortId
        {
            get { return 7000; }
        }
        
        /// <summary>
        /// Gets the easy builder GUID for this tool.
        /// </summary>
        protected override IEnumerable<Guid> Guids { get { yield return EzToolGuids.Counting.Blobs; } }

        /// <summary>
        /// Gets the part of the locale string where the tools are to be found (Counting Tools|Blobs).
        /// </summary>
        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.CountBlobs; }
        }

        /// <summary>
        /// Gets the string that describes the overall purpose of this tool.
        /// </summary>
        public override string Description
        {
            get { return Resources.EZBuilderView.CountBlobsDescription; }
        }

        /// <summary>
        /// Gets a string describing how to use the tool, the parameters and running the tool.
        /// </summary>
        public override string Instructions
        {
            get
            {
                // Instructions follow the snippet variant, so the text always matches the file
                // that will be inserted.
                if (this.UseBackwardsCompatibleSnippet)
                {
                    return Resources.EZBuilderView.CoubtBlobsInstructions;
                }
                else
                {
                    return Resources.EZBuilderView.CoubtBlobsModelRegionInstructions;
                }
            }
        }

        /// <summary>
        /// Gets the name of this easy builder tool.
        /// </summary>
        public override string Name
        {
            get { return Resources.EZBuilderView.CountBlobs; }
        }

        /// <summary>
        /// Gets the easy builder name that is used direclty on easy builder localization strings.
        /// </summary>
        public override string BrowseName
        {
            get { return "Counting Tools|Blobs"; }
        }

        /// <summary>
        /// Adds the Count Blobs inspection strat to the vision system.
        /// </summary>
        public override void AddTool()
        {
            // The snippet file is resolved when the add starts, so the backwards-compatibility
            // setting in force at that moment decides the variant.
            this.DefineRegion(this.SnippetFile, this.EZSystem.EnglishOnlyTags ? "Blobs" : Resources.EZBuilderView.CountBlobsDefaultName);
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
                return IconResources.ezbv_cntblob_16;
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

        private string SnippetFile
        {
            get
            {
                // The backwards-compatible setting picks the older snippet; otherwise the
                // model-region snippet is used.
                if (this.UseBackwardsCompatibleSnippet)
                {
                    return "EasyBuilder\\BlobCount.cxd";
                }
                else
                {
                    return "EasyBuilder\\BlobCount4_5.cxd";
                }
            }
        }
        /// <summary>
        /// Called it before the EasyBuilder Snippet is inserted.
        /// </summary>
        /// <param name="system">The EasyBuilderSystem the snippet is being inserted on.</param>
        void IEasyBuilderAddToolActions.BeforeInsertSnippet(EasyBuilderSystem system)
        {
        }

        /// <summary>
        /// Called after the EasyBuilder Snippet is inserted.
        /// </summary>
        /// <param name="system">The EasyBuilderSystem the EasyBuilderTool was inserted on.</param>
        /// <param name="tool">EasyBuilderTool that was added to spreadsheet.</param>
        void IEasyBuilderAddToolActions.AfterInsertSnippet(EasyBuilderSystem system, EasyBuilderTool tool)
        {
            // Blob area limits are set only after insertion, once the tool's cells are on the
            // spreadsheet.
            NumericCellControlUpdater.UpdateBlobAreaLimits(tool, system, false);
        }
        /// <summary>
        /// Creates a backup IEasyBuilderToolRestore class that can save out easy builder tools and restore them to the spreadsheet.
        /// When upgrading the count blobs tool this will come in handy.
        /// </summary>
        /// <param name="tool">the easy builder tool to save to return the backup class for</param>
        /// <returns>The easy builder backup for this tool type.</returns>
        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            // The backup records the snippet variant current when it is made.
            return new EasyBuilderToolBackup(this.EZSystem, tool, this.SnippetFile);
        }
    }
}
