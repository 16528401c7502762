namespace Cognex.InSight.EZBuilderView.Tools
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    using Cognex.Explorer;
    using Cognex.InSight;
    using Cognex.InSight.Controls.Display;
    using Cognex.InSight.Controls.Display.EZBuilder;
    using Cognex.InSight.Controls.Display.Internal;
    using Cognex.InSight.EZBuilderView.Resources;
    using Cognex.InSight.Graphic;
    using Cognex.InSight.Internal;
    using Cognex.InSight.Sensor;

    /// <summary>
    /// Class to manage the easy builder Product Identification Basic tool
    /// </summary>
    public class ProductIdentificationBasic : EasyBuilderToolMgr, IEasyBuilderToolMgrConvert
    {
        /// <summary>
        /// The search region being edited while the tool is added
        /// </summary>
        private SolmetorDisplayableRegion mSearchRegion;

        /// <summary>
        /// The model region being edited while the tool is added
        /// </summary>
        private SolmetorDisplayableRegion mModelRegion;

        /// <summary>
        /// Gets product ID Basic snippet file
        /// </summary>
        private string ProductIdentificationNoPmSnippetFile
        {
            get
            {
                // The suffix depends on which find-pattern types the system offers, so the chosen
                // snippet file can differ between systems; IsSupported, the add and the backup all
                // read the same name.
                return string.Format("EasyBuilder\\ProductIdentificationNoPM{0}.cxd", GetFindPatternsSnippetNameAddition(new[] { FindPatternTypes.FindPatterns2, FindPatternTypes.FindPatternsPlus }));
            }
        }

        /// <summary>
        /// Gets the SortId for this tool category.
        /// </summary>
        public override int SortId
        {
            get { return 9650; }
        }

        /// <summary>
        /// Gets a value indicating whether the EasyBuilderSnippetMgr is supported on the current system.
        /// </summary>
        public override bool IsSupported
        {
            get
            {
                // The tool needs an enabled GUID and either the pattern find tool or
                // find-patterns-plus support; even then it is offered only when the matching
                // snippet file exists.
                if (this.AreAnyGuidsEnabled(this.Guids) &&
                    (this.AreToolsSupported(SolmetorSupportedTools.PatFind)
                    || this.SupportsFindPatternsPlus()))
                {
                    return this.SnippetFileExists(this.ProductIdentificationNoPmSnippetFile);
                }

                return false;
            }
        }

        /// <summary>
        /// Gets if this EZ Builder tool family is supported.
        /// </summary>
        /// <param name="family">The EZ Builder family InSight 54XX, InSight Micro, InSight LI etc</param>
        /// <returns>True if the family supports this EZ Builder tool and false if not</returns>
        public override bool IsSupportedFamily(EasyBuilderFamily family)
        {
            // Every family except InSight LI and InSight Micro is accepted, so a newly added
            // family is supported by default.
            return family != EasyBuilderFamily.InSightLI && family != EasyBuilderFamily.InSightMicro;
        }

        /// <summary>
        /// Gets a string describing how to use the tool, the parameters and running the tool.
        /// </summary>
        public override string Instructions
        {
            get { return Resources.EZBuilderView.ProductIdentificationBasicInstructions; }
        }

        /// <summary>
        /// Gets the string that describes the overall purpose of this tool.
        /// </summary>
        public override string Description
        {
            get { return Resources.EZBuilderView.ProductIdentificationBasicDescription; }
        }

        /// <summary>
        /// Gets the grouping for how tools are displayed in the easy builder toolbox.
        /// </summary>
        public override string[] Groups
        {
            get { return new string[] { Resources.EZBuilderView.IdentificationTools }; }
        }

        /// <summary>
        /// Gets the name of this easy builder tool.
        /// </summary>
        public override string Name
        {
            get { return Resources.EZBuilderView.Patterns; }
        }

        /// <summary>
        /// Gets the easy builder name that is used direclty on easy builder localization strings.
        /// </summary>
        public override string BrowseName
        {
            // This fixed English string serves as a lookup key for localization, so it stays
            // untranslated even when Name is localized.
            get { return "Identification Tools|Patterns (1-10)"; }
        }

        /// <summary>
        /// Gets the easy builder GUID for this tool.
        /// </summary>
        protected override IEnumerable<Guid> Guids { get { yield return EzToolGuids.Identification.Patterns; yield return EzToolGuids.Identification.PatternsPlus; } }

        /// <summary>
        /// Gets the part of the locale string where the tools are to be found (Identification Tools|Patterns (1-10)).
        /// </summary>
        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.ProductIdentificationBasic; }
        }

        /// <summary>
        /// Adds this easy builder tool to the vision system.
        /// </summary>
        public override void AddTool()
        {
            // With no results there is nothing to edit against, so the add quietly does nothing
            // and neither editing callback is wired.
            var result = this.EZSystem.InSight.Results;

            if (result != null)
            {
                var graphicsToEdit = new List<SolmetorEditableDisplayGraphic>();
                // The default model is a 100 by 100 region at (100,100), inside the 200 by 200
                // search region at (50,50), so it starts centered in the search area.
                var modelRegion = new SolmetorGraphicRegion(SolmetorCellLocation.Invalid, new SolmetorImageLocation(100, 100), 100, 100, 0, 0, Resources.EZBuilderView.Model);
                // Both regions are kept in fields so the change and source-image handlers can
                // adjust them while the user edits.
                this.mModelRegion = this.GetDisplayableRegion(modelRegion, SolmetorEditFlags.Position | SolmetorEditFlags.Size | SolmetorEditFlags.Rotation);
                graphicsToEdit.Add(this.mModelRegion);
                var searchRegion = new SolmetorGraphicRegion(SolmetorCellLocation.Invalid, new SolmetorImageLocation(50, 50), 200, 200, 0, 0, Resources.EZBuilderView.Search);
                this.mSearchRegion = this.GetDisplayableRegion(searchRegion, SolmetorEditFlags.Position | SolmetorEditFlags.Size | SolmetorEditFlags.Rotation);
                graphicsToEdit.Add(this.mSearchRegion);
                // The regions are brought into a consistent relation before editing starts, with
                // the search region passed as the one that moved.
                PatMaxPatternLocation.AdjustSearchAndModelRegions(this.mSearchRegion, this.mModelRegion, this.mSearchRegion);
                // The model region is passed as the graphic that starts selected;
                // TrainFeatureCompleted runs on both accept and cancel.
                this.EZSystem.Display.EditInternalGraphics(graphicsToEdit, this.mModelRegion, this.GraphicChanged, this.TrainFeatureCompleted);
            }
        }

        /// <summary>
        /// The graphic has changed so shrink it if need be to so it fits within the edit bounds.
        /// else leave it along if it currently fits.  Also shrink it if it doesn't fit
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">the event arguments for the vector change</param>
        private void GraphicChanged(object sender, SolmetorEditEventArgs e)
        {
            // Whichever region the user moved is passed along so the other one is adjusted to
            // match it; a value that is not a region arrives as null.
            PatMaxPatternLocation.AdjustSearchAndModelRegions(this.mSearchRegion, this.mModelRegion, e.Value as SolmetorDisplayableRegion);
        }

        /// <summary>
        /// Gets a value indicating whether this tool supports an image input or should be hidden from the user
        /// if no image input exists.  EasyBuilder tools that don't use an image input may live on the results
        /// page and these tools should be disabled if that induvidual tool doesn't live on the results page.
        /// The image source would be the results page of the device in that case.
        /// </summary>
        public override bool SupportsImageInput
        {
            get { return true; }
        }

        /// <summary>
        /// When the source image changes then update the edit bounds for the internal graphics
        /// </summary>
        protected override void OnSourceImageChanged()
        {
            base.OnSourceImageChanged();

            // The regions exist only while an add is in progress, so each is updated only when it
            // is present.
            if (this.mSearchRegion != null)
            {
                this.mSearchRegion.EditBounds = this.EditBounds;
            }

            if (this.mModelRegion != null)
            {
                this.mModelRegion.EditBounds = this.EditBounds;
            }

            // Adjusting needs both regions, so this waits until both are set, with the search
            // region treated as the one that changed.
            if (this.mSearchRegion != null && this.mModelRegion != null)
            {
                PatMaxPatternLocation.AdjustSearchAndModelRegions(this.mSearchRegion, this.mModelRegion, this.mSearchRegion);
            }
        }

        /// <summary>
        /// Called when the retraining has been accepted or cancelled on the wizard.
        /// Replace the model vector and search vector in the easy builder tool.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">the event arguments for the retrain complete</param>
        private void TrainFeatureCompleted(object sender, SolmetorEditEventArgs e)
        {
            // Cancelled edits and unexpected value types skip the add but still run the cleanup
            // below.
            if (e.Accept && e.Value is ISolmetorEditableDisplayGraphic[])
            {
                // Add or modify the easy builder tool
                var linegraphics = e.Value as ISolmetorEditableDisplayGraphic[];

                // We should have two regions
                if (linegraphics.Length == 2)
                {
                    // Index 0 holds the model and index 1 the search region, the order the snippet
                    // expects for Graphics.
                    SolmetorGraphic[] graphics = { null, null };

                    foreach (var graphic in linegraphics)
                    {
                        if (graphic is SolmetorDisplayableRegion)
                        {
                            var region = graphic as SolmetorDisplayableRegion;
                            // The label passes as an empty string; the region is told apart by the
                            // original label checked below.
                            var newGraphic = new SolmetorGraphicRegion(SolmetorCellLocation.Invalid, region.Region.Location, region.Region.Height, region.Region.Width, region.Region.Angle, region.Region.Curve, string.Empty);

                            // Anything not labelled as the model is taken to be the search region.
                            if (region.InSightGraphic.Label.Equals(Resources.EZBuilderView.Model))
                            {
                                graphics[0] = newGraphic;
                            }
                            else
                            {
                                graphics[1] = newGraphic;
                            }
                        }
                    }

                    // Systems set to English-only tags get a fixed tag name instead of the
                    // localized default.
                    var tagName = this.EZSystem.EnglishOnlyTags ? "ProductID" : Resources.EZBuilderView.ProductIDDefaultName;

                    // Now add the tool which does all the work and adding a tool is outside of that.
                    var addTool = new UndoToolAdd(this.EZSystem, this.ProductIdentificationNoPmSnippetFile, tagName)
                    {
                        SourceImageCellLocation = this.SourceImageCellLocation,
                        Graphics = graphics,
                    };

                    // The undo framework is what adds the tool.  Add our undo item our stack and it will invoke the rest
                    this.EZSystem.AddUndo(addTool);
                }
            }

            // Clearing the fields ends the edit session, so later source-image changes no longer
            // touch these regions.
            this.mSearchRegion = null;
            this.mModelRegion = null;

            // This runs for accepted and cancelled edits alike, so the editor always hears that
            // editing has ended.
            this.FireEditComplete();
        }

        /// <summary>
        /// Get the bitmap for this tool to be shown in the easy builder list of tools the user can add to the spreadsheet
        /// </summary>
        /// <param name="large">True to get the large image for the tool and false for the small image to get.</param>
        /// <returns>The image and empty string if large is true, else the rectangle is the image size and the string is the text for this image at 90 degress to the left of where the image would render.</returns>
        public override Bitmap GetBitmap(bool large)
        {
            // Only the small icon is specific to this tool; the large one comes from the base
            // class.
            if (!large)
            {
                return IconResources.ezbv_IdProd_16;
            }

            return base.GetBitmap(true);
        }

        /// <summary>
        /// Get the group bitmap which is the container that holds similar tasks such as identification and counting tool groups.
        /// </summary>
        /// <param name="large">True to get the large image for the tool and false for the small image to get.</param>
        /// <returns>The image.</returns>
        public override Bitmap GetGroupBitmap(bool large)
        {
            if (!large)
            {
                return IconResources.ezbv_Ident_16;
            }

            return base.GetGroupBitmap(true);
        }
        /// <summary>
        /// Creates a backup IEasyBuilderToolRestore class that can save out easy builder tools and restore them to the spreadsheet.
        /// When upgrading the product id tool this will come in handy.
        /// </summary>
        /// <param name="tool">the easy builder tool to save to return the backup class for</param>
        /// <returns>The easy builder backup for this tool type.</returns>
        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            // The backup is tied to the snippet file the current system resolves, so a restore
            // reinserts that variant.
            return new EasyBuilderToolBackup(this.EZSystem, tool, this.ProductIdentificationNoPmSnippetFile);
        }
    }
}
