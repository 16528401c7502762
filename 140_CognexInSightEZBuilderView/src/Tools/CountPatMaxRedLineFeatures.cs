using Cognex.Explorer;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Internal;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Cognex.InSight.EZBuilderView.Tools
{
    using EZBuilderView = global::Cognex.InSight.EZBuilderView.Resources.EZBuilderView;
    /// <summary>
    /// This class contains the actual tool and instance definitions
    /// for the "Count RedLine Pattern" tool.
    /// 
    /// It derives from PatMaxRedLineToolMgr, which is used for tools that count
    /// "patterns," which is anything that uses a pattern model look in a search region
    /// and find multiple copies of that pattern.
    /// </summary>
    public class CountPatMaxRedLineFeatures : PatMaxRedLineToolMgr, IEasyBuilderToolMgrConvert
    {
        /// <summary>
        /// Return the tool group for this tool ("Counting")
        /// </summary>
        public override string[] Groups
        {
            get { return new[] { EZBuilderView.CountingTools }; }
        }

        /// <summary>
        /// Return sortid for this tool
        /// </summary>
        public override int SortId
        {
            // This is the position in the tool list, after the circle tool's 1600.
            get { return 7300; }
        }

        /// <summary>
        /// Return list of tool guids
        /// </summary>
        protected override IEnumerable<Guid> Guids
        {
            get
            {
                yield return EzToolGuids.Counting.RedLinePatterns;
            }
        }

        /// <summary>
        /// Return the EasyBuilderSnippetMgrIndex for this tool.
        /// </summary>
        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.CountPatMaxRedLineFeatures; }
        }

        /// <summary>
        /// Returns a description of this tool
        /// </summary>
        public override string Description
        {
            get { return EZBuilderView.CountRedLineFeaturesDescription; }
        }

        /// <summary>
        /// Returns a set of instructions for using the tool
        /// </summary>
        public override string Instructions
        {
            get { return EZBuilderView.CountRedLineFeaturesModelRegionInstructions; }
        }

        /// <summary>
        /// Returns the name of the tool
        /// </summary>
        public override string Name
        {
            get { return EZBuilderView.CountPatmaxRedLinePatterns; }
        }

        /// <summary>
        /// Returns the name used when browsing for tools from the tool browser
        /// </summary>
        public override string BrowseName
        {
            get { return "Counting Tools|PatMax RedLine Patterns"; }
        }

        /// <summary>
        /// Returns true if this tool is supported.
        /// </summary>
        public override bool IsSupported
        {
            get
            {
                // Support needs an enabled GUID, the FindPatMaxRedLine function and the snippet
                // file; missing any one of them hides the tool.
                return AreAnyGuidsEnabled(Guids)
                    && FunctionExists("FindPatMaxRedLine")
                    && SnippetFileExists(SnippetFile)
                    ;
            }
        }

        /// <summary>
        /// Some tools are not supported in certain SOLMETOR/EasyBuilder modes (3D mode), e.g. pattern counting
        /// tools. 
        /// </summary>
        /// <param name="family"></param>
        /// <returns></returns>
        public override bool IsSupportedFamily(EasyBuilderFamily family)
        {
            // Every family is allowed except Inspection3d and Torque.
            var isSupported = family != EasyBuilderFamily.Inspection3d && family != EasyBuilderFamily.Torque;
            return isSupported;
        }

        /// <summary>
        /// Adds a new instance of this tool to the EasyBuilder
        /// </summary>
        public override void AddTool()
        {
            // EnglishOnlyTags forces the fixed name "Pattern" so tag names do not depend on the UI
            // language.
            var defaultToolName = EZSystem.EnglishOnlyTags ? "Pattern" : EZBuilderView.CountPatternsDefaultName;
            DefineRegion(SnippetFile, defaultToolName);
        }

        /// <summary>
        /// Returns true if the tool supports image input
        /// </summary>
        public override bool SupportsImageInput
        {
            get { return true; }
        }

        /// <summary>
        /// Returns the snippet file for this tool.
        /// </summary>
        private string SnippetFile
        {
            get
            {
                // AddTool and CreateBackup both use this path, so changing it affects new tools
                // and restores together.
                return "EasyBuilder\\PatMaxRedLinePatternCount5_1.cxd";
            }
        }

        /// <summary>
        /// Returns the bitmap for use with the tool manager. This icon appears in the
        /// EasyBuilder.
        /// </summary>
        /// <param name="large"></param>
        /// <returns></returns>
        public override Bitmap GetBitmap(bool large)
        {
            if (!large)
                return IconResources.ezbv_cntPatMaxRedLine_16;

            return base.GetBitmap(large);
        }

        /// <summary>
        /// Returns the bitmap for the group in which the tool appears in EasyBuilder.
        /// </summary>
        /// <param name="large"></param>
        /// <returns></returns>
        public override Bitmap GetGroupBitmap(bool large)
        {
            if (!large)
                return IconResources.ezbv_count_16;

            return base.GetGroupBitmap(large);
        }

        /// <summary>
        /// The backup lets the tool's parameters be restored if the user cancels; it uses the same
        /// snippet file as AddTool.
        /// </summary>
        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            return new EasyBuilderToolBackup(EZSystem, tool, SnippetFile);
        }
    }
}
