using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

using Cognex.InSight;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using System.Configuration;

namespace Cognex.InSight.Controls.Display.Internal
{
    [global::System.ComponentModel.ToolboxItem(false)]
    public class CaliperScoringMethodEditControl : UserControl, IScoringMethodEditorView, IHaveLayoutConstraints
    {
        private Dictionary<string, int> _scoringMethods;
        private int _defaultScoringMethodId;
        private CaliperEditController _controller;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel _panelControl;
        private System.Windows.Forms.DataGridView _gridScoringMethods;
        private System.Windows.Forms.Label _lblCurrentScoringFunction;
        private Cognex.InSight.Controls.UI.Button _btnDelete;
        private Cognex.InSight.Controls.UI.Button _btnCopy;
        private Cognex.InSight.Controls.UI.DropDownList _cboAddMethod;
        private Cognex.InSight.Controls.UI.Button _btnAdd;
        private System.Windows.Forms.Panel _panelOptions;
        private System.Windows.Forms.CheckBox _chkOption2;
        private System.Windows.Forms.CheckBox _chkOption1;
        private Cognex.InSight.Controls.UI.RadioButton _rdnHighMiddleCutOff;
        private Cognex.InSight.Controls.UI.RadioButton _rdnLowOuterCutOff;
        private System.Windows.Forms.Label _lblInstructions;
        private System.Windows.Forms.Panel _panelEdit;
        private CaliperScoringMethodEditor _scoringMethodEditor;
        private System.Windows.Forms.Label _lblAddScoring;
        private System.Windows.Forms.DataGridViewImageColumn Valid;
        private System.Windows.Forms.DataGridViewTextBoxColumn _edgeModeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn _scoringTypeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn _scoringWeightColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn IsEditing;
        private System.Windows.Forms.DataGridViewTextBoxColumn Id;

        public CaliperScoringMethodEditControl()
        {
            InitializeComponent();
            // The controller receives this view and is created after InitializeComponent, so the
            // child controls exist when it starts using them.
            _controller = new CaliperEditController(this);
            // Only the designer columns are shown, and each is bound through its DataPropertyName.
            _gridScoringMethods.AutoGenerateColumns = false;            
        }

        /// <summary>
        /// The controller is disposed before the editor and grid, and the fields are set to null,
        /// so any later use fails instead of touching disposed controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _controller.Dispose();
                _controller = null;
                _scoringMethodEditor.Dispose();
                _scoringMethodEditor = null;
                _gridScoringMethods.Dispose();
                _gridScoringMethods = null;
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region IScoringMethodEditorView implementation
        /// <summary>
        /// See IScoringMethodEditorView.Initialize
        /// </summary>
        /// <param name="currentCell"></param>
        /// <param name="expr"></param>
        /// <param name="inDialog"></param>
        public void Initialize(SolmetorCellLocation currentCell, string expr, bool inDialog, string sensorName, bool SendRunSingleInit)
        {
            _controller.Initialize(currentCell, expr, inDialog, sensorName, SendRunSingleInit);
        }

        /// <summary>
        /// See IScoringMethodEditorView.InSight
        /// </summary>
        public SolmetorInSight InSight
        {
            get { return _controller.InSight; }
            set { _controller.InSight = value; }
        }

        /// <summary>
        /// See IScoringMethodEditorView.Display
        /// </summary>
        public SolmetorInSightDisplay Display
        {
            get { return _controller.Display; }
            set { _controller.Display = value; }
        }

        /// <summary>
        /// See IScoringMethodEditorView.Expression
        /// </summary>
        public string Expression
        {
            get { return _controller.Expression; }
            set { _controller.Expression = value; }
        }

        public event EventHandler ProcessArgumentUpdatesEvent;
        /// <summary>
        /// Raised only through HandleArgUpdates, when the controller asks for it.
        /// </summary>
        private void FireProcessArgumentUpdatesEvent()
        {
            if (ProcessArgumentUpdatesEvent != null) ProcessArgumentUpdatesEvent(this, EventArgs.Empty);
        }

        /// <summary>
        /// See IScoringMethodEditorView.SettingsChanged 
        /// </summary>
        public event SettingChangingEventHandler SettingsChanged;
        /// <summary>
        /// See IScoringMethodEditorView.UpdateData
        /// </summary>
        public event EventHandler UpdateData;
        /// <summary>
        /// See IScoringMethodEditorView.AddScoringMethod
        /// </summary>
        public event AddScoringMethod AddScoringMethod;
        /// <summary>
        /// See IScoringMethodEditorView.EditScoringMethod
        /// </summary>
        public event EditScoringMethod EditScoringMethod;
        /// <summary>
        /// See IScoringMethodEditorView.DeleteScoringMethod
        /// </summary>
        public event EditScoringMethod DeleteScoringMethod;
        /// <summary>
        /// See IScoringMethodEditorView.CopyScoringMethod
        /// </summary>
        public event EditScoringMethod CopyScoringMethod;

