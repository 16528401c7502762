#pragma warning disable 1591
#pragma warning disable 0419

namespace Cognex.InSight.EZBuilderView.Tools
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    using Cognex.InSight.Controls.Display;
    using Cognex.InSight.Controls.Display.EZBuilder;
    using Cognex.InSight.ExplorerPlugin;
    using Cognex.InSight.Graphic;
    using Cognex.InSight.Sensor;

    using EZBuilderViewResources = Cognex.InSight.EZBuilderView.Resources.EZBuilderView;
    using System.Drawing;
    using System.Diagnostics.CodeAnalysis;
    using Cognex.Explorer;
    using Cognex.InSight.Internal;

    /// <summary>
    /// Implements a dialog that allows the user to draw a mask graphic and a measurement path
    /// graphic. Creates the graphic InspectEdgeWidth tool and configures the two graphics in the
    /// tool.
    /// </summary>
    [Localizable(false)]
    public class InspectEdgeWidth : InspectEdgeToolMgr, IEasyBuilderToolMgrConvert
    {
        #region Private

        /// <summary>
        /// The EasyBuilder snippet file.
        /// </summary>
        private static readonly string SnippetFile = "EasyBuilder\\InspectEdgeWidth.cxd";

        /// <summary>
        /// Easy builder add graphic for the mask region.
        /// </summary>
        private readonly EasyAddMaskedRegion mEasyAddRegion;

        /// <summary>
        /// Easy builder add graphic for the polyline path.
        /// </summary>
        private readonly EasyAddPolylinePath mEasyAddPolylinePath;

        /// <summary>
        /// Instance of an EasyAddGraphicCollection object.
        /// </summary>
        private readonly EasyAddGraphicCollection mGraphicCollection;

        /// <summary>
        /// Easy builder region setup manager.
        /// </summary>
        private readonly RegionSetupManager mSetupManager;
        #endregion Private

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the InspectEdgeWidth class.
        /// </summary>
        public InspectEdgeWidth()
        {
            // Both graphics get this manager as owner; their order in SupportedGraphics sets the
            // list index written by InitToolHandler.
            this.mEasyAddRegion = new EasyAddMaskedRegion(this);
            this.mEasyAddPolylinePath = new EasyAddPolylinePath(this);

            this.mGraphicCollection = new EasyAddGraphicCollection();
            this.mGraphicCollection.SupportedGraphics = new EasyAddGraphic[] 
            {
                this.mEasyAddRegion,
                this.mEasyAddPolylinePath
            };

            this.mSetupManager = new RegionSetupManager();
            this.mSetupManager.AddRegion(this.mGraphicCollection);
            // The image constraint is added after the region so the setup limits drawing to the
            // source image.
            this.mSetupManager.AddConstraint(new ImageContraint());
        }

        #endregion Constructor

        #region Public

        /// <summary>
        /// Gets the setup options.
        /// </summary>
        public override IEasyBuilderToolSetupOption[] SetupOptions
        {
            get
            {
                return this.mSetupManager.SetupOptions;
            }
        }

        /// <summary>
        /// Gets a value indicating whether Defect Detection tools are supported by the connected
        /// system.
        /// </summary>
        public override bool IsSupported
        {
            get
            {
                return this.AreAnyGuidsEnabled(this.Guids) 
                    && InspectEdgeToolsSupported
                    && this.SnippetFileExists(SnippetFile);
            }
        }

        /// <summary>
        /// Determines whether the specified family is supported.
        /// </summary>
        /// <param name="family">
        /// The family to check for support.
        /// </param>
        /// <returns>
        /// True if the family is supported; otherwise false.
        /// </returns>
        public override bool IsSupportedFamily(EasyBuilderFamily family)
        {
            // Same family exclusions as the single edge tool.
            return family != EasyBuilderFamily.In7005 && family != EasyBuilderFamily.In5600;
        }

        #endregion Public

        #region Protected

        /// <summary>
        /// Gets the sort order of this Easy Builder Tool.
        /// </summary>
        public override int SortId
        {
          // Sorts after the single edge tool at 20000.
          get { return 20300; }
        }
        #endregion Protected

        #region Public properties

        /// <summary>
        /// Gets the EasyBuilder tool guids.
        /// </summary>
        protected override IEnumerable<Guid> Guids
        {
            get
            {
                yield return EzToolGuids.DefectDetection.EdgeWidth;
            }
        }

        /// <summary>
        /// Gets the Snippet Index value.
        /// </summary>
        protected override EasyBuilderSnippetMgrIndex Index
        {
            get
            {
                return EasyBuilderSnippetMgrIndex.InspectEdgeWidth;
            }
        }

        /// <summary>
        /// Gets a localized string containing the description of the tool.
        /// </summary>
        public override string Description
        {
            get { return EZBuilderViewResources.InspectEdgeWidthDescription; }
        }

        /// <summary>
        /// Gets the setup instructions for the tool. 
        /// </summary>
        public override string Instructions
        {
            get { return EZBuilderViewResources.InspectEdgeWidthInstructions; }
        }

        /// <summary>
        /// Gets a localized string containing the name of the tool.
        /// </summary>
        public override string Name
        {
            get { return EZBuilderViewResources.InspectEdgeWidthName; }
        }

        /// <summary>
        /// Gets a localized string containing the names of the easy builder tool groups representing this tool in the EasyBuilder Browser.
        /// </summary>
        public override string BrowseName
        {
            get { return "Defect Detection Tools|Edge Width"; }
        }

        /// <summary>
        /// Gets an array of localized strings which allow a tool to be assigned to multiple categories.
        /// </summary>
        public override string[] Groups
        {
            get { return new string[] { EZBuilderViewResources.DefectDetectionCategory }; }
        }

        /// <summary>
        /// Gets a bitmap for the easy builder tool, in either large or small size
        /// </summary>
        /// <param name="large">True for a large option, false for a small option.</param>
        /// <returns>Returns a bitmap for the easy builder tool, in either large or small size.</returns>
        [ExcludeFromCodeCoverage]
        public override Bitmap GetBitmap(bool large)
        {
            return large ? IconResources.ezbv_edgewidth_32 : IconResources.ezbv_edgewidth_16;        
        }

        /// <summary>
        /// Gets a bitmap for the easy builder tool category, in either large or small size
        /// </summary>
        /// <param name="large">True for a large option, false for a small option.</param>
        /// <returns>Returns a bitmap for the easy builder tool, in either large or small size.</returns>
        [ExcludeFromCodeCoverage]
        public override Bitmap GetGroupBitmap(bool large)
        {
            return large ? IconResources.ezbv_defecttools_32 : IconResources.ezbv_defecttools_16;
        }

        /// <summary>
        /// Creates and configures the Inspect Edge Width tool.
        /// </summary>
        public override void AddTool()
        {
            // Tool creation is deferred until the user accepts or cancels the drawing, when
            // SetupCompleted runs.
            this.mSetupManager.BeginEditGraphics(this.EZSystem.Display, this.SetupCompleted);
        }

        /// <summary>
        /// Setup complete.
        /// </summary>
        /// <param name="sender">Arg1.</param>
        /// <param name="args">The event args.</param>
        private void SetupCompleted(object sender, SolmetorEditEventArgs args)
        {
            try
            {
                // A cancelled edit adds no tool but still reaches the finally block.
                if (!args.Accept)
                {
                    return;
                }

                // The drawn graphics are cloned because the collection is reset in the finally
                // block, which would otherwise affect the graphics handed to the undo action.
                SolmetorGraphic[] graphics =
                {
                    this.mEasyAddRegion.Graphic.InSightGraphic.Clone(),
                    this.mEasyAddPolylinePath.Graphic.InSightGraphic.Clone()
                };

                // English-only tag mode uses a fixed base name; otherwise the localized name is
                // used.
                string baseName = this.EZSystem.EnglishOnlyTags ? @"EdgeWidth" : EZBuilderViewResources.InspectEdgeWidthBaseName;

                // The tool is added through an undo action, so undo removes it; InitToolHandler
                // runs once the tool exists.
                this.EZSystem.AddUndo(new UndoToolAdd(this.EZSystem, SnippetFile, baseName)
                {
                    SourceImageCellLocation = this.SourceImageCellLocation,
                    Graphics = graphics,
                    AddToolActions = new EasyBuilderAddToolActions(this.InitToolHandler)
                });
            }
            finally
            {
                // Must call to notify EasyBuilder we are done.
                this.FireEditComplete();

                // Resetting after every edit, accepted or not, clears the drawn graphics before
                // the next AddTool.
                this.mGraphicCollection.Reset();
            }
        }

        /// <summary>
        /// Handles when the source image is changed.
        /// </summary>
        protected override void OnSourceImageChanged()
        {
            base.OnSourceImageChanged();

            // Edit bounds follow the new source image so the graphics cannot be drawn outside it.
            this.mGraphicCollection.SetGraphicEditBounds(this.EditBounds);
        }

        /// <summary>
        /// Initialize the tool.
        /// </summary>
        /// <param name="system">The easy builder system.</param>
        /// <param name="tool">The easy builder tool.</param>
        private void InitToolHandler(EasyBuilderSystem system, EasyBuilderTool tool)
        {
            // Tools without a region-type selector cell skip this step.
            if (tool.RegionTypeSelectLocation.IsValid)
            {
                // The region-type list box is set to the graphic's position in SupportedGraphics;
                // when no graphic is selected, IndexOf yields -1.
                int index = Array.IndexOf(this.mGraphicCollection.SupportedGraphics, this.mGraphicCollection.SelectedGraphic);
                system.InSight.SetListBoxIndex(tool.RegionTypeSelectLocation, index);
            }
        }

        /// <summary>
        /// Returns a IEasyBuilderToolRestore based on tool passed in.
        /// </summary>
        /// <param name="tool">Easy builder toll</param>
        /// <returns>An IEasyBuilderToolRestore based on the passed in tool.</returns>
        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            return new EasyBuilderToolBackup(this.EZSystem, tool, SnippetFile);
        }

        #endregion Public
    }
}
