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
	/// ColorBlobLocations
	/// </summary>
	public class ColorBlobLocations : ExtractColorToolMgr, IEasyBuilderToolMgrConvert
	{
        /// <summary>
        /// Is tool supported? See other tool mgrs for reference.
        /// </summary>
        public override bool IsSupported
        {
            get
            {
                // Supported only when the base check passes, ExtractColor is available, and the
                // selected template exists; SnippetFile is evaluated last.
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
				// Sorts directly after ColorBlobLocation (1550) in the location group.
				return 1575;
			}
		}

        /// <summary>
        /// Get tools supported for convert checking.
        /// </summary>
        protected override IEnumerable<Guid> Guids
        {
            get
            {
                // Only the multi-blob location id is reported for convert checking; the
                // single-blob id belongs to ColorBlobLocation.
                yield return EzToolGuids.Location.Color.Blobs;
            }
        }

        protected override EasyBuilderSnippetMgrIndex Index => EasyBuilderSnippetMgrIndex.ColorBlobLocations;

        /// <summary>
        /// Is tool location tool?
        /// </summary>
        public override bool IsLocateTool
		{
			get { return true; }
		}

		/// <summary>
		/// Is tool inspection tool?
		/// </summary>
		public override bool IsInspectTool
		{
			get { return false; }
		}

		/// <summary>
		/// Tool description
		/// </summary>
		public override string Description
		{
            get { return Resources.EZBuilderView.ColorBlobsLocationDescription; }
		}
		/// <summary>
		/// Tool instructions
		/// </summary>
        public override string Instructions
        {
            get
            {
                // Uses the same instruction strings as ColorBlobLocation, switched by the same
                // backwards compatible flag.
                if (UseBackwardsCompatibleSnippet)
                    return Resources.EZBuilderView.BlobLocationInstructions;

                return Resources.EZBuilderView.BlobLocationModelRegionInstructions;
            }
        }

		/// <summary>
		/// Tool name
		/// </summary>
		public override string Name
		{
			get
			{
                return Resources.EZBuilderView.ColorBlobs;
			}
		}

        /// <summary>
        /// Tool "browse" name
        /// </summary>
        public override string BrowseName
        {
            get
            {
                return @"Location Tools|Color Blobs (1-10)";
            }
        }

        /// <summary>
		/// Add tool to system
		/// </summary>
		public override void AddTool()
		{
            // With EnglishOnlyTags set, the default tag "ColorBlobs" is the same literal
            // ColorBlobCount uses.
            DefineRegion(SnippetFile, EZSystem.EnglishOnlyTags ? "ColorBlobs" : Resources.EZBuilderView.ColorBlobsDefaultName); 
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
			get { return new string[] { Resources.EZBuilderView.LocationTools }; }
        }

        /// <summary>
        /// Provide a Large (32x32) or small (16x16) icon for display
        /// </summary>
        /// <param name="large">true to provide large (32x32) icon, false for small 16x16</param>
        /// <returns>A bitmap or null</returns>
        public override Bitmap GetBitmap(bool large)
        {
            return large ? IconResources.ezbv_locclrblob_32 : IconResources.ezbv_locclrblob_16;
        }

        /// <summary>
        /// Provide a Large (32x32) or small (16x16) icon for the group icon on the toolbar
        /// </summary>
        /// <param name="large">true to provide large (32x32) icon, false for small 16x16</param>
        /// <returns>A bitmap or null</returns>
        public override Bitmap GetGroupBitmap(bool large)
        {
            return large ? base.GetGroupBitmap(true) : IconResources.ezbv_locate_16;
        }

        /// <summary>
        /// Get the name of the snippet file for this tool.
        /// </summary>
        private string SnippetFile
        {
            get
            {
                // The flag is checked before the "Filter" probe, so the old template is used
                // whenever the flag is set, whatever the device supports.
                if (UseBackwardsCompatibleSnippet)
                    return @"EasyBuilder\ColorBlobLocations.cxd";
                else if (FunctionExists("Filter"))
                    return @"EasyBuilder\ColorBlobLocations5_1.cxd";
                else
                    return @"EasyBuilder\ColorBlobLocations4_5.cxd";
            }
        }

        protected override void OnAfterInsertSnippet(EasyBuilderSystem system, EasyBuilderTool tool)
        {
            // Base insertion handling runs first, so the tool exists before the limits update
            // touches its cells.
            base.OnAfterInsertSnippet(system, tool);

            NumericCellControlUpdater.UpdateBlobAreaLimits(tool, system, false);
        }

        #region IEasyBuilderToolMgrConvert Members

        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            // The backup uses the SnippetFile rule in force when it is created.
            return new EasyBuilderToolBackup(EZSystem, tool, SnippetFile);
        }

        #endregion
	}
}
