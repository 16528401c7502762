/*
 * Adds a bead tool whose setup needs two user-drawn graphics: a masked region and a polyline path.
 * The constructor puts both graphics into one collection. It gives that collection, with an image
 * constraint, to a RegionSetupManager, and SetupOptions exposes the manager's options. AddTool
 * starts editing on the display. SetupCompleted turns the accepted graphics into an undoable tool
 * add, and InitToolHandler then sets the tool's region-type list box from the selected graphic.
 * The same graphic objects serve every add, so the collection is reset after each edit session.
 */
using System;
using System.Collections.Generic;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using System.Drawing;
using Cognex.Explorer;

namespace Cognex.InSight.EZBuilderView.Tools
{
    public class InspectEdgeBeadTrackerToolMgr : InspectEdgeToolMgr, IEasyBuilderToolMgrConvert
    {
        /// <summary>
        /// One relative snippet path is used in three places: the existence check in IsSupported,
        /// the UndoToolAdd built in SetupCompleted, and CreateBackup.
        /// </summary>
        private static readonly string SnippetFile = @"EasyBuilder\InspectEdgeBeadWidth.cxd";

        /// <summary>
        /// The editable graphics and the manager are created once per tool manager and reused
        /// across AddTool calls, which is why SetupCompleted resets the collection.
        /// </summary>
        private readonly EasyAddMaskedRegion mEasyAddRegion;
        private readonly EasyAddPolylinePath mEasyAddPolylinePath;
        private readonly EasyAddGraphicCollection mGraphicCollection;
        private readonly RegionSetupManager mSetupManager;

        public InspectEdgeBeadTrackerToolMgr()
        {
            mEasyAddRegion = new EasyAddMaskedRegion(this);
            mEasyAddPolylinePath = new EasyAddPolylinePath(this);

            // The order of SupportedGraphics matters because InitToolHandler turns the selected
            // graphic's position here into a list box index, so the masked region is 0 and the
            // polyline path is 1.
            mGraphicCollection = new EasyAddGraphicCollection
                                     {
                                         SupportedGraphics = new EasyAddGraphic[] { mEasyAddRegion, mEasyAddPolylinePath }
                                     };

            mSetupManager = new RegionSetupManager();
            // The whole collection is registered as one region, so the user edits both graphics in
            // the same setup session.
            mSetupManager.AddRegion(mGraphicCollection);
            mSetupManager.AddConstraint(new Cognex.InSight.Controls.Display.EZBuilder.ImageContraint());
        }

        public override IEasyBuilderToolSetupOption[] SetupOptions
        {
            get { return mSetupManager.SetupOptions; }
        }

        public override bool IsSupported
        {
            // All three checks must pass; since && short-circuits, the snippet file is looked for
            // only when the GUID is enabled and inspect-edge tools are supported.
            get { return AreAnyGuidsEnabled(Guids) && InspectEdgeToolsSupported && SnippetFileExists(SnippetFile); }
        }

        public override bool IsSupportedFamily(EasyBuilderFamily family)
        {
            // Every family is accepted except InSightOnly and In8800.
            return family != EasyBuilderFamily.InSightOnly && family != EasyBuilderFamily.In8800;
        }

        public override int SortId
        {
            // The sort keys of the inspect-edge tools are 20100 for edge pair, 20200 for min/max,
            // 20400 for circle fit and 20600 for line fit, and this tool has the highest at 20800.
            get { return 20800; }
        }

        protected override IEnumerable<Guid> Guids
        {
            // Only one GUID is yielded, so AreAnyGuidsEnabled comes down to checking this one.
            get { yield return EzToolGuids.DefectDetection.BeadTracker; }
        }

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.InspectEdgeBeadTrackerToolMgr; }
        }

        public override string Description
        {
            get { return EZBuilderView.Resources.EZBuilderView.InspectEdgeBeadTrackerDescription; }
        }

        public override string Instructions
        {
            get { return EZBuilderView.Resources.EZBuilderView.InspectEdgeBeadTrackerInstructions; }
        }

        public override string Name
        {
            get { return EZBuilderView.Resources.EZBuilderView.InspectEdgeBeadTrackerName; }
        }

        public override string BrowseName
        {
            get { return "Defect Detection Tools|Bead Finder"; }
        }

        public override string[] Groups
        {
            get { return new[] { EZBuilderView.Resources.EZBuilderView.DefectDetectionCategory }; }
        }

        public override Bitmap GetBitmap(bool large)
        {
            if (!large)
            {
                return IconResources.ezbv_beadtrack_16;
            }
            return IconResources.ezbv_beadtrack_32;
        }

        public override Bitmap GetGroupBitmap(bool large)
        {
            if (!large)
            {
                return IconResources.ezbv_defecttools_16;
            }

            return IconResources.ezbv_defecttools_32;
        }


        public override void AddTool()
        {
            // No tool is created here; the outcome of the edit session reaches SetupCompleted.
            mSetupManager.BeginEditGraphics(EZSystem.Display, SetupCompleted);
        }

        private void SetupCompleted(object sender, SolmetorEditEventArgs args)
        {
            // The finally block runs on cancel, on success and on exceptions, so FireEditComplete
            // is raised and the shared collection is reset in each case.
            try
            {
                if (!args.Accept)
                    return;

                // Both clones are taken before the finally block calls Reset on the collection.
                var region = mEasyAddRegion.Graphic.InSightGraphic.Clone();
                var polyline = mEasyAddPolylinePath.Graphic.InSightGraphic.Clone();

                // Region first, polyline second; this is the order the undo entry receives.
                SolmetorGraphic[] graphics = new SolmetorGraphic[] { region, polyline };

                var addUndo = new UndoToolAdd(
                    EZSystem,
                    SnippetFile,
                    EZSystem.EnglishOnlyTags ? "BeadTrack" : EZBuilderView.Resources.EZBuilderView.InspectEdgeBeadTrackerBaseName
                )
                {
                    SourceImageCellLocation = SourceImageCellLocation,
                    Graphics = graphics,
                    AddToolActions = new EasyBuilderAddToolActions(InitToolHandler),
                };
                EZSystem.AddUndo(addUndo);
            }
            finally
            {
                FireEditComplete();
                mGraphicCollection.Reset();
            }
        }

        protected override void OnSourceImageChanged()
        {
            base.OnSourceImageChanged();
            // This runs after the base handler, so the EditBounds value passed to the collection
            // is the one current after the source image change.
            mGraphicCollection.SetGraphicEditBounds(EditBounds);
        }

        private void InitToolHandler(EasyBuilderSystem system, EasyBuilderTool tool)
        {
            var selectLocation = tool.RegionTypeSelectLocation;
            // If the tool has no valid select location, no list box is changed.
            if (selectLocation.IsValid)
            {
                // Since this uses multiple regions, determine the selected region and then
                // use that to set the combo box index
                var index = Array.IndexOf(mGraphicCollection.SupportedGraphics, mGraphicCollection.SelectedGraphic);
                // For example, a selected polyline path gives index 1, while a selected graphic
                // found in neither slot gives -1 from Array.IndexOf, and that value is passed on
                // unchanged.
                system.InSight.SetListBoxIndex(selectLocation, index);
            }
        }

        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            // The backup uses the same snippet file as the add, so both refer to one definition.
            return new EasyBuilderToolBackup(EZSystem, tool, SnippetFile);
        }
    }
}
