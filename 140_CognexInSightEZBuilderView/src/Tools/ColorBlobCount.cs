using System;
using System.Collections.Generic;
using System.Drawing;

using Cognex.Explorer;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Sensor;

using Cognex.InSight.Internal;

namespace Cognex.InSight.EZBuilderView.Tools
{
    /// <summary>
    /// ColorBlobCount
    /// </summary>
    public class ColorBlobCount : ExtractColorToolMgr, IEasyBuilderToolMgrConvert
    {
        // *****************    GENERAL    *****************

        /// <summary>
        /// Is tool supported? See other tool mgrs for reference.
        /// </summary>
        public override bool IsSupported
        {
            get
            {
                // Supported only when the base check passes, ExtractColor is available, and the
                // template picked by SnippetFile exists on this device; the file probe runs last.
                return base.IsSupported
                    // tools required
                    && AreToolsSupported(SolmetorSupportedTools.Color)
                    // custom snippet check (if any)
                    && SnippetFileExists(SnippetFile);
            }
        }

        /// <summary>
        /// Tool group sort id
        /// </summary>
        public override int SortId
        {
            get
            {
                // Counting tools are placed at a sort position far from the location tools (1550
                // and 1575) and the area measurement tool (5275).
                return 7050;
            }
        }

        /// <summary>
        /// Get tools supported for convert checking.
        /// </summary>
        protected override IEnumerable<Guid> Guids
        {
            get
            {
                // Only the color blob counting id is reported for convert checking.
                yield return EzToolGuids.Counting.Color.Blobs;
            }
        }

        protected override EasyBuilderSnippetMgrIndex Index => EasyBuilderSnippetMgrIndex.ColorBlobCount;

        /// <summary>
        /// Is tool location tool?
        /// </summary>
        public override bool IsLocateTool
        {
            get { return false; }
        }

        /// <summary>
        /// Is tool inspection tool?
        /// </summary>
        public override bool IsInspectTool
        {
            get { return true; }
        }

        /// <summary>
        /// Tool description
        /// </summary>
        public override string Description
        {
            get
            {
                return Resources.EZBuilderView.ColorBlobCountDescription;
            }
        }
        /// <summary>
        /// Tool instructions
        /// </summary>
        public override string Instructions
        {
            get
            {
                // The instruction text follows the backwards compatible flag, the same flag that
                // selects the template, so the text matches the inserted snippet.
                if (UseBackwardsCompatibleSnippet)
                    return Resources.EZBuilderView.CoubtBlobsInstructions;

                return Resources.EZBuilderView.CoubtBlobsModelRegionInstructions;
            }
        }

        /// <summary>
        /// Tool name
        /// </summary>
        public override string Name
        {
            get
            {
                return Resources.EZBuilderView.CountColorBlobs;
            }
        }

        /// <summary>
        /// Tool "browse" name
        /// </summary>
        public override string BrowseName
        {
            get
            {
                return @"Counting Tools|Color Blobs";
            }
        }

        /// <summary>
        /// Add tool to system
        /// </summary>
        public override void AddTool()
        {
            // With EnglishOnlyTags set, the default tag is the literal "ColorBlobs", which is also
            // the English tag used by ColorBlobLocations.
            var name = EZSystem.EnglishOnlyTags ? "ColorBlobs" : Resources.EZBuilderView.ColorBlobCountDefaultName;
            DefineRegion(SnippetFile, name);
        }

        /// <summary>
        /// Tool group names (case insensitive) to show this tool under
        /// </summary>
        /// <remarks>Return value is an array of group names
        /// e.g.
        ///     new string[] { LocationTools }
        /// </remarks>
        public override string[] Groups
        {
            get { return new string[] { Resources.EZBuilderView.CountingTools }; }
        }

        /// <summary>
        /// Provide a Large (32x32) or small (16x16) icon for display
        /// </summary>
        /// <param name="large">true to provide large (32x32) icon, false for small 16x16</param>
        /// <returns>A bitmap or null</returns>
        public override Bitmap GetBitmap(bool large)
        {
            // Only the small icon is specific to this tool; the large one comes from the base
            // manager.
            return large ? base.GetBitmap(true) : IconResources.ezbv_cntclrblob_16;
        }

        /// <summary>
        /// Provide a Large (32x32) or small (16x16) icon for the group icon on the toolbar
        /// </summary>
        /// <param name="large">true to provide large (32x32) icon, false for small 16x16</param>
        /// <returns>A bitmap or null</returns>
        public override Bitmap GetGroupBitmap(bool large)
        {
            return large ? base.GetGroupBitmap(true) : IconResources.ezbv_count_16;
        }

        /// <summary>
        /// Get the name of the snippet file for this tool.
        /// </summary>
        private string SnippetFile
        {
            get
            {
                // The "Filter" function probe picks between the two newer templates; the older
                // template is used only when the backwards compatible flag is off.
                if (UseBackwardsCompatibleSnippet)
                    return @"EasyBuilder\ColorBlobCount.cxd";
                else if (FunctionExists("Filter"))
                    return @"EasyBuilder\ColorBlobCount5_1.cxd";
                else
                    return @"EasyBuilder\ColorBlobCount4_5.cxd";
            }
        }

        protected override void OnAfterInsertSnippet(EasyBuilderSystem system, EasyBuilderTool tool)
        {
            // The base insertion handling runs first so the tool is in place before its limits are
            // changed.
            base.OnAfterInsertSnippet(system, tool);

            // Passes false, unlike ColorBlobAreas, which passes true for the same update.
            NumericCellControlUpdater.UpdateBlobAreaLimits(tool, system, false);
        }

        #region IEasyBuilderToolMgrConvert Members

        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            // The backup names the template by the current SnippetFile rule, not by a value
            // recorded at insertion.
            return new EasyBuilderToolBackup(EZSystem, tool, SnippetFile);
        }

        #endregion
    }
}
