/*
 * Adds a color to grayscale image filter tool on top of MeasureRegion. AddTool starts the
 * placement of a 100 by 100 region with the ImageColorToGreyscaleFilter snippet and edge moving
 * allowed. IsSupported and IsSupportedFamily decide whether the tool is offered, and the remaining
 * members give the fixed name, icons, order and help text. CreateBackup ties backups to the same
 * snippet file that AddTool uses.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Cognex.Explorer;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.EZBuilderView.Tools
{
    public class ImageColorToGreyscaleFilter : MeasureRegion, IEasyBuilderToolMgrConvert
    {
        #region Private Member Variables (2)

        /// <summary>
        /// Snippet path shared by AddTool, IsSupported and CreateBackup.
        /// </summary>
        private static readonly string SnippetFile = @"EasyBuilder\ImageColorToGreyscaleFilter.cxd";

        #endregion

        #region Protected Properties (2)

        protected override IEnumerable<Guid> Guids
        {
            get
            {
                yield return EzToolGuids.ImageFilter.Color.ColorToGrayscale;
            }
        }

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get
            {
                return EasyBuilderSnippetMgrIndex.ImageColorToGreyscaleFilter;
            }
        }

        #endregion

        #region Public Override Methods (6)

        public override void AddTool()
        {
            // With EnglishOnlyTags set the default name is the fixed text "ColorFilter", the same
            // text the color extract filter uses; otherwise it is a resource string.
            DefineRegion(SnippetFile, EZSystem.EnglishOnlyTags ? "ColorFilter" : EZBuilderView.Resources.EZBuilderView.ImageColorToGreyDefaultName, new Size(100, 100), SolmetorEditFlags.AllowEdgeMove, false);
        }

        /// <summary>
        /// Both sizes return this tool's own icons; the base bitmap is never used here.
        /// </summary>
        public override System.Drawing.Bitmap GetBitmap(bool large)
        {
            if (!large)
                return IconResources.ezbv_clrtograyfltr_16;
            return IconResources.ezbv_clrtograyfltr_32; 
        }

        public override Bitmap GetGroupBitmap(bool large)
        {
            if (!large)
                return IconResources.ezbv_imgfltr_16;
            return base.GetGroupBitmap(large);
        }

        public override bool IsSupported
        {
            get
            {
                // Unlike the color extract filter, no device function is checked: the tool needs
                // only an enabled GUID, the Color and FixedFrameGrabber tools, and the snippet
                // file.
                return AreAnyGuidsEnabled(Guids) &&
                       AreToolsSupported(SolmetorSupportedTools.Color, SolmetorSupportedTools.FixedFrameGrabber) &&
                       SnippetFileExists(ImageColorToGreyscaleFilter.SnippetFile);
            }
        }

        /// <summary>
        /// Returns false for SolmetorInSight and SolmetorInSight7400 and true for every other
        /// family.
        /// </summary>
        public override bool IsSupportedFamily(EasyBuilderFamily family)
        {
            return family != EasyBuilderFamily.SolmetorInSight && family != EasyBuilderFamily.SolmetorInSight7400;
        }
        /// <summary>
        /// The backup uses the same snippet file that AddTool inserts.
        /// </summary>
        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            return new EasyBuilderToolBackup(EZSystem, tool, SnippetFile);
        }
        #endregion

        #region Public Override Properties (7)

        public override bool SupportsImageInput
        {
            // we are disabling the source image input because realtime previewing is not yet supported.
            get { return false; }
        }

        public override string Description
        {
            get
            {
                return EZBuilderView.Resources.EZBuilderView.ImageColorToGreyFilterDescription;
            }
        }

        public override string Name
        {
            get
            {
                return EZBuilderView.Resources.EZBuilderView.ColorToGreyFilter;
            }
        }

        /// <summary>
        /// 18200 places this tool just before the color extract filter at 18300.
        /// </summary>
        public override int SortId
        {
            get
            {
                return 18200;
            }
        }

        /// <summary>
        /// BrowseName is used to define where the tool is located in Guided Setup's list of tools.
        /// Categories or groupings have a / in the name like 'Inspection/Blob'.
        /// </summary>
        public override string BrowseName
        {
            get
            {
                return "Image Filter Tools|Color to Grayscale";
            }
        }

        public override string Instructions
        {
            get
            {
                return EZBuilderView.Resources.EZBuilderView.ImageColorToGreyFilterInstructions;
            }
        }

        public override string[] Groups
        {
            get
            {
                return new string[] { EZBuilderView.Resources.EZBuilderView.ImageFilterTools };
            }
        }

        #endregion
    }
}
