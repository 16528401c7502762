/*
 * Manages the color pixel count inspection tool: it reports the tool's tags, names, icons and
 * groups, and picks one of three snippet files from the system's LiteUI support and its
 * backwards-compatibility setting. That choice drives whether the tool is supported, which file is
 * inserted and which file a backup refers to. After insertion on a LiteUI system, it writes a
 * color map tag and a mask offset tag into the result image cell and sends them to the camera, so
 * counted pixels show as a highlight. The two extension classes find a cell tagged "ExtractColor"
 * or "MatchColor" and enable every color group or model in it through a temporary editor.
 */
#pragma warning disable 0618
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using Cognex.Explorer;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Internal;

namespace Cognex.InSight.EZBuilderView.Tools
{
    public class ColorPixelCount : ExtractColorToolMgr, IEasyBuilderToolMgrSetRangeLimits, IEasyBuilderToolMgrConvert
    {
        /// <summary>
        /// Matches the EasyView list below except that it has no "Tag:Pixels" entry.
        /// </summary>
        private static readonly string[] sOpcTagList = new string[] { "Tag:Composite_Region", "Tag:High Threshold", "Tag:Invert", "Tag:Low Threshold", "Tag:Maximum", "Tag:Minimum", "Tag:Polarity", "ShowDetails", "Tag:Threshold Mode", "Tag:Train Event", "Tag:Train Region", "Tag:Train Operation", "Tag:Train Procedure" };
        private static readonly string[] sEasyViewTagList = new string[] { "Tag:Composite_Region", "Tag:High Threshold", "Tag:Invert", "Tag:Low Threshold", "Tag:Maximum", "Tag:Minimum", "Tag:Pixels", "Tag:Polarity", "ShowDetails", "Tag:Threshold Mode", "Tag:Train Event", "Tag:Train Region", "Tag:Train Operation", "Tag:Train Procedure" };

        /// <summary>
        /// Created once in the constructor, given the system by the EZSystem setter and returned as
        /// GraphicsModifier, so the display modifier always works against the system this manager
        /// holds.
        /// </summary>
        private readonly ColorPixelCountImageModifier mModifier;

        public ColorPixelCount()
        {
            mModifier = new ColorPixelCountImageModifier();
        }

        // Some tools aren't supported for all versions of firmware or software. This
        // is used to indicate whether this tool (version) should be available for
        // the attached camera.
        public override bool IsSupported
        {
            // SnippetFile reads EZSystem, so EZSystem must be set before this is queried. The
            // check uses whichever of the three files applies to the current system.
            get { return base.IsSupported && SnippetFileExists(SnippetFile); }
        }

        public override int SortId
        {
            get { return 3450; }
        }

        public override bool HasLiteUI
        { get { return true; } }

        public override IEnumerable<string> GetOpcTagList()
        {
            // Concat adds this tool's tags after the base tags. A tag that is in both lists is
            // returned twice.
            return base.GetOpcTagList().Concat(sOpcTagList);
        }

        public override IEnumerable<string> GetEasyViewTagList()
        {
            return base.GetEasyViewTagList().Concat(sEasyViewTagList);
        }

