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
	/// ColorBlobAreas
	/// </summary>
	public class ColorBlobAreas : ExtractColorToolMgr, IEasyBuilderToolMgrConvert
	{
        /// <summary>
        /// Is tool supported? See other tool mgrs for reference.
        /// </summary>
        public override bool IsSupported
        {
            get
            {
                // Supported only when the base check passes, the device supports ExtractColor, and
                // the snippet file chosen for this device exists; SnippetFile is evaluated last,
                // so its FunctionExists probe runs only after the cheaper checks succeed.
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
				// Orders this tool within its group relative to the other tool managers; change it
				// only together with the neighbouring sort ids.
				return 5275;
			}
		}

        /// <summary>
        /// Get tools supported for convert checking.
        /// </summary>
        protected override IEnumerable<Guid> Guids
        {
            get
            {
                // Only this one tool id is reported for convert checking, so placed tools with
                // other ids are not handled by this manager.
                yield return EzToolGuids.Measurement.Color.BlobAreas;
            }
        }

        protected override EasyBuilderSnippetMgrIndex Index => EasyBuilderSnippetMgrIndex.ColorBlobAreas;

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
                return Resources.EZBuilderView.ColorBlobAreasDescription; 
			}
		}
		/// <summary>
		/// Tool instructions
		/// </summary>
		public override string Instructions
		{
			get
            {
                // The instruction text follows the same switch as SnippetFile, so the instructions
                // always describe the template that AddTool inserts.
                if (UseBackwardsCompatibleSnippet)
                    return Resources.EZBuilderView.MeasureBlobAreaInstructions;

                return Resources.EZBuilderView.MeasureBlobAreaModelRegionInstructions;
            }
		}

		/// <summary>
		/// Tool name
		/// </summary>
		public override string Name
		{
			get
			{
				return Resources.EZBuilderView.ColorBlobAreas;
			}
		}

        /// <summary>
        /// Tool "browse" name
        /// </summary>
        public override string BrowseName
        {
            get
            {
                return @"Measurement Tools|Color Blob Areas (1-10)";
            }
        }

        /// <summary>
		/// Add tool to system
		/// </summary>
		public override void AddTool()
		{
            // With EnglishOnlyTags set, the tag name is a fixed English literal and does not
            // depend on the UI language.
            var name = EZSystem.EnglishOnlyTags ? "ColorBlobAreas" : Resources.EZBuilderView.ColorBlobAreasDefaultName;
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
			get { return new string[] { Resources.EZBuilderView.MeasurementTools }; }
        }

        /// <summary>
        /// Provide a Large (32x32) or small (16x16) icon for display
        /// </summary>
        /// <param name="large">true to provide large (32x32) icon, false for small 16x16</param>
        /// <returns>A bitmap or null</returns>
        public override Bitmap GetBitmap(bool large)
        {
            return large ? IconResources.ezbv_MsClrArea_32 : IconResources.ezbv_MsClrArea_16;
        }

        /// <summary>
        /// Provide a Large (32x32) or small (16x16) icon for the group icon on the toolbar
        /// </summary>
        /// <param name="large">true to provide large (32x32) icon, false for small 16x16</param>
        /// <returns>A bitmap or null</returns>
        public override Bitmap GetGroupBitmap(bool large)
        {
            // The small group icon is specific to measurement; the large one falls back to the
            // base implementation.
            if (large == false)
                return IconResources.ezbv_measure_16;
            else
                return base.GetGroupBitmap(true);
        }

        /// <summary>
        /// Get the name of the snippet file for this tool.
        /// </summary>
        private string SnippetFile
        {
            get
            {
                // Checked in order: the backwards compatible flag wins over the device probe, so a
                // device that has "Filter" still gets the old template while that flag is set.
                if (UseBackwardsCompatibleSnippet)
                    return @"EasyBuilder\ColorBlobAreas.cxd";
                else if (FunctionExists("Filter"))
                    return @"EasyBuilder\ColorBlobAreas5_1.cxd";
                else
                    return @"EasyBuilder\ColorBlobAreas4_5.cxd";
            }
        }

        /// <summary>
        /// Runs after the template is in the job, so the tool's cells exist when the area limits
        /// are updated.
        /// </summary>
        protected override void OnAfterInsertSnippet(EasyBuilderSystem system, EasyBuilderTool tool)
        {
            base.OnAfterInsertSnippet(system, tool);

            // This is the only one of the four tools that passes true here; the other three pass
            // false.
            NumericCellControlUpdater.UpdateBlobAreaLimits(tool, system, true);
        }

        #region IEasyBuilderToolMgrConvert Members

        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            // Uses the same SnippetFile rule as AddTool, so if the flag or the device changes
            // between insertion and backup, the backup may name a different template than the one
            // inserted.
            return new EasyBuilderToolBackup(EZSystem, tool, SnippetFile);
        }

        #endregion

	}
}