        /// <summary>
        /// Enables/disables the add button in the atteched dropdown list --- if a scoring method is selected,
        /// the button will immediatly enable.
        /// </summary>
        /// <param name="enabled"></param>
        public void SetAddEnable(bool enabled)
        {
            _btnAdd.Enabled = enabled;
        }

        /// <summary>
        /// Enables/Disables the Copy button -- if a scoring method is selected, this will likely be enabled.
        /// </summary>
        /// <param name="enabled"></param>
        public void SetCopyEnable(bool enabled)
        {
            _btnCopy.Enabled = enabled;
        }

        /// <summary>
        /// Enables/Disables the Delete button -- if a scroing method is selected that can be deleted (!Algorithm supported),
        /// the button will be enabled.
        /// </summary>
        /// <param name="enabled"></param>
        public void SetDeleteEnable(bool enabled)
        {
            _btnDelete.Enabled = enabled;
        }

        /// <summary>
        /// This is called to display the scoring method.  This will take the provided data and populate
        /// the UI with the appropriate settings that make sense with the proper display.  The Scoring Method should
        /// present either its graph OR a list of available options that can be selected.
        /// </summary>
        /// <param name="mtd"></param>
        public void ShowScoringMethod(ScoringMethodViewData mtd)
        {
            // Every call starts from a hidden, cleared editor, direction radios and options. A
            // method whose ShowScoringMethodEditor is false therefore shows at most its
            // instruction text.
            Clear();

            if (!String.IsNullOrEmpty(mtd.ScoringMethodInstruction))
            {
                _lblInstructions.Text = mtd.ScoringMethodInstruction;
                _lblInstructions.Visible = true;
            }
            // The ranges, labels and direction are applied before the sliders and points, so those
            // are placed against the current axes.
            if (mtd.ShowScoringMethodEditor)
            {
                _scoringMethodEditor.Visible = true;
                SetXRange(mtd.XRangeMin, mtd.XRangeMax, mtd.XGridSize);
                SetYRange(mtd.YRangeMin, mtd.YRangeMax, mtd.YGridSize);
                SetInvalidXRanges(mtd.InvalidXRegions);
                SetDividingLine(mtd.DividingLine);
                SetOption1(mtd.MethodOptionAvailable, mtd.MethodOptionActive, mtd.MethodOptionEnable, mtd.MethodOptionText);
                SetOption2(mtd.MethodOption2Available, mtd.MethodOption2Active, mtd.MethodOption2Enable, mtd.MethodOption2Text);
                SetAxisLabels(mtd.XAxisLabel, mtd.YAxisLabel, mtd.DividingLineLabel);
                SetupScoringMethodDirection(mtd.LeftAlignment, mtd.ScoringMethodDirectionIsLow, mtd.LeftCutOffImage, mtd.LeftCutOffText, mtd.RightAlignment, mtd.RightCutOffImage, mtd.RightCutOffText);

                SetHorizontalSliders(mtd.HorizontalSliders);
                SetLeftVerticalSliders(mtd.LeftVerticalSliders);
                SetRightVerticalSliders(mtd.RightVerticalSliders);

                SetGraphPoints(mtd.GraphPoints);
                SetGuideLinePoints(mtd.GuideLinePoints);

                // Focus moves to the graph only when it is shown.
                ActiveControl = _scoringMethodEditor;
            }            
        }

        /// <summary>
        /// This set the list of methods attached to the Scoring Parameter that is being edited.  This
        /// can be an empty list as well in which case the control would have no methods attached to it.
        /// Add/Edit/Delete/Copy buttons should not be valid (??--default) with an empty method list.  
        /// If method list is normal (not datawritten or not algorithm supported), then copy and delete should be available.
        /// If the method is algorithm supported (built-in), then copy is valid, while delete would be disabled.
        /// If the method is datawritten, the copy and delete valid (but this is not supposed to happen).
        /// </summary>
        /// <param name="mthds">List of scoring methods to show in the list.</param>
        public void SetScoringMethodList(ReadOnlyCollection<CaliperScoringMethodSummary> mthds)
        {
            // Detach the selection handler while the grid is rebound. Clearing and resetting
            // DataSource, and selecting the editing row below, would otherwise raise
            // SelectionChanged and send EditScoringMethod for rows the controller did not ask to
            // edit. It is reattached at the end of the method.
            _gridScoringMethods.SelectionChanged -= new System.EventHandler(this.OnSelectedScoringMethodChanged);

            _gridScoringMethods.SuspendLayout();
            _gridScoringMethods.DataSource = null;
            _gridScoringMethods.DataSource = new List<CaliperScoringMethodSummary>(mthds);
            _gridScoringMethods.ResumeLayout(true);

            foreach (DataGridViewRow row in _gridScoringMethods.Rows)
            {
                // Skip any row that has no matching entry in the source list before DataBoundItem
                // is cast. Rows are only expected for the indexes 0 to mthds.Count - 1.
                if (row.Index < 0 || row.Index >= mthds.Count)
                    continue;
                row.Cells["Valid"].ToolTipText = ((CaliperScoringMethodSummary)row.DataBoundItem).FailureReason;
                // The row whose summary is marked as editing becomes the selected row and is
                // scrolled into view. Selection changes here are not reported, because the handler
                // is detached.
                if ((bool)row.Cells["IsEditing"].Value == true)
                {
                    row.Selected = true;
                    _gridScoringMethods.FirstDisplayedScrollingRowIndex = row.Index;
                }
            }
            _gridScoringMethods.SelectionChanged += new System.EventHandler(this.OnSelectedScoringMethodChanged);
        }

