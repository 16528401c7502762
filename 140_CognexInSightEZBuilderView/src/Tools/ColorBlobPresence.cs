/*
 * Defines the color blob presence/absence tool entry, which reports support, names, icons and
 * grouping. Its snippet file depends on compatibility mode and on whether a Filter function
 * exists. That one choice feeds the support check, tool insertion and backup creation. After
 * insertion, blob area limits are updated on the new tool.
 */
namespace Cognex.InSight.EZBuilderView.Tools
{
    using System.Collections.Generic;
    using Cognex.InSight.Controls.Display.EZBuilder;
    using Cognex.InSight.EZBuilderView.Resources;
    using Cognex.InSight.Internal;
    using Cognex.InSight.Sensor;

    public class ColorBlobPresence : ExtractColorToolMgr, IEasyBuilderToolMgrConvert
    {
        public override bool IsSupported
        {
            // Support also requires the currently selected snippet file to exist, so it follows
            // any change in the file selection.
            get { return base.IsSupported && AreToolsSupported(SolmetorSupportedTools.Blob) && SnippetFileExists(SnippetFile); }
        }

        public override int SortId
        {
            get { return 3550; }
        }

        protected override IEnumerable<System.Guid> Guids
        {
            get { yield return EzToolGuids.Presence.Color.Blob; }
        }

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.ColorBlobPresence; }
        }

        public override string Description
        {
            get { return EZBuilderView.ColorBlobPresenceDescription; }
        }

        public override string Instructions
        {
            // Follows the same compatibility flag that picks the snippet file, so the text matches
            // the inserted snippet.
            get { return UseBackwardsCompatibleSnippet ? EZBuilderView.BlobPresenceInstructions : EZBuilderView.BlobPresenceModelRegionInstructions; }
        }

        public override string Name
        {
            get { return EZBuilderView.ColorBlob; }
        }

        public override string BrowseName
        {
            get { return "Presence/Absence Tools|Color Blob"; }
        }

        public override void AddTool()
        {
            // English-only tags use a fixed region name instead of the localized default.
            DefineRegion(SnippetFile, EZSystem.EnglishOnlyTags ? @"ColorBlob" : EZBuilderView.ColorBlobPresenceDefaultName);
        }

        public override string[] Groups
        {
            get { return new[] {EZBuilderView.PresenceAbsenceTools}; }
        }

        public override System.Drawing.Bitmap GetBitmap(bool large)
        {
            // Only the small icon is tool-specific; large requests go to the base implementation.
            return !large ? Cognex.Explorer.IconResources.ezbv_PAClrBlob_16 : base.GetBitmap(true);
        }

        public override System.Drawing.Bitmap GetGroupBitmap(bool large)
        {
            return !large ? Cognex.Explorer.IconResources.ezbv_PAtools_16 : base.GetGroupBitmap(true);
        }

        private string SnippetFile
        {
            get
            {
                // Compatibility mode wins; otherwise a Filter function selects the 5_1 snippet,
                // else 4_5.
                return UseBackwardsCompatibleSnippet ?
                    @"EasyBuilder\ColorBlobPresence.cxd" :
                    (FunctionExists(@"Filter") ? @"EasyBuilder\ColorBlobPresence5_1.cxd" : @"EasyBuilder\ColorBlobPresence4_5.cxd");
            }
        }

        protected override void OnAfterInsertSnippet(EasyBuilderSystem system, EasyBuilderTool tool)
        {
            // Base handling runs first so the tool is inserted before its area limits change.
            base.OnAfterInsertSnippet(system, tool);
            NumericCellControlUpdater.UpdateBlobAreaLimits(tool, system, false);
        }

        #region IEasyBuilderToolMgrConvert Members

        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            // Uses the same snippet file that insertion would.
            return new EasyBuilderToolBackup(this.EZSystem, tool, this.SnippetFile);
        }

        #endregion
    }
}
