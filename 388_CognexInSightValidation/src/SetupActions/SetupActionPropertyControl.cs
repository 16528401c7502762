/*
 * Edits a property setup action: a drop-down picks the symbolic tag the action targets, and one
 * editor, chosen by the runtime type of the expected value (string, int, Single, bool, or a list
 * of choices from a list box cell), edits that value. Assigning SetupAction loads its value into
 * the editors with their change handlers detached, while user edits flow back through those
 * handlers into TargetValue. Tags feeds the tag drop-down, and InSight supplies the cell used to
 * detect list choices. ResultsChanged on InSight refreshes the tooltip. UpdateDataType needs both
 * InSight and SetupAction, so it only has an effect once both have been assigned, in either order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cognex.Telvaren.JobValidation.SetupActions;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Validation.Resources;
using Telerik.WinControls.UI.Data;
namespace Cognex.InSight.Validation.SetupActions
{
    internal class SetupActionPropertyControl : UserControl, ISelectTag
    {
        /// <summary>
        /// Action being edited; every value handler writes into its TargetValue and the tag
        /// drop-down writes its Tag.
        /// </summary>
        private Cognex.Telvaren.JobValidation.SetupActions.SetupActionProperty mSetupAction;
        /// <summary>
        /// Tag collection whose names fill cboTag; replacing it rebuilds the list at once.
        /// </summary>
        private SolmetorSymbolicTagCollection mTags;
        /// <summary>
        /// InSight source used for tag-to-cell lookup and tooltip refresh; its ResultsChanged
        /// subscription follows this field.
        /// </summary>
        private SolmetorInSight mInSight;

        internal SetupActionPropertyControl()
        {
            this.InitializeComponent();
            // Must run after InitializeComponent so cboBool exists; the Add order makes index 0
            // False and index 1 True, which the loader and cboBool_SelectedIndexChanged both rely
            // on.
            InitializeDropDowns();
        }

        private void InitializeDropDowns()
        {
            cboBool.Items.Add(Resources.Validation.False);
            cboBool.Items.Add(Resources.Validation.True);
            cboBool.SelectedIndexChanged += cboBool_SelectedIndexChanged;
        }

        internal Cognex.Telvaren.JobValidation.SetupActions.SetupActionProperty SetupAction
        {
            get { return mSetupAction; }

            set 
            { 
                // A null action skips all loading, so the editors keep whatever they last showed.
                mSetupAction = value;
                if (mSetupAction != null)
                {
                    // Chooses the visible editor before the value is loaded; it does nothing if
                    // InSight has not been set yet.
                    UpdateDataType();
                    this.UpdateTags();

                    if (mSetupAction.TargetValue is string)
                    {
                        // Handlers are detached around each programmatic assignment so loading the
                        // action does not immediately write the same value back into TargetValue.
                        this.txtExpectedString.TextChanged -= new System.EventHandler(this.txtExpectedString_TextChanged);
                        this.txtExpectedString.Text = mSetupAction.TargetValue as string;
                        this.txtExpectedString.TextChanged += new System.EventHandler(this.txtExpectedString_TextChanged);
                    }
                    else if (mSetupAction.TargetValue is int)
                    {
                        this.updExpectedInteger.ValueChanged -= new System.EventHandler(this.updExpectedInteger_ValueChanged);
                        // An int is loaded here even when the value is shown as a list choice;
                        // UpdateDataType decides which of the two editors is visible.
                        this.updExpectedInteger.Value = (int)mSetupAction.TargetValue;
                        this.updExpectedInteger.ValueChanged += new System.EventHandler(this.updExpectedInteger_ValueChanged);
                    }
                    else if (mSetupAction.TargetValue is Single)
                    {
                        this.updExpectedFloat.ValueChanged -= new System.EventHandler(this.updExpectedFloat_ValueChanged);
                        // The Single is widened to decimal for the numeric editor, which the
                        // designer sets to three decimal places.
                        this.updExpectedFloat.Value = (decimal)(Single)mSetupAction.TargetValue;
                        this.updExpectedFloat.ValueChanged += new System.EventHandler(this.updExpectedFloat_ValueChanged);
                    }
                    else if (mSetupAction.TargetValue is bool)
                    {
                        this.cboBool.SelectedIndexChanged -= cboBool_SelectedIndexChanged;
                        // Maps true to index 1 and false to index 0, matching the item order added
                        // in InitializeDropDowns.
                        this.cboBool.SelectedIndex = (bool)mSetupAction.TargetValue ? 1 : 0;
                        this.cboBool.SelectedIndexChanged += new PositionChangedEventHandler(this.cboBool_SelectedIndexChanged);
                    }

                    UpdateToolTip();
                }
            }
        }

        private void SetupAction_Changed(object sender, EventArgs e)
        {
            UpdateTags();
        }
        
        public SolmetorSymbolicTagCollection Tags
        {
            get { return mTags; }

            set 
            { 
                mTags = value;
                UpdateTags();
            }
        }

        /// <summary>
        /// Rebuilds the tag list from the names in Tags plus the action's own tag, so the current
        /// tag is always offered even when the collection lacks it. For example, Tags {B, A} with
        /// action tag C gives items A, B, C with C selected. Only the action's tag is checked for
        /// duplicates; repeated names in Tags stay repeated.
        /// </summary>
        private void UpdateTags()
        {
            // Detached so clearing, refilling and preselecting do not write back into
            // SetupAction.Tag.
            this.cboTag.SelectedIndexChanged -= new PositionChangedEventHandler(this.cboTag_SelectedIndexChanged);

            cboTag.Items.SafeClear();
            List<string> tags = new List<string>();
            string setTag = null;
            if (Tags != null)
            {
                foreach (SolmetorSymbolicTag tag in Tags)
                {
                    tags.Add(tag.Name);
                }
            }

            if (SetupAction != null)
            {
                if (!tags.Contains(SetupAction.Tag))
                {
                    tags.Add(SetupAction.Tag);
                }

                setTag = SetupAction.Tag;
            }

            tags.Sort();
            cboTag.Items.AddRange(tags.ToArray());

            if (setTag != null)
            {
                cboTag.SelectedText = setTag;
            }

            // With one item or fewer there is nothing to choose between, so the drop-down is
            // disabled.
            this.cboTag.Enabled = (cboTag.Items.Count > 1);
            this.cboTag.SelectedIndexChanged += new PositionChangedEventHandler(this.cboTag_SelectedIndexChanged);
        }

        /// <summary>
        /// Copies the chosen name into the action's Tag.
        /// </summary>
        private void cboTag_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboTag.SelectedText != null)
            {
                string value = cboTag.SelectedText;
                if (value != null)
                {
                    SetupAction.Tag = value;
                }
            }
        }

        internal SolmetorInSight InSight
        {
            get { return mInSight; }

            // Unsubscribes from the previous instance before replacing it, so results from an old
            // InSight no longer refresh this control; Dispose relies on this by assigning null.
            set 
            {
                if (mInSight != null)
                {
                    mInSight.ResultsChanged -= mInSight_ResultsChanged;
                }

                mInSight = value; 
                
                if (mInSight != null)
                {
                    UpdateDataType();
                    mInSight.ResultsChanged += mInSight_ResultsChanged;
                    UpdateToolTip();
                }
            }
        }

        /// <summary>
        /// Looks up the action's tag in the InSight tag map, then the cell at that tag's location.
        /// If the cell is a list box, its items fill cboExpectedEnum and the int target is
        /// preselected. Afterwards exactly one editor is made visible for the value's type, or none
        /// when the type is not one of the four handled.
        /// </summary>
        private void UpdateDataType()
        {
            if (this.InSight != null && SetupAction != null)
            {
                bool numSelectionsHandled = false;

                SolmetorSymbolicTag tag = this.InSight.GetInternalIsp().EvMessageHandler.TagMapCollection[SetupAction.Tag];
                if (tag != null)
                {
                    SolmetorCell cell = this.InSight.Results.Cells[tag.Location];
                    if (cell != null)
                    {
                        if (cell is SolmetorCellListBox)
                        {
                            var cellListBox = cell as SolmetorCellListBox;

                            // Detached so filling and preselecting the choices does not overwrite
                            // TargetValue.
                            this.cboExpectedEnum.SelectedIndexChanged -= new PositionChangedEventHandler(this.cboExpectedEnum_SelectedIndexChanged);
                            cboExpectedEnum.Items.SafeClear();
                            cboExpectedEnum.Items.AddRange(cellListBox.Items);

                            numSelectionsHandled = true;

                            try
                            {
                                // A non-int target throws here and is swallowed, leaving the
                                // choices unselected. An int within range is selected; for
                                // example, 2 with NumSelections 5 selects the third item, while 7
                                // leaves the selection unchanged.
                                int i = (int)SetupAction.TargetValue;
                                if (i >= -1 && i < cellListBox.NumSelections)
                                {
                                    cboExpectedEnum.SelectedIndex = i;
                                }
                            }
                            catch (InvalidCastException)
                            {
                            }
                            this.cboExpectedEnum.SelectedIndexChanged += new PositionChangedEventHandler(this.cboExpectedEnum_SelectedIndexChanged);
                        }
                    }
                }

                if (SetupAction.TargetValue is int)
                {
                    // An int target is shown as a list choice only when a list box cell was found;
                    // otherwise the plain integer editor is used.
                    this.cboExpectedEnum.Visible = numSelectionsHandled;
                    this.updExpectedInteger.Visible = !numSelectionsHandled;
                    this.updExpectedFloat.Visible = false;
                    this.txtExpectedString.Visible = false;
                    this.cboBool.Visible = false;
                }
                else if (SetupAction.TargetValue is Single)
                {
                    this.cboExpectedEnum.Visible = false;
                    this.updExpectedInteger.Visible = false;
                    this.updExpectedFloat.Visible = true;
                    this.txtExpectedString.Visible = false;
                    this.cboBool.Visible = false;
                }
                else if (SetupAction.TargetValue is string)
                {
                    this.cboExpectedEnum.Visible = false;
                    this.updExpectedInteger.Visible = false;
                    this.updExpectedFloat.Visible = false;
                    this.txtExpectedString.Visible = true;
                    this.cboBool.Visible = false;
                }
                else if (SetupAction.TargetValue is bool)
                {
                    this.cboExpectedEnum.Visible = false;
                    this.updExpectedInteger.Visible = false;
                    this.updExpectedFloat.Visible = false;
                    this.txtExpectedString.Visible = false;
                    this.cboBool.Visible = true;
                }
                else
                {
                    this.cboExpectedEnum.Visible = false;
                    this.updExpectedInteger.Visible = false;
                    this.updExpectedFloat.Visible = false;
                    this.txtExpectedString.Visible = false;
                    this.cboBool.Visible = false;
                }
            }
        }

        /// <summary>
        /// Results from the device can change what the tooltip shows, so it is rebuilt on each
        /// change.
        /// </summary>
        private void mInSight_ResultsChanged(object sender, EventArgs e)
        {
            UpdateToolTip();
        }

        private void UpdateToolTip()
        {
            // The shared helper receives the action, the tag drop-down, the tooltip and InSight,
            // and works even while InSight is still null.
            SetupActionControlHelper.UpdateTooltip(SetupAction, cboTag, toolTip, this.InSight);
        }

        private void txtExpectedString_TextChanged(object sender, EventArgs e)
        {
            if (SetupAction != null)
            {
                SetupAction.TargetValue = txtExpectedString.Text;
            }
        }

        private void updExpectedFloat_ValueChanged(object sender, EventArgs e)
        {
            if (SetupAction != null)
            {
                // Narrowing the decimal back to Single keeps TargetValue a Single, so the float
                // editor stays selected on the next load.
                SetupAction.TargetValue = (Single)updExpectedFloat.Value;
            }
        }

        private void updExpectedInteger_ValueChanged(object sender, EventArgs e)
        {
            if (SetupAction != null)
            {
                SetupAction.TargetValue = (int)updExpectedInteger.Value;
            }
        }

        private void cboExpectedEnum_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SetupAction != null)
            {
                // Stores the index as an int, which keeps UpdateDataType choosing the list editor
                // for this action.
                SetupAction.TargetValue = cboExpectedEnum.SelectedIndex;
            }
        }

        private void cboBool_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SetupAction != null)
            {
                // Index 1 is True. Index 0, or -1 when nothing is selected, gives false.
                SetupAction.TargetValue = cboBool.SelectedIndex == 1 ? true : false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Assigning null through the property unsubscribes from ResultsChanged; clearing
                // SetupAction leaves the editors as they are.
                this.InSight = null;
                SetupAction = null;

                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox txtExpectedString;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolTip toolTip;
        /// <summary>
        /// Both numeric editors are limited by the designer to the same symmetric range, so an int
        /// or Single target outside it cannot be shown exactly.
        /// </summary>
        private NumericEdit updExpectedInteger;
        private NumericEdit updExpectedFloat;
        private DropDownList cboExpectedEnum;
        private DropDownList cboTag;
        /// <summary>
        /// Holds False and True in that order, added in code rather than by the designer.
        /// </summary>
        private DropDownList cboBool;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetupActionPropertyControl));
            this.txtExpectedString = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.updExpectedInteger = new NumericEdit();
            this.updExpectedFloat = new NumericEdit();
            this.cboExpectedEnum = new DropDownList();
            this.cboTag = new DropDownList();
            this.cboBool = new DropDownList();
            ((System.ComponentModel.ISupportInitialize)(this.updExpectedInteger)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updExpectedFloat)).BeginInit();
            this.SuspendLayout();
            // 
            // txtExpectedString
            // 
            resources.ApplyResources(this.txtExpectedString, "txtExpectedString");
            this.txtExpectedString.Name = "txtExpectedString";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // updExpectedInteger
            // 
            resources.ApplyResources(this.updExpectedInteger, "updExpectedInteger");
            this.updExpectedInteger.Maximum = new decimal(new int[] { 9999999, 0, 0, 0 });
            this.updExpectedInteger.Minimum = new decimal(new int[] { 9999999, 0, 0, -2147483648 });
            this.updExpectedInteger.Name = "updExpectedInteger";
            this.updExpectedInteger.ValueChanged += new System.EventHandler(this.updExpectedInteger_ValueChanged);
            // 
            // updExpectedFloat
            // 
            this.updExpectedFloat.DecimalPlaces = 3;
            resources.ApplyResources(this.updExpectedFloat, "updExpectedFloat");
            this.updExpectedFloat.Maximum = new decimal(new int[] { 9999999, 0, 0, 0 });
            this.updExpectedFloat.Minimum = new decimal(new int[] { 9999999, 0, 0, -2147483648 });
            this.updExpectedFloat.Name = "updExpectedFloat";
            this.updExpectedFloat.ValueChanged += new System.EventHandler(this.updExpectedFloat_ValueChanged);
            // 
            // cboExpectedEnum
            // 
            this.cboExpectedEnum.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboExpectedEnum.FormattingEnabled = true;
            resources.ApplyResources(this.cboExpectedEnum, "cboExpectedEnum");
            this.cboExpectedEnum.Name = "cboExpectedEnum";
            this.cboExpectedEnum.SelectedIndexChanged += new PositionChangedEventHandler(this.cboExpectedEnum_SelectedIndexChanged);
            // 
            // cboTag
            // 
            this.cboTag.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboTag.FormattingEnabled = true;
            resources.ApplyResources(this.cboTag, "cboTag");
            this.cboTag.Name = "cboTag";
            // 
            // cboBool
            // 
            this.cboBool.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboBool.FormattingEnabled = true;
            resources.ApplyResources(this.cboBool, "cboBool");
            this.cboBool.Name = "cboBool";
            // 
            // SetupActionPropertyControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cboBool);
            this.Controls.Add(this.cboTag);
            this.Controls.Add(this.cboExpectedEnum);
            this.Controls.Add(this.updExpectedFloat);
            this.Controls.Add(this.updExpectedInteger);
            this.Controls.Add(this.txtExpectedString);
            this.Controls.Add(this.label2);
            this.Name = "SetupActionPropertyControl";
            ((System.ComponentModel.ISupportInitialize)(this.updExpectedInteger)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updExpectedFloat)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