        /// <summary>
        /// This sets a provided method to a provided status.
        /// </summary>
        /// <param name="status">Status with info to update.</param>
        public void UpdateMethod(CaliperScoringMethodSummary status)
        {
            // This looks up the row by Id and updates only the first match. If no row has that Id,
            // nothing changes.
            foreach (DataGridViewRow row in _gridScoringMethods.Rows)
            {
                if ((int)row.Cells["Id"].Value == status.Id)
                {
                    // Both the grid cell and the bound summary are written, so the visible weight
                    // and the data behind the row agree until the next rebinding.
                    row.Cells["_scoringWeightColumn"].Value = status.Weight;
                    ((CaliperScoringMethodSummary)row.DataBoundItem).Ok = status.Ok;
                    row.Cells["Valid"].ToolTipText = status.FailureReason;
                    ((CaliperScoringMethodSummary)row.DataBoundItem).FailureReason = status.FailureReason;
                    // Redraw the Valid cell so its bound image is read again after Ok has changed
                    // on the summary. Changing the item alone does not repaint the grid.
                    _gridScoringMethods.UpdateCellValue(row.Cells["Valid"].ColumnIndex, row.Index);
                    return;
                }
            }
        }

        /// <summary>
        /// This call sets the list of available scoring types that can be added. 
        /// </summary>
        /// <param name="mthds"></param>
        /// <param name="defaultId"></param>
        public void SetScoringMethodAvailableList(Dictionary<string, int> mthds, int defaultId)
        {
            // Stored so the dropdown can be rebuilt later from OnAddTypeChange without the
            // controller supplying the list again.
            _scoringMethods = mthds;
            _defaultScoringMethodId = defaultId;
            PopulateScoringAvailableList();
        }

        /// <summary>
        /// This gives an edit controller to create slider if needed.
        /// </summary>
        /// <returns></returns>
        public IScoringPositionSlider CreateSlider()
        {
            return new Slider();
        }

        /// <summary>
        /// This call will update the Graph.  If the controller is wanting the graph to be updated based
        /// upon changes to the settings -- ie High/Middle relative and Low/Outside relative, it can swap
        /// the points to the opposite direction and pass the new points to this method.
        /// </summary>
        public void UpdateGraphPoints(List<PointF> GraphPoints, List<PointF> GuideLines)
        {
            SetGraphPoints(GraphPoints);
            SetGuideLinePoints(GuideLines);   
        }

        /// <summary>
        /// This can be called by the controller to let the control know to fire off the
        /// UpdateData event to the region's view so that it can rerender with new data.
        /// </summary>
        public void UpdateScoringData()
        {
            FireUpdateData();
        }

        /// <summary>
        /// This can be called by the controller to let the control know to trigger any
        /// ExprArgValueUpdateCommands.
        /// </summary>
        public void HandleArgUpdates()
        {
            FireProcessArgumentUpdatesEvent();
        }

        /// <summary>
        /// Send event to controller that the value has changed.  If the Direction has changed, then 
        /// the controller may need to modify the graphs, and merely update.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        private void FireSettingsChanged(string key, object value)
        {
            if (SettingsChanged != null)
            {
                // The setting is identified only by its key: "Direction", "Option1" or "Option2".
                SettingChangingEventArgs ce = new SettingChangingEventArgs(null, null, key, value, false);
                SettingsChanged(this, ce);
            }
        }

        /// <summary>
        /// Send event to region edit controller to update data of scoring method.
        /// </summary>
        private void FireUpdateData()
        {
            if (UpdateData != null) UpdateData(this, EventArgs.Empty);
        }

