/*
 * Offers the Read ID Codes tool for sensors that have the older ReadIDCode function but no
 * ReadIDMax. It uses one fixed snippet file whatever the firmware version. AddTool defines the
 * region from that file. Once a snippet has been inserted, OnAfterInsertSnippet runs the base hook
 * and then presses the snippet's Learn button if it has one. CreateBackup hands the same file path
 * to the backup object.
 */
using Cognex.Explorer;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Cognex.InSight.EZBuilderView.Tools
{
    public class ReadIdCode : MeasureRegion, IEasyBuilderToolMgrConvert
    {
        /// <summary>
        /// IsSupported, AddTool and CreateBackup all share this field, so the three always refer to
        /// the same snippet.
        /// </summary>
        private static readonly string ReadIdCodeSnippetFile = @"EasyBuilder\ReadIDCode.cxd";

        public override bool IsSupportedFamily(EasyBuilderFamily family)
        {
            return (family != EasyBuilderFamily.InSight2000) && 
                   (family != EasyBuilderFamily.Cam2000);
        }

        public override bool Visible
        {
            get
            {
                // Only shown on sensors that have the older ReadIDCode function but not ReadIDMax
                return !FunctionExists("ReadIDMax") && FunctionExists("ReadIDCode") && base.Visible;
            }
        }

        public override string Description
        {
            get { return EZBuilderView.Resources.EZBuilderView.ReadIdCodeDescription; }
        }
        public override string Instructions
        {
            get { return EZBuilderView.Resources.EZBuilderView.ReadIdCodeInstructions; }
        }

        public override bool IsSupported
        {
            get
            {
                // Unlike the newer ID tools in these files, this check does not test ReadIDMax;
                // that exclusion is made only in Visible.
                return AreAnyGuidsEnabled(Guids) &&
                       AreToolsSupported(SolmetorSupportedTools.CvtIdCode) && 
                       SnippetFileExists(ReadIdCodeSnippetFile);
            }
        }

        public override int SortId
        {
            // A value of 9000 sorts this tool ahead of the other identification tools in these
            // files, which use 9100 to 9300.
            get { return 9000; }
        }

        protected override IEnumerable<Guid> Guids
        {
            get { yield return EzToolGuids.Identification.ReadIDCodes; }
        }

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.ReadIdCode; }
        }

        protected override int Version
        {
            get
            {
                return 4;
            }
        }

        public override string Name
        {
            get { return EZBuilderView.Resources.EZBuilderView.ReadIdCodes; }
        }

        public override string BrowseName
        {
            get { return @"Identification Tools|Read ID Codes"; }
        }

        public override void AddTool()
        {
            DefineRegion(ReadIdCodeSnippetFile,
                         EZSystem.EnglishOnlyTags
                             ? "IDCode"
                             : EZBuilderView.Resources.EZBuilderView.ReadIDCodeDefaultName,
                         null,
                         SolmetorEditFlags.Enabled | SolmetorEditFlags.Selectable | SolmetorEditFlags.Standalone,
                         false);
        }

        /// <summary>
        /// Does nothing unless the "Learn" tag resolves to a valid location whose results cell is a
        /// button; in that case it clicks that button on the sensor.
        /// </summary>
        private void LearnIdCode(EasyBuilderSystem system, EasyBuilderTool tool)
        {
            var learn = tool.FindTaggedLocation("Learn");
            if (learn.IsValid && system.InSight.Results.Cells[learn] is SolmetorCellButton btn)
                system.InSight.ClickButton(btn.Location);
        }

        public override string[] Groups
        {
            get { return new[] { EZBuilderView.Resources.EZBuilderView.IdentificationTools }; }
        }

        public override Bitmap GetBitmap(bool large)
        {
            return large ? base.GetBitmap(true) : IconResources.ezbv_IdCode_16;
        }

        public override Bitmap GetGroupBitmap(bool large)
        {
            return large ? base.GetGroupBitmap(true) : IconResources.ezbv_Ident_16;
        }

        /// <summary>
        /// This method is public rather than an explicit implementation, so it can be called on the
        /// class directly as well as through the interface.
        /// </summary>
        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            return new EasyBuilderToolBackup(EZSystem, tool, ReadIdCodeSnippetFile);
        }

        protected override void OnAfterInsertSnippet(EasyBuilderSystem system, EasyBuilderTool tool)
        {
            // The base hook runs first and the Learn click follows it. If the Learn cell is
            // missing or is not a button, no click is made.
            base.OnAfterInsertSnippet(system, tool);
            LearnIdCode(system, tool);
        }
    }
}