        /// <summary>
        /// The complete set of tool guids associated with the ColorPixelCount tool.
        /// By adding multiple guids to an ExtractColorToolMgr derived tool,
        /// EZBuilder is able to generate EasyBuilder configurations for what the user
        /// perceives as a single tool, but multiple ToolMgr instances.
        /// </summary>
        /// <remarks>
        /// Note that a specific type of tool can match against multiple 
        /// different snippets. This is not uncommon when the support requirements
        /// differ such as the Standard versus LineScan versions of Caliper.
        /// </remarks>
        protected override IEnumerable<Guid> Guids
        {
            get
            {
                // Only one guid is yielded, so this tool maps to a single ToolMgr instance.
                yield return EzToolGuids.Presence.Color.PixelCount;
            }
        }

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.ColorPixelCount; }
        }

        public override bool IsLocateTool
        {
            get { return false; }
        }

        public override bool IsInspectTool
        {
            get { return true; }
        }

        public override string Description
        {
            get { return EZBuilderView.Resources.EZBuilderView.ColorPixelCountDescription; }
        }

        public override string Instructions
        {
            get
            {
                // Follows the same compatibility flag as SnippetFile, so the instructions match
                // the older snippet or the newer one.
                if (UseBackwardsCompatibleSnippet)
                {
                    return EZBuilderView.Resources.EZBuilderView.ColorPixelCountInstructions;
                }

                return EZBuilderView.Resources.EZBuilderView.CountPixelsModelRegionInstructions;
            }
        }

        public override string Name
        {
            get { return EZBuilderView.Resources.EZBuilderView.ColorPixelCount; }
        }

        public override string BrowseName
        {
            get { return "Presence/Absence Tools|Color Pixel Count"; }
        }

        public override void AddTool()
        {
            // Systems set to English-only tags get the fixed name "ColorPixels"; other systems get
            // the localized default name.
            DefineRegion(SnippetFile, EZSystem.EnglishOnlyTags ? "ColorPixels" : EZBuilderView.Resources.EZBuilderView.ColorPixelCountDefaultName);
        }

        protected override void OnAfterInsertSnippet(EasyBuilderSystem system, EasyBuilderTool tool)
        {
            base.OnAfterInsertSnippet(system, tool);

            // Skipped when LiteUI is not supported, so those systems keep the result image cell as
            // the snippet left it.
            if (system.IsLiteUISupported)
            {
                // Attach a color map and mask offset to the result image
                // to show highlighted pixel count in the LiteUI
                var resultImageLocation = tool.FindTaggedLocation("ResultImage");
                var compositeRegionLocation =
                    tool.FindTaggedLocation("Tag:Composite_Region");

                // Treats the result image as black and white: black pixels become transparent and
                // white pixels take the highlight color, so only counted pixels stand out.
                var colorMap = new SolmetorColorMap();
                colorMap.Add(Color.Black, Color.Transparent);
                colorMap.Add(Color.White, LiteUIConstants.PixelCountToolHighlightColor);

                var colorMapArrayTag = new SolmetorColorMapArrayTag();
                colorMapArrayTag.AddColorMap(colorMap);
                colorMapArrayTag.Index = 0;

                // The offset with ID "mask" links the result image cell to the composite region
                // cell, so the region is used to mask the highlighted image.
                var maskOffsetTag = new SolmetorCellLocationOffsetTag();
                maskOffsetTag.ID = "mask";
                maskOffsetTag.Offset = new SolmetorCellLocationOffset(resultImageLocation, compositeRegionLocation);

                var inSight = system.InSight;
                // Both tags are written into the cell tag already on the result image, and then
                // the whole tag is sent back in one call, which also fetches new results.
                var tag = inSight.Results.CellTags.ExtractCellTag(resultImageLocation);
                SolmetorColorMapArrayTag.ToTag(tag, colorMapArrayTag);
                SolmetorCellLocationOffsetTag.ToTag(tag, maskOffsetTag);
                inSight.GetInternalIsp().TagHandler.SendTagAndGetNewResults(tag);
            }
        }

        public override EasyBuilderSystem EZSystem
        {
            get { return base.EZSystem; }
            set
            {
                base.EZSystem = value;
                // Passes the same system to the modifier; if this line were dropped, the graphics
                // modifier would keep an old system or none.
                mModifier.EasyBuilderSystem = value;
            }
        }

        public override IModifyDisplayGraphics GraphicsModifier
        {
            get { return mModifier; }
        }

        public override string[] Groups
        {
            get
            {
                return new string[] { EZBuilderView.Resources.EZBuilderView.PresenceAbsenceTools };
            }
        }

        public override Bitmap GetBitmap(bool large)
        {
            return large ? IconResources.ezbv_PAClrPxl_32 : IconResources.ezbv_PAClrPxl_16;
        }

        public override Bitmap GetGroupBitmap(bool large)
        {
            // Only the small group icon is specific to this tool; the large one comes from the
            // base class.
            return large ? base.GetGroupBitmap(true) : IconResources.ezbv_PAtools_16;
        }

        /// <summary>
        /// Returns Black on LiteUI systems, which is the color that the color map in
        /// OnAfterInsertSnippet makes transparent, and Color.Empty on other systems.
        /// </summary>
        internal static Color GetTransparentColor(EasyBuilderSystem system)
        {
            if (!system.IsLiteUISupported)
            {
                return Color.Empty;
            }

            return Color.Black;
        }

        private string SnippetFile
        {
            get
            {
                // LiteUI is checked first. For example, a LiteUI system with the compatibility
                // flag set still gets ColorPixelCountLite.cxd, and the compatibility flag only
                // matters on systems without LiteUI.
                if (EZSystem.IsLiteUISupported)
                {
                    return @"EasyBuilder\ColorPixelCountLite.cxd";
                }

                if (UseBackwardsCompatibleSnippet)
                {
                    return @"EasyBuilder\ColorPixelCount.cxd";
                }

                return @"EasyBuilder\ColorPixelCount4_5.cxd";
            }
        }


        public void SetRangeLimits(EasyBuilderTool tool)
        {
            // For the Color Pixel Count, enforce a minimum 5% area of pixels to match
            tool.SetRangeLimits(0.05, true);
        }

        public bool IsSetRangeLimitsEnabled(EasyBuilderTool tool)
        {
            // Returns the tool's own flag, so whether the limit can be applied depends on the tool
            // and not on this manager.
            return tool.SetRangeLimitsEnabled;
        }

        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            // The backup records the snippet file chosen when the backup is made, so it depends on
            // the system's LiteUI and compatibility state at that moment.
            return new EasyBuilderToolBackup(EZSystem, tool, SnippetFile);
        }
    }

    internal static class ExtractColorToolExtensions
    {
        internal static SolmetorCellLocation GetExtractColorLocation(this EasyBuilderTool tool)
        {
            // Finds the cell tagged "ExtractColor"; callers check IsValid, because a tool may not
            // have that tag.
            return tool.FindTaggedLocation("ExtractColor");
        }

        internal static void EnableAllExtractColorGroups(this EasyBuilderTool tool, EasyBuilderSystem system)
        {
            var extractColorLocation = tool.GetExtractColorLocation();
            // When the tool has no valid ExtractColor cell, nothing is changed and no editor is
            // created.
            if (extractColorLocation.IsValid)
            {
                var extractColorEditor = new SolmetorExtractColorEditor();
                extractColorEditor.Init(system.InSight, extractColorLocation, false);
                foreach (var colorGroup in extractColorEditor.ColorGroups)
                {
                    colorGroup.Enabled = true;
                }
                // The editor is only needed while setting the flags, so it is detached once every
                // group has been enabled.
                extractColorEditor.Detach();
            }
        }
    }

    internal static class MatchColorToolExtensions
    {
        internal static SolmetorCellLocation GetMatchColorLocation(this EasyBuilderTool tool)
        {
            // Works like GetExtractColorLocation but for the cell tagged "MatchColor".
            return tool.FindTaggedLocation("MatchColor");
        }

        internal static void EnableAllMatchColorModels(this EasyBuilderTool tool, EasyBuilderSystem system)
        {
            var matchColorLocation = tool.GetMatchColorLocation();
            // When the tool has no valid MatchColor cell, the method does nothing.
            if (matchColorLocation.IsValid)
            {
                var matchColorEditor = new SolmetorColorMatchEditor();
                matchColorEditor.Init(system.InSight, matchColorLocation, false);
                foreach (var colorModel in matchColorEditor.ColorModels)
                {
                    colorModel.Enabled = true;
                }
                // Detaches the editor after every color model has been enabled, in the same order
                // of steps as EnableAllExtractColorGroups.
                matchColorEditor.Detach();
            }
        }
    }
}