        /// <summary>
        /// Send event to controller that a new scoring method needs to be added.
        /// </summary>
        private void FireAddScoringMethod()
        {
            if (AddScoringMethod != null)
            {
                // Suppress selection-driven edits while the controller adds a method. The
                // controller is expected to push a new list through SetScoringMethodList, and any
                // selection changes during that would otherwise fire extra edit requests.
                _gridScoringMethods.SelectionChanged -= new System.EventHandler(this.OnSelectedScoringMethodChanged);
                // The dropdown items are built in PopulateScoringAvailableList with a
                // DisplayKeyValue as their value, so SelectedValue is cast back to that type. The
                // int is the scoring method id from the available-methods dictionary.
                AddScoringMethod(((DisplayKeyValue<string, int>)_cboAddMethod.SelectedValue).Value.Value);
                _gridScoringMethods.SelectionChanged -= new System.EventHandler(this.OnSelectedScoringMethodChanged);
                _gridScoringMethods.SelectionChanged += new System.EventHandler(this.OnSelectedScoringMethodChanged);              
            }
        }

        /// <summary>
        /// Send event to edit controller that the currently selected scoring method is to be edited.
        /// </summary>
        private void FireEditScoringMethod()
        {
            if (EditScoringMethod != null && _gridScoringMethods.SelectedRows.Count > 0)
            {
                // Unhook during the edit call so that, when the controller rebuilds the list, the
                // reselection of the editing row does not re-enter this method.
                _gridScoringMethods.SelectionChanged -= new System.EventHandler(this.OnSelectedScoringMethodChanged);
                EditScoringMethod(Convert.ToInt32(_gridScoringMethods.SelectedRows[0].Cells["Id"].Value));
                _gridScoringMethods.SelectionChanged -= new System.EventHandler(this.OnSelectedScoringMethodChanged);
                _gridScoringMethods.SelectionChanged += new System.EventHandler(this.OnSelectedScoringMethodChanged);
            }
        }

        /// <summary>
        /// Send event to edit controller that the currently select scoring method is to be deleted.
        /// </summary>
        private void FireDeleteScoringMethod()
        {
            // Delete and copy act on the first selected row. MultiSelect is off, so this is the
            // only one, and nothing is sent when no row is selected.
            if (DeleteScoringMethod != null && _gridScoringMethods.SelectedRows.Count > 0)
            {
                DeleteScoringMethod(Convert.ToInt32(_gridScoringMethods.SelectedRows[0].Cells["Id"].Value));
            }
        }

        /// <summary>
        /// Send event to edit controller that the currently selected method is to be copied.
        /// </summary>
        private void FireCopyScoringMethod()
        {
            if (CopyScoringMethod != null && _gridScoringMethods.SelectedRows.Count > 0)
            {
                CopyScoringMethod(Convert.ToInt32(_gridScoringMethods.SelectedRows[0].Cells["Id"].Value));
            }
        }

        #endregion

        #region private functions
        /// <summary>
        /// Rebuilds using the list and default stored by SetScoringMethodAvailableList, which must
        /// have run first.
        /// </summary>
        private void PopulateScoringAvailableList()
        {
            PopulateScoringAvailableList(_scoringMethods, _defaultScoringMethodId);
        }

        /// <summary>
        /// Rebuilds the add dropdown from the dictionary. The entry whose id equals defaultId is
        /// preselected. If no entry matches, no selection is set here, and with an empty dictionary
        /// the list stays empty.
        /// </summary>
        private void PopulateScoringAvailableList(Dictionary<string, int> mthds, int defaultId)
        {
            _cboAddMethod.Items.SafeClear();
            foreach (var mthd in mthds)
            {
                DisplayKeyValue<string, int> key = new DisplayKeyValue<string, int>(mthd);
                Telerik.WinControls.UI.RadListDataItem item = new Telerik.WinControls.UI.RadListDataItem(key.ToString(), key);
                _cboAddMethod.Items.Add(item);
                if (mthd.Value == defaultId)
                {
                    _cboAddMethod.SelectedItem = item;
                }
            }
        }

        private void SetOption1(bool visible, bool active, bool enabled, string text)
        {
            _chkOption1.Visible = visible;
            _chkOption1.Checked = active;
            _chkOption1.Text = text;
            _chkOption1.Enabled = enabled;
        }

        private void SetOption2(bool visible, bool active, bool enabled, string text)
        {
            _chkOption2.Visible = visible;
            _chkOption2.Checked = active;
            _chkOption2.Enabled = enabled;
            _chkOption2.Text = text;
        }

        private void SetAxisLabels(string xAxis, string yAxis, string dividingLine)
        {
            _scoringMethodEditor.XAxisLabel = xAxis;
            _scoringMethodEditor.YAxisLabel = yAxis;
            _scoringMethodEditor.DividingLineLabel = dividingLine;
        }

