/*
 * Shows a spreadsheet cell table as a grid, plus an optional designer view built from a UI
 * document, and serves as an edit service that opens nested screens: user dialogs, authorization
 * prompts, a wizard menu, sequence wizards and graphic editors. Each nested screen is built as its
 * own view, pushed onto _editViews and passed to BeginEdit, which forwards it to the edit service
 * of the container. The completion callback pops the view, disposes it, restores Standby and then
 * reports the result. Changes to Standby push a current-view choice to the job info through
 * SetCurrentView, and live-acquisition changes rebuild the sub-views through InitializeViews. If
 * no container edit service is found, BeginEdit reports TelvarenDialogResult.None at once, so the
 * completion code can run before BeginEdit returns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Drawing.Implementation;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.InSight.CellContent;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;

using SolmetorInSight = Cognex.InSight.SolmetorInSight;
using SolmetorCellRange = Cognex.InSight.SolmetorCellRange;
using SolmetorCellLocation = Cognex.InSight.SolmetorCellLocation;
using SolmetorAbstractWizardData = Cognex.InSight.Internal.SolmetorWizardData;
using SolmetorResultsCell = Cognex.InSight.Cell.SolmetorCell;
using SolmetorCellEditInt = Cognex.InSight.Cell.SolmetorCellEditInt;
using SolmetorCellEditFloat = Cognex.InSight.Cell.SolmetorCellEditFloat;
using SolmetorCellEditString = Cognex.InSight.Cell.SolmetorCellEditString;

using TelvarenUIDocument = Cognex.Telvaren.UserInterface.TelvarenUIDocument;
using TelvarenUIPropertyView = Cognex.Telvaren.UserInterface.TelvarenUIPropertyView;
using TelvarenTableRange = Cognex.Telvaren.Data.TelvarenTableRange;
using TelvarenPropertyView = Cognex.Telvaren.View.Implementation.TelvarenPropertyView;

using Cognex.InSight.Internal;
using Cognex.InSight;

using Res = Cognex.Telvaren.Properties.Resources;

namespace Cognex.Telvaren.InSight
{
    /// <summary>
    /// A TelvarenInSightSystemView is a view of TelvarenInSightSystem. It holds as its grid view the table of spreadsheet cells given to the
    /// constructor.
    /// </summary>
    internal class TelvarenInSightSystemView : TelvarenAggregateView, ITelvarenEditService
    {
        #region Fields

        /// <summary>
        /// System being viewed. Dispose(true) sets it to null, and after that InitializeViews and
        /// SetCurrentView return without doing anything.
        /// </summary>
        private TelvarenInSightSystem _inSight;
        /// <summary>
        /// Cells shown in the grid. The public constructor passes null, so such views never build a
        /// grid. Dispose(true) disposes it when it implements IDisposable.
        /// </summary>
        private readonly ITelvarenTable _cellTable;
        /// <summary>
        /// UI document the designer view is built from. Dialog views created by this class pass
        /// null, so they show only the title and the grid.
        /// </summary>
        private readonly ITelvarenUIDocument _viewDefinition;
        /// <summary>
        /// Replaced each time InitializeViews builds a grid. UpdateSubViewBounds compares the
        /// resized view against it to choose the grid layout branch.
        /// </summary>
        private TelvarenTableView _gridView;
        /// <summary>
        /// Reset to null on each rebuild and filled only if the view definition yields an
        /// ITelvarenView.
        /// </summary>
        private ITelvarenView _designerView;
        /// <summary>
        /// Non-null while the wizard menu is open. ShowWizardMenu then refreshes this menu instead
        /// of building a second one, and the menu's close callback sets it back to null.
        /// </summary>
        private TelvarenStackView _wizardMenuView;
        /// <summary>
        /// Container of the running sequence wizard. CloseSeqWizard cancels it, and the close
        /// callback disposes it and clears this field.
        /// </summary>
        private TelvarenStackView _wizardSeqView;
        /// <summary>
        /// Title bar built only for dialog tables (not standard custom views). UpdateDialogView
        /// writes the text of the dialog cell into it, and LastDialogTitle reads it back.
        /// </summary>
        private TelvarenTextView _dialogTitleView;
        /// <summary>
        /// Stack of open nested screens. The last entry is what EditView returns, and so what
        /// UpdateDialogView, Dispose and graphic CancelEdit act on. Each opener pushes before
        /// calling BeginEdit, and its callback removes the entry.
        /// </summary>
        private readonly List<TelvarenView> _editViews = new List<TelvarenView>();
        /// <summary>
        /// True for views made by the public constructor and false for dialog views. It decides
        /// whether a title bar is added, whether the grid may scroll, which layout branch
        /// UpdateSubViewBounds uses, and one branch of SetCurrentView.
        /// </summary>
        private readonly bool _tableIsStandardCustomView;
        /// <summary>
        /// Container edit service found by the most recent BeginEdit. CancelEdit forwards to it,
        /// and UpdateDialogView and ShowUserDialog test whether it can update its buttons while a
        /// screen is open.
        /// </summary>
        private ITelvarenEditService _containerEditService;

        /// <summary>
        /// Shared static brush. It colours the grid background and the sequence wizard container,
        /// and, darkened by one step, the background of the dialog title.
        /// </summary>
        private static readonly ITelvarenBrush GridBackBrush = TelvarenBrushes.LightGray;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Public entry point. It names the view after the document and passes no cell table with
        /// tableIsStandardCustomView true, so the result holds only the designer view built from
        /// viewDefinition.
        /// </summary>
        public TelvarenInSightSystemView(TelvarenInSightSystem inSight, ITelvarenUIDocument viewDefinition) :
            this(new TelvarenNamedItem(viewDefinition.Name, viewDefinition.Name),
            inSight, null, true, viewDefinition)
        { }

        /// <summary>
        /// Used directly for dialog views, which get a cell table, tableIsStandardCustomView false
        /// and no view definition, so they show a title bar and a scrollable grid.
        /// </summary>
        private TelvarenInSightSystemView(ITelvarenNamedItem name, TelvarenInSightSystem inSight, ITelvarenTable cellTable,
            bool tableIsStandardCustomView, ITelvarenUIDocument viewDefinition)
            : base(name)
        {
            _inSight = inSight;
            _cellTable = cellTable;
            _tableIsStandardCustomView = tableIsStandardCustomView;
            _viewDefinition = viewDefinition;
            BackBrush = TelvarenBrushes.Gray; // Background is never visible unless there is no grid.
            // The fields must be assigned before this call, because InitializeViews reads
            // _inSight, _cellTable, _tableIsStandardCustomView and _viewDefinition.
            InitializeViews();

            // Dispose(true) removes this subscription and clears _inSight.
            _inSight.LiveAcquisitionChanged += InSight_LiveAcquisitionChanged;
        }

        #endregion Constructors

        #region Dialog Wizard

        /// <summary>
        /// Get the buttons to use when showing a wizard dialog.
        /// </summary>
        /// <param name="wizardData"></param>
        /// <param name="currentIndex"></param>
        /// <returns></returns>
        private TelvarenDialogResult GetSequenceWizardButtons(SolmetorAbstractWizardData[] wizardData, int currentIndex, SolmetorInSight solmetorInSight)
        {
            // Begins with Cancel, adds Back unless the current dialog is the first, and adds
            // exactly one of Complete or Next depending on whether it is the last. For example,
            // the middle dialog of three gets Cancel|Back|Next, and the last gets
            // Cancel|Back|Complete. The cell collection is passed so the SolmetorWizardData
            // helpers can judge first and last against the current cells.
            TelvarenDialogResult buttons = TelvarenDialogResult.Cancel;

            if (!SolmetorWizardData.IsFirstDialog(wizardData, currentIndex, solmetorInSight.Results.Cells))
            {
                buttons |= TelvarenDialogResult.Back;
            }

            // Apparently we don't show The Next button on the end.
            if (SolmetorWizardData.IsLastDialog(wizardData, currentIndex, solmetorInSight.Results.Cells))
            {
                buttons |= TelvarenDialogResult.Complete;
            }

            if (!SolmetorWizardData.IsLastDialog(wizardData, currentIndex, solmetorInSight.Results.Cells))
            {
                buttons |= TelvarenDialogResult.Next;
            }

            return buttons;
        }

        /// <summary>
        /// Carries the dialogs of a sequence wizard and the position within them. ShowUserDialog
        /// stores it in the edit view's tag so UpdateDialogView can recompute the buttons later.
        /// </summary>
        internal class ViewSeqWizardData
        {
            public SolmetorAbstractWizardData[] DialogData;
            public int CurrentDialogIndex;
        }

        /// <summary>
        /// Show the user dialog on the edit service given by the system.
        /// </summary>
        /// <param name="wizard"></param>
        public void ShowUserDialog(SolmetorCellLocation dialogCellLocation, TelvarenTableRange dialogRange,
                                   IspFlag dialogFlags, string dialogTitle,
                                   string wizardTitle, ViewSeqWizardData seqWizardData,
                                   TelvarenScreenClosedHandler onClosed)
        {
            // Builds a table over just the dialog's cell range, using the same configuration as
            // the custom view.
            ITelvarenTable dialogTable = _inSight.Spreadsheet.CreateCellTable(dialogRange, _inSight.CustomViewTableConfiguration);
            // The nested view is a dialog view (tableIsStandardCustomView false), so
            // InitializeViews gives it a title bar and a scrollable grid as long as live
            // acquisition is on and the table has cells.
            TelvarenInSightSystemView editView = new TelvarenInSightSystemView(new TelvarenNamedItem(dialogTitle, dialogTitle, dialogTitle),
                                                            _inSight, dialogTable, false, null);
            // UpdateControl is set to the system here, as for every nested view built from system
            // cells in this class.
            editView.UpdateControl = _inSight;
            _editViews.Add(editView);

            // Plain dialogs get Ok and Cancel. The DlgProcReq flag also asks the container to show
            // the dialog as dirty.
            TelvarenDialogResult buttons = TelvarenDialogResult.Cancel | TelvarenDialogResult.Ok;
            if ((dialogFlags & IspFlag.DlgProcReq) != 0)
            {
                buttons |= TelvarenDialogResult.IndicateDirty;
            }

            // For a sequence wizard the whole button set is replaced, so Ok and IndicateDirty are
            // dropped in favour of the Back, Next, Complete and Cancel choice.
            if (seqWizardData != null)
            {
                buttons = GetSequenceWizardButtons(
                    seqWizardData.DialogData, seqWizardData.CurrentDialogIndex, _inSight.SolmetorInSight);

                // Regardless, try to set something in the Tag so that the UI can update the buttons if it can.
                if (_containerEditService is ITelvarenEditServiceWithUpdatableButtons)
                {
                    editView.SetTag("SequenceWizardData", seqWizardData);
                }
            }

            // The handler also recomputes the wizard buttons on each update, and the close
            // callback removes the subscription again.
            _inSight.Updated += UpdateDialogView; // So we can set the title.
            // UpdateDialogView ignores the top edit view unless it carries this tag, so graphic
            // editors or menus on the stack are left alone.
            editView.SetTag("DialogCellLocation", dialogCellLocation); // Allow the view update to identify itself.
            _editViews.Add(editView); // NOTE: This last should be done last since if there's no UI then the result is immediate and
            // hence we remove the edit view if we haven't finished adding it back.
            bool oldStandby = Standby;
            // Standby is raised for the time the dialog is open. SetCurrentView does nothing while
            // in standby, and it runs again when the callback sets Standby back to false.
            Standby = true;
            // Applied last so it also covers the wizard button set.
            buttons = HandleUndoOnCancelSetting(buttons);
            // The callback clears the tags, unsubscribes, disposes the view and restores Standby
            // before calling onClosed. onClosed is called without a null check.
            BeginEdit(editView, buttons, wizardTitle,
                result =>
                {
                    _editViews.Remove(editView);
                    if (seqWizardData != null && _containerEditService is ITelvarenEditServiceWithUpdatableButtons)
                    {
                        editView.SetTag("SequenceWizardData", null);
                    }
                    editView.SetTag("DialogCellLocation", null);
                    _inSight.Updated -= UpdateDialogView;
                    _editViews.Remove(editView);
                    editView.Dispose();
                    Standby = oldStandby;
                    onClosed(result);
                });
        }

        private TelvarenDialogResult HandleUndoOnCancelSetting(TelvarenDialogResult buttons)
        {
            // Defaults to true, so any failure to read the setting leaves Cancel in place.
            bool undoOnCancel = true;
            try
            {
                // Only the exact text "0" turns the setting off. Any other value, including an
                // empty one, keeps undo-on-cancel.
                undoOnCancel = _inSight.SolmetorInSight.Sensor.GetSystemConfig("JobDialogsUndoOnCancel") != "0";
            }
            catch (Exception)
            {
            }
            if (!undoOnCancel)
            {
                // Removes only the Cancel bit. For example, Cancel|Ok becomes Ok, and
                // Cancel|Back|Next becomes Back|Next.
                buttons &= ~TelvarenDialogResult.Cancel;
            }
            return buttons;
        }

        /// <summary>
        /// Sets new title when _tableIsStandardCustomView.  Also refreshes the value
        /// of active buttons for sequence wizard.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        private void UpdateDialogView(object sender, EventArgs eventArgs)
        {
            // Runs on every system update while a user dialog is open, and always acts on the top
            // of the edit stack.
            TelvarenView editView = EditView;

            // Returns early when the top view did not come from ShowUserDialog.
            object dialogCellLocationTag = editView.GetTag("DialogCellLocation");
            if (!(dialogCellLocationTag is SolmetorCellLocation))
            {
                return;
            }
            SolmetorCellLocation dialogCellLocation = (SolmetorCellLocation)dialogCellLocationTag;
            // The title view exists only on dialog views, so the text of the dialog cell is copied
            // only when the top view has one.
            if ((EditView is TelvarenInSightSystemView) && ((EditView as TelvarenInSightSystemView)._dialogTitleView != null))
            {
                (EditView as TelvarenInSightSystemView)._dialogTitleView.Text = _inSight.InternalGetCell(dialogCellLocation).Text;
            }
            
            // The tag is set only when the container could update its buttons at the time the
            // dialog was opened.
            ViewSeqWizardData seqWizardData = editView.GetTag("SequenceWizardData") as ViewSeqWizardData;
            if (seqWizardData == null)
            {
                return;
            }
            // Returns unless the current container service can replace the buttons of an open
            // editor.
            ITelvarenEditServiceWithUpdatableButtons wizEditService = _containerEditService as ITelvarenEditServiceWithUpdatableButtons;
            if (wizEditService == null)
            {
                return;
            }
            // Recomputes the buttons the same way ShowUserDialog does, because updated cells can
            // change which dialogs count as first or last.
            TelvarenDialogResult buttons = GetSequenceWizardButtons(
                seqWizardData.DialogData, seqWizardData.CurrentDialogIndex, _inSight.SolmetorInSight);
            buttons = HandleUndoOnCancelSetting(buttons);
            wizEditService.SetEditorButtons(editView, buttons);

        }

        /// <summary>
        /// Get the text used on the dialog title.
        /// </summary>
        public string LastDialogTitle
        {
            get
            {
                // Views without a title bar, which includes every view made by the public
                // constructor, report an empty string.
                if (_dialogTitleView != null)
                {
                    return _dialogTitleView.Text;
                }
                return "";
            }
        }

        public string EditorName
        { 
            get
            {  
                // Views made without a UI document report an empty string.
                return ( _viewDefinition != null ) ? _viewDefinition.Editor.ToString() : "" ; 
            } 
        }


        /// <summary>
        /// Show the authorization dialog on the edit service given by the system.
        /// </summary>
        /// <param name="wizard"></param>
        internal void ShowAuthorizationDialog(TelvarenInSightSystem.AuthInfo authInfo,
                                              TelvarenDialogResult buttons,
                                              string dialogTitle,
                                              ITelvarenScreenContainer sc,
                                              Dictionary<SolmetorCellLocation, object> currentValues,
                                              TelvarenScreenClosedHandler onClosed)
        {
            // Permanent authorization opens no prompt. It marks the authorization-capable cells of
            // the range as authorized and reports success. onClosed is not called on this path.
            if (authInfo.AuthType == AuthorizationType.Permanent)
            {
                SendAuthorizeChangeEvent(authInfo.AuthCellLocation, authInfo.CellRange);
                _inSight.SolmetorInSight.GetInternalIsp().SendAuthorizationEvent(
                    authInfo.Username, authInfo.AuthCellLocation, true);
                return;
            }

            TelvarenTableRange tableRange = authInfo.CellRange;
            // NOTE:  solmetorCellRange is the Telvaren range with scope removed.  Only used for value restoration.  Since all the
            // auth cells allow scope, the change tracking must be done with Telvaren table Ranges.
            SolmetorCellRange solmetorCellRange = TelvarenInSightConvert.ToSolmetorCellRange(tableRange);

            ITelvarenTable dialogTable = null;
            TelvarenInSightSystemView editView;
            bool oldStandby = false;

            // Need to store the current value in case of cancel
            if (currentValues == null)
            {
                // currentValues is null only on the first attempt. A retry after a failed check
                // passes the dictionary already filled, so values are not captured or reverted
                // twice.
                currentValues = new Dictionary<SolmetorCellLocation, object>();
                if (authInfo.AuthType == AuthorizationType.Locked)
                {
                    // For Locked, the cells are set back to their authorized values, and the
                    // values that were in the cells just before this are kept for the check and
                    // for restoring on cancel. Other types keep an empty dictionary, so cancel
                    // restores nothing.
                    currentValues = RevertValues(solmetorCellRange);
                }
            }

            // The authorization type is passed so the table can be built for that kind of prompt.
            dialogTable = _inSight.Spreadsheet.CreateCellTable(tableRange, _inSight.CustomViewTableConfiguration, authInfo.AuthType);
            editView = new TelvarenInSightSystemView(new TelvarenNamedItem(dialogTitle, dialogTitle, dialogTitle),
                                                            _inSight, dialogTable, false, null);

            // Only Locked prompts get the system as UpdateControl.
            if (authInfo.AuthType == AuthorizationType.Locked)
            {
                editView.UpdateControl = _inSight;
            }

            // Pushed before BeginEdit so EditView sees the prompt while it is open.
            _editViews.Add(editView);

            oldStandby = Standby;
            Standby = true;

            // Handles pending window messages before the cells are adjusted and the prompt is
            // shown.
            Application.DoEvents();
            ((TelvarenInSightCellTable)dialogTable).AdjustCellsForAuthorization(
                        authInfo.AuthType, false);

            // The completion callback is wrapped in a try block. If anything in it throws, the
            // error is logged, and any later steps, including onClosed, are skipped.
            BeginEdit(editView, buttons, Strings.Authorize,

                delegate(TelvarenDialogResult result)
                {
                    try
                    {
                        _editViews.Remove(editView);
                        bool succeed = false;
                        // Only the Authorize result counts as an attempt. Every other result goes
                        // to the restore branch.
                        if (result == TelvarenDialogResult.Authorize)
                        {
                            succeed = true;
                            if (authInfo.AuthType == AuthorizationType.Locked)
                            {
                                // For Locked, success means every cell again holds the value it
                                // had before the revert. For example, a cell saved as 5 and
                                // reverted to 3 passes only if it reads 5 again.
                                succeed = ValidateIsAuthorized(solmetorCellRange, currentValues);
                                if (succeed == false)
                                {
                                    // A failed check returns without restoring values or
                                    // re-enabling cells. The retry reuses currentValues.
                                    ShowMessageBox(
                                        sc,
                                        MessageBoxButtons.OK,
                                        Strings.AuthorizationFailed,
                                        Strings.AuthorizeValuesIncorrect,
                                        false,
                                        delegate(TelvarenDialogResult errResult)
                                        {
                                            // A failed check shows a message and then opens the
                                            // same prompt again with the same saved values. The
                                            // cells are not re-enabled, the old view is
                                            // disposed, and onClosed is not called until a later
                                            // attempt finishes.
                                            editView.Dispose();
                                            Standby = oldStandby;
                                            ShowAuthorizationDialog(
                                                authInfo, buttons, dialogTitle, sc, currentValues, onClosed);
                                        }
                                    );
                                    return; // Try again
                                }
                            }

                            // succeed is false here only for a failed Locked check, and that case
                            // has already returned. So in practice this branch marks cells
                            // authorized whenever it is reached.
                            if (succeed)
                            {
                                SendAuthorizeChangeEvent(authInfo.AuthCellLocation, authInfo.CellRange);
                            }
                            _inSight.SolmetorInSight.GetInternalIsp().SendAuthorizationEvent(
                                authInfo.Username, authInfo.AuthCellLocation, succeed);
                        }
                        else if (currentValues.Count > 0)
                        {
                            // Writes the captured values back for any result other than Authorize,
                            // but only if a Locked revert captured values.
                            RestoreValues(currentValues);
                        }

                        ((TelvarenInSightCellTable)dialogTable).AdjustCellsForAuthorization(
                             authInfo.AuthType, true);

                        // The cell adjustment is reversed before the view is disposed, and Standby
                        // is restored before onClosed runs.
                        editView.Dispose();
                        Standby = oldStandby;
                        onClosed(result);
                    }
                    catch (Exception e)
                    {
                        // Errors are logged instead of being passed up through the container's
                        // callback.
                        TelvarenTrace.LogCriticalException("ShowAuthorizationDialog delegate", e);
                    }
                });

        }

        /// <summary>
        /// Show the authorization dialog on the edit service given by the system.
        /// </summary>
        /// <param name="wizard"></param>
        internal void ShowAuthorizationEasyView(TelvarenInSightSystem.AuthInfo authInfo,
                                              TelvarenDialogResult buttons,
                                              ITelvarenScreenContainer sc,
                                              Dictionary<SolmetorCellLocation, object> currentValues,
                                              TelvarenScreenClosedHandler onClosed)
        {
            // First get the current visible components on EasyView, will only work with the now built-in EasyView
            // which has  "EV:0" tagging

            SolmetorEasyView easyViewResults = _inSight.SolmetorInSight.GetEasyView();
            // Collects only standard EasyView items whose results cell exists and supports
            // authorization.
            List<SolmetorCellLocation> cellList = new List<SolmetorCellLocation>();
            foreach (SolmetorEasyViewItem easyViewItem in easyViewResults)
            {
                if (easyViewItem.ItemType == SolmetorEasyViewItemType.Standard)
                {
                    SolmetorResultsCell currentCell = _inSight.SolmetorInSight.Results.Cells[easyViewItem.Location];
                    if (currentCell != null)
                    {
                        if (currentCell.SupportsAuthorization == true)
                            cellList.Add(easyViewItem.Location);
                    }
                }
            }


            // With nothing to authorize, a message is shown and its close result goes straight to
            // onClosed. No events are sent.
            if (cellList.Count == 0)
            {
                ShowMessageBox(
                    sc,
                    MessageBoxButtons.OK,
                    Strings.AuthorizationFailed,
                    Strings.AuthorizeNoValuesError,
                    false,
                    onClosed);
                return;
            }

            // As in ShowAuthorizationDialog, Permanent opens no prompt and does not call onClosed.
            // Here the authorized cells come from the EasyView list rather than a range.
            if (authInfo.AuthType == AuthorizationType.Permanent)
            {
                _inSight.SolmetorInSight.GetInternalIsp().SendAuthorizeChangeEvent(authInfo.AuthCellLocation, cellList.ToArray());
                _inSight.SolmetorInSight.GetInternalIsp().SendAuthorizationEvent(
                    authInfo.Username, authInfo.AuthCellLocation, true);
                return;
            }

            if (currentValues == null)
            {
                // The first attempt captures and reverts. A retry passes the dictionary already
                // filled.
                currentValues = new Dictionary<SolmetorCellLocation, object>();
                if (authInfo.AuthType == AuthorizationType.Locked)
                {
                    currentValues = RevertValues(cellList);
                }
            }

            // Once we have a list of visible cells we need to go to the IUI and get the EasyView Documents collection and the one that used
            // should be the collection that does not show the image view.
            ITelvarenUIDocument[] uiDocuments = (_inSight.SolmetorInSight.GetInternalIsp().GetService(typeof(ITelvarenUIDocumentService)) as ITelvarenUIDocumentService).UIDocuments;

            // Stays null if no document has that name. If several match, the last one wins.
            ITelvarenUIDocument targetDocument = null;
            
            foreach ( ITelvarenUIDocument currentDocument in uiDocuments)
            {
                if (currentDocument.Name == "EasyViewWithoutImage")
                    targetDocument = currentDocument;
            }

            // Need to add an edit view for authorization

            TelvarenUIPropertyView[] propertyViews = TelvarenEasyViewMethods.GetEasyViewItems((TelvarenUIDocument) targetDocument);

            TelvarenUIDocument dialogDocument;

            // The prompt is a new document built from the property views of the matched document,
            // under the same name.
            dialogDocument = TelvarenEasyViewMethods.CreateEasyView("EasyViewWithoutImage", propertyViews);

            // Built with the public constructor, so the prompt has no cell table and shows only
            // the designer view of the new document.
            TelvarenInSightSystemView editView = new TelvarenInSightSystemView(_inSight, dialogDocument);
            // Unlike ShowAuthorizationDialog, UpdateControl is set for every authorization type
            // here.
            editView.UpdateControl = _inSight;
            _editViews.Add(editView);

            bool oldStandby = Standby;
            Standby = true;
            Application.DoEvents();
            // Locks the property views before the prompt is shown. The callback reverses this with
            // revert true.
            AdjustEasyViewForAuthorization(editView, propertyViews, authInfo.AuthType, false);

            BeginEdit(editView, buttons, Strings.Authorize,

                delegate(TelvarenDialogResult result)
                {
                    try
                    {
                        // The callback follows the same flow as ShowAuthorizationDialog, but
                        // checks the EasyView cell list instead of every saved key.
                        _editViews.Remove(editView);
                        bool succeed = false;
                        if (result == TelvarenDialogResult.Authorize)
                        {
                            succeed = true;
                            if (authInfo.AuthType == AuthorizationType.Locked)
                            {
                                // Stops at the first cell whose value differs from the captured
                                // one. Each location must be a key of currentValues, because
                                // ValidateIsAuthorized indexes the dictionary.
                                foreach (SolmetorCellLocation location in cellList)
                                {
                                    succeed &= ValidateIsAuthorized(location, currentValues);
                                    if (succeed == false)
                                        break;
                                }
                                // A failure disposes this prompt and opens a new one through the
                                // same method, reusing the saved values and onClosed.
                                if (succeed == false)
                                {
                                    ShowMessageBox(
                                        sc,
                                        MessageBoxButtons.OK,
                                        Strings.AuthorizationFailed,
                                        Strings.AuthorizeValuesIncorrect,
                                        false,
                                        delegate(TelvarenDialogResult errResult)
                                        {
                                            editView.Dispose();
                                            Standby = oldStandby;
                                            ShowAuthorizationEasyView(
                                                authInfo, buttons, sc, currentValues, onClosed);
                                        }
                                    );
                                    return; // Try again
                                }
                            }

                            if (succeed)
                            {
                                // Reports the EasyView cell list as authorized, and not a cell
                                // range.
                                _inSight.SolmetorInSight.GetInternalIsp().SendAuthorizeChangeEvent(authInfo.AuthCellLocation, cellList.ToArray());
                            }
                            _inSight.SolmetorInSight.GetInternalIsp().SendAuthorizationEvent(
                                authInfo.Username, authInfo.AuthCellLocation, succeed);
                        }
                        else if (currentValues.Count > 0)
                        {
                            // Restores the captured values when the user leaves without
                            // authorizing.
                            RestoreValues(currentValues);
                        }

                        // Property views are re-enabled before the prompt is disposed and Standby
                        // is restored.
                        AdjustEasyViewForAuthorization(editView, propertyViews, authInfo.AuthType, true);
                        editView.Dispose();
                        Standby = oldStandby;
                        onClosed(result);
                    }
                    catch (Exception e)
                    {
                        TelvarenTrace.LogCriticalException("ShowAuthorizationEasyView delegate", e);
                    }
                });

        }

        /// <summary>
        /// NOTE: This puts locks on individual TelvarenPropertyView that derives from TelvarenView.
        /// Valid AuthAccess = Permanent, EachSession, Locked
        /// </summary>
        /// <param name="editView"></param>
        /// <param name="propertyViews"></param>
        /// <param name="authAccess"></param>
        /// <param name="revert"></param>
        public void AdjustEasyViewForAuthorization(TelvarenInSightSystemView editView, TelvarenUIPropertyView[] propertyViews, AuthorizationType authType, bool revert)
        {
            // Works on the property views actually found inside editView.
            List<TelvarenPropertyView> propertyViewList = FindTelvarenPropertyViews(editView);

            // EachSession disables every property view while locking and enables every one again
            // on revert.
            if (authType == AuthorizationType.EachSession)
            {
                foreach (TelvarenPropertyView property in propertyViewList)
                {
                    property.Enabled = revert;
                }
            }
            else if (authType == AuthorizationType.Locked)
            {
                // For Locked, only views bound to cell content are changed when locking; other
                // views keep their current Enabled state. Revert enables all of them.
                foreach (TelvarenPropertyView property in propertyViewList)
                {
                    if (revert)
                        property.Enabled = true;
                    else
                    {
                        // The enabled state follows whether the bound cell supports authorization,
                        // so only editable authorization cells stay usable.
                        if (property.ContentBinding.Source is TelvarenInSightCellContent)
                        {
                            TelvarenInSightCellContent cell = (TelvarenInSightCellContent)property.ContentBinding.Source;
                            property.Enabled = cell.SupportsAuthorization;
                        }
                    }
                }
            }
        } // end (EasyView Only) AdjustEasyViewForAuthorization

        // Simple function to loop and locate only TelvarenPropertyView views.
        private List<TelvarenPropertyView> FindTelvarenPropertyViews(ITelvarenView view)
        {
            // The root view itself is never added, and a non-aggregate root yields an empty list.
            List<TelvarenPropertyView> list = new List<TelvarenPropertyView>();

            if (view is TelvarenAggregateView)
            {
                foreach (ITelvarenView subView in ((TelvarenAggregateView)view).GetViews())
                {
                    // Searches depth first. Once a view is a property view its children are not
                    // searched, and other views that hold sub-views are searched recursively.
                    if ( subView is TelvarenPropertyView )
                        list.Add((TelvarenPropertyView) subView);
                    else if (subView is TelvarenAggregateView)
                        list.AddRange(FindTelvarenPropertyViews(subView));
                }
            }

            return list;
        }

        private void RestoreValues(Dictionary<SolmetorCellLocation, object> currentValues)
        {
            // Iterates every saved location, in dictionary order.
            foreach (KeyValuePair<SolmetorCellLocation, object> kvp in currentValues)
            {
                SolmetorCellLocation location = kvp.Key;
                // Skips locations whose cell is gone or no longer supports authorization.
                SolmetorResultsCell solmetor = _inSight.SolmetorInSight.Results.Cells[location];
                if (solmetor != null && solmetor.SupportsAuthorization)
                {
                    // The setter is chosen by the cell's current type, and the saved object is
                    // cast to match. A failed cast or set is logged and the loop continues with
                    // the next location.
                    if (solmetor is SolmetorCellEditInt)
                    {
                        try
                        {
                            // A saved value of a different type throws InvalidCastException here,
                            // which the catch logs.
                            _inSight.SolmetorInSight.SetInteger(location, (int)kvp.Value);
                        }
                        catch (Exception e)
                        {
                            TelvarenApplication.LogCriticalException("RestoreValues:SetInteger", e);
                            // NOOP
                        }
                    }
                    else if (solmetor is SolmetorCellEditFloat)
                    {
                        try
                        {
                            _inSight.SolmetorInSight.SetFloat(location, (float)kvp.Value);
                        }
                        catch (Exception e)
                        {
                            TelvarenApplication.LogCriticalException("RestoreValues:SetFloat", e);
                            // NOOP
                        }
                    }
                    else if (solmetor is SolmetorCellEditString)
                    {
                        try
                        {
                            _inSight.SolmetorInSight.SetString(location, (string)kvp.Value);
                        }
                        catch (Exception e)
                        {
                            TelvarenApplication.LogCriticalException("RestoreValues:SetString", e);
                            // NOOP
                        }
                    }
                }
            }
        }

        private bool ValidateIsAuthorized(SolmetorCellRange dialogRange, Dictionary<SolmetorCellLocation, object> currentValues)
        {
            bool authorized = true;
            // Stops at the first mismatch. An empty dictionary counts as authorized.
            foreach (SolmetorCellLocation location in currentValues.Keys)
            {
                authorized &= ValidateIsAuthorized(location, currentValues);
                if (!authorized)
                {
                    break;
                }
            }
            return authorized;
        }
        private bool ValidateIsAuthorized(SolmetorCellLocation cellLocation, Dictionary<SolmetorCellLocation, object> currentValues)
        {
            // A cell of a type other than int, float or string edit counts as authorized without
            // comparison.
            bool authorized = true;
            // A location with no cell fails the check.
            SolmetorResultsCell solmetor = _inSight.SolmetorInSight.Results.Cells[cellLocation];
            if (solmetor != null)
            {
                if (solmetor is SolmetorCellEditInt)
                {
                    SolmetorCellEditInt cell = (SolmetorCellEditInt)solmetor;
                    // Compares the boxed saved value with the cell's current value through Equals.
                    // For example, 5 against 5 passes, and 5 against 6 fails. cellLocation must be
                    // a key of currentValues, otherwise the dictionary indexer throws
                    // KeyNotFoundException.
                    authorized &= currentValues[cell.Location].Equals(cell.Value);
                }
                else if (solmetor is SolmetorCellEditFloat)
                {
                    SolmetorCellEditFloat cell = (SolmetorCellEditFloat)solmetor;
                    authorized &= currentValues[cell.Location].Equals(cell.Value);
                }
                else if (solmetor is SolmetorCellEditString)
                {
                    SolmetorCellEditString cell = (SolmetorCellEditString)solmetor;
                    // String cells are compared by Text, matching what RevertValues stored for
                    // them.
                    authorized &= currentValues[ cell.Location].Equals(cell.Text);
                }
            }
            else{ return false; }
            return authorized;
        }
        private Dictionary<SolmetorCellLocation, object> RevertValues(IEnumerable<SolmetorCellLocation> locations)
        {
            // Gets the values in effect before the revert, keyed by location.
            Dictionary<SolmetorCellLocation, object> currentValues = new Dictionary<SolmetorCellLocation, object>();
            // Holds the last authorized value of each cell and is used as the value to revert to.
            Dictionary<SolmetorCellLocation, object> authorizedValues = _inSight.SolmetorInSight.GetInternalIsp().GetAuthorizedValues();
            foreach (SolmetorCellLocation location in locations)
            {
                // Only existing cells that support authorization are captured and reverted.
                SolmetorResultsCell solmetor = _inSight.SolmetorInSight.Results.Cells[location];
                if (solmetor != null && solmetor.SupportsAuthorization)
                {
                    if (solmetor is SolmetorCellEditInt)
                    {
                        SolmetorCellEditInt cell = (SolmetorCellEditInt)solmetor;
                        // The current value is captured before the write, so a later restore or
                        // check sees what the cell held before the revert.
                        currentValues[cell.Location] = cell.Value;
                        try
                        {
                            // A missing key or a value of the wrong type throws inside the try
                            // block. The captured value is still kept, and the cell is left
                            // unchanged.
                            _inSight.SolmetorInSight.SetInteger(location, (int)authorizedValues[location]);
                        }
                        catch (Exception e)
                        {
                            TelvarenApplication.LogCriticalException("RevertValues:SetInteger", e);
                            // NOOP
                        }
                    }
                    else if (solmetor is SolmetorCellEditFloat)
                    {
                        SolmetorCellEditFloat cell = (SolmetorCellEditFloat)solmetor;
                        currentValues[cell.Location] = cell.Value;
                        try
                        {
                            _inSight.SolmetorInSight.SetFloat(location, (float)authorizedValues[location]);
                        }
                        catch (Exception e)
                        {
                            TelvarenApplication.LogCriticalException("RevertValues:SetFloat", e);
                            // NOOP
                        }

                    }
                    else if (solmetor is SolmetorCellEditString)
                    {
                        SolmetorCellEditString cell = (SolmetorCellEditString)solmetor;
                        currentValues[cell.Location] = cell.Text;
                        try
                        {
                            _inSight.SolmetorInSight.SetString(location, (string)authorizedValues[location]);
                        }
                        catch (Exception e)
                        {
                            TelvarenApplication.LogCriticalException("RevertValues:SetString", e);
                            // NOOP
                        }
                    }
                }
            }
            return currentValues;
        }
        private void SendAuthorizeChangeEvent(SolmetorCellLocation authorizeLocation, TelvarenTableRange locations)
        {
            // Collects the authorization-capable cells in the inclusive rectangle of the range and
            // reports them in one event.
            SolmetorInSight solmetorInSight = _inSight.SolmetorInSight;
            List<SolmetorCellLocation> authorizedCells = new List<SolmetorCellLocation>();
            // Both ends are inclusive. For example, a range from row 2, column 1 to row 3, column
            // 2 visits (2,1), (2,2), (3,1) and (3,2).
            for (int r = locations.Location.Row; r <= locations.LastLocation.Row; r++)
            {
                for (int c = locations.Location.Column; c <= locations.LastLocation.Column; c++)
                {
                    // Every cell is looked up on the sheet of the first location of the range.
                    SolmetorResultsCell cell = solmetorInSight.Results.Cells.GetCell(locations.Location.Sheet, r, c);
                    if (cell != null && cell.SupportsAuthorization)
                    {
                        authorizedCells.Add(cell.Location);
                    }
                }
            }
            solmetorInSight.GetInternalIsp().SendAuthorizeChangeEvent( authorizeLocation, 
                                                                  authorizedCells.ToArray());
        }

        #endregion Dialog Wizard

        /// <summary>
        /// Get the table that contains the TelvarenView that is probably displaying the last dialog.
        /// </summary>
        public ITelvarenTable CellTable
        {
            get
            {
                return _cellTable;
            }
        }

        /// <summary>
        /// Get the last TelvarenView that was shown in a dialog.
        /// </summary>
        public TelvarenView EditView
        {
            get
            {
                // Returns null when nothing is open. Otherwise it returns the most recently pushed
                // screen.
                if (_editViews.Count <= 0)
                {
                    return null;
                }
                return _editViews[_editViews.Count - 1];
            }
        }

        /// <summary>
        /// Show a TelvarenMessageBox in the Editor View that InSight is using.
        /// </summary>
        /// <param name="sc">Container for the message box.</param>
        /// <param name="buttons">Buttons to show at bottom.</param>
        /// <param name="title">Title at top.</param>
        /// <param name="message">Contents of message box.</param>
        /// <param name="showClose">If true, then show a close button.</param>
        /// <param name="onClosed">Function to call when the message box closes.</param>
        public TelvarenMessageBox ShowMessageBox(ITelvarenScreenContainer sc, MessageBoxButtons buttons,
                                             string title, string message, bool showClose, TelvarenScreenClosedHandler onClosed)
        {
            // The extra Close button is used only for a plain OK box. With any other buttons
            // showClose is ignored.
            if (showClose && buttons == MessageBoxButtons.OK)
            {
                return TelvarenMessageBox.Show((Control)sc, title, message, Strings.Close, null, onClosed);
            }
            // sc is cast to Control, so the container must be a Windows Forms control or the cast
            // throws.
            return TelvarenMessageBox.Show((Control)sc, title, message, buttons, onClosed);
        }

        #region MenuWizardDialog

        internal void ShowWizardMenu(SolmetorAbstractWizardData[] wizardData, string wizardTitle)
        {
            // An open menu is refreshed in place with the new data instead of being opened a
            // second time.
            if (_wizardMenuView != null && !_wizardMenuView.IsDisposed)
            {
                UpdateMenuWizardButtons(wizardData);
                return;
            }
            // Reached on first use or after the previous menu closed and cleared the field.
            CreateAndShowMenuWizard(wizardData, wizardTitle);
        }

        private void CreateAndShowMenuWizard(SolmetorAbstractWizardData[] wizardData, string wizardTitle)
        {
            // Builds a stack of one button per wizard entry.
            TelvarenStackView wizardMenuView = new TelvarenStackView();
            // BeginUpdate and EndUpdate bracket the batch of additions.
            wizardMenuView.BeginUpdate();
            ((TelvarenListTable<object>)wizardMenuView.Content).FormattedRowHeight = 60f;

            foreach (SolmetorAbstractWizardData iwd in wizardData)
            {
                // The button's browse name is the wizard's index as text, and WizardSelected
                // parses it back into an integer.
                TelvarenButtonView buttonView = new TelvarenButtonView(new TelvarenNamedItem(iwd.Index.ToString(), iwd.Title));
                buttonView.Margin = new TelvarenThickness(100f, 5f, 100f, 5f);
                buttonView.Border = TelvarenPropertyView.CreateButtonBorder();
                buttonView.DrawingFormat = new TelvarenDrawingFormat(
                    new TelvarenStringFormat(TelvarenHorizontalAlignment.Left, TelvarenVerticalAlignment.Top, TelvarenStringFormatFlags.None),
                    TelvarenFonts.SansSerifBold3, new TelvarenColor(252, 250, 225), TelvarenColors.BlueGray);
                buttonView.Icon = TelvarenImage.CacheBitmap(Res.Dialog);
                buttonView.Height = 60f;
                buttonView.HorizontalAlignment = TelvarenHorizontalAlignment.Stretch;
                buttonView.HorizontalIconAlignment = TelvarenHorizontalAlignment.Right;
                // Every button shares one handler, which tells the buttons apart by their browse
                // name.
                buttonView.Click += WizardSelected;
                
                ((TelvarenListTable<object>)wizardMenuView.Content).Add(buttonView);
            }

            wizardMenuView.BackBrush = TelvarenBrushes.DimGray;
            wizardMenuView.EndUpdate();

            // Assigned before UpdateMenuWizardButtons, which reads the menu through this field.
            _wizardMenuView = wizardMenuView;
            // Sets the enabled state and text of each button from the current cells before the
            // menu is shown.
            UpdateMenuWizardButtons(wizardData);

            // The existing note applies here as well, since BeginEdit may call the callback at
            // once when there is no container.
            _editViews.Add(_wizardMenuView); // NOTE: This last should be done last since if there's no UI then the result is immediate and
            // hence we remove the edit view if we haven't finished adding it back.
            bool oldStandby = Standby;
            Standby = true;
            // The menu offers only Complete. Choosing a wizard from it goes through
            // WizardSelected, not through this result.
            BeginEdit(wizardMenuView, TelvarenDialogResult.Complete, wizardTitle,
                result =>
                {
                    // Clearing the field lets the next ShowWizardMenu build a new menu.
                    _editViews.Remove(_wizardMenuView);
                    _wizardMenuView.Dispose();
                    _wizardMenuView = null;
                    Standby = oldStandby;
                });
        }
        
        /// <summary>
        /// Change the content of the menu that wizards show as buttons.
        /// </summary>
        /// <param name="wizardData"></param>
        private void UpdateMenuWizardButtons(SolmetorAbstractWizardData[] wizardData)
        {
            // Returns without changes if the content is not a list table.
            TelvarenListTable<object> content = _wizardMenuView.Content as TelvarenListTable<object>;
            if (content == null)
            {
                return;
            }

            // Buttons are matched to wizardData by position, so wizardData must have at least as
            // many entries as there are buttons.
            int i = 0;
            foreach (TelvarenButtonView control in content) // There should be only 1 page.
            {
                SolmetorAbstractWizardData iwd = wizardData[i++];
                SolmetorResultsCell cell = _inSight.InternalGetCell(iwd.Location);
                // A button is enabled only when its wizard's cell exists and is enabled.
                control.Enabled = ((cell != null) && cell.Enabled);
                control.Text = iwd.Title;
            }
        }

        #endregion MenuWizardDialog

        internal void ShowSequenceWizard(SolmetorAbstractWizardData[] wizardData, IspFlag mode)
        {
            // Creates an empty container that stays open for as long as the sequence wizard runs.
            _wizardSeqView = new TelvarenStackView();
            _wizardSeqView.Background = GridBackBrush.Color;
            // Pushed before BeginEdit so the container is the top edit view while the wizard runs.
            _editViews.Add(_wizardSeqView);
            // The callback removes the container and disposes it. The null test covers the case
            // where the field was already cleared.
            BeginEdit(_wizardSeqView, TelvarenDialogResult.Complete, null, result =>
            {
                _editViews.Remove(_wizardSeqView);
                if (_wizardSeqView != null)
                {
                    _wizardSeqView.Dispose();
                    _wizardSeqView = null;
                }
            });
            // Finds the first dialog that can be reached given the current cells.
            int index = SolmetorWizardData.GetFirstDialog(wizardData, _inSight.SolmetorInSight.Results.Cells);
            // If no dialog can be reached, no dialog event is sent, and the container opened above
            // stays open.
            if (index == -1)
            {
                return;
            }
            if (SolmetorWizardData.IsLastDialog(wizardData, index, _inSight.SolmetorInSight.Results.Cells))
            {
                // If the first reachable dialog is also the last, the last-dialog flag (WizardFinish) is added to the
                // flags sent with the dialog event.
                mode |= IspFlag.WizardFinish;
            }
            // Sends the dialog event for the first reachable dialog, using its location and title
            // together with the mode flags.
            _inSight.SolmetorInSight.GetInternalIsp().SendDialogEvent(wizardData[index].Location, (int)mode,
                                                                 wizardData[index].Title, 0, false);

        }
        internal void CloseSeqWizard(TelvarenDialogResult result)
        {
            // Closing goes through the container, so the BeginEdit callback above still disposes
            // the view and clears the field.
            if (_wizardSeqView != null)
            {
                CancelEdit(_wizardSeqView, result);
            }
        }
        private void WizardSelected(object sender, EventArgs e)
        {
            // The sender is one of the menu buttons created in CreateAndShowMenuWizard.
            TelvarenButtonView button = (TelvarenButtonView)sender;
            // Converts the browse name back into the wizard index. A name that is not a whole
            // number would make int.Parse throw.
            _inSight.ShowMenuWizardDialog(int.Parse(button.BrowseName));
        }

        #region Event Handling

        /// <summary>
        /// Clean up the edit view if it's open.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Closes only the top screen, with the Close result. Screens lower on the stack are
            // not cancelled here.
            TelvarenView editView = EditView;
            if (editView != null)
            {
                // CancelEdit catches all exceptions, so closing here cannot stop disposal.
                CancelEdit(editView, TelvarenDialogResult.Close);
                _editViews.Remove(editView);
            }

            if ( disposing )
            {
               // The cell table is disposed only on explicit disposal.
               if ( _cellTable is IDisposable )
                  ((IDisposable) _cellTable).Dispose();

               if ( _inSight != null )
               {
                  // Unsubscribing and clearing _inSight keep the later InitializeViews and
                  // SetCurrentView calls from acting on the system.
                  _inSight.LiveAcquisitionChanged -= InSight_LiveAcquisitionChanged;
                  _inSight = null;
               }
            }

            // The base class disposes last, after this view has let go of the system.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Update the view if the Live Acquisition state changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>
        /// We need to do this so that we get the right grid size.
        /// </remarks>
        void InSight_LiveAcquisitionChanged(object sender, EventArgs e)
        {
            // The grid is built only while live acquisition is on, so each change rebuilds the
            // sub-views.
            InitializeViews();
        }

        /// <summary>
        /// Set the whether the view is active and may be updated in the background.
        /// </summary>
        public override bool Standby
        {
            get
            {
                return base.Standby;
            }
            set
            {
                // Only real changes call SetCurrentView, which acts only when the view leaves
                // standby.
                if ( base.Standby != value )
                {
                    base.Standby = value;
                    SetCurrentView();
                }
            }
        }

        /// <summary>
        /// Set the current view information in the spreadsheet grid.
        /// </summary>
        /// <remarks>
        /// This tells the system to keep the results that are associated with the cells that we are viewing
        /// in the grid.  The cells here are decided through the Run-Time Interface.  We also make sure that these cells are refreshed on the
        /// next trigger event.
        /// </remarks>
        private void SetCurrentView()
        {
            try
            {
                // Acts only when the view is active and not yet disposed.
                if ( _inSight != null && !Standby ) // NOTE: We use _inSight so that this not called on `Cell Selection Changed` 
                // during dispose when we have a cell selected that's in the table view.
                {
                    // Views without a table, and tables starting above row 400, update the
                    // current-view setting. Tables starting at row 400 or below leave it
                    // unchanged.
                    if (_cellTable == null || _cellTable.TableRange.Location.Row < 400)
                    {
                        // The standard view named "CustomView" always passes true.
                        if (_tableIsStandardCustomView && this.BrowseName == "CustomView")
                        {
                            _inSight.SolmetorInSight.JobInfo.SwitchAllCurrentViews(true);
                        }
                        else if (_inSight.SolmetorInSight.JobInfo.CustomViewConditionalRefresh)
                        {
                            // Other views pass true only when the job asks for conditional refresh
                            // of the custom view, and pass false otherwise.
                            _inSight.SolmetorInSight.JobInfo.SwitchAllCurrentViews(true);
                        }
                        else
                        {
                            // Any exception is traced and not passed on.
                            _inSight.SolmetorInSight.JobInfo.SwitchAllCurrentViews(false);
                        }
                    }
                }
            } catch( Exception e )
            {
               TelvarenTrace.TraceError("SetCurrentView: " + e.ToString());
            }
        }

        /// <summary>
        /// Clear out the sub-views and recreate them.
        /// </summary>
        public void InitializeViews()
        {
            // Nothing is rebuilt after disposal.
            if ( _inSight == null )
            {
                return;
            }
            
            // BeginUpdate and EndUpdate bracket the clear and rebuild.
            BeginUpdate();
            ClearViews();  // Clear the views for refreshing.
            _designerView = null;
            _dialogTitleView = null;
            
            // Sub-views are added in this order: title, then grid, then designer view. A grid
            // needs live acquisition on and at least one cell in the table.
            if (_inSight.LiveAcquisition == TelvarenCondition.On && _cellTable != null && _cellTable.Count > 0)
            {
                // Only dialog views get a title bar. Its text starts as the display name, and
                // UpdateDialogView later overwrites it with the dialog cell's text.
                if (!_tableIsStandardCustomView)
                {
                    // Add title view.
                    _dialogTitleView = new TelvarenTextView(new TelvarenNamedItem("DialogTitle", "Dialog Title"));
                    // A shade darker than the grid background, so the title stands out from the
                    // grid.
                    TelvarenColor darkBackColor = GridBackBrush.Color.Darken(1);
                    _dialogTitleView.BackBrush = TelvarenBrush.Get(darkBackColor);
                    _dialogTitleView.DrawingFormat = new TelvarenDrawingFormat(
                        new TelvarenStringFormat(TelvarenHorizontalAlignment.Center, TelvarenVerticalAlignment.Top, TelvarenStringFormatFlags.None),
                        TelvarenFonts.SansSerifBold3, TelvarenColors.Amber, darkBackColor);
                    _dialogTitleView.SelectedDrawingFormat = _dialogTitleView.DrawingFormat;
                    _dialogTitleView.DisabledDrawingFormat = _dialogTitleView.DrawingFormat;
                    _dialogTitleView.Border = new TelvarenBorder(TelvarenBorderShape.Rectangle, TelvarenBorderEffect.Sunken, 4, 0, 0, true);
                    _dialogTitleView.Text = DisplayName;
                    _dialogTitleView.TextDecoration = new TelvarenDecoration(true, Color.Transparent, 0);
                    AddView(_dialogTitleView);
                }

                // Add the table view.
                _gridView = new TelvarenTableView(new TelvarenNamedItem("Grid", "Grid"));
                _gridView.BackBrush = GridBackBrush;
                // The standard custom view is laid out at fixed bounds and never scrolls. Dialog
                // grids may scroll.
                _gridView.AllowScrollBars = !_tableIsStandardCustomView;
                _gridView.AllowColumnSpanning = true;
                // Starting scale. UpdateSubViewBounds multiplies in the table configuration and
                // can enlarge it for dialog grids.
                _gridView.Scale = GetGridScale(true);

                _gridView.SelectedDrawingFormat = _gridView.DisabledDrawingFormat =
                _gridView.DrawingFormat = new TelvarenDrawingFormat(TelvarenStringFormat.Default, TelvarenFonts.SansSerif2,
                    TelvarenColors.DarkBlue, TelvarenColors.LightGray);

                _gridView.Content = _cellTable;
                AddView(_gridView);
            }

            // Built whenever there is a view definition, whether or not a grid exists.
            if ( _viewDefinition != null )
            {
                try
                {
                    // The system is passed to CreateView along with the requested view type.
                    _designerView = _viewDefinition.CreateView(typeof(ITelvarenView), _inSight) as ITelvarenView;
                    // Called before the null check. A null view is neither an image view nor an
                    // aggregate, so nothing happens in that case.
                    SetImageViewServices(_designerView);
                    if ( _designerView != null )
                    {
                        AddView(_designerView);
                    }
                }
                catch(Exception e)
                {
                    // A definition that fails to build is traced with its contents, and the view
                    // is left without a designer part.
                    TelvarenTrace.TraceError("Exception while reading view definition:\r\n" + _viewDefinition.ToString() + "\r\n" + e.ToString());
                }
            }
            
            // Pushes the current-view choice once the rebuild is done, unless the view is in
            // standby.
            SetCurrentView();
            EndUpdate();
        }

        /// <summary>
        /// Set InSight specific services on all TelvarenImageViews.
        /// </summary>
        /// <param name="view">View to be set.</param>
        private void SetImageViewServices(ITelvarenView view)
        {
            // Walks the view tree and gives matching image views the system's configuration,
            // zoom/pan and flip/rotate services.
            if (view is TelvarenImageView)
            {
                TelvarenImageView imageView = (TelvarenImageView)view;
                if (imageView.ContentBinding != null && imageView.ContentBinding.Source != null)
                {
                    // The binding source is cast to ITelvarenNamedItem, so an image view bound to
                    // any other kind of source throws here.
                    string contentPath = ((ITelvarenNamedItem)imageView.ContentBinding.Source).BrowseName;

                    // Only sources with one of these three browse names get the services. Other
                    // image views are left as they are.
                    if (contentPath == "Image" ||
                        contentPath == "ImageWithGraphics" ||
                        contentPath == "ImageWithProcessedImage")
                    {
                        imageView.ImageConfigureService = (ITelvarenImageConfigureService)_inSight.GetService(typeof(ITelvarenImageConfigureService));
                        imageView.ZoomPanSettings = (ITelvarenZoomPanSettingsService)_inSight.GetService(typeof(ITelvarenZoomPanSettingsService));
                        imageView.FlipRotateSettings = (ITelvarenFlipRotateSettingsService)_inSight.GetService(typeof(ITelvarenFlipRotateSettingsService));
                        // This return leaves only the current call. Sibling views are still
                        // visited by the caller's loop.
                        return;
                    }
                }
            }
            else if (view is TelvarenAggregateView)
            {
                // Aggregates are searched recursively.
                foreach (ITelvarenView childView in ((TelvarenAggregateView)view).GetViews())
                    SetImageViewServices(childView);
            }
        }

        private float GetGridScale(bool customView)
        {
            // Without a valid tag both scales stay 1.
            double[] scale = { 1, 1 };
            SolmetorCellTagCollection cellTags = _inSight.SolmetorInSight.Results.CellTags;
            if (cellTags != null)
            {
                // The scale pair is read from the "GS" tag of cell (0,0) of the results.
                SolmetorCellTag cellTag = cellTags[new SolmetorCellLocation(0, 0)];
                if (cellTag != null)
                {
                    object gs = cellTag["GS"];
                    // Only an array of exactly two doubles replaces the default.
                    if (gs is double[])
                    {
                        double[] gsArray = (double[])gs;
                        if (gsArray.Length == 2)
                        {
                            scale = gsArray;
                        }
                    }
                }
            }
            // Index 1 is used for custom views and index 0 otherwise. For example, with GS = {0.8,
            // 1.5} a custom view gets 1.5. Every call in this class passes true.
            return (float)scale[customView ? 1 : 0];
        }

        /// <summary>
        /// Update the size of the sub-views.
        /// </summary>
        /// <param name="view">View that was resized.</param>
        protected override void UpdateSubViewBounds(ITelvarenView view)
        {
            // BeginUpdate and EndUpdate bracket all bound changes. The early return below calls
            // EndUpdate itself to keep the pair balanced.
            BeginUpdate();
            try
            {
                if (view == _dialogTitleView)
                {
                    // The title spans the full width, sits 3 units below the top and is 58 units
                    // tall.
                    _dialogTitleView.ClientBounds = new TelvarenRectangleF(ClientBounds.X, ClientBounds.Y + 3, ClientBounds.SizeX, 58f);
                }
                else if (view == _gridView)
                {
                    // Read for every grid layout, but used only in the standard custom view
                    // branch.
                    System.Drawing.Rectangle customViewBounds = ((ISolmetorSheet)_inSight.SolmetorInSight.JobInfo).CustomView.Bounds;
                    TelvarenVector2F gridSize = new TelvarenVector2F(_gridView.TableLayout.ColumnSpacing.TotalSize,
                                                           _gridView.TableLayout.RowSpacing.TotalSize);
                    // A grid with no rows or columns gets empty bounds.
                    if ( gridSize.IsEmpty )
                    {
                       view.ClientBounds = TelvarenRectangleF.Empty;
                       EndUpdate();
                       return;
                    }

                    // The standard custom view is placed at the custom view's bounds, offset by
                    // this view's client origin, with the grid's own size.
                    if (_tableIsStandardCustomView)
                    {
                        // Configure the CustomView
                        TelvarenRectangleF desiredViewBounds = new TelvarenRectangleF(
                            customViewBounds.X, customViewBounds.Y, gridSize.X, gridSize.Y);
                        // Adds the client origin so the sheet's custom view position is relative
                        // to this view.
                        desiredViewBounds.Location += new TelvarenVector2F(ClientBounds.X, ClientBounds.Y);

                        // Prevent scrollbars from showing by pulling the old BeginX off-screen if it's inside the working area.
                        TelvarenRectangleF workingArea = ClientBounds;
                        workingArea.Shrink(3f); // Shrink the working area to just outside the border.
                        // Slides the grid left so it ends at the working area. For example, if the
                        // working area ends at 797 and the grid runs from 700 to 900, X moves left
                        // by 103 to 597.
                        if (desiredViewBounds.LastX > workingArea.LastX)
                        {
                            desiredViewBounds.X -= desiredViewBounds.LastX - workingArea.LastX;
                        }
                        // Never slides left past the working area. A grid wider than the area is
                        // then cut off by the intersection below.
                        if (desiredViewBounds.X < workingArea.X)
                        {
                            desiredViewBounds.X = workingArea.X;
                        }
                        if (desiredViewBounds.LastY > workingArea.LastY)
                        {
                            desiredViewBounds.Y -= desiredViewBounds.LastY - workingArea.LastY;
                        }
                        if (desiredViewBounds.Y < workingArea.Y)
                        {
                            desiredViewBounds.Y = workingArea.Y;
                        }
                        // Clips to the working area so no part lies outside the border.
                        view.ClientBounds = TelvarenRectangleF.Intersect(desiredViewBounds, workingArea);
                    }
                    else
                    {
                        // Configure the Grid
                        float gridTop = (_dialogTitleView != null) ? _dialogTitleView.ClientBounds.LastY : ClientBounds.Y;
                        // The dialog grid gets the full width below the title bar, or below the
                        // top edge when there is no title.
                        TelvarenRectangleF gridBounds = new TelvarenRectangleF(ClientBounds.X, gridTop,
                            ClientBounds.SizeX, ClientBounds.LastY - gridTop);

                        const int margin = 8; // Add 8 pixels of margin

                        TelvarenTableConfiguration tableConfiguration = _inSight.CustomViewTableConfiguration;
                        // The table configuration stores cell scales as percentages. For example,
                        // 120 becomes 1.2.
                        _gridView.HeightScale = tableConfiguration.CellHeightScale / 100f;
                        _gridView.WidthScale = tableConfiguration.CellWidthScale / 100f;

                        // The GS scale times the table scale percentage. For example, GS 1.5 with
                        // TableScale 80 gives 1.2.
                        float gridScale = GetGridScale(true) * tableConfiguration.TableScale / 100f;
                        _gridView.Scale = gridScale;
                        // The grid size is measured again because the scales above changed it.
                        gridSize = new TelvarenVector2F(_gridView.TableLayout.ColumnSpacing.TotalSize,
                                                   _gridView.TableLayout.RowSpacing.TotalSize);


                        // Grid is the visibile area
                        TelvarenRectangleF gridArea = gridBounds;

                        // Account for margin
                        float marginX = Math.Min(margin, (int)((gridArea.SizeX - gridSize.X) / 2));
                        // The margin is half the spare width, truncated and capped at 8. For
                        // example, an area 500 wide with a grid 480 wide gives min(8, 10) = 8. A
                        // grid wider than the area gives a negative value, and then no margin is
                        // taken.
                        if (marginX > 0)
                        {
                            gridArea.SizeX -= marginX * 2;
                            gridArea.X += marginX;
                        }

                        // Same rule as the horizontal margin, applied to the height.
                        float marginY = Math.Min(margin, (int)((gridArea.SizeY - gridSize.Y) / 2));
                        if (marginY > 0)
                        {
                            gridArea.SizeY -= marginY * 2;
                            gridArea.Y += marginY;
                        }


                        // Override the size and scale so the grid is as large as possible inside the area
                        TelvarenVector2F areaSize = gridArea.Size;
                        // Grows the grid only when it is smaller than the area in both directions.
                        // A grid that already overflows in either direction keeps its scale.
                        if (gridSize.X < areaSize.X && gridSize.X > 0 && areaSize.X > 0 &&
                            gridSize.Y < areaSize.Y && gridSize.Y > 0 && areaSize.Y > 0)
                        {
                            // Uses the smaller ratio so both directions still fit. For example, an
                            // area of 484×300 and a grid of 242×100 give ratios of 2 and 3, so the
                            // scale doubles and the grid becomes 484×200.
                            float scaleChange = Math.Min(areaSize.X / gridSize.X, areaSize.Y / gridSize.Y);
                            _gridView.Scale = gridScale * scaleChange;
                            gridSize.X *= scaleChange;
                            gridSize.Y *= scaleChange;
                        }

                        float scrollBarWidth = _gridView.ScrollBarWidth;

                        // When the grid is too tall but its width plus a scroll bar still fits,
                        // the grid is widened by the scroll bar's width to make room for it.
                        bool showHorizontalScrollbar = (gridSize.X + scrollBarWidth <= gridArea.SizeX) && (gridSize.Y > gridArea.SizeY);
                        if (showHorizontalScrollbar) gridSize.X += scrollBarWidth;

                        // The same rule with the directions swapped: a grid that is too wide but
                        // still fits in height plus a bar is made taller by the bar's width.
                        bool showVerticalScrollbar = (gridSize.Y + scrollBarWidth <= gridArea.SizeY) && (gridSize.X > gridArea.SizeX);
                        if (showVerticalScrollbar) gridSize.Y += scrollBarWidth;

                        // Centres the grid in whatever space is left. A grid that overflows gets a
                        // margin of 0.
                        marginX = Math.Max(0, (int)((gridArea.SizeX - gridSize.X) / 2));
                        marginY = Math.Max(0, (int)((gridArea.SizeY - gridSize.Y) / 2));

                        // When a scroll bar is flagged, that direction fills the area minus the
                        // margin. Otherwise the size is the grid size, limited to the area.
                        view.ClientBounds = new TelvarenRectangleF(
                            gridArea.X + marginX, gridArea.Y + marginY,
                               showHorizontalScrollbar ? gridArea.SizeX - marginX : Math.Min(gridSize.X, gridArea.SizeX),
                               showVerticalScrollbar ? gridArea.SizeY - marginY : Math.Min(gridSize.Y, gridArea.SizeY));
                    }
                } 
                else
                {
                    // The title and the grid are placed here. Every other sub-view, including the
                    // designer view, uses the base layout.
                    base.UpdateSubViewBounds(view);
                }
            }
            catch (Exception e) {
               TelvarenTrace.TraceError("UpdateSubViewBounds: " + e.ToString());
            }
            // Reached on every path except the empty-grid return, which ends the update itself.
            EndUpdate();
        }

        #endregion Event Handling

        #region ITelvarenEditService Members

        /// <summary>
        /// Can the derived class edit the item given to the method?
        /// </summary>
        /// <param name="item">Item for which we should test editablilty.</param>
        /// <returns>True if we can edit that type of item.</returns>
        public bool CanEdit(object item)
        {
            // An empty graphic collection cannot be edited.
            if ((item is ITelvarenGraphicCollection) && ((item as ITelvarenGraphicCollection).Count <= 0))
            {
                return false;
            }
            // Editing is possible only when the container offers an edit service.
            ITelvarenEditService editService = GetContainerService(typeof(ITelvarenEditService)) as ITelvarenEditService;
            if (editService == null)
            {
                return false;
            }

            // For a graphic, the container is asked about this view instead, because BeginEdit
            // wraps graphics in a view of its own.
            return (item is ITelvarenGraphic) ? editService.CanEdit(this) : editService.CanEdit(item);
        }

        /// <summary>
        /// Move the view to edit mode.  This does not change our permanent container.
        /// </summary>
        /// <param name="item">Item to edit, if it's a graphic we will create a copy of this view with a BaseView of
        /// an Image View and put a zoom pan view over it.</param>
        /// <param name="result">Result of the Edit.  Tells us if we're OK or Cancelled.</param>
        /// <param name="onClosed">An event to attach to the container view.</param>
        public void BeginEdit(object item, TelvarenDialogResult buttons, string title, TelvarenScreenClosedHandler onClosed)
        {
            // A service that can update its buttons is preferred. It is saved for CancelEdit and
            // for the dialog code that updates buttons.
            _containerEditService = GetContainerService(typeof(ITelvarenEditServiceWithUpdatableButtons)) as ITelvarenEditService
                                    ?? GetContainerService(typeof(ITelvarenEditService)) as ITelvarenEditService;
            // Suspending results-queue behaviour happens only after a container is found, so this
            // early exit has nothing to restore.
            if (_containerEditService == null)
            {
                TelvarenTrace.TraceError("TelvarenInSightSystemView.BeginEdit: No Container to perform edit.");
                if (onClosed != null)
                {
                    // Callers that push onto _editViews first rely on this immediate callback to
                    // pop the entry again.
                    onClosed(TelvarenDialogResult.None);
                }
                return;
            }

            // NOTE:  Convert to TelvarenGraphic before testing for ITelvarenGraphic.  TelvarenGraphic itself implements ITelvarenGraphic and 
            // if you attempt to edit the ITelvarenGraphic directly through its native implementation of ITelvarenGraphic.DoChange()
            // then in that case you bypass the TelvarenInSightGraphic.DoChange(), and the edited region does not get saved.

            int sheetIndex = -1;
            // An TelvarenInSightGraphic is unwrapped here so that later type tests see the inner
            // graphic. Its sheet index is kept so the image binding below can select the matching
            // sheet.
            if (item is TelvarenInSightGraphic) // There is another kind of result besides graphics of ITelvarenGraphic type.
            {
                TelvarenInSightGraphic inSightGraphic = (TelvarenInSightGraphic)item;
                sheetIndex = inSightGraphic.SheetIndex;
                item = inSightGraphic.TelvarenGraphic;
            }

            // suspend results queue freeze/pause because of editing
            bool wasPauseOrFreeze = false;
            TelvarenSystemEventTypes typesBeingAutoSaved = TelvarenSystemEventTypes.None;
            // Pause/freeze and results auto-save are switched off for the length of the edit, and
            // the previous settings are kept so they can be restored afterwards.
            bool suspended = SuspendFreezeDuringEdit(ref wasPauseOrFreeze, ref typesBeingAutoSaved);

            // A graphic that is not itself a view is edited in a zoom/pan view that lays a
            // graphics view over an image of the processed image.
            if ( item is ITelvarenGraphic && !( item is ITelvarenView ) )
            {
                TelvarenAggregateView editView = new TelvarenZoomPanControlView( null );
                TelvarenImageView imageView = new TelvarenImageView(null, sheetIndex);

                // Sheet indices above 0 add a "::" suffix. For example, sheet 2 gives
                // "ImageWithProcessedImage::2", while 0 and the default of -1 use the plain path.
                string contentPath = "ImageWithProcessedImage"
                   + ( sheetIndex > 0 ? "::" + sheetIndex : string.Empty );

                TelvarenBindingOperations.SetBinding(
                   imageView, "Content", _inSight, contentPath, TelvarenBindingMode.OneTime);
                imageView.ImageConfigureService = _inSight.GetService(typeof(ITelvarenImageConfigureService)) as ITelvarenImageConfigureService;
                imageView.FlipRotateSettings = _inSight.GetService(typeof(ITelvarenFlipRotateSettingsService)) as ITelvarenFlipRotateSettingsService;
                imageView.ZoomPanSettings = _inSight.GetService(typeof(ITelvarenZoomPanSettingsService)) as ITelvarenZoomPanSettingsService;
                imageView.CacheRescaledImage = false;
                imageView.ShowGraphicsProperty.Value = true;
                TelvarenBindingOperations.SetBinding(imageView, "Content", _inSight, contentPath, TelvarenBindingMode.OneTime);
                editView.AddView(imageView);

                TelvarenGraphicsView graphicsView = new TelvarenGraphicsView(null);
                graphicsView.BaseView = imageView;
                graphicsView.Content = item is ITelvarenGraphicCollection ? (item as ITelvarenGraphicCollection).Graphics : item;
                graphicsView.AllowEditing = true;
                // Selects the first graphic so the editor opens with it active.
                graphicsView.SelectedIndices = new int[] { 0 };
                editView.AddView(graphicsView);

                // Set the standby state of the containing view while we're editing it
                bool oldStandby = Standby;
                // The containing view stays in standby while the editor is open.
                Standby = true;

                editView.UpdateControl = _inSight;
                // Pushed so EditView and CancelEdit can find the editor.
                _editViews.Add(editView);
                
                // The callback closes the editor, unless the result is Return, which keeps the
                // editor open for another round.
                _containerEditService.BeginEdit(editView, buttons, title,
                    result =>
                    {   // The user has exited editing press OK/Cancel/+OK/+Exit...
                         // it is now OK for the other service providers to have a crack at it

                        // Remove edit view unless the callback is asking to return to edit
                        // setting standby on a view removed from its container 
                        // causes it to be left dirty if the owner object returns to edit
                        // causing initialiseViews() while not visible (Should be Standby)
                        bool releaseEditor = (result != TelvarenDialogResult.Return);

                        // The stack entry and Standby are released before onClosed runs, so the
                        // caller sees this view as it was before the edit.
                        if(releaseEditor)
                        {
                            _editViews.Remove(editView);
                            Standby = oldStandby;
                        }

                        // onClosed is called without a null check on this path.
                        onClosed( result );

                        // The bindings are cleared and the editor disposed only after onClosed,
                        // and the results queue is restored only if something was suspended.
                        if(releaseEditor)
                        {
                            // allow normal results queue freeze/pause behavior after editing
                            TelvarenBindingOperations.ClearAllBindings(imageView);
                            editView.Dispose();
                            if(suspended)
                            {
                                RestoreFreezeAfterEdit(wasPauseOrFreeze, typesBeingAutoSaved);
                            }

                        }

                    });
                return;
            }

            // Other items go straight to the container's editor, which calls this callback when
            // the edit ends.
            _containerEditService.BeginEdit(item, buttons, title, 
                result => {
                            // Unlike the graphic path, onClosed runs before the queue settings are
                            // restored, and a Return result keeps them suspended.
                            onClosed(result);

                            // allow normal results queue freeze/pause behavior after editing
                            if ( (result != TelvarenDialogResult.Return) && suspended)
                            {
                                RestoreFreezeAfterEdit(wasPauseOrFreeze, typesBeingAutoSaved);
                            }
                        } );
        }

        private bool SuspendFreezeDuringEdit(ref bool wasPauseOrFreeze, ref TelvarenSystemEventTypes typesBeingAutoSaved)
        {
            // Returns true if either setting was active, even when switching it off threw. The out
            // values record exactly what was on.
            bool suspended = false;
            
            // suspend results queue freeze/pause because of editing
            ITelvarenResultsQueueRejectActionService queueRejectActionService = (ITelvarenResultsQueueRejectActionService)_inSight.GetService(typeof(ITelvarenResultsQueueRejectActionService));
            // A missing service counts as not paused.
            wasPauseOrFreeze = queueRejectActionService != null && queueRejectActionService.PauseOrFreeze;
            if (wasPauseOrFreeze)
            {
                // Marked as suspended before the attempt, so a failed write is still restored
                // later.
                suspended = true;
                try
                {
                    queueRejectActionService.PauseOrFreeze = false;
                }
                catch (Exception e)
                {
                    TelvarenTrace.TraceError("Exception suspending PauseOrFreeze: " + e.Message);
                }
            }

            ITelvarenResultsQueueAutoSaveService queueAutoSaveService = (ITelvarenResultsQueueAutoSaveService)_inSight.GetService(typeof(ITelvarenResultsQueueAutoSaveService));
            // A missing service counts as nothing auto-saved.
            typesBeingAutoSaved = (queueAutoSaveService != null) ? queueAutoSaveService.ResultTypesToAutoSave : TelvarenSystemEventTypes.None;
            if (typesBeingAutoSaved != TelvarenSystemEventTypes.None)
            {
                // For example, with PauseOrFreeze on and no auto-save, the result is true,
                // wasPauseOrFreeze is true and typesBeingAutoSaved is None.
                suspended = true;
                try
                {
                    queueAutoSaveService.ResultTypesToAutoSave = TelvarenSystemEventTypes.None;
                }
                catch (Exception e)
                {
                    TelvarenTrace.TraceError("Exception sispending ResultTypesToAutoSave: " + e.Message);
                }
            }

            return suspended;
        }

        private void RestoreFreezeAfterEdit(bool wasPauseOrFreeze, TelvarenSystemEventTypes typesBeingAutoSaved)
        {
            // restore results queue freeze/pause after editing
            if (wasPauseOrFreeze)
            {
                // The services are looked up again rather than kept from the suspend step. A
                // service that has since gone is simply skipped.
                ITelvarenResultsQueueRejectActionService queueRejectActionService = (ITelvarenResultsQueueRejectActionService)_inSight.GetService(typeof(ITelvarenResultsQueueRejectActionService));
                if (queueRejectActionService != null)
                {
                    try
                    {
                        queueRejectActionService.PauseOrFreeze = true;
                    }
                    catch (Exception e)
                    {
                        TelvarenTrace.TraceError("Exception restoring PauseOrFreeze: " + e.Message);
                    }
                }
            }

            // Restores only the auto-save types that were recorded as active.
            if (typesBeingAutoSaved != TelvarenSystemEventTypes.None)
            {
                ITelvarenResultsQueueAutoSaveService queueAutoSaveService = (ITelvarenResultsQueueAutoSaveService)_inSight.GetService(typeof(ITelvarenResultsQueueAutoSaveService));
                if (queueAutoSaveService != null)
                {
                    try
                    {
                        queueAutoSaveService.ResultTypesToAutoSave = typesBeingAutoSaved;
                    }
                    catch (Exception e)
                    {
                        TelvarenTrace.TraceError("Exception restoring ResultTypesToAutoSave: " + e.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Return to the default view.
        /// </summary>
        /// <param name="item">Item that OnClosed gave us in BeginEdit.</param>
        /// <param name="result">Dialog results to send to the closed method.</param>
        public void CancelEdit(object item, TelvarenDialogResult result)
        {
            // Every exception, including one from a missing container service, is caught and
            // discarded, so this method never throws.
            try
            {
                if (item is ITelvarenGraphic && !(item is ITelvarenView))
                {
                    // A graphic was shown inside a wrapper view, so the current top view is
                    // cancelled instead of the graphic itself.
                    _containerEditService.CancelEdit(EditView, result);
                }
                else
                {
                    _containerEditService.CancelEdit(item, result);
                }
            } 
            catch
            {
            }
        }

        #endregion ITelvarenEditService Members

    }
}
