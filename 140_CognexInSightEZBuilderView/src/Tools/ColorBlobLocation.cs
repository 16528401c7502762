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
	/// ColorBlobLocation
	/// </summary>
	public class ColorBlobLocation : ExtractColorToolMgr, IEasyBuilderToolMgrConvert
	{
        /// <summary>
        /// Is tool supported? See other tool mgrs for reference.
        /// </summary>
        public override bool IsSupported
        {
            get
            {
                // Supported only if the base check passes, ExtractColor is available, and the
                // chosen template file exists; the order keeps the FunctionExists probe in
                // SnippetFile from running when an earlier check already fails.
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
				// Listed just before ColorBlobLocations (1575) among the location tools.
				return 1550;
			}
		}

        /// <summary>
        /// Get tools supported for convert checking.
        /// </summary>
        protected override IEnumerable<Guid> Guids
        {
            get
            {
                yield return EzToolGuids.Location.Color.Blob;
            }
        }

        protected override EasyBuilderSnippetMgrIndex Index => EasyBuilderSnippetMgrIndex.ColorBlobLocation;

        /// <summary>
        /// Is tool location tool?
        /// </summary>
        public override bool IsLocateTool
		{
			// Marked as a location tool and not an inspection tool, the reverse of the area and
			// count tools.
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
			get
			{
                return Resources.EZBuilderView.ColorBlobLocationDescription; 
			}
		}
		/// <summary>
		/// Tool instructions
		/// </summary>
		public override string Instructions
		{
			get
            {
                // This shares its instruction strings with ColorBlobLocations; a change here
                // alters both tools.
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
				return Resources.EZBuilderView.ColorBlob;
			}
		}

        /// <summary>
        /// Tool "browse" name
        /// </summary>
        public override string BrowseName
        {
            get
            {
                return @"Location Tools|Color Blob";
            }
        }

        /// <summary>
		/// Add tool to system
		/// </summary>
		public override void AddTool()
		{
            // The tag name is the literal "ColorBlob" when EnglishOnlyTags is set, otherwise the
            // localized default name.
            DefineRegion(SnippetFile, EZSystem.EnglishOnlyTags ? "ColorBlob" : Resources.EZBuilderView.ColorBlobDefaultName);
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
            // This uses the same icons as ColorBlobLocations, so the two tools look the same in
            // lists.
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
                // The backwards compatible flag is checked before the "Filter" probe, so the older
                // template always wins while the flag is set.
                if (UseBackwardsCompatibleSnippet)
                    return @"EasyBuilder\ColorBlobLocation.cxd";
                else if (FunctionExists("Filter"))
                    return @"EasyBuilder\ColorBlobLocation5_1.cxd";
                else
                    return @"EasyBuilder\ColorBlobLocation4_5.cxd";
            }
        }

        protected override void OnAfterInsertSnippet(EasyBuilderSystem system, EasyBuilderTool tool)
        {
            // The base step runs first, so the template is in place before the area limits are
            // updated.
            base.OnAfterInsertSnippet(system, tool);

            // Passes false, as the count and multi-location tools do.
            NumericCellControlUpdater.UpdateBlobAreaLimits(tool, system, false);
        }

        #region IEasyBuilderToolMgrConvert Members

        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            // The backup is tied to whatever template SnippetFile selects at the time of the call.
            return new EasyBuilderToolBackup(EZSystem, tool, SnippetFile);
        }

        #endregion
	}
}