        /// <summary>
        /// The low parameters are applied to _rdnHighMiddleCutOff and the high parameters to
        /// _rdnLowOuterCutOff. The images are not used.
        /// </summary>
        private void SetupScoringMethodDirection(ContentAlignment lowAlign, bool lowDirectionEnabled,
            Image lowImage, string lowText, ContentAlignment highAlign, Image highImage, string highText)
        {
            _rdnHighMiddleCutOff.Text = lowText;
            _rdnLowOuterCutOff.Text = highText;
            _rdnHighMiddleCutOff.TextAlignment = lowAlign;
            _rdnHighMiddleCutOff.RadioCheckAlignment = lowAlign;
            _rdnHighMiddleCutOff.Visible = true;
            _rdnLowOuterCutOff.Visible = true;
            _rdnLowOuterCutOff.TextAlignment = highAlign;
            _rdnLowOuterCutOff.RadioCheckAlignment = highAlign;
            // Exactly one radio is checked. A true lowDirectionEnabled selects low/outer, and each
            // change raises CheckedChanged, which sends Direction back to the controller.
            _rdnLowOuterCutOff.Checked = lowDirectionEnabled;
            _rdnHighMiddleCutOff.Checked = !lowDirectionEnabled;
        }

        private void SetXRange(float min, float max, float grid)
        {
            _scoringMethodEditor.XRangeStart = min;
            _scoringMethodEditor.XRangeEnd = max;
            _scoringMethodEditor.XGrid = grid;
        }

        private void SetInvalidXRanges(List<KeyValuePair<float, float>> xInvalidList)
        {
            _scoringMethodEditor.InvalidXRanges = xInvalidList;
        }

        private void SetYRange(float min, float max, float grid)
        {
            _scoringMethodEditor.YRangeStart = min;
            _scoringMethodEditor.YRangeEnd = max;
            _scoringMethodEditor.YGrid = grid;
        }

        private void SetDividingLine(float value)
        {
            _scoringMethodEditor.DividingLine = value;
        }

        private void SetGraphPoints(List<PointF> points)
        {
            _scoringMethodEditor.Data = points;
        }

        private void SetGuideLinePoints(List<PointF> points)
        {
            _scoringMethodEditor.GuideLines = points;
        }

        private void SetHorizontalSliders(List<IScoringPositionSlider> sliderList)
        {
            _scoringMethodEditor.SetHorizontalSliders(sliderList);
        }

        private void SetLeftVerticalSliders(List<IScoringPositionSlider> sliderList)
        {
            _scoringMethodEditor.SetLeftVerticalSliders(sliderList);
        }

        private void SetRightVerticalSliders(List<IScoringPositionSlider> sliderList)
        {
            _scoringMethodEditor.SetRightVerticalSliders(sliderList);
        }

        /// <summary>
        /// Resets the editor borders to 55/55/25/25 on every display. These differ from the
        /// designer values of 40 bottom and 17 right, so the designer values apply only until the
        /// first method is shown.
        /// </summary>
        private void Clear()
        {
            _scoringMethodEditor.Clear();
            _scoringMethodEditor.Visible = false;
            _lblInstructions.Visible = false;
            _scoringMethodEditor.BorderBottom = 55;
            _scoringMethodEditor.BorderLeft = 55;
            _scoringMethodEditor.BorderRight = 25;
            _scoringMethodEditor.BorderTop = 25;
            _rdnLowOuterCutOff.Visible = false;
            _rdnHighMiddleCutOff.Visible = false;
            _chkOption1.Visible = false;
            _chkOption2.Visible = false;
        }

        /// <summary>
        /// Sends event to edit controller that the direction control has been changed and it should 
        /// get the new value.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLowOuterCheckChanged(object sender, EventArgs e)
        {
            // Both direction radio handlers send the low/outer state under the same "Direction"
            // key. Whichever of the pair raises CheckedChanged, the controller gets one consistent
            // boolean.
            FireSettingsChanged("Direction", _rdnLowOuterCutOff.Checked);
        }

        /// <summary>
        /// Sends event to edit controller that the direction control has been changed and it should
        /// get the new value.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnHighMiddleCheckChanged(object sender, EventArgs e)
        {
            // This sends the low/outer state, not the high/middle one, so both radios report the
            // same value.
            FireSettingsChanged("Direction", _rdnLowOuterCutOff.Checked);
        }

        /// <summary>
        /// Send event to edit controller that the selected method needs to be added to Scoring
        /// Parameter collection.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAdd(object sender, EventArgs e)
        {
            FireAddScoringMethod();
        }

        /// <summary>
        /// Send event to edit controller that the currently selected method needs to be deleted from
        /// the Scoring Parameter collection.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDelete(object sender, EventArgs e)
        {
            FireDeleteScoringMethod();
        }

        /// <summary>
        /// Send event to edit controller that the currently selected method needs to be copied to the
        /// Scoring Parameter collection.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCopy(object sender, EventArgs e)
        {
            FireCopyScoringMethod();
        }

        /// <summary>
        /// Send event to edit controller that another scoring method has been clicked on, and it should
        /// load to edit the newly selected one.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSelectedScoringMethodChanged(object sender, EventArgs e)
        {
            FireEditScoringMethod();
        }

