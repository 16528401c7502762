/*
 * Describes the geometric Transform tool in the image filter group, as an internal descriptor the
 * EasyBuilder tool manager can list, add and back up. IsSupported needs an enabled transform GUID,
 * an AreToolsSupported check given both the generic and EasyBuilder filter tool sets, and an
 * existing ImageTransform.cxd. IsSupportedFamily separately turns down two device families.
 * AddTool and CreateBackup read the same snippet constant.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;

using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.EZBuilderView.Tools
{
    /// <summary>Geometric transform tool</summary>
    internal class ImageTransform : MeasureRegion, IEasyBuilderToolMgrConvert
    {        
        private const string ImageTransformSnippetFile = "EasyBuilder\\ImageTransform.cxd";

        public override bool IsSupported
        {
            get
            {
                // && stops at the first false, so the tool-set and file checks run only when the
                // transform GUID is enabled.
                return AreAnyGuidsEnabled(Guids) &&
                    AreToolsSupported(SolmetorSupportedTools.Generic, SolmetorSupportedTools.EasyBuilderFilter) && 
                    SnippetFileExists(ImageTransformSnippetFile);
            }
        }

        public override bool IsSupportedFamily(EasyBuilderFamily family)
        {
            // Returns false only for IS5400 and IS5xxxi and accepts every other enum value,
            // including any added later.
            return family != EasyBuilderFamily.IS5400 && family != EasyBuilderFamily.IS5xxxi;
        }

        public override int SortId
        {
            get { return 18400; }
        }

        public override String Name
        {
            get { return Resources.EZBuilderView.ImageTransform; }
        }

        public override String BrowseName
        {
            get { return @"Image Filter Tools|Transform"; }
        }

        public override String Instructions
        {
            get { return Resources.EZBuilderView.ImageTransformInstructions; }
        }

        public override String Description
        {
            get { return Resources.EZBuilderView.ImageTransformDescription; }
        }

        public override bool SupportsImageInput
        {
            get { return true; }
        }

        public override void AddTool()
        {
            // The tag name is FBVariables.Names.Transform with EnglishOnlyTags set; otherwise it
            // is the localized ImageTransform string, which is also the tool's Name. Unlike the
            // filter tools, the edit flags leave out PerpendicularScaling, so only handle editing
            // and resizing are passed.
            DefineRegion(ImageTransformSnippetFile,
                EZSystem.EnglishOnlyTags ? FBVariables.Names.Transform : Resources.EZBuilderView.ImageTransform,
                new Size(100, 100), SolmetorEditFlags.EditHandles | SolmetorEditFlags.ChangeSize, false);
        }

        public override string[] Groups
        {
            get { return new string[] { Resources.EZBuilderView.ImageFilterTools }; }
        }

        protected override IEnumerable<Guid> Guids
        {
            get { yield return EzToolGuids.ImageFilter.Transform; }
        }

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.ImageTransform; }
        }

        public override Bitmap GetBitmap(bool large)
        {
            return large ? Cognex.Explorer.IconResources.ezbv_imgtrnsfrm_32 : Cognex.Explorer.IconResources.ezbv_imgtrnsfrm_16;
        }

        public override Bitmap GetGroupBitmap(bool large)
        {
            return large ? base.GetGroupBitmap(true) : Cognex.Explorer.IconResources.ezbv_imgfltr_16;
        }

        /// <summary>
        /// Backs up from ImageTransform.cxd, the constant that AddTool and IsSupported also use.
        /// </summary>
        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            return new EasyBuilderToolBackup(EZSystem, tool, ImageTransformSnippetFile);
        }

    }
}
