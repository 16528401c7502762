using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Display.EZBuilder;
using Telerik.WinControls.UI.Data;
using Telerik.WinControls.UI;
using Cognex.InSight.EZBuilderView.UserAccess;
using Cognex.InSight.UserAccess;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Components;
using Cognex.InSight.Controls.Display;
using System.Globalization;
using Cognex.Common;
using Cognex.InSight.Controls;
using Cognex.InSight.Sensor;
using System.Threading.Tasks;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    public partial class BaseSetUpInputsControl : UserControl, IEasyBuilderStateControl, IDiscreteInputView, IUndoIOChangesControl, IFenvavelPermissionBasedUsingEasyBuilder
    {
        /// <summary>
        /// Every editor cell carries its own tag. IgnoreChangeEvents lets the view change a cell's
        /// items or value without the change being sent back to the controller. From returns null
        /// when the control's Tag is not a DiscreteInputTag.
        /// </summary>
        internal class DiscreteInputTag
        {
            public bool IgnoreChangeEvents { get; set; }
            public int LineIndex { get; private set; }
            public DiscreteInputTag(int lineIndex)
            {
                LineIndex = lineIndex;
            }
            public static DiscreteInputTag From(Control control)
            {
                DiscreteInputTag tag = control.Tag as DiscreteInputTag;
                return tag;
            }
        }

        private readonly DiscreteInputController mController;

        public BaseSetUpInputsControl()
        {
            InitializeComponent();

            mController = new DiscreteInputController(this, true);
            InitializeGridStructure();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Setting EZSystem to null unregisters the permission callback and detaches the
                // controller, so the disposed control is no longer held by the system.
                EZSystem = null;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Initialize Grid

        private void InitializeGridStructure()
        {
            int col = 0;
            gridInputs.AddColumn(string.Empty, "Line", ControlGridColumnType.Text);
            gridInputs.AddColumn(Resources.EZBuilderView.NameCaption, "Name", ControlGridColumnType.EditText);
            gridInputs.AddColumn(Resources.EZBuilderView.SignalTypeCaption, "LineType", ControlGridColumnType.DropDown);
            gridInputs.AddColumn(Resources.EZBuilderView.EdgeTypeCaption, "EdgeType", ControlGridColumnType.DropDown);
            gridInputs.AddColumn(Resources.EZBuilderView.ForceInputCaption, "Forced", ControlGridColumnType.DropDown);
            // The widths follow the order of the AddColumn calls above, so the two lists must stay
            // in step. Each column takes the larger of its minimum and the header text width plus
            // 6; a header measuring 100 px in the Edge Type column gives Max(120, 106) = 120, and
            // one measuring 130 px gives 136.
            Int32[] minWidths = new Int32[] { 80, 150, 280, 120, 100 };
            for (col = 0; col < minWidths.Length; col++)
            {
                ControlGridColumnInfo gridColumn = gridInputs.Columns[col];
                String header = gridColumn.Header;
                Size textSize = TextRenderer.MeasureText(header, this.Font);
                gridColumn.Width = Math.Max(minWidths[col], textSize.Width + 6);
            }

            // The grid always holds 12 input rows, numbered 0 to 11. Handlers find their line
            // through the tag index, not through the row position.
            for (int row = 0; row < 12; row++)
            {
                gridInputs.AddRow();

                //LineLabel
                Control lineLabel = gridInputs[0, row];
                lineLabel.Anchor = AnchorStyles.None;
                lineLabel.AutoSize = true;
                lineLabel.Text = row.ToString(CultureInfo.CurrentCulture);
                lineLabel.Tag = new DiscreteInputTag(row);

                //Name
                RadTextBox txtName = (gridInputs[1, row]) as RadTextBox;
                // Line names are limited to 15 characters at entry.
                txtName.MaxLength = 15;
                txtName.TextChanged += new EventHandler(txtName_TextChanged);
                txtName.Tag = new DiscreteInputTag(row);

                //Line Type
                RadDropDownList cboLineType = (gridInputs[2, row]) as RadDropDownList;
                // Index 0 is selected before the handler is attached, so this initial selection
                // does not reach the controller.
                cboLineType.SelectedIndex = 0;
                cboLineType.SelectedIndexChanged += new PositionChangedEventHandler(cboLineType_SelectedIndexChanged);
                cboLineType.Tag = new DiscreteInputTag(row);

                //Edge Type
                RadDropDownList cboEdgeType = (gridInputs[3, row]) as RadDropDownList;
                cboEdgeType.SelectedIndex = 0;
                cboEdgeType.SelectedIndexChanged += new PositionChangedEventHandler(cboEdgeType_SelectedIndexChanged);
                cboEdgeType.Tag = new DiscreteInputTag(row);

                //ForceInput
                RadDropDownList cboForced = (gridInputs[4, row]) as RadDropDownList;
                cboForced.SelectedIndex = 0;
                cboForced.SelectedIndexChanged += new PositionChangedEventHandler(cboForced_SelectedIndexChanged);
                cboForced.Tag = new DiscreteInputTag(row);

            }//end for each row
        }

        #endregion

        #region Miscellaneous Implementation

        bool mInitializingGUI = false;
        public SolmetorSettings Subject
        {
            get
            {
                return mController.Settings;
            }
            set
            {
                // While the flag is set, snippet Changed events raised by loading the settings do
                // not mark the panel dirty. It is reset afterwards without try/finally, so an
                // exception thrown by the controller leaves it set.
                mInitializingGUI = true;

                mController.Settings = value;

                mInitializingGUI = false;
            }
        }

        ISetUpOutputsControl mSetUpOutputsControl;
        internal ISetUpOutputsControl SetupOutputsControlObject
        {
            get { return mSetUpOutputsControl; }
            set { mSetUpOutputsControl = value; }
        }

        bool mIsOffline = true;

        bool mUndoInitInProgress = false; 

        #endregion

        #region Line Controls

        #region Input Line Name

        bool mIgnoreLineNameChange = false;

        private void txtName_TextChanged(Object sender, EventArgs e)
        {
            if (mIgnoreLineNameChange)
            {
                return;
            }

            RadTextBox txtName = sender as RadTextBox;
            DiscreteInputTag tag = DiscreteInputTag.From(txtName);
            if (tag.IgnoreChangeEvents)
            {
                return;
            }

            mController.OnLineNameTextChanged(tag.LineIndex, txtName.Text);
        }

        #endregion

        #region Input Line Type

        bool mIgnoreTypeChangeAtInit = false;

        //copied from base Setup I/O Panel
        private void cboLineType_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            RadDropDownList cboLineType = sender as RadDropDownList;
            if (mIgnoreTypeChangeAtInit || DiscreteInputTag.From(cboLineType).IgnoreChangeEvents)
            {
                return;
            }
            DeferHandleLineTypeSelectedIndexChanged(cboLineType);
        }

        //See comment inside.
        //  from base Setup I/O Panel
        private bool mDeferInputTypeChangeScheduled;
        /// <summary>
        /// Line type changes are handled after a yield back to the UI context, and at most one such
        /// handler is pending at a time. Extra calls made while one is pending are dropped, not
        /// queued.
        /// </summary>
        private async void DeferHandleLineTypeSelectedIndexChanged(RadDropDownList cboLineType)
        {
            //If we're already scheduled to handle the line type change,
            //we don't want to do it again.
            if (mDeferInputTypeChangeScheduled)
            {
                return;
            }
            mDeferInputTypeChangeScheduled = true;
            // NOTE: 6/19/2014.
            // PRB37066 - sz1 Setup I/O directs crashes when sensor not connected to network 
            // The controller code that we are trying to call from HandleLineTypeSelectedIndexChanged()
            // below is calling EZSystem.Display.Snippet.GetScheduled and it throws an exception
            // when the "document" GUID cannot be found. This is due to a problem with calling an async
            // which changes the execution to a different thread ID which then loses the context
            // and thus the GUID. So working around this issue with Task.Yield.
            await Task.Yield();

            try
            {
                // Exceptions are caught here because an async void method has no caller that could
                // observe them; an uncaught exception would end the process.
                HandleLineTypeSelectedIndexChanged(cboLineType);
            }
            catch (Exception e)
            {
                //Catch exceptions to prevent crashes.  PRB28291
                //Also, log the exciptions, because they'll almost always indicate something wrong,
                //but not strictly an error, because these may just be participating in the exception being
                //hidden.  PRB35040
                ExceptionHelper.LogAndDebug(e, null);
            }
            finally
            {
                // The flag is cleared in finally so that a failed attempt does not block every
                // later deferred change.
                mDeferInputTypeChangeScheduled = false;
            }
        }

        //copied from base Setup I/O Panel
        private void HandleLineTypeSelectedIndexChanged(Object sender)
        {
            if (mIgnoreTypeChangeAtInit)
            {
                return;
            }

            RadDropDownList cboLineType = sender as RadDropDownList;
            DiscreteInputTag tag = DiscreteInputTag.From(cboLineType);
            if (tag.IgnoreChangeEvents)
            {
                return;
            }

            //set the line type
            DiscreteInputType inputType = ((cboLineType.SelectedValue) as DiscreteInputType?).GetValueOrDefault();
            mController.OnLineInputTypeChanged(tag.LineIndex, inputType, false);
        }

        #endregion

        #region Input Signal Type

        private void cboEdgeType_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            RadDropDownList cboEdgeType = sender as RadDropDownList;
            DiscreteInputTag tag = DiscreteInputTag.From(cboEdgeType);
            if (tag.IgnoreChangeEvents)
            {
                return;
            }

            //set the signal type
            SolmetorInputSignal? signal = (cboEdgeType.SelectedValue) as SolmetorInputSignal?;
            mController.OnLineSignalTypeChanged(tag.LineIndex, signal.GetValueOrDefault());
        }

        #endregion

        #region Force Input

        private void cboForced_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            RadDropDownList cboForced = sender as RadDropDownList;
            DiscreteInputTag tag = DiscreteInputTag.From(cboForced);
            if (tag.IgnoreChangeEvents)
            {
                return;
            }

            //set the forced subtype
            DiscreteIOForce? force = (cboForced.SelectedValue) as DiscreteIOForce?;
            mController.OnForceInputChanged(tag.LineIndex, force.GetValueOrDefault());
        }

        #endregion

        #region IDiscreteInputView Members

        //copied from base Setup I/O Panel
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetSignalComboBoxEnable(int inputLineIndex, bool enable)
        {
            gridInputs["EdgeType", inputLineIndex].Enabled = enable;
        }

        //copied from base Setup I/O Panel
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetForcedComboBoxEnable(int inputLineIndex, bool enable)
        {
            gridInputs["Forced", inputLineIndex].Enabled = enable;
        }

        //copied from base Setup I/O Panel
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetNameTextboxEnable(int inputLineIndex, bool enable)
        {
            gridInputs["Name", inputLineIndex].Enabled = enable;
        }

        //copied from base Setup I/O Panel
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetTypeComboBoxEnable(int inputLineIndex, bool enable)
        {
            gridInputs["LineType", inputLineIndex].Enabled = enable;
        }

        //copied from base Setup I/O Panel
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetLineNumberLabelEnable(int inputLineIndex, bool enable)
        {
            gridInputs["Line", inputLineIndex].Enabled = enable;
        }

        //copied from base Setup I/O Panel
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetValidInputTypeItems(int inputLineIndex, IEnumerable<DiscreteInputTypeDisplayItem> items)
        {
            RadDropDownList cboLineType = (gridInputs["LineType", inputLineIndex]) as RadDropDownList;
            DiscreteInputTag tag = DiscreteInputTag.From(cboLineType);
            tag.IgnoreChangeEvents = true;

            // The current selection is kept across the rebuild and restored by value. If the new
            // list lacks that value, the selection is not carried over.
            object sel = cboLineType.SelectedValue;

            tag.IgnoreChangeEvents = true;
            cboLineType.Items.Clear();
            cboLineType.Items.AddRange(items.Select(
                t => new RadListDataItem(t.Text, t.Type)
                ));
            cboLineType.SelectedValue = sel;
            tag.IgnoreChangeEvents = false;
        }

        //copied from base Setup I/O Panel
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ClearComboBoxInputTypeLists(int inputLineIndex)
        {
            RadDropDownList cboLineType = (gridInputs["LineType", inputLineIndex]) as RadDropDownList;
            DiscreteInputTag tag = DiscreteInputTag.From(cboLineType);
            tag.IgnoreChangeEvents = true;

            cboLineType.Items.Clear();
            // The text is cleared as well, because the dropdown can still show text after its
            // items are removed.
            cboLineType.Text = "";

            tag.IgnoreChangeEvents = false;
        }

        //copied from base Setup I/O Panel
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetValidInputSignalItems(int inputLineIndex, IEnumerable<SolmetorInputSignalDisplayItem> items)
        {
            RadDropDownList cboEdgeType = (gridInputs["EdgeType", inputLineIndex]) as RadDropDownList;
            DiscreteInputTag tag = DiscreteInputTag.From(cboEdgeType);
            tag.IgnoreChangeEvents = true;

            // A null selection is restored as the default SolmetorInputSignal value instead of null.
            SolmetorInputSignal? signal = cboEdgeType.SelectedValue as SolmetorInputSignal?;

            tag.IgnoreChangeEvents = true;
            cboEdgeType.Items.Clear();
            cboEdgeType.Items.AddRange(items.Select(
                t => new RadListDataItem(t.Text, t.Type)
                ));
            cboEdgeType.SelectedValue = signal.GetValueOrDefault();
            tag.IgnoreChangeEvents = false;
        }

        //copied from base Setup I/O Panel
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ClearComboBoxSignalTypeLists(int inputLineIndex)
        {
            RadDropDownList cboEdgeType = (gridInputs["EdgeType", inputLineIndex]) as RadDropDownList;
            DiscreteInputTag tag = DiscreteInputTag.From(cboEdgeType);
            tag.IgnoreChangeEvents = true;

            cboEdgeType.Items.Clear();
            cboEdgeType.Text = "";

            tag.IgnoreChangeEvents = false;
        }

        //copied from base Setup I/O Panel
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetValidForceItems(int inputLineIndex, IEnumerable<DiscreteIOForceDisplayItem> items)
        {
            RadDropDownList cboForced = (gridInputs["Forced", inputLineIndex]) as RadDropDownList;
            DiscreteInputTag tag = DiscreteInputTag.From(cboForced);
            tag.IgnoreChangeEvents = true;

            // A null selection is restored as the default DiscreteIOForce value instead of null.
            DiscreteIOForce? force = cboForced.SelectedValue as DiscreteIOForce?;

            tag.IgnoreChangeEvents = true;
            cboForced.Items.Clear();
            cboForced.Items.AddRange(items.Select(
                i => new RadListDataItem(i.Text, i.Type)
                ));
            cboForced.SelectedValue = force.GetValueOrDefault();
            tag.IgnoreChangeEvents = false;
        }

        //copied from base Setup I/O Panel
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ClearForcedComboBoxLists(int inputLineIndex)
        {
            RadDropDownList cboForced = (gridInputs["Forced", inputLineIndex]) as RadDropDownList;
            DiscreteInputTag tag = DiscreteInputTag.From(cboForced);
            tag.IgnoreChangeEvents = true;

            cboForced.Items.Clear();
            cboForced.Text = "";

            tag.IgnoreChangeEvents = false;
        }

        //copied from base Setup I/O Panel
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetInputLineName(int inputLineIndex, string name)
        {
            // Name changes made here do not set the tag flag, so they reach txtName_TextChanged
            // and then the controller, unless ClearInputLineName has raised mIgnoreLineNameChange.
            RadTextBox txtName = (gridInputs["Name", inputLineIndex]) as RadTextBox;
            DiscreteInputTag tag = DiscreteInputTag.From(txtName);
            txtName.Text = name;

            if (Subject != null)
            {
                ISolmetorDiscreteInputLine inputLine = Subject.ActiveIOModuleLines.Inputs.GetSettings(inputLineIndex);
                // The line label is replaced with "Direct n" only when the current settings hold
                // an input line at that index; otherwise the plain row number set at
                // initialisation stays.
                if (inputLine != null)
                {
                    gridInputs["Line", inputLineIndex].Text = string.Format("Direct {0}", inputLineIndex);
                }
            }
        }

        //copied from base Setup I/O Panel
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ClearInputLineName(int inputLineIndex)
        {
            // Clearing uses the panel-wide flag because SetInputLineName does not mark the text
            // box tag, and the empty name must not be sent to the controller.
            mIgnoreLineNameChange = true;
            SetInputLineName(inputLineIndex, string.Empty);
            mIgnoreLineNameChange = false;
        }

        //copied from base Setup I/O Panel
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetInputLineType(int inputLineIndex, DiscreteInputType type, bool ignoreChangeAtInit)
        {
            // When the caller asks for it, this selection skips the type handler so the controller
            // is not called back. The flag is cleared afterwards for all later changes.
            mIgnoreTypeChangeAtInit = ignoreChangeAtInit;

            RadDropDownList cboLineType = (gridInputs["LineType", inputLineIndex]) as RadDropDownList;
            DiscreteInputTag tag = DiscreteInputTag.From(cboLineType);
            cboLineType.SelectedValue = type;

            mIgnoreTypeChangeAtInit = false;
        }

        //copied from base Setup I/O Panel
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetInputSignalType(int inputLineIndex, SolmetorInputSignal signal)
        {
            RadDropDownList cboEdgeType = (gridInputs["EdgeType", inputLineIndex]) as RadDropDownList;
            DiscreteInputTag tag = DiscreteInputTag.From(cboEdgeType);
            cboEdgeType.SelectedValue = signal;
        }

        //copied from base Setup I/O Panel
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetInputLineForceValue(int inputLineIndex, DiscreteIOForce value)
        {
            RadDropDownList cboForced = (gridInputs["Forced", inputLineIndex]) as RadDropDownList;
            DiscreteInputTag tag = DiscreteInputTag.From(cboForced);
            cboForced.SelectedValue = value;
        }

        #endregion

        #endregion Input Line Controls

        //copied from base Setup I/O Panel
        EasyBuilderSystem mEasyBuilderSystem;
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EasyBuilderSystem EZSystem
        {
            get
            {
                return mEasyBuilderSystem;
            }
            set
            {
                //unregister permission
                if (mEasyBuilderSystem != null)
                {
                    // The old system's permission registration is removed before the field is
                    // replaced, so that system stops sending permission updates here.
                    this.RegisterPermissionsUpdateOnInsightChange(mEasyBuilderSystem, null);
                }
                mEasyBuilderSystem = value;
                //set the controller EZ System property
                mController.EZSystem = mEasyBuilderSystem;

                //register permission
                if (mEasyBuilderSystem != null)
                {
                    this.RegisterPermissionsUpdateOnInsightChange(mEasyBuilderSystem, mEasyBuilderSystem);
                }
            }
        }

        private void SuppressSettingsDialogMenuItems(bool suppress)
        {
            //copied from base Setup I/O Panel
            if (mEasyBuilderSystem != null && mEasyBuilderSystem.Display != null && mEasyBuilderSystem.Display.Edit != null)
            {
                // These settings dialogs are suppressed while this panel is active and restored on
                // deactivation. Both steps do nothing when the system, display or edit object is
                // missing.
                mEasyBuilderSystem.Display.Edit.EditFtpSettings.Suppressed = suppress;
                mEasyBuilderSystem.Display.Edit.EditNetworkSettings.Suppressed = suppress;
                mEasyBuilderSystem.Display.Edit.EditDateTimeSettings.Suppressed = suppress;
                mEasyBuilderSystem.Display.Edit.EditImageSettings.Suppressed = suppress;
                mEasyBuilderSystem.Display.Edit.EditActiveCellsLimit.Suppressed = suppress;
                mEasyBuilderSystem.Display.Edit.EditHostTableSettings.Suppressed = suppress;
            }
        }

        bool mActive;
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Active
        {
            get
            {
                return mActive;
            }
            set
            {
                //copied from base Setup I/O Panel
                if (mActive != value)
                {
                    mActive = value;
                    // Activation resets the dirty flag, re-enables the panel, creates the undo
                    // record, hooks the snippet and then reads the sensor settings, in that order.
                    // The snippet must be hooked before Subject is assigned so that the controller
                    // has its document when the settings are loaded.
                    if (mActive)
                    {
                        mDirty = false;

                        Enabled = true;
                        if (mEasyBuilderSystem.InSight != null)
                        {
                            //connected in Offline Only Mode
                            mIsOffline = !mEasyBuilderSystem.InSight.SoftOnline;

                            // 6/28/2010 - We don't need to do any undo proccess when we're locked.
                            if (mIsOffline == true && mEasyBuilderSystem.InSight.GetInternalIsp().IsNodeLocked == false)
                            {
                                // An undo record is created only when the sensor is offline and
                                // not node-locked; otherwise mUndo is cleared.
                                mUndo = new UndoIOChanges(mEasyBuilderSystem.InSight, this);
                            }
                            else
                            {
                                mUndo = null;
                            }

                            SuppressSettingsDialogMenuItems(true);
                            // This is set before Subject so that the controller already has the
                            // snippet when the settings are applied.
                            Snippet = mEasyBuilderSystem.DiscreteInputs;

                            try
                            {
                                // Any of the three caught failures leaves the panel disabled but
                                // still Active, so deactivation still runs its cleanup.
                                Subject = mEasyBuilderSystem.InSight.Sensor.GetSettings();
                            }
                            catch (SolmetorNotConnectedException)
                            {
                                // If a cognex sensor is not connected, can't open this EZ Tool
                                Enabled = false;
                            }
                            catch (SolmetorInSightLockedException)
                            {
                                // If the sensor is locked, can't open this EZ Tool
                                Enabled = false;
                            }
                            catch (SolmetorNetworkException)
                            {
                                Enabled = false;
                            }
                        }
                    }
                    else
                    {
                        //Fire the deactivating event to commit
                        Snippet = null;

                        //moved commit logic from deactivating - Perm12473 -START
                        if (Commit && mController.Settings != null)
                        {
                            try
                            {
                                mController.OnOK();

                                // 03/21/2008 - We want,in the case that we are in offline mode,
                                // to call SetSettings with the settings that we just read up.
                                // This is so that the undo code (that occurs later on) can capture that
                                // settings and when the user walks it back, that the code writes the settings back to the
                                // sensor (i.e., the snapshot of the settings that it was initialized with) is actually written
                                // back to the offline sensor.
                                if (mIsOffline == true &&
                                    mUndoInitInProgress == false &&
                                    mEasyBuilderSystem != null &&
                                    mEasyBuilderSystem.InSight != null &&
                                    mEasyBuilderSystem.InSight.Sensor != null)
                                {
                                    // 09/23/2008 - NOTICE: THIS CODE IS IN VIOLATION OF FW'S API USAGE AS WELL AS
                                    // THE COGNEX I/O INTERFACE GUIDELINES DOCUMENT.
                                    // FW will assign the settings of solmetor settings object during this call. To remedy this,
                                    // we should explicitly, send in the new settings object's serial port. 
                                    SolmetorSettings settings = mEasyBuilderSystem.InSight.Sensor.GetSettings();

                                    if (settings != null)
                                    {
                                        // The serial port settings are copied from a fresh read
                                        // onto the edited settings before they are written.
                                        // Without this, SetSettings would write back whatever
                                        // serial port values the edited object happened to hold.
                                        mController.Settings.SetSerialPort1Settings(settings.SerialPort1Settings);

                                        mEasyBuilderSystem.InSight.Sensor.SetSettings(mController.Settings);
                                    }
                                }
                            }
                            catch (SolmetorCommunicationException)
                            {
                                //because we are typically disconnected at this point
                            }
                            catch (ArgumentNullException)
                            {
                                /* we may not be connected sometimes */
                            }

                            if (mEasyBuilderSystem.InSight != null && mUndo != null)
                            {
                                try
                                {
                                    // State is saved before the check because SettingsChanged is
                                    // read from the same undo record after saving. The record is
                                    // added to the undo stack only if the snippet changed or the
                                    // sensor settings differ.
                                    mUndo.SaveState();

                                    if (mDirty || mUndo.SettingsChanged)
                                    {
                                        mEasyBuilderSystem.InSight.GetInternalIsp().UndoHandler.AddUndo(mUndo);
                                    }
                                }
                                catch (SolmetorCommunicationException)
                                {
                                    //Lost connection during persisting
                                    //ignore
                                }
                            }
                        }
                        //moved commit logic from deactivating - Perm12473 -END

                        mController.Settings = null;

                        SuppressSettingsDialogMenuItems(false);
                    }
                }
            }
        }

        #region I/O Direct Line Input GUI Panel functionalities

        //copied from base Setup I/O Panel
        private DiscreteInputsSnippet Snippet
        {
            get
            {
                return mController.DiscreteInputs;
            }
            set
            {
                //unregister event
                if (mController.DiscreteInputs != null)
                {
                    mController.DiscreteInputs.Changed -= new
                        EventHandler(mDiscreteInputsSnippet_Changed);
                }
                //set Current Document
                mController.DiscreteInputs = value;
                //register event
                if (mController.DiscreteInputs != null)
                {
                    mController.DiscreteInputs.Changed += new
                        EventHandler(mDiscreteInputsSnippet_Changed);
                }
            }
        }

        //copied from base Setup I/O Panel
        void mDiscreteInputsSnippet_Changed(object sender, EventArgs e)
        {
            // Changes raised while Subject is being loaded are not user edits and do not count as
            // dirty.
            if (!mInitializingGUI)
            {
                mDirty = true;
            }
        }

        //copied from base Setup I/O Panel
        bool mDirty;

        bool mCommit = true;
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Commit
        {
            get
            {
                return mCommit;
            }
            set
            {
                mCommit = value;
            }
        }

        #endregion

        #region Panel IEasyBuilder->Interface

        UndoIOChanges mUndo = null;

        EasyBuilderTool mSelectedTool;
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EasyBuilderTool SelectedTool
        {
            get
            {
                return mSelectedTool;
            }
            set
            {
                mSelectedTool = value;
            }
        }

        public event EventHandler SelectedToolChanged;
        private void FireSelectedToolChanged()
        {
            if (SelectedToolChanged != null)
            {
                SelectedToolChanged(this, EventArgs.Empty);
            }
        }

        public bool ResultsEnabled
        {
            get
            {
                return true;
            }
        }

        public event EasyBuilderModeChange ModeChanged;
        public void FireModeChanged(EasyBuilderMode mode)
        {
            if (ModeChanged != null)
            {
                ModeChanged(this, mode);
            }
        }

        private string mDynamicHelpTopic = @"Inputs_Home.htm";
        [Browsable(false)]
        public string DynamicHelpTopic
        {
            get
            {
                return mDynamicHelpTopic;
            }
            set
            {
                mDynamicHelpTopic = value;
            }
        }

        #region Unused EZBuilder interface properties/events

        //***!!!IMPORTANT!!!***: If properties/events need to be added in, they need to be blank implementation
        //Including files are: IButtonBarControl.cs, IMainFormControl.cs, DetailMainForm.cs, MainFormControl.cs, MainFormEasyBuilderControl.cs, and some test files
        public Cognex.Explorer.ISolmetorExplorer Explorer
        {
            get { return null; }
            set { }
        }
        public FilmstripControl FilmstripControl
        {
            get { return null; }
            set { }
        }
        public SolmetorAction EditToolAction
        {
            get { return null; }
            set { }
        }
        public event EventHandler ToolChanged
        {
            add { }
            remove { }
        }

        #endregion

        #endregion

        #region Tool Graphics Functionalities

        //copied from base Setup I/O Panel

        bool mSelectedToolGraphicsOnly;
        public bool SelectedToolGraphicsOnly
        {
            get
            {
                return mSelectedToolGraphicsOnly;
            }
            set
            {
                mSelectedToolGraphicsOnly = value;
            }
        }

        bool mShowImmediateFeedback;
        public bool ShowImmediateFeedback
        {
            get
            {
                return mShowImmediateFeedback;
            }
            set
            {
                mShowImmediateFeedback = value;
            }
        }

        #endregion

        #region IUndoIOChangesControl Members

        //copied from base Setup I/O Panel
        public void Init()
        {
            // Only an active panel is re-initialised; otherwise the request is passed on to the
            // outputs panel when that one is active, and it is ignored when neither is.
            if (Active)
            {
                // 03/21/2008 - All the undo actions for the I/O panel are
                // to go if the user hits deactivate. So, tell the GUI to not commit we want
                // to release the snippet.
                mUndoInitInProgress = true;    // Do not commit changes, just re-init
                mUndo = null;

                // Both assignments are needed, because the setter ignores a value equal to the
                // current one; setting only true would do nothing.
                Active = false;
                Active = true;

                mUndoInitInProgress = false;    // Commit is ok now. 
            }
            else if (mSetUpOutputsControl != null && mSetUpOutputsControl.Active)
            {
                mSetUpOutputsControl.Init();
            }
        }

        #endregion

        #region PermissionsInterface

        bool mHasPermissions = true;
        public void UpdatePermissions(Cognex.InSight.UserAccess.ISolmetorConnectedUser inSightUser, Cognex.InSight.UserAccess.ISolmetorConnectedUser explorerUser)
        {
            // Editing requires modify permission on "IS.CFG". Without it, the whole grid is
            // disabled, while the panel itself stays enabled.
            mHasPermissions = inSightUser.HasModifyPermission("IS.CFG");

            gridInputs.Enabled = mHasPermissions;
        }

        void IFenvavelPermissionBasedUsingEasyBuilder.UpdatePermissionsOnInsightChange(object sender, EventArgs notUsed)
        {
            //copied from base Setup I/O Panel
            this.UpdatePermissionFromEasyBuilderSystem(sender as EasyBuilderSystem);
        }
        #endregion

        #region IEasyBuilderStateControl Members

        bool IEasyBuilderStateControl.Visible
        {
            get { return this.Visible; }
            set { this.Visible = value; }
        }

        bool IEasyBuilderStateControl.Enabled
        {
            get { return this.Enabled; }
            set { this.Enabled = value; }
        }

        #endregion



    }
}