        /// <summary>
        /// Rebuilds the dropdown list of available methods, so that a user can select another
        /// possible method without making any changes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAddTypeChange(object sender, EventArgs e)
        {
            PopulateScoringAvailableList();
        }

        /// <summary>
        /// Send event to edit controller that the 1st option has changed and it needs to update
        /// its value(s).
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOption1Changed(object sender, EventArgs e)
        {
            // The check boxes have AutoCheck off, so Click runs before Checked changes. The value
            // sent is the state the user is asking for, and the box only changes when the
            // controller calls ShowScoringMethod again with the new active flag.
            FireSettingsChanged("Option1", !_chkOption1.Checked);
        }

        /// <summary>
        /// Send event to edit controller that the 2nd option checkbox has been changed and it needs to 
        /// update its value(s).
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOption2Changed(object sender, EventArgs e)
        {
            // Same as Option1. AutoCheck is off, so the negated current state is the requested
            // one, and the controller decides whether it takes effect.
            FireSettingsChanged("Option2", !_chkOption2.Checked);
        }

        /// <summary>
        /// Doesn't do anything currently.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnVisibleChanged(object sender, EventArgs e)
        {
        }
        #endregion


        #region IHaveLayoutConstraints Members
        /// <summary>
        /// Buttons in this control are laid out to autosize.
        /// </summary>
        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            return new LayoutConstraints { ButtonsShouldAutosize = true };
        }
        #endregion

