using Cognex.InSight.Controls.Display.BeadInspect.Views;
using Cognex.InSight.Controls.Display.Resources;
using System.Collections;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal class SolmetorBeadInspectPropertySheet : TabbedPropertyDialog
    {
        #region private const declarations

        private const string HelpPage = "Dialogs/BeadInspect.htm";

        #endregion private const declarations

        #region private member variables

        private readonly SolmetorBeadInspectDefectsAndStatsControl mDefectsAndStatsControl;

        private readonly SolmetorBeadInspectPropertySheetExpressionEditor mExpressionEditor;

        #endregion private member variables

        #region public constructor

        public SolmetorBeadInspectPropertySheet()
            : base()
        {
            // The editor gets the sheet's pending-update processing, so edits made from the defect
            // tab are applied through the sheet.
            mExpressionEditor = new SolmetorBeadInspectPropertySheetExpressionEditor(ProcessPendingUpdates);
            mDefectsAndStatsControl = new SolmetorBeadInspectDefectsAndStatsControl();
            mDefectsAndStatsControl.ZoomToDefectOnClick = true;
            mDefectsAndStatsControl.PropertySheetUpdateProcessor = this;

            // configure display state restore
            AutoHideDisplayGrid = true;
            AutoRestoreDisplayZoom = true;

            // configure the record playback tab
            AllowPlayback = true;
        }

        #endregion public constructor

        #region public properties

        /// <summary>
        /// Gets or sets the InSight
        /// </summary>
        protected override Cognex.InSight.SolmetorInSight InSight
        {
            get => base.InSight;
            set
            {
                base.InSight = value;
                // The editor must see the same sensor as the sheet; it is set here, on every
                // change, not only in the constructor.
                mExpressionEditor.InSight = value;
            }
        }

        #endregion public properties

        #region protected properties

        /// <summary>
        /// Gets the help topic of this dialog
        /// </summary>
        protected override string HelpTopic => HelpPage;

        #endregion protected properties

        #region protected methods

        /// <summary>
        /// Add the tabbed pages to the property sheet dialog
        /// </summary>
        protected override void AddPages()
        {
            // Call the parent
            base.AddPages();
            // The defect tab is added after the base pages, so it comes last.
            AddPage(mDefectsAndStatsControl, null, InSightDisplay.BeadInspect_PropertySheet_DefectTab);
        }

        /// <summary>
        /// called when the dialog is initialized
        /// </summary>
        /// <param name="currentCell"></param>
        /// <param name="expr"></param>
        /// <param name="inDialog"></param>
        /// <param name="sensorName"></param>
        /// <param name="options"></param>
        protected override void Initialize(SolmetorCellLocation currentCell, string expr, bool inDialog, string sensorName, Hashtable options)
        {
            // Call the parent
            base.Initialize(currentCell, expr, inDialog, sensorName, options);

            // Must run after base.Initialize, which is expected to set InSight and Display.
            mDefectsAndStatsControl.Initialize(InSight, Display, SolmetorCellLocation.PropertySheet, mExpressionEditor);
        }

        /// <summary>
        /// clear the stored display state on new image
        /// </summary>
        protected override void HandleNewImage(SolmetorImage image)
        {
            base.HandleNewImage(image);
            // A new image makes the selected defect's edges stale, so they are cleared and the
            // zoom is put back.
            mDefectsAndStatsControl.RestoreZoomAndClearSelectedDefectEdges();
        }

        protected override void OnSelectedPageChanged()
        {
            base.OnSelectedPageChanged();
            // Switching to another tab undoes the zoom to a defect and its edge markings.
            if (!IsSelectedPage(mDefectsAndStatsControl))
            {
                mDefectsAndStatsControl.RestoreZoomAndClearSelectedDefectEdges();
            }
        }

        #endregion protected methods
    }
}
