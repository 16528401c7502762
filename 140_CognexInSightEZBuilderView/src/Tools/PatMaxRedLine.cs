/*
 * Defines three EasyBuilder tool entries built on PatMax RedLine: a multi-pattern locate tool, a
 * single-pattern locate tool and a presence/absence inspect tool. Each is offered only when its
 * tool GUID is enabled, a FindPatMaxRedLine function exists and its fixed snippet file is present.
 * Each also refuses the Is and Isx families. AddTool defines a region from the class's snippet
 * under a default name, and CreateBackup wraps the same snippet path. The multi-pattern class also
 * holds a static helper that keeps a model region inside its search region after either one is
 * edited.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Cognex.Explorer;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Internal;

namespace Cognex.InSight.EZBuilderView.Tools
{
    using EZBuilderView = Cognex.InSight.EZBuilderView.Resources.EZBuilderView;

    /// <summary>
    /// Multi-pattern locate tool, listed in the location group with SortId 950 and browsed as
    /// patterns 1 to 10.
    /// </summary>
    public class PatMaxRedLinePatternLocation : PatMaxRedLineToolMgr, IEasyBuilderToolMgrConvert
    {
        public override bool IsLocateTool { get { return true; } }
        public override bool IsInspectTool { get { return false; } }

        public override bool IsSupported
        {
            get
            {
                // Unlike ColorBlobArea, this does not consult base.IsSupported. Support rests only
                // on the GUID, function and snippet-file checks.
                return AreAnyGuidsEnabled(Guids) &&
                    FunctionExists("FindPatMaxRedLine") &&
                    SnippetFileExists(SnippetFile);
            }
        }

        public override bool IsSupportedFamily(EasyBuilderFamily family)
        {
            // Returns false for the Is and Isx families and true for every other family value.
            if (family == EasyBuilderFamily.Is)
                return false;
            if (family == EasyBuilderFamily.Isx)
                return false;
            return true;
        }

        public override string Description
        {
            get
            {
                return EZBuilderView.PatMaxRedLinePatternsLocationDescription;
            }
        }

        public override string Instructions
        {
            get
            {
                return EZBuilderView.PatMaxRedLinePatternLocationModelRegionInstructions;
            }
        }

        public override string Name
        {
            get
            {
                return EZBuilderView.PatMaxRedLinePatterns;
            }
        }

        public override string BrowseName
        {
            get
            {
                return "Location Tools|PatMax RedLine Patterns (1-10)";
            }
        }

        public override int SortId { get { return 950; } }

        public override void AddTool()
        {
            // Uses the fixed tag "Pattern" when only English tags are allowed, otherwise the
            // localized location default name. The single-pattern tool uses the same pair.
            var defaultName = EZSystem.EnglishOnlyTags ? "Pattern" : EZBuilderView.PatternLocationDefaultName;
            this.DefineRegion(this.SnippetFile, defaultName);
        }

        /// <summary>
        /// The multi-pattern and presence tools return true here; the single-pattern tool leaves
        /// SupportsImageInput to its base class.
        /// </summary>
        public override bool SupportsImageInput { get { return true; } }

        /// <summary>
        /// When multiple regions exist (like search region and model region), and the model
        /// must be enclosed within the search region, and the model is moved outside the search region,
        /// then adjust the regions so that the model fits inside the search region again.
        /// </summary>

        public static void AdjustSearchAndModelRegions(SolmetorDisplayableRegion searchRegion, SolmetorDisplayableRegion modelRegion, SolmetorDisplayableRegion currentRegion)
        {
            // When currentRegion is null, no FitRegion happens here, and because null matches
            // neither region below, both regions are left as they are.
            if (currentRegion != null) // if null, it was a paste and not an ezBuilder region move
            {
                EasyEditRegion.FitRegion(currentRegion);
            }
            // All adjustment below works on bounding boxes and row/column edges, so it runs only
            // when the search region has no angle and no curve. Otherwise the method returns
            // without changing anything.
            if ((searchRegion.Region.Angle == 0) && (searchRegion.Region.Curve == 0)) // can't deal with rotated yet
            {
                // Editing the model moves or grows the search region until it contains the model's
                // bounding box. The model itself is not touched in this branch.
                if (currentRegion == modelRegion)
                {
                    var b = modelRegion.BoundingBox;

                    // A model sticking out to the left or above moves the search region's corner
                    // onto the box corner. Width and height are kept, so the far edge moves too.
                    // For example, a search region at column 100 with width 200 and a box spanning
                    // 80 to 150 becomes 80 to 280.
                    if (b.Left < searchRegion.Region.Location.Column)
                    {
                        var loc = searchRegion.Region.Location;
                        loc.Column = b.Location.X;
                        searchRegion.Region.Location = loc;
                    }

                    if (b.Top < searchRegion.Region.Location.Row)
                    {
                        var loc = searchRegion.Region.Location;
                        loc.Row = b.Location.Y;
                        searchRegion.Region.Location = loc;
                    }

                    // Growing the search region to at least the box size first means the right and
                    // bottom shifts below can bring the box inside without pushing the left or top
                    // edge past it again. For example, a search region at column 100 with width 50
                    // and a box spanning 120 to 220 first gets width 100, then shifts by 20 to
                    // span 120 to 220.
                    searchRegion.Region.Width = Math.Max(searchRegion.Region.Width, b.Width);
                    searchRegion.Region.Height = Math.Max(searchRegion.Region.Height, b.Height);
                    if (b.Right > searchRegion.Region.Location.Column + searchRegion.Region.Width)
                    {
                        var loc = searchRegion.Region.Location;
                        loc.Column += b.Right - (searchRegion.Region.Location.Column + searchRegion.Region.Width);
                        searchRegion.Region.Location = loc;
                    }

                    if (b.Bottom > searchRegion.Region.Location.Row + searchRegion.Region.Height)
                    {
                        var loc = searchRegion.Region.Location;
                        loc.Row += b.Bottom - (searchRegion.Region.Location.Row + searchRegion.Region.Height);
                        searchRegion.Region.Location = loc;
                    }

                    searchRegion.Region.Width = Math.Max(searchRegion.Region.Width, b.Width);
                    searchRegion.Region.Height = Math.Max(searchRegion.Region.Height, b.Height);
                    // The adjusted search region is passed through FitRegion only after all the
                    // moves and size changes above.
                    EasyEditRegion.FitRegion(searchRegion);
                }
                else if (currentRegion == searchRegion)
                {
                    // Editing the search region instead shifts the model back inside it, and the
                    // search region is left as it is.
                    var b = modelRegion.BoundingBox;

                    // Each overhang is measured on the model's bounding box but applied to the
                    // model's Location, so the model moves by exactly the overhang. For example, a
                    // search left edge at 100 and a box left edge at 90 shift the model 10 columns
                    // right.
                    if (b.Left < searchRegion.Region.Location.Column)
                    {
                        var loc = modelRegion.Region.Location;
                        loc.Column += searchRegion.Region.Location.Column - b.Left;
                        modelRegion.Region.Location = loc;
                    }

                    if (b.Top < searchRegion.Region.Location.Row)
                    {
                        var loc = modelRegion.Region.Location;
                        loc.Row += searchRegion.Region.Location.Row - b.Top;
                        modelRegion.Region.Location = loc;
                    }

                    // The box b is not re-read after the left and top shifts. These right and
                    // bottom checks therefore still compare the model's original edges with the
                    // search region.
                    if (b.Right > searchRegion.Region.Location.Column + searchRegion.Region.Width)
                    {
                        var loc = modelRegion.Region.Location;
                        loc.Column -= b.Right - (searchRegion.Region.Location.Column + searchRegion.Region.Width);
                        modelRegion.Region.Location = loc;
                    }

                    if (b.Bottom > searchRegion.Region.Location.Row + searchRegion.Region.Height)
                    {
                        var loc = modelRegion.Region.Location;
                        loc.Row -= b.Bottom - (searchRegion.Region.Location.Row + searchRegion.Region.Height);
                        modelRegion.Region.Location = loc;
                    }

                    // The model is shrunk to the search region's width and height only when it too
                    // has no angle and no curve. A rotated or curved model is moved but keeps its
                    // size. Its Location is not changed by this step, and no FitRegion call
                    // follows in this branch.
                    if ((modelRegion.Region.Angle == 0) && (modelRegion.Region.Curve == 0))
                    {
                        modelRegion.Region.Width = Math.Min(modelRegion.Region.Width, searchRegion.Region.Width);
                        modelRegion.Region.Height = Math.Min(modelRegion.Region.Height, searchRegion.Region.Height);
                    }
                }
            }
        }

        /// <summary>
        /// This single fixed path feeds IsSupported, AddTool and CreateBackup.
        /// </summary>
        string SnippetFile { get { return @"EasyBuilder\PatMaxRedLinePatternLocation5_1.cxd"; } }

        protected override IEnumerable<Guid> Guids { get { yield return EzToolGuids.Location.RedLinePatterns; } }

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get
            {
                return EasyBuilderSnippetMgrIndex.PatMaxRedLinePatternLocation;
            }
        }

        /// <summary>
        /// Defines the location toolset group within the Vision Tools pane.
        /// </summary>
        public override string[] Groups
        {
            get
            {
                return new string[] { EZBuilderView.LocationTools };
            }
        }

        /// <summary>
        /// Defines the small and large icons used for this tool within the Vision
        /// Tools pane and the Tools menu.
        /// </summary>
        public override Bitmap GetBitmap(bool large)
        {
            if (!large)
                return IconResources.ezbv_locptrnMaxRedLine_16;
            return IconResources.ezbv_locptrnMaxRedLine_32;
        }

        /// <summary>
        /// Defines the small and large icons used for this tool in the Vision
        /// Tools pane and the Tools menu when displayed as a group collapsed.
        /// </summary>
        public override Bitmap GetGroupBitmap(bool large)
        {
            if (!large)
                return IconResources.ezbv_locate_16;
            // Only the small group icon is specific to this tool; the large one is the base
            // class's.
            return base.GetGroupBitmap(true);
        }

        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            // The backup is built from EZSystem, the tool and the multi-pattern snippet path that
            // AddTool uses.
            return new EasyBuilderToolBackup(EZSystem, tool, SnippetFile);
        }
    }

    /// <summary>
    /// Presence/absence variant of the RedLine pattern tool, in the presence/absence group with
    /// SortId 3150. Unlike the two location classes, it leaves IsLocateTool and IsInspectTool to
    /// its base class.
    /// </summary>
    public class PatMaxRedLinePatternPresence : PatMaxRedLineToolMgr, IEasyBuilderToolMgrConvert
    {
        /// <summary>
        /// Defines the presence/absence toolset group defined within the Vision Tools pane.
        /// </summary>
        public override string[] Groups
        {
            get
            {
                return new string[] { EZBuilderView.PresenceAbsenceTools };
            }
        }
        public override int SortId { get { return 3150; } }
        #region IVLInspectTool Members

        protected override IEnumerable<Guid> Guids { get { yield return EzToolGuids.Presence.RedLine; } }

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get
            {
                return EasyBuilderSnippetMgrIndex.PatMaxRedLinePatternPresence;
            }
        }

        #endregion

        public override string Description
        {
            get
            {
                return EZBuilderView.PatMaxRedLinePatternPresenceDescription;
            }
        }

        public override string Instructions
        {
            get
            {
                return EZBuilderView.PatMaxRedLinePatternPresenceModelRegionInstructions;
            }
        }

        public override string Name
        {
            get
            {
                return EZBuilderView.PatMaxRedLinePattern;
            }
        }

        public override string BrowseName
        {
            get
            {
                return "Presence/Absence Tools|PatMax RedLine Pattern";
            }
        }

        public override bool IsSupported
        {
            get
            {
                // The same three checks as the location tools, here applied to the presence GUID
                // and the presence snippet file.
                return
                    base.AreAnyGuidsEnabled(Guids) &&
                    FunctionExists("FindPatMaxRedLine") &&
                    SnippetFileExists(SnippetFile);
            }
        }

        public override bool IsSupportedFamily(EasyBuilderFamily family)
        {
            // The family rule matches the location tools: Is and Isx are refused and every other
            // family is accepted.
            if (family == EasyBuilderFamily.Is)
                return false;
            if (family == EasyBuilderFamily.Isx)
                return false;
            return true;
        }

        #region IEasyBuilderToolMgr Members


        public override void AddTool()
        {
            // With localized tags, the presence default name is used rather than the location one.
            // The fixed English tag is still "Pattern".
            var defaultName = EZSystem.EnglishOnlyTags ? "Pattern" : EZBuilderView.PatternPresenceDefaultName;
            this.DefineRegion(this.SnippetFile, defaultName);
        }
        public override bool SupportsImageInput { get { return true; } }

        string SnippetFile { get { return @"EasyBuilder\PatMaxRedLinePatternPresence5_1.cxd"; } }

        /// <summary>
        /// Defines the small and large icons used for this tool as it appears in the Vision
        /// Tools pane and Tools menu.
        /// </summary>
        public override Bitmap GetBitmap(bool large)
        {
            if (!large)
                return IconResources.ezbv_PAPatMaxRedLine_16;
            // Only the small tool icon is specific to this class; for the large icon it returns
            // whatever the base class gives for large.
            return base.GetBitmap(true);
        }

        /// <summary>
        /// Defines the small and large icons used for this tool group as it appears in the Vision
        /// Tools pane and Tools menu when displayed as a group collapsed.
        /// </summary>
        public override Bitmap GetGroupBitmap(bool large)
        {
            if (!large)
                return IconResources.ezbv_PAtools_16;
            return base.GetGroupBitmap(true);
        }

        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            // The backup wraps the presence snippet path, the same one AddTool defines its region
            // from.
            return new EasyBuilderToolBackup(EZSystem, tool, SnippetFile);
        }
        #endregion
    }

    /// <summary>
    /// Single-pattern locate tool. It shares its instructions and default name with the
    /// multi-pattern class but has its own snippet, GUID, snippet index and icons.
    /// </summary>
    public class PatMaxRedLineSinglePatternLocation : PatMaxRedLineToolMgr, IEasyBuilderToolMgrConvert
    {
        public override bool IsLocateTool { get { return true; } }
        public override bool IsInspectTool { get { return false; } }

        public override bool IsSupported
        {
            get
            {
                return AreAnyGuidsEnabled(Guids) &&
                    FunctionExists("FindPatMaxRedLine") &&
                    SnippetFileExists(SnippetFile);
            }
        }

        public override bool IsSupportedFamily(EasyBuilderFamily family)
        {
            if (family == EasyBuilderFamily.Is)
                return false;
            if (family == EasyBuilderFamily.Isx)
                return false;
            return true;
        }

        public override string Description
        {
            get
            {
                return EZBuilderView.PatMaxRedLinePatternDescription;
            }
        }

        public override string Instructions
        {
            get
            {
                return EZBuilderView.PatMaxRedLinePatternLocationModelRegionInstructions;
            }
        }

        public override string Name
        {
            get
            {
                // Uses the same display name resource as the presence tool; the two differ in the
                // group prefix of BrowseName.
                return EZBuilderView.PatMaxRedLinePattern;
            }
        }

        public override string BrowseName
        {
            get
            {
                return "Location Tools|PatMax RedLine Pattern";
            }
        }

        /// <summary>
        /// SortId 800, compared with 950 for the multi-pattern locate tool in the same group.
        /// </summary>
        public override int SortId { get { return 800; } }

        public override void AddTool()
        {
            var defaultName = EZSystem.EnglishOnlyTags ? "Pattern" : EZBuilderView.PatternLocationDefaultName;
            // Defines the region from the single-pattern snippet, so IsSupported's file check and
            // this insert always refer to the same file.
            this.DefineRegion(this.SnippetFile, defaultName);
        }

        string SnippetFile { get { return @"EasyBuilder\PatMaxRedLineSinglePatternLocation5_1.cxd"; } }

        protected override IEnumerable<Guid> Guids { get { yield return EzToolGuids.Location.RedLinePattern; } }

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get
            {
                return EasyBuilderSnippetMgrIndex.PatMaxRedLineSinglePatternLocation;
            }
        }

        /// <summary>
        /// Defines the location toolset group within the Vision Tools pane.
        /// </summary>
        public override string[] Groups
        {
            get
            {
                return new string[] { EZBuilderView.LocationTools };
            }
        }

        /// <summary>
        /// Defines the small and large icons used for this tool within the Vision
        /// Tools pane and the Tools menu.
        /// </summary>
        public override Bitmap GetBitmap(bool large)
        {
            if (!large)
                return IconResources.ezbv_locsnglptrnMaxRedLine_16;
            return IconResources.ezbv_locsnglptrnMaxRedLine_32;
        }

        /// <summary>
        /// Defines the small and large icons used for this tool in the Vision
        /// Tools pane and the Tools menu when displayed as a group collapsed.
        /// </summary>
        public override Bitmap GetGroupBitmap(bool large)
        {
            if (!large)
                return IconResources.ezbv_locate_16;
            return base.GetGroupBitmap(true);
        }

        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            // As in the other two classes, the backup is built from EZSystem, the tool and this
            // class's fixed snippet path.
            return new EasyBuilderToolBackup(EZSystem, tool, SnippetFile);
        }
    }
}
