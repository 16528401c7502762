/*
 * Adds a color extract image filter tool on top of MeasureRegion. AddTool starts the placement of
 * a 100 by 100 region with the ImageColorExtractFilter snippet and edge moving allowed. Around the
 * snippet insert, OnBeforeInsertSnippet can load the shared color resources and
 * OnAfterInsertSnippet then switches on every extract color group of the new tool. IsSupported and
 * IsSupportedFamily decide whether the tool is offered. GetEditControls gives an
 * ExtractColorControl for later editing, and CreateBackup ties backups to the same snippet file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Cognex.Explorer;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Behaviors;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.EZBuilderView.Tools
{
    public class ImageColorExtractFilter : MeasureRegion, IEasyBuilderToolMgrConvert
    {
        #region Private Member Variables (2)

        /// <summary>
        /// Single snippet path shared by AddTool, IsSupported and CreateBackup, so the file that is
        /// placed, checked and backed up is always the same one.
        /// </summary>
        private static readonly string SnippetFile = @"EasyBuilder\ImageColorExtractFilter.cxd";

        #endregion

        #region Protected Properties (2)

        /// <summary>
        /// Yields exactly one GUID; IsSupported hands this sequence to AreAnyGuidsEnabled.
        /// </summary>
        protected override IEnumerable<Guid> Guids
        {
            get
            {
                yield return EzToolGuids.ImageFilter.Color.ColorToBinary;
            }
        }

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get
            {
                return EasyBuilderSnippetMgrIndex.ImageColorExtractFilter;
            }
        }

        #endregion

        #region Protected Override Methods (2)

        /// <summary>
        /// Runs once the snippet is inserted, so the tool passed in already exists when all of its
        /// extract color groups are enabled.
        /// </summary>
        protected override void OnAfterInsertSnippet(EasyBuilderSystem system, EasyBuilderTool tool)
        {
            tool.EnableAllExtractColorGroups(system);
        }

        /// <summary>
        /// The base preparation runs first; shared color resources are loaded only when
        /// UseSharedColorLibrary returns true for this manager, otherwise nothing extra happens.
        /// </summary>
        protected override void OnBeforeInsertSnippet(EasyBuilderSystem system)
        {
            base.OnBeforeInsertSnippet(system);
            if (system.UseSharedColorLibrary(this))
                system.LoadSharedColorResources();
        }

        #endregion

        #region Public Properties (7)

        public override bool SupportsImageInput
        {
            // we are disabling the source image input because realtime previewing is not yet supported.
            get { return false; }
        }

        /// <summary>
        /// Each call builds a new list holding one ExtractColorControl, initialized with EZSystem
        /// and the given tool before it is returned.
        /// </summary>
        public override System.Collections.Generic.List<Control> GetEditControls(EasyBuilderTool tool)
        {
            List<Control> controls = new List<Control>();
            var ctrl = new ExtractColorControl();
            ctrl.Initialize(EZSystem, tool);
            controls.Add(ctrl);
            return controls;
        }

        public override string Description
        {
            get
            {
            	return EZBuilderView.Resources.EZBuilderView.ImageColorExtractFilterDescription;
            }
        }

        public override string Name
        {
            get
            {
                return EZBuilderView.Resources.EZBuilderView.ColorExtractFilter;
            }
        }

        /// <summary>
        /// 18300 places this tool after the color to grayscale filter, which returns 18200.
        /// </summary>
        public override int SortId
        {
            get
            {
                return 18300;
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
                return "Image Filter Tools|Color to Binary";
            }
        }

        public override string Instructions
        {
            get
            {
                return EZBuilderView.Resources.EZBuilderView.ImageColorExtractFilterInstructions;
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

        #region Constructors (1)

        public ImageColorExtractFilter()
            : base()
        {
        }

        #endregion

        #region Public Override Methods (7)

        public override void AddTool()
        {
            // With EnglishOnlyTags set the default tool name is the fixed text "ColorFilter";
            // otherwise it comes from the resource strings. Only edge moving is allowed as an
            // edit.
            DefineRegion(SnippetFile, EZSystem.EnglishOnlyTags ? "ColorFilter" : EZBuilderView.Resources.EZBuilderView.ImageColorExtractDefaultName, new Size(100, 100), SolmetorEditFlags.AllowEdgeMove, false);
        }

        public override bool IsSupported
        {
            get
            {
                // All four checks must hold. The && chain stops at the first false one, so the
                // function and snippet file lookups run only when the GUID and the Color and
                // FixedFrameGrabber tool checks pass.
                return AreAnyGuidsEnabled(Guids) &&
                       AreToolsSupported(SolmetorSupportedTools.Color, SolmetorSupportedTools.FixedFrameGrabber) &&
                       FunctionExists("SetExtClrColorModelState") &&
                       SnippetFileExists(ImageColorExtractFilter.SnippetFile);
            }
        }

        /// <summary>
        /// Only the 16 pixel icon is specific to this tool; a large request falls back to the base
        /// bitmap.
        /// </summary>
        public override System.Drawing.Bitmap GetBitmap(bool large)
        {
            if (!large)
                return IconResources.ezbv_clrextractfltr_16;
            return base.GetBitmap(large);
        }

        public override Bitmap GetGroupBitmap(bool large)
        {
            if (!large)
                return IconResources.ezbv_imgfltr_16;
            return base.GetGroupBitmap(large);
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
        /// The backup is built with the same snippet file that AddTool inserts.
        /// </summary>
        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            return new EasyBuilderToolBackup(EZSystem, tool, SnippetFile);
        }
        #endregion
    }
}
