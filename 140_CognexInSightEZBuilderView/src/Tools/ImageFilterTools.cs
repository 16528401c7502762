/*
 * Defines the Image Filter Tools category and three tool descriptors (neighbor filter, point
 * filter and scene correction) that the EasyBuilder tool manager can list, check for support, add
 * to a job and back up. Each tool pairs one snippet file path with its own GUID, snippet-manager
 * index and version. IsSupported requires that path to exist and the matching function to be
 * reported by FunctionExists. AddTool defines an editable region from the same file, and
 * CreateBackup passes that file to a backup object so a placed tool can be restored. Display
 * strings come from localized resources, except BrowseName, which is a fixed pipe-separated
 * English path.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;

using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.EZBuilderView.Tools
{
    /// <summary>The image filter tools category</summary>
    public class ImageFilterToolsCategory : EasyBuilderToolCategory
    {
        /// <summary>
        /// The category holds no state, and both of its strings are looked up from resources on
        /// each read.
        /// </summary>
        public ImageFilterToolsCategory() { }

        /// <summary>
        /// Reads the same resource string that the filter tools below return from Groups, so the
        /// two stay equal under any UI language.
        /// </summary>
        public override string CategoryName
        {
            get { return Resources.EZBuilderView.ImageFilterTools; }
        }

        public override string Description
        {
            get { return Resources.EZBuilderView.ImageFilterToolsDescription; }
        }

    }

    /// <summary>Neighbor filter tool</summary>
    public class ImageNeighborFilter : MeasureRegion, IEasyBuilderToolMgrConvert
    {
        public ImageNeighborFilter() { }

        /// <summary>
        /// All four checks must pass, and &amp;&amp; stops at the first false. If no GUID from
        /// Guids is enabled, the support, function and snippet-file checks never run. For example,
        /// an enabled GUID with ImageNeighborFilter.cxd missing still yields false.
        /// </summary>
        public override bool IsSupported
        {
            get
            {
                return 
                    AreAnyGuidsEnabled(Guids) &&
                    AreToolsSupported(SolmetorSupportedTools.Generic) &&
                    FunctionExists(FBVariables.Names.NeighborFilter) &&
                    SnippetFileExists(ImageNeighborFilterSnippetFile);
            }
        }

        public override string Description
        {
            get { return Resources.EZBuilderView.ImageNeighborFilterDescription; }
        }

        public override string Name
        {
            get { return Resources.EZBuilderView.NeighborFilter; }
        }

        /// <summary>
        /// A fixed English string, not localized like Name, that '|' splits into the group text and
        /// this tool's text.
        /// </summary>
        public override string BrowseName
        {
            get { return @"Image Filter Tools|Neighbor"; }
        }

        /// <summary>
        /// The filter tools in these files use 18000 (Point), 18100 (Neighbor), 18150 (Scene
        /// Correction) and 18400 (Transform), so a new value should not repeat one of these.
        /// </summary>
        public override int SortId
        {
            get { return 18100; }
        }

        public override string Instructions
        {
            get { return Resources.EZBuilderView.ImageNeighborFilterInstructions; }
        }

        /// <summary>
        /// A new one-element array is built on every read, so a caller that changes the returned
        /// array does not affect later reads.
        /// </summary>
        public override string[] Groups
        {
            get { return new string[] { Resources.EZBuilderView.ImageFilterTools }; }
        }

        /// <summary>Add the Easy Builder filter tool to the Easy Builder job. The Easy Builder 
        /// filter tools apply image filters to the specified images.</summary>
        /// <remarks>The default region size is 100x100.</remarks>
        public override void AddTool()
        {
            // With EnglishOnlyTags set, the tag name is the fixed FBVariables filter name;
            // otherwise it is the localized default filter name. The OR-combined edit flags let
            // the region be resized, edited with handles and scaled perpendicularly.
            DefineRegion(ImageNeighborFilterSnippetFile,
                EZSystem.EnglishOnlyTags ? FBVariables.Names.Filter : Resources.EZBuilderView.DefaultFilterName,
                new Size(100, 100), SolmetorEditFlags.PerpendicularScaling | SolmetorEditFlags.EditHandles | SolmetorEditFlags.ChangeSize, false);
        }

        /// <summary>
        /// Hidden whenever FunctionExists("Filter") is true, even when the base class would show
        /// the tool. The check uses the literal name, not FBVariables.Names.Filter.
        /// </summary>
        public override bool Visible
        {
            get { return base.Visible && !FunctionExists("Filter"); }
        }

        /// <summary>
        /// Yields exactly one GUID, so AreAnyGuidsEnabled in IsSupported reduces to whether this
        /// one neighbor-filter GUID is enabled.
        /// </summary>
        protected override IEnumerable<Guid> Guids
        {
            get { yield return EzToolGuids.ImageFilter.Neighbor; }
        }

        /// <summary>
        /// IsSupported, AddTool and CreateBackup all read this one relative, backslash-separated
        /// path, so changing it moves all three together.
        /// </summary>
        private static readonly string ImageNeighborFilterSnippetFile = "EasyBuilder\\ImageNeighborFilter.cxd";

        /// <summary>
        /// Paired with the snippet file above, in the same way that each tool here pairs one index
        /// with one file.
        /// </summary>
        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.ImageNeighborFilter; }
        }

        /// <summary>
        /// Version number - Update when changing snippet file.
        /// UPDATE SETUP3 PACKAGES WHEN UPDATING THIS VALUE
        /// 1 - Initial version (3.0.4.0)
        /// 2 - Leading update for 3.2 (3.1.5.0)
        /// 3 - Leading update for 3.4 (3.3.7.0)
        /// 4 - Added Resource Visibility Code (3.8.0.12)
        /// </summary>
        protected override int Version
        {
            get { return 4; }
        }

        public override Bitmap GetBitmap(bool large)
        {
            return large ? Cognex.Explorer.IconResources.ezbv_neigfiltr_32 : Cognex.Explorer.IconResources.ezbv_neigfiltr_16;
        }

        /// <summary>
        /// Large requests defer to the base class with true. Small requests get the shared
        /// image-filter group icon that the point, scene-correction and transform tools also
        /// return.
        /// </summary>
        public override Bitmap GetGroupBitmap(bool large)
        {
            return large ? base.GetGroupBitmap(true) : Cognex.Explorer.IconResources.ezbv_imgfltr_16; 
        }

        /// <summary>
        /// Builds the backup from the current system, the given tool and the same snippet file
        /// AddTool used, so a restore reads the file the tool was created from.
        /// </summary>
        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            return new EasyBuilderToolBackup(EZSystem, tool, ImageNeighborFilterSnippetFile);
        }

    }

    /// <summary>Point filter tool</summary>
    public class ImagePointFilter : MeasureRegion, IEasyBuilderToolMgrConvert
    {
        public ImagePointFilter() { }

        /// <summary>
        /// The same short-circuit four-part check as the neighbor filter, keyed on the PointFilter
        /// function and ImagePointFilter.cxd.
        /// </summary>
        public override bool IsSupported
        {
            get
            {
                return
                    AreAnyGuidsEnabled(Guids) &&
                    AreToolsSupported(SolmetorSupportedTools.Generic) &&
                    FunctionExists(FBVariables.Names.PointFilter) &&
                    SnippetFileExists(ImagePointFilterSnippetFile);
            }
        }

        public override string Description
        {
            get { return Resources.EZBuilderView.ImagePointFilterDescription; }
        }

        public override string Name
        {
            get { return Resources.EZBuilderView.PointFilter; }
        }

        public override string BrowseName
        {
            get { return @"Image Filter Tools|Point"; }
        }

        public override int SortId
        {
            get { return 18000; }
        }

        public override string Instructions
        {
            get { return Resources.EZBuilderView.ImagePointFilterInstructions; }
        }

        /// <summary>
        /// Reports that this tool takes an image input. The point filter and scene correction
        /// override this to true; the neighbor filter does not override it.
        /// </summary>
        public override bool SupportsImageInput
        {
            get { return true; }
        }

        public override string[] Groups
        {
            get { return new string[] { Resources.EZBuilderView.ImageFilterTools }; }
        }

        /// <summary>Add the Easy Builder filter tool to the Easy Builder job. The Easy Builder 
        /// filter tools apply image filters to the specified images.</summary>
        /// <remarks>The default region size is 100x100.</remarks>
        public override void AddTool()
        {
            // The tag-name choice, region size and edit flags match the neighbor filter; only the
            // snippet file differs.
            DefineRegion(ImagePointFilterSnippetFile,
                EZSystem.EnglishOnlyTags ? FBVariables.Names.Filter : Resources.EZBuilderView.DefaultFilterName,
                new Size(100, 100), SolmetorEditFlags.PerpendicularScaling | SolmetorEditFlags.EditHandles | SolmetorEditFlags.ChangeSize, false);
        }

        public override bool Visible
        {
            get { return base.Visible && !FunctionExists("Filter"); }
        }

        protected override IEnumerable<Guid> Guids
        {
            get { yield return EzToolGuids.ImageFilter.Point; }
        }

        /// <summary>
        /// IsSupported, AddTool and CreateBackup all read this path for the point filter.
        /// </summary>
        private static readonly string ImagePointFilterSnippetFile = "EasyBuilder\\ImagePointFilter.cxd";

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.ImagePointFilter; }
        }

        /// <summary>
        /// Version number - Update when changing snippet file.
        /// UPDATE SETUP3 PACKAGES WHEN UPDATING THIS VALUE
        /// 1 - Initial version (3.0.4.0)
        /// 2 - Leading update for 3.2 (3.1.5.0)
        /// 3 - Leading update for 3.4 (3.3.7.0)
        /// 4 - Added Resource Visibility Code (3.8.0.12)
        /// </summary>
        protected override int Version
        {
            get { return 4; }
        }

        public override Bitmap GetBitmap(bool large)
        {
            return large ? Cognex.Explorer.IconResources.ezbv_ptfltr_32 : Cognex.Explorer.IconResources.ezbv_ptfltr_16;
        }

        public override Bitmap GetGroupBitmap(bool large)
        {
            return large ? base.GetGroupBitmap(true) : Cognex.Explorer.IconResources.ezbv_imgfltr_16; 
        }

        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            return new EasyBuilderToolBackup(EZSystem, tool, ImagePointFilterSnippetFile);
        }
    }

    /// <summary>Scene correction tool</summary>
    public class ImageSceneCorrection : MeasureRegion, IEasyBuilderToolMgrConvert
    {
        public ImageSceneCorrection() { }

        /// <summary>
        /// The same short-circuit check as the other filters, keyed on the SceneCorrection function
        /// and ImageSceneCorrection.cxd.
        /// </summary>
        public override bool IsSupported
        {
            get { return
                AreAnyGuidsEnabled(Guids) &&
                AreToolsSupported(SolmetorSupportedTools.Generic) &&
                FunctionExists(FBVariables.Names.SceneCorrection) &&
                SnippetFileExists(ImageSceneFilterSnippetFile);
            }
        }

        public override string Description
        {
            get { return Resources.EZBuilderView.ImageSceneCorrectionFilterDescription; }
        }

        public override string Name
        {
            get { return Resources.EZBuilderView.ImageSceneCorrectionFilterName; }
        }

        public override string BrowseName
        {
            get { return @"Image Filter Tools|Scene Correction"; }
        }

        public override int SortId
        {
            get { return 18150; }
        }

        public override string Instructions
        {
            get { return Resources.EZBuilderView.ImageSceneCorrectionFilterInstructions; }
        }

        protected override IEnumerable<Guid> Guids
        {
            get { yield return EzToolGuids.ImageFilter.SceneCorrection; }
        }
        
        /// <summary>
        /// Despite the field name, the path is ImageSceneCorrection.cxd. It is the one file that
        /// IsSupported, AddTool and CreateBackup use for this tool.
        /// </summary>
        private static readonly string ImageSceneFilterSnippetFile = "EasyBuilder\\ImageSceneCorrection.cxd";

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.ImageSceneCorrection; }
        }

        /// <summary>
        /// Version number - Update when changing snippet file.
        /// UPDATE SETUP3 PACKAGES WHEN UPDATING THIS VALUE
        /// 1 - Initial version (3.0.4.0)
        /// 2 - Leading update for 3.2 (3.1.5.0)
        /// 3 - Leading update for 3.4 (3.3.7.0)
        /// 4 - Added Resource Visibility Code (3.8.0.12)
        /// </summary>
        protected override int Version
        {
            get { return 4; }
        }

        public override bool SupportsImageInput
        {
            get { return true; }
        }
        
        /// <summary>Add the Easy Builder filter tool to the Easy Builder job. The Easy Builder 
        /// filter tools apply image filters to the specified images.</summary>
        /// <remarks>The default region size is 100x100.</remarks>
        public override void AddTool()
        {
            // With EnglishOnlyTags set this uses the literal "Filter", where the other two filters
            // use FBVariables.Names.Filter. The localized fallback is the same default filter
            // name.
            string name = EZSystem.EnglishOnlyTags ? "Filter" : Resources.EZBuilderView.DefaultFilterName;
            // Calls base.DefineRegion explicitly, with the same size and edit flags as the other
            // two filters.
            base.DefineRegion(ImageSceneFilterSnippetFile, name, new Size(100, 100), SolmetorEditFlags.PerpendicularScaling | SolmetorEditFlags.EditHandles | SolmetorEditFlags.ChangeSize, false);
        }

        public override bool Visible
        {
            get { return base.Visible && !FunctionExists("Filter"); }
        }

        public override Bitmap GetBitmap(bool large)
        {
            return large ? Cognex.Explorer.IconResources.ezbv_scenecorr_32 : Cognex.Explorer.IconResources.ezbv_scenecorr_16;
        }

        public override string[] Groups
        {
            get { return new string[] { Resources.EZBuilderView.ImageFilterTools }; }
        }

        public override Bitmap GetGroupBitmap(bool large)
        {
            return large ? base.GetGroupBitmap(true) : Cognex.Explorer.IconResources.ezbv_imgfltr_16; 
        }

        /// <summary>
        /// Restores from ImageSceneCorrection.cxd, the same file AddTool reads.
        /// </summary>
        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            return new EasyBuilderToolBackup(EZSystem, tool, ImageSceneFilterSnippetFile);
        }

    }
}
