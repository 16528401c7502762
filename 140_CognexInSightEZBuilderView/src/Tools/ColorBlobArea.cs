/*
 * Registers a color blob area measurement tool with the EasyBuilder Vision Tools pane. It reports
 * whether the tool can be offered, supplies its text, group and icons, and defines a region from a
 * snippet file when the user adds the tool. The snippet path is worked out each time it is read,
 * from the backwards-compatibility flag and whether a "Filter" function exists. IsSupported,
 * AddTool and CreateBackup all read that one path, so they agree on which snippet is in use. After
 * a snippet is inserted, the new tool's blob area limits are updated.
 */
using System;
using System.Collections.Generic;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Internal;
namespace Cognex.InSight.EZBuilderView.Tools
{
    using EZBuilderView = Cognex.InSight.EZBuilderView.Resources.EZBuilderView;

    #region Measurements
    public class ColorBlobArea : ExtractColorToolMgr, IEasyBuilderToolMgrConvert
    {
        public override bool IsSupported
        {
            get
            {
                // All three checks must pass: base support, color tool support on the sensor, and
                // presence of the chosen snippet file. Because SnippetFile depends on
                // UseBackwardsCompatibleSnippet and the Filter function, this result can change
                // when either changes.
                return base.IsSupported &&
                    AreToolsSupported(Cognex.InSight.Sensor.SolmetorSupportedTools.Color) &&
                    SnippetFileExists(SnippetFile);
            }
        }

        public override int SortId { get { return 5250; } }

        protected override IEnumerable<Guid> Guids { get { yield return EzToolGuids.Measurement.Color.BlobArea; } }

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get
            {
                return EasyBuilderSnippetMgrIndex.ColorBlobArea;
            }
        }
        #region IEasyBuilderToolMgr Members

        public override bool IsLocateTool { get { return false; } }
        public override bool IsInspectTool { get { return true; } }

        public override string Description
        {
            get
            {
                return EZBuilderView.ColorBlobAreaDescription;
            }
        }
        public override string Instructions
        {
            get
            {
                // The instruction text follows the same compatibility flag as SnippetFile, so the
                // text shown matches the snippet that would be inserted.
                if (UseBackwardsCompatibleSnippet)
                    return EZBuilderView.MeasureBlobAreaInstructions;
                return EZBuilderView.MeasureBlobAreaModelRegionInstructions;
            }
        }
        public override string Name
        {
            get
            {
                return EZBuilderView.ColorBlobArea;
            }
        }
        public override string BrowseName
        {
            get
            {
                return "Measurement Tools|Color Blob Area";
            }
        }
        public override void AddTool()
        {
            // When only English tags are allowed, the fixed tag "ColorBlobArea" is used instead of
            // the localized default name.
            var defaultName = EZSystem.EnglishOnlyTags ? "ColorBlobArea" : EZBuilderView.ColorBlobAreaDefaultName;
            this.DefineRegion(this.SnippetFile, defaultName);
        }

        /// <summary>
        /// Defines the measurement toolset group within the Vision Tools pane.
        /// </summary>
        public override string[] Groups
        {
            get
            {
                return new string[] { EZBuilderView.MeasurementTools };
            }
        }

        /// <summary>
        /// Defines the small and large icons used for this tool within the Vision
        /// Tools pane and the Tools menu.
        /// </summary>
        public override System.Drawing.Bitmap GetBitmap(bool large)
        {
            if (!large)
                return Cognex.Explorer.IconResources.ezbv_MsClrArea_16;
            return Cognex.Explorer.IconResources.ezbv_MsClrArea_32;
        }

        /// <summary>
        /// Defines the small and large icons used for this tool in the Vision
        /// Tools pane and the Tools menu when displayed as a group collapsed.
        /// </summary>
        public override System.Drawing.Bitmap GetGroupBitmap(bool large)
        {
            if (!large)
                return Cognex.Explorer.IconResources.ezbv_measure_16;
            // Only the small group icon is specific to this tool; the large one is whatever the
            // base class returns.
            return base.GetGroupBitmap(true);
        }

        string SnippetFile
        {
            get
            {
                // The compatibility flag takes priority over the function check. Otherwise a
                // device with a Filter function gets the 5_1 snippet, and one without it gets the
                // 4_5 snippet.
                if (UseBackwardsCompatibleSnippet)
                    return @"EasyBuilder\ColorBlobArea.cxd";
                if (FunctionExists("Filter"))
                    return @"EasyBuilder\ColorBlobArea5_1.cxd";
                return @"EasyBuilder\ColorBlobArea4_5.cxd";
            }
        }
        #endregion

        protected override void OnAfterInsertSnippet(EasyBuilderSystem system, EasyBuilderTool tool)
        {
            base.OnAfterInsertSnippet(system, tool);
            // The base handler runs first, then the blob area limit cells of the newly inserted
            // tool are updated.
            NumericCellControlUpdater.UpdateBlobAreaLimits(tool, system, true);
        }

        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            // The backup records the snippet path chosen at the moment of the call, using the same
            // selection rules as AddTool.
            return new EasyBuilderToolBackup(EZSystem, tool, SnippetFile);
        }
    }
    #endregion
}
