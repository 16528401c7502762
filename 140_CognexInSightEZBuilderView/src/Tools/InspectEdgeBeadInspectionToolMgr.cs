/*
 * Builds a bead inspection tool from two graphics the user places on the display: a masked region
 * and a polyline path. The constructor gathers both into one graphic collection inside a region
 * setup manager, together with an image constraint. AddTool starts interactive editing, and the
 * manager calls SetupCompleted when editing ends. On accept, SetupCompleted records an undoable
 * add of the snippet with both graphics and with InitToolHandler as the add-tool action. Whether
 * or not the user accepts, it fires edit completion and resets the collection. The tool is offered
 * only when its GUID is enabled, the sensor supports edge tools and the snippet file exists.
 */
using System;
using System.Collections.Generic;

using System.Drawing;

using Cognex.Explorer;
using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;

namespace Cognex.InSight.EZBuilderView.Tools {

    public class InspectEdgeBeadInspectionToolMgr : InspectEdgeToolMgr, IEasyBuilderToolMgrConvert {

        /// <summary>
        /// Snippet path that IsSupported, the undo add and CreateBackup all use, so the tool is
        /// offered, created and backed up from the same file.
        /// </summary>
        private static readonly string SnippetFile = "EasyBuilder\\InspectEdgeBeadMatch.cxd";

        public InspectEdgeBeadInspectionToolMgr() {
            mEasyAddRegion = new EasyAddMaskedRegion(this);
            mEasyAddPolylinePath = new EasyAddPolylinePath(this);
            mGraphicCollection = new EasyAddGraphicCollection();
            // Array order matters: InitToolHandler uses a graphic's position in this array as the
            // list box index, so the masked region is 0 and the polyline path is 1.
            mGraphicCollection.SupportedGraphics = new EasyAddGraphic[] {
                mEasyAddRegion,
                mEasyAddPolylinePath
            };
            mSetupManager = new RegionSetupManager();
            mSetupManager.AddRegion(mGraphicCollection);
            mSetupManager.AddConstraint(new ImageContraint());
        }

        #region Implementation of IEasyBuilderToolMgr
        public override IEasyBuilderToolSetupOption[] SetupOptions { get { return mSetupManager.SetupOptions; } }

        public override bool IsSupported {
            // All three checks must pass; a missing snippet file hides the tool even on a capable
            // sensor.
            get { return (AreAnyGuidsEnabled(Guids) && InspectEdgeToolsSupported && SnippetFileExists(SnippetFile)); }
        }

        public override bool IsSupportedFamily(EasyBuilderFamily family) {
            // The tool is offered in every family except Edit and Process.
            return !(family == EasyBuilderFamily.Edit || family == EasyBuilderFamily.Process);
        }

        public override int SortId {
            get { return 20900; }
        }

        protected override IEnumerable<Guid> Guids {
            get { yield return EzToolGuids.DefectDetection.BeadFinder; }
        }

        protected override EasyBuilderSnippetMgrIndex Index {
            get { return EasyBuilderSnippetMgrIndex.InspectEdgeBeadInspectionToolMgr; }
        }

        public override string Description {
            get { return Resources.EZBuilderView.InspectEdgeBeadInspectionDescription; }
        }

        public override string Instructions {
            get { return Resources.EZBuilderView.InspectEdgeBeadInspectionInstructions; }
        }

        public override string Name {
            get { return Resources.EZBuilderView.InspectEdgeBeadInspectionName; }
        }

        public override string BrowseName {
            get { return "Defect Detection Tools|Bead Tracker"; }
        }

        public override string[] Groups {
            get { return new string[] { Resources.EZBuilderView.DefectDetectionCategory }; }
        }

        public override Bitmap GetBitmap(bool large) {
            return large ? IconResources.ezbv_beadinspect_32 : IconResources.ezbv_beadinspect_16;
        }

        public override Bitmap GetGroupBitmap(bool large) {
            return large ? IconResources.ezbv_defecttools_32 : IconResources.ezbv_defecttools_16;
        }

        public override void AddTool() {
            mSetupManager.BeginEditGraphics(EZSystem.Display, SetupCompleted);
        }

        /// <summary>
        /// Runs when the setup manager ends graphic editing; args.Accept is false when the user
        /// cancels, and nothing is recorded then.
        /// </summary>
        private void SetupCompleted(object sender, SolmetorEditEventArgs args) {
            try {
                if (!args.Accept) {
                    return;
                }

                // Automagically paint the domain.
                SolmetorGraphic[] graphics = new SolmetorGraphic[2];
                // Slot order matches SupportedGraphics: the region goes first and the path second.
                graphics[0] = mEasyAddRegion.Graphic.InSightGraphic.Clone();
                graphics[1] = mEasyAddPolylinePath.Graphic.InSightGraphic.Clone();

                // Record and add our changes.
                string tagBase = ((EZSystem.EnglishOnlyTags)
                                      ? "BeadInspect"
                                      : Resources.EZBuilderView.InspectEdgeBeadInspectionBaseName);

                EZSystem.AddUndo(new UndoToolAdd(EZSystem, SnippetFile, tagBase) {
                    SourceImageCellLocation = SourceImageCellLocation,
                    Graphics = graphics,
                    AddToolActions = new EasyBuilderAddToolActions(InitToolHandler)
                });
            } finally {
                // Runs on cancel and on exceptions too, so listeners always learn that editing
                // ended and the next AddTool starts from a reset collection.
                FireEditComplete();
                mGraphicCollection.Reset();
            }
        }

        protected override void OnSourceImageChanged() {
            base.OnSourceImageChanged();
            // Keeps the collection's edit bounds equal to the new image's bounds, so placed
            // graphics stay within the current image.
            mGraphicCollection.SetGraphicEditBounds(EditBounds);
        }

        private void InitToolHandler(EasyBuilderSystem system, EasyBuilderTool tool) {
            if (tool.RegionTypeSelectLocation.IsValid) {
                // Array.IndexOf returns -1 when the selected graphic is not one of the two
                // supported graphics, and that -1 is what gets written to the list box cell.
                int selectIndex = Array.IndexOf(mGraphicCollection.SupportedGraphics, mGraphicCollection.SelectedGraphic);
                system.InSight.SetListBoxIndex(tool.RegionTypeSelectLocation, selectIndex);
            }
        }
        #endregion

        #region Implementation of IEasyBuilderToolMgrConvert
        /// <summary>
        /// The backup refers to the same snippet file that created the tool.
        /// </summary>
        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool) {
            return new EasyBuilderToolBackup(EZSystem, tool, SnippetFile);
        }
        #endregion
        private readonly EasyAddMaskedRegion mEasyAddRegion;
        private readonly EasyAddPolylinePath mEasyAddPolylinePath;
        private readonly EasyAddGraphicCollection mGraphicCollection;
        private readonly RegionSetupManager mSetupManager;
    }
}
