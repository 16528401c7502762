/*
 * Registers an EasyBuilder color-classifier tool that is offered only on color sensors older than
 * version 4.4.0 and outside the InSightD and InSightL families. AddTool starts an interactive
 * display edit with two default regions, a Sample region and an Identify region.
 * TrainFeatureCompleted then receives the accepted regions and orders them into a two-slot
 * graphics array, Sample first. It records an undo action that inserts the snippet file with those
 * graphics and the source image cell. The same snippet file drives the support check and the
 * backup used for conversion.
 */
using Cognex.Explorer;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Cognex.InSight.EZBuilderView.Tools
{
    #region Interim Tool Backwards Compatibility
    /// <summary>
    /// ColorClassifier easy build tool defintion
    /// </summary>
    public class ColorClassifier : EasyBuilderToolMgr, IEasyBuilderToolMgrConvert
    {
        #region Attributes

        /// <summary>
        /// Snippet inserted by the undo action, checked for existence in IsSupported, and passed to
        /// CreateBackup, so all three always refer to the same file.
        /// </summary>
        private static readonly string ColorClassifierSnippetFile = @"EasyBuilder\ColorClassifier.cxd";

        #endregion

        #region Overrides

        /// <summary>
        /// See <see cref="EasyBuilderSnippetMgr.Groups"/>.
        /// </summary>
        public override string[] Groups
        {
            get { return new string[] { EZBuilderView.Resources.EZBuilderView.IdentificationTools }; }
        }

        /// <summary>
        /// <see cref="EasyBuilderToolMgr.SortId"/>.
        /// </summary>
        public override int SortId
        {
            get { return 9400; }
        }

        /// <summary>
        /// <see cref="EasyBuilderSnippetMgr.Guids"/>.
        /// </summary>
        protected override IEnumerable<Guid> Guids
        {
            get
            {
                yield return EzToolGuids.Identification.Color.Classifier;
            }
        }

        /// <summary>
        /// <see cref="EazyBuilderToolMgr.Index"/>.
        /// </summary>
        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.ColorClassifier; }
        }

        /// <summary>
        /// See <see cref="EasyBuilderSnippetMgr.Version"/>.
        /// </summary>
        protected override int Version
        {
            get { return 4; }
        }

        /// <summary>
        /// See <see cref="EasyBuilderToolMgr.Description"/>.
        /// </summary>
        public override String Description
        {
            get { return EZBuilderView.Resources.EZBuilderView.ColorClassifierDescription; }
        }

        /// <summary>
        /// See <see cref="EasyBuilderToolMgr.Instructions"/>.
        /// </summary>
        public override string Instructions
        {
            get { return EZBuilderView.Resources.EZBuilderView.ColorClassifierInstructions; }
        }

        /// <summary>
        /// See <see cref="EasyBuilderToolMgr.Name"/>.
        /// </summary>
        public override String Name
        {
            get { return EZBuilderView.Resources.EZBuilderView.Color; }
        }

        /// <summary>
        /// See <see cref="EasyBuilderToolMgr.BrowseName"/>.
        /// </summary>
        public override string BrowseName
        {
            get { return "Identification Tools|Color"; }
        }

        /// <summary>
        /// See <see cref="EasyBuilderToolMgr.IsSupported"/>.
        /// </summary>
        public override bool IsSupported
        {
            get
            {
                // The checks short-circuit left to right, so EZSystem and EZSystem.InSight are
                // tested for null before Sensor is read; all five conditions must hold for the
                // tool to be supported.
                return AreAnyGuidsEnabled(Guids) && EZSystem != null && EZSystem.InSight != null
                    && EZSystem.InSight.Sensor.ProcessorConstants.IsColor && SnippetFileExists(ColorClassifierSnippetFile);
            }
        }

        public override bool IsSupportedFamily(EasyBuilderFamily family)
        {
            // Any family other than InSightD and InSightL returns true, so a new family value is
            // accepted by default.
            return family != EasyBuilderFamily.InSightD && family != EasyBuilderFamily.InSightL;
        }

        public override bool Visible
        {
            // Visible only when the sensor version compares lower than 4.4.0; for example 4.3.x
            // gives true and 4.4.0 or later gives false.
            get { return EZSystem.InSight.Sensor.Version.CompareTo(4, 4, 0) < 0; }
        }

        /// <summary>
        /// See <see cref="EasyBuilderToolMgr.AddTool"/>.
        /// </summary>
        public override void AddTool()
        {
            // If the sensor is not color or no result set exists, no edit starts, so
            // TrainFeatureCompleted and its FireEditComplete call never run for this AddTool call.
            if (EZSystem.InSight.Sensor.ProcessorConstants.IsColor)
            {
                SolmetorResultSet results = EZSystem.InSight.Results;
                if (results != null)
                {
                    // create a sample region
                    List<SolmetorEditableDisplayGraphic> graphics = new List<SolmetorEditableDisplayGraphic>();
                    // Default Sample region at image location (100, 100) with height and width 100
                    // and zero angle and curve; its label is what TrainFeatureCompleted later uses
                    // to place it in slot 0.
                    SolmetorGraphicRegion sampleGraphic = new SolmetorGraphicRegion(SolmetorCellLocation.Invalid,
                        new SolmetorImageLocation(100, 100), 100, 100, 0, 0,
                        EZBuilderView.Resources.EZBuilderView.Sample);
                    SolmetorDisplayableRegion sampleRegion = GetDisplayableRegion(sampleGraphic, (SolmetorEditFlags)15);
                    graphics.Add(sampleRegion);

                    // create an inspile region
                    SolmetorGraphicRegion identifyRegion1 = new SolmetorGraphicRegion(SolmetorCellLocation.Invalid, 
                        new SolmetorImageLocation(50, 50), 200, 200, 0, 0,
                        EZBuilderView.Resources.EZBuilderView.Identify);
                    // The Identify region uses location (50, 50) and size 200 by 200, larger than
                    // the Sample region; any label other than Sample sends a region to slot 1.
                    SolmetorDisplayableRegion identifyRegion2 = GetDisplayableRegion(identifyRegion1, (SolmetorEditFlags)15);
                    graphics.Add(identifyRegion2);

                    // start the edit
                    EZSystem.Display.EditInternalGraphics(graphics, sampleRegion, null, TrainFeatureCompleted);
                }
            }
        }

        /// <summary>
        /// Completed callback for SolmetorEditableDisplayGraphic edit procedure starting at EditInternalGraphics in the Add method
        /// </summary>
        /// <param name="sender">The display where the edit was made.</param>
        /// <param name="e">The <see cref="SolmetorEditEventArgs"/> whose <see cref="SolmetorEditEventArgs.Value"/> property
        /// is the SolmetorEditableDisplayGraphic[] value specified when the edit started.</param>
        private void TrainFeatureCompleted(object sender, SolmetorEditEventArgs e)
        {
            // Only an accepted edit produces an undo action; the chosen tool name is the fixed tag
            // ColorID when EnglishOnlyTags is set, otherwise the localized default name.
            if (e.Accept)
            {
                if (e.Value is ISolmetorEditableDisplayGraphic[])
                {

                    ISolmetorEditableDisplayGraphic[] graphics = e.Value as ISolmetorEditableDisplayGraphic[];   // should be 2
                    // Exactly two graphics are required; any other count leaves the program
                    // unchanged and only FireEditComplete runs.
                    if (graphics.Length == 2)
                    {
                        // get the defined graphics
                        SolmetorGraphic[] defGraphics = new SolmetorGraphic[graphics.Length];

                        // Graphics that are not SolmetorDisplayableRegion are skipped, and their
                        // slot in defGraphics stays null.
                        foreach (ISolmetorEditableDisplayGraphic g in graphics)
                        {
                            if (g is SolmetorDisplayableRegion)
                            {
                                SolmetorDisplayableRegion region = g as SolmetorDisplayableRegion;
                                // Copies the edited geometry into a fresh region with an invalid
                                // cell location and an empty label; Height is passed before Width,
                                // matching the argument order used when the defaults were created.
                                SolmetorGraphicRegion graph = new SolmetorGraphicRegion(SolmetorCellLocation.Invalid, region.Region.Location,
                                region.Region.Height, region.Region.Width, region.Region.Angle, region.Region.Curve, string.Empty);
                                // Slot order is fixed by label, not by array order. If both
                                // regions carry the same label, the second overwrites the first
                                // and the other slot stays null.
                                if (region.InSightGraphic.Label.Equals(EZBuilderView.Resources.EZBuilderView.Sample))
                                {
                                    defGraphics[0] = graph;
                                }
                                else
                                {
                                    defGraphics[1] = graph;
                                }

                            }
                        }

                        //set the tool name
                        string description = (EZSystem.EnglishOnlyTags) ? "ColorID" :
                                EZBuilderView.Resources.EZBuilderView.ColorClassDefaultName;

                        //add undo action
                        EZSystem.AddUndo(new UndoToolAdd(EZSystem, ColorClassifierSnippetFile, description)
                        {
                            SourceImageCellLocation = SourceImageCellLocation,
                            Graphics = defGraphics
                        });
                    }
                }
            }
            // Runs whether the edit was accepted, rejected or malformed, so listeners always learn
            // that the edit session ended.
            FireEditComplete();
        }
        #endregion

        #region Icon loading


        /// <summary>
        /// See <see cref="EasyBuilderToolMgr.GetBitmap"/>.
        /// </summary>
        public override System.Drawing.Bitmap GetBitmap(bool large)
        {
            // Large requests get the 32-pixel icon, otherwise the 16-pixel icon.
            return large ? IconResources.ezbv_IdClr_32 : IconResources.ezbv_IdClr_16;
        }

        /// <summary>
        /// See <see cref="EasyBuilderToolMgr.GetGroupBitmap"/>.
        /// </summary>        
        public override System.Drawing.Bitmap GetGroupBitmap(bool large)
        {
            // Only the small group icon is overridden; the large one comes from the base class.
            return large ? base.GetGroupBitmap(true) : IconResources.ezbv_Ident_16;
        }

        #endregion

        #region IEasyBuilderToolMgrConvert

        /// <summary>
        /// Creates a backup of the specified <see cref="EasyBuilderTool"/>. This backup may be
        /// used to revert the tool via <see cref="EasyBuilderToolMgr.RestoreBackup"/>.
        /// </summary>
        /// <param name="tool"><see cref="EasyBuilderTool"/>.</param>
        /// <returns><see cref="IEasyBuilderToolRestore"/>.</returns>
        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            // The backup records the same snippet file that AddTool inserts, so a restore reverts
            // to this tool's snippet.
            return new EasyBuilderToolBackup(this.EZSystem, tool, ColorClassifierSnippetFile);
        }

        #endregion

    }
    #endregion
}