        #region Component Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CaliperScoringMethodEditControl));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this._panelControl = new System.Windows.Forms.Panel();
            this._lblAddScoring = new System.Windows.Forms.Label();
            this._gridScoringMethods = new System.Windows.Forms.DataGridView();
            this.Valid = new System.Windows.Forms.DataGridViewImageColumn();
            this._edgeModeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._scoringTypeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._scoringWeightColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IsEditing = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._lblCurrentScoringFunction = new System.Windows.Forms.Label();
            this._btnDelete = new Cognex.InSight.Controls.UI.Button();
            this._btnCopy = new Cognex.InSight.Controls.UI.Button();
            this._cboAddMethod = new Cognex.InSight.Controls.UI.DropDownList();
            this._btnAdd = new Cognex.InSight.Controls.UI.Button();
            this._panelOptions = new System.Windows.Forms.Panel();
            this._chkOption2 = new System.Windows.Forms.CheckBox();
            this._chkOption1 = new System.Windows.Forms.CheckBox();
            this._rdnHighMiddleCutOff = new Cognex.InSight.Controls.UI.RadioButton();
            this._rdnLowOuterCutOff = new Cognex.InSight.Controls.UI.RadioButton();
            this._lblInstructions = new System.Windows.Forms.Label();
            this._panelEdit = new System.Windows.Forms.Panel();
            this._scoringMethodEditor = new CaliperScoringMethodEditor();
            this._panelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._gridScoringMethods)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._btnDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._btnCopy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._cboAddMethod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._btnAdd)).BeginInit();
            this._panelOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._rdnHighMiddleCutOff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._rdnLowOuterCutOff)).BeginInit();
            this._panelEdit.SuspendLayout();
            this.SuspendLayout();
            // 
            // _panelControl
            // 
            this._panelControl.Controls.Add(this._lblAddScoring);
            this._panelControl.Controls.Add(this._gridScoringMethods);
            this._panelControl.Controls.Add(this._lblCurrentScoringFunction);
            this._panelControl.Controls.Add(this._btnDelete);
            this._panelControl.Controls.Add(this._btnCopy);
            this._panelControl.Controls.Add(this._cboAddMethod);
            this._panelControl.Controls.Add(this._btnAdd);
            resources.ApplyResources(this._panelControl, "_panelControl");
            this._panelControl.Name = "_panelControl";
            // 
            // _lblAddScoring
            // 
            resources.ApplyResources(this._lblAddScoring, "_lblAddScoring");
            this._lblAddScoring.Name = "_lblAddScoring";
            // 
            // _gridScoringMethods
            // 
            this._gridScoringMethods.AllowUserToAddRows = false;
            this._gridScoringMethods.AllowUserToDeleteRows = false;
            this._gridScoringMethods.AllowUserToResizeRows = false;
            resources.ApplyResources(this._gridScoringMethods, "_gridScoringMethods");
            this._gridScoringMethods.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this._gridScoringMethods.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this._gridScoringMethods.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._gridScoringMethods.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Valid,
            this._edgeModeColumn,
            this._scoringTypeColumn,
            this._scoringWeightColumn,
            this.IsEditing,
            this.Id});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this._gridScoringMethods.DefaultCellStyle = dataGridViewCellStyle1;
            this._gridScoringMethods.EnableHeadersVisualStyles = false;
            this._gridScoringMethods.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this._gridScoringMethods.MultiSelect = false;
            this._gridScoringMethods.Name = "_gridScoringMethods";
            this._gridScoringMethods.ReadOnly = true;
            this._gridScoringMethods.RowHeadersVisible = false;
            this._gridScoringMethods.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this._gridScoringMethods.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._gridScoringMethods.ShowEditingIcon = false;
            this._gridScoringMethods.SelectionChanged += new System.EventHandler(this.OnSelectedScoringMethodChanged);
            // 
            // Valid
            // 
            this.Valid.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Valid.DataPropertyName = "OKImage";
            this.Valid.FillWeight = 15F;
            resources.ApplyResources(this.Valid, "Valid");
            this.Valid.Name = "Valid";
            this.Valid.ReadOnly = true;
            this.Valid.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // _edgeModeColumn
            // 
            this._edgeModeColumn.DataPropertyName = "EdgeMode";
            this._edgeModeColumn.FillWeight = 40F;
            resources.ApplyResources(this._edgeModeColumn, "_edgeModeColumn");
            this._edgeModeColumn.Name = "_edgeModeColumn";
            this._edgeModeColumn.ReadOnly = true;
            this._edgeModeColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this._edgeModeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // _scoringTypeColumn
            // 
            this._scoringTypeColumn.DataPropertyName = "Type";
            resources.ApplyResources(this._scoringTypeColumn, "_scoringTypeColumn");
            this._scoringTypeColumn.Name = "_scoringTypeColumn";
            this._scoringTypeColumn.ReadOnly = true;
            // 
            // _scoringWeightColumn
            // 
            this._scoringWeightColumn.DataPropertyName = "Weight";
            this._scoringWeightColumn.FillWeight = 40F;
            resources.ApplyResources(this._scoringWeightColumn, "_scoringWeightColumn");
            this._scoringWeightColumn.Name = "_scoringWeightColumn";
            this._scoringWeightColumn.ReadOnly = true;
            // 
            // IsEditing
            // 
            this.IsEditing.DataPropertyName = "IsEditing";
            resources.ApplyResources(this.IsEditing, "IsEditing");
            this.IsEditing.Name = "IsEditing";
            this.IsEditing.ReadOnly = true;
            // 
            // Id
            // 
            this.Id.DataPropertyName = "Id";
            resources.ApplyResources(this.Id, "Id");
            this.Id.Name = "Id";
            this.Id.ReadOnly = true;
            // 
            // _lblCurrentScoringFunction
            // 
            resources.ApplyResources(this._lblCurrentScoringFunction, "_lblCurrentScoringFunction");
            this._lblCurrentScoringFunction.Name = "_lblCurrentScoringFunction";
            // 
            // _btnDelete
            // 
            resources.ApplyResources(this._btnDelete, "_btnDelete");
            this._btnDelete.Name = "_btnDelete";
            this._btnDelete.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this._btnDelete.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("_btnDelete.RootElement.Padding")));
            this._btnDelete.Click += new System.EventHandler(this.OnDelete);
            // 
            // _btnCopy
            // 
            resources.ApplyResources(this._btnCopy, "_btnCopy");
            this._btnCopy.Name = "_btnCopy";
            this._btnCopy.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this._btnCopy.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("_btnCopy.RootElement.Padding")));
            this._btnCopy.Click += new System.EventHandler(this.OnCopy);
            // 
            // _cboAddMethod
            // 
            this._cboAddMethod.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this._cboAddMethod.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            resources.ApplyResources(this._cboAddMethod, "_cboAddMethod");
            this._cboAddMethod.Name = "_cboAddMethod";
            this._cboAddMethod.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this._cboAddMethod.SelectedTextValue = null;
            this._cboAddMethod.SuspendSelectionEvents = false;
            // 
            // _btnAdd
            // 
            resources.ApplyResources(this._btnAdd, "_btnAdd");
            this._btnAdd.Name = "_btnAdd";
            this._btnAdd.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this._btnAdd.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("_btnAdd.RootElement.Padding")));
            this._btnAdd.Click += new System.EventHandler(this.OnAdd);
            // 
            // _panelOptions
            // 
            this._panelOptions.Controls.Add(this._chkOption2);
            this._panelOptions.Controls.Add(this._chkOption1);
            resources.ApplyResources(this._panelOptions, "_panelOptions");
            this._panelOptions.Name = "_panelOptions";
            // 
            // _chkOption2
            // 
            this._chkOption2.AutoCheck = false;
            resources.ApplyResources(this._chkOption2, "_chkOption2");
            this._chkOption2.Name = "_chkOption2";
            this._chkOption2.UseVisualStyleBackColor = true;
            this._chkOption2.Click += new System.EventHandler(this.OnOption2Changed);
            // 
            // _chkOption1
            // 
            this._chkOption1.AutoCheck = false;
            resources.ApplyResources(this._chkOption1, "_chkOption1");
            this._chkOption1.Name = "_chkOption1";
            this._chkOption1.UseVisualStyleBackColor = true;
            this._chkOption1.Click += new System.EventHandler(this.OnOption1Changed);
            // 
            // _rdnHighMiddleCutOff
            // 
            resources.ApplyResources(this._rdnHighMiddleCutOff, "_rdnHighMiddleCutOff");
            this._rdnHighMiddleCutOff.BackColor = System.Drawing.Color.White;
            this._rdnHighMiddleCutOff.Checked = true;
            this._rdnHighMiddleCutOff.Name = "_rdnHighMiddleCutOff";
            this._rdnHighMiddleCutOff.TabStop = true;
            this._rdnHighMiddleCutOff.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            this._rdnHighMiddleCutOff.CheckedChanged += new System.EventHandler(this.OnLowOuterCheckChanged);
            // 
            // _rdnLowOuterCutOff
            // 
            resources.ApplyResources(this._rdnLowOuterCutOff, "_rdnLowOuterCutOff");
            this._rdnLowOuterCutOff.BackColor = System.Drawing.Color.White;
            this._rdnLowOuterCutOff.Checked = false;
            this._rdnLowOuterCutOff.Name = "_rdnLowOuterCutOff";
            this._rdnLowOuterCutOff.RadioCheckAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this._rdnLowOuterCutOff.CheckedChanged += new System.EventHandler(this.OnHighMiddleCheckChanged);
            // 
            // _lblInstructions
            // 
            resources.ApplyResources(this._lblInstructions, "_lblInstructions");
            this._lblInstructions.Name = "_lblInstructions";
            // 
            // _panelEdit
            // 
            this._panelEdit.Controls.Add(this._rdnLowOuterCutOff);
            this._panelEdit.Controls.Add(this._lblInstructions);
            this._panelEdit.Controls.Add(this._rdnHighMiddleCutOff);
            this._panelEdit.Controls.Add(this._scoringMethodEditor);
            resources.ApplyResources(this._panelEdit, "_panelEdit");
            this._panelEdit.Name = "_panelEdit";
            // 
            // _scoringMethodEditor
            // 
            resources.ApplyResources(this._scoringMethodEditor, "_scoringMethodEditor");
            this._scoringMethodEditor.BorderBottom = 40;
            this._scoringMethodEditor.BorderLeft = 55;
            this._scoringMethodEditor.BorderRight = 17;
            this._scoringMethodEditor.BorderTop = 25;
            this._scoringMethodEditor.ColorAxis = System.Drawing.Color.Black;
            this._scoringMethodEditor.ColorBg = System.Drawing.Color.White;
            this._scoringMethodEditor.ColorDraw = System.Drawing.Color.DarkBlue;
            this._scoringMethodEditor.ColorGrid = System.Drawing.Color.LightGray;
            this._scoringMethodEditor.Data = null;
            this._scoringMethodEditor.DividingLine = 3.402823E+38F;
            this._scoringMethodEditor.DividingLineLabel = "";
            this._scoringMethodEditor.FontAxis = new System.Drawing.Font("Arial", 8F);
            this._scoringMethodEditor.FontValue = new System.Drawing.Font("Arial", 7F);
            this._scoringMethodEditor.GuideLines = null;
            this._scoringMethodEditor.InvalidXRanges = ((System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<float, float>>)(resources.GetObject("_scoringMethodEditor.InvalidXRanges")));
            this._scoringMethodEditor.MovingSlider = null;
            this._scoringMethodEditor.Name = "_scoringMethodEditor";
            this._scoringMethodEditor.PenWidth = 2;
            this._scoringMethodEditor.XAxisLabel = "";
            this._scoringMethodEditor.XGrid = 20F;
            this._scoringMethodEditor.XRangeEnd = 100F;
            this._scoringMethodEditor.XRangeStart = 0F;
            this._scoringMethodEditor.YAxisLabel = "";
            this._scoringMethodEditor.YGrid = 25F;
            this._scoringMethodEditor.YRangeEnd = 100F;
            this._scoringMethodEditor.YRangeStart = 0F;
            // 
            // CaliperScoringMethodEditControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._panelEdit);
            this.Controls.Add(this._panelOptions);
            this.Controls.Add(this._panelControl);
            this.MinimumSize = new System.Drawing.Size(299, 187);
            this.Name = "CaliperScoringMethodEditControl";
            this.VisibleChanged += new System.EventHandler(this.OnVisibleChanged);
            this._panelControl.ResumeLayout(false);
            this._panelControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._gridScoringMethods)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._btnDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._btnCopy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._cboAddMethod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._btnAdd)).EndInit();
            this._panelOptions.ResumeLayout(false);
            this._panelOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._rdnHighMiddleCutOff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._rdnLowOuterCutOff)).EndInit();
            this._panelEdit.ResumeLayout(false);
            this._panelEdit.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
