/*
 * Edits the expected value of an IsNotEqual check on an In-Sight tag. The control has a tag
 * drop-down, whose list and selection TestTagController drives through the ITestTagView members,
 * and one input control per value type. Once both an assertion and an InSight are assigned,
 * UpdateDataType shows only the input that matches the tag's type flags, filling the enum list
 * from a list-box cell when the tag maps to one. UpdateValue then coerces the stored expected
 * value to that type and loads it into the input. Each input writes back to the assertion, and
 * every write in either direction briefly detaches the opposite handler so a change does not echo
 * back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Label = System.Windows.Forms.Label;
using TextBox = System.Windows.Forms.TextBox;
using ToolTip = System.Windows.Forms.ToolTip;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.UI;
using Cognex.Telvaren.JobValidation.TestActions;
using Cognex.Telvaren.Services;
using Telerik.WinControls;

namespace Cognex.InSight.Validation.TestActions
{
    internal class IsNotEqualControl : UserControl, ISelectTag, ITestTagView
    {
        /// <summary>
        /// Shared tag-selection logic; it receives this control as its view and is also handed the
        /// assertion, tags, InSight and display.
        /// </summary>
        private readonly TestTagController mController;

        private IsNotEqual mIsNotEqualAssertion = null;
        private SolmetorInSight mInSight = null;

        private IContainer components;
        private TextBox txtExpectedString;
        private Label label2;
        private ToolTip toolTip;
        private NumericEdit updExpectedInteger;
        private NumericEdit updExpectedFloat;
        private DropDownList cboExpectedEnum;
        private DropDownList cboTag;
        private DropDownList cboBool;
        private Label lblCurrentValue;

        /// <summary>
        /// InitializeComponent must run first, because InitializeDropDowns and the controller both
        /// rely on the child controls already existing.
        /// </summary>
        internal IsNotEqualControl()
        {
            InitializeComponent();
            InitializeDropDowns();
            mController = new TestTagController(this);
        }

        private void InitializeDropDowns()
        {
            // Item order is significant: index 0 means false and index 1 means true, both here and
            // in UpdateValue and cboBool_SelectedIndexChanged.
            cboBool.Items.Add(Resources.Validation.False);
            cboBool.Items.Add(Resources.Validation.True);
            // The handler is attached here rather than with the other inputs, and only after the
            // items exist. It does nothing while no assertion is set.
            cboBool.SelectedIndexChanged +=
                cboBool_SelectedIndexChanged;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal IsNotEqual IsNotEqualAssertion
        {
            get
            {
                return mIsNotEqualAssertion;
            }
            set
            {
                // Unhooking the previous assertion stops its later changes from redrawing this
                // control after it has been replaced or cleared.
                if (mIsNotEqualAssertion != null)
                {
                    mIsNotEqualAssertion.Changed -= IsNotEqualAssertion_Changed;
                }

                mIsNotEqualAssertion = value;
                mController.TestAction = value;

                // A null assertion skips both refreshes, so UpdateDataType and UpdateValue never
                // run without one from this path.
                if (mIsNotEqualAssertion != null)
                {
                    mIsNotEqualAssertion.Changed += IsNotEqualAssertion_Changed;

                    UpdateDataType();
                    UpdateValue();
                }
            }
        }

        /// <summary>
        /// Raised when the check is changed from elsewhere. The control's own writes detach this
        /// handler first, so it only sees outside edits.
        /// </summary>
        private void IsNotEqualAssertion_Changed(object sender, EventArgs e)
        {
            UpdateDataType();
            UpdateValue();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorSymbolicTagCollection Tags
        {
            get { return mController.Tags; }
            set { mController.Tags = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal SolmetorInSight InSight
        {
            get
            {
                return mInSight;
            }
            set
            {
                // UpdateDataType needs the InSight to look up the tag's cell. It returns without
                // doing anything until both InSight and the assertion are set, so the two
                // properties can be assigned in either order.
                mInSight = value;
                mController.InSight = value;
                UpdateDataType();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal SolmetorInSightDisplay Display
        {
            get
            {
                return mController.Display;
            }
            set
            {
                mController.Display = value;
            }
        }

        /// <summary>
        /// Normalises ExpectedTagValue to the tag's type before showing it. A null or string value
        /// becomes 0 for integer tags, a null or string value becomes 0.0f for float tags, a null
        /// or non-string value becomes "" for string tags, and a null or non-bool value becomes
        /// true for boolean tags.
        /// </summary>
        private void UpdateValue()
        {
            if ((IsNotEqualAssertion.TagType & TelvarenValidationTagType.String) == TelvarenValidationTagType.String)
            {
                if (IsNotEqualAssertion.ExpectedTagValue == null
                    || !(IsNotEqualAssertion.ExpectedTagValue is string))
                {
                    // Changed is detached around the write so that normalising the value does not
                    // re-enter UpdateValue and UpdateDataType through IsNotEqualAssertion_Changed.
                    IsNotEqualAssertion.Changed -= IsNotEqualAssertion_Changed;
                    IsNotEqualAssertion.ExpectedTagValue = "";
                    IsNotEqualAssertion.Changed += IsNotEqualAssertion_Changed;
                }
                // Detaching TextChanged keeps the loaded text from being written straight back
                // into the assertion.
                txtExpectedString.TextChanged -= txtExpectedString_TextChanged;
                txtExpectedString.Text = IsNotEqualAssertion.ExpectedTagValue as string;
                txtExpectedString.TextChanged += txtExpectedString_TextChanged;
            }
            else if ((IsNotEqualAssertion.TagType & TelvarenValidationTagType.Integer) == TelvarenValidationTagType.Integer)
            {
                if (IsNotEqualAssertion.ExpectedTagValue == null
                    || IsNotEqualAssertion.ExpectedTagValue is string)
                {
                    IsNotEqualAssertion.Changed -= IsNotEqualAssertion_Changed;
                    IsNotEqualAssertion.ExpectedTagValue = 0;
                    IsNotEqualAssertion.Changed += IsNotEqualAssertion_Changed;
                }
                updExpectedInteger.ValueChanged -= updExpectedInteger_ValueChanged;
                // Values that are neither null nor string go through Convert. For example, a
                // stored 2.6f is rounded to 3 before being shown.
                updExpectedInteger.Value = Convert.ToInt32(IsNotEqualAssertion.ExpectedTagValue);
                updExpectedInteger.ValueChanged += updExpectedInteger_ValueChanged;
            }
            else if ((IsNotEqualAssertion.TagType & TelvarenValidationTagType.Float) == TelvarenValidationTagType.Float)
            {
                if (IsNotEqualAssertion.ExpectedTagValue == null
                    || IsNotEqualAssertion.ExpectedTagValue is string)
                {
                    IsNotEqualAssertion.Changed -= IsNotEqualAssertion_Changed;
                    IsNotEqualAssertion.ExpectedTagValue = 0.0f;
                    IsNotEqualAssertion.Changed += IsNotEqualAssertion_Changed;
                }
                updExpectedFloat.ValueChanged -= updExpectedFloat_ValueChanged;
                // For example, a stored int 5 is shown as 5.000, since the float editor is set to
                // three decimal places.
                updExpectedFloat.Value = (decimal)Convert.ToSingle(IsNotEqualAssertion.ExpectedTagValue);
                updExpectedFloat.ValueChanged += updExpectedFloat_ValueChanged;

            }
            else if ((IsNotEqualAssertion.TagType & TelvarenValidationTagType.Boolean) == TelvarenValidationTagType.Boolean)
            {
                if (IsNotEqualAssertion.ExpectedTagValue == null
                    || !(IsNotEqualAssertion.ExpectedTagValue is bool))
                {
                    IsNotEqualAssertion.Changed -= IsNotEqualAssertion_Changed;
                    IsNotEqualAssertion.ExpectedTagValue = true;
                    IsNotEqualAssertion.Changed += IsNotEqualAssertion_Changed;
                }
                cboBool.SelectedIndexChanged -= cboBool_SelectedIndexChanged;
                // true selects index 1 and false selects index 0, matching the item order added in
                // InitializeDropDowns.
                cboBool.SelectedIndex = (bool)IsNotEqualAssertion.ExpectedTagValue ? 1 : 0;
                cboBool.SelectedIndexChanged += cboBool_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// Decides which input is visible from the tag's type flags. For integer tags it also
        /// checks whether the tag's cell is a list box, in which case the value is picked by list
        /// index instead of typed as a number.
        /// </summary>
        private void UpdateDataType()
        {
            if ((InSight != null) && (IsNotEqualAssertion != null))
            {
                // determine whether the tag type is an enumerated type
                bool isCellDataEnum = false;
                // Looks up the check's tag name in the tag map to find the spreadsheet location
                // behind it.
                SolmetorSymbolicTag foundCellEnum = InSight.GetInternalIsp().EvMessageHandler.TagMapCollection[IsNotEqualAssertion.Tag];
                if (foundCellEnum != null)
                {
                    SolmetorCell foundCell = InSight.Results.Cells[foundCellEnum.Location];
                    if ((foundCell != null)
                        && (foundCell is SolmetorCellListBox))
                    {
                        SolmetorCellListBox foundBox = foundCell as SolmetorCellListBox;
                        cboExpectedEnum.SelectedIndexChanged -= cboExpectedEnum_SelectedIndexChanged;
                        // The enum list is rebuilt on every call, so items from a previously
                        // selected tag do not remain.
                        cboExpectedEnum.Items.SafeClear();
                        cboExpectedEnum.Items.AddRange(foundBox.Items);
                        isCellDataEnum = true;

                        // Select the stored value as well when it is a valid list index
                        try
                        {
                            // Unboxing throws InvalidCastException when the stored value is a
                            // boxed non-int, such as a float or string, and throws
                            // NullReferenceException when it is null. Both cases are caught below
                            // and leave the selection alone.
                            int index = (int)IsNotEqualAssertion.ExpectedTagValue;
                            // -1 is accepted because it clears the selection. For example, with 4
                            // items the indexes -1 through 3 are applied and 4 is skipped.
                            if (index >= -1 && index < foundBox.NumSelections)
                            {
                                // The change handler is detached here, so nothing is written
                                // back to the check.
                                cboExpectedEnum.SelectedIndex = index;
                            }    
                        }
                        catch (InvalidCastException)
                        {
                            // this is an object, not an int,
                            // so don't worry about it
                        }
                        catch (NullReferenceException)
                        {
                            // no expected value is stored yet,
                            // so there is nothing to select
                        }
                        cboExpectedEnum.SelectedIndexChanged += cboExpectedEnum_SelectedIndexChanged;
                    }
                }

                // When the cell is a list box, the enum drop-down takes the integer editor's
                // place. The flags for integer, float, string and boolean are tested in that
                // order.
                if ((IsNotEqualAssertion.TagType & TelvarenValidationTagType.Integer) == TelvarenValidationTagType.Integer)
                {
                    cboBool.Visible = false;
                    cboExpectedEnum.Visible = (isCellDataEnum);
                    updExpectedInteger.Visible = (!isCellDataEnum);
                    updExpectedFloat.Visible = false;
                    txtExpectedString.Visible = false;
                }
                else if ((IsNotEqualAssertion.TagType & TelvarenValidationTagType.Float) ==
                         TelvarenValidationTagType.Float)
                {
                    cboBool.Visible = false;
                    cboExpectedEnum.Visible = false;
                    updExpectedInteger.Visible = false;
                    updExpectedFloat.Visible = true;
                    txtExpectedString.Visible = false;
                }
                else if ((IsNotEqualAssertion.TagType & TelvarenValidationTagType.String) ==
                         TelvarenValidationTagType.String)
                {
                    cboBool.Visible = false;
                    cboExpectedEnum.Visible = false;
                    updExpectedInteger.Visible = false;
                    updExpectedFloat.Visible = false;
                    txtExpectedString.Visible = true;
                }
                else if ((IsNotEqualAssertion.TagType & TelvarenValidationTagType.Boolean) ==
                         TelvarenValidationTagType.Boolean)
                {
                    cboBool.Visible = true;
                    cboExpectedEnum.Visible = false;
                    updExpectedInteger.Visible = false;
                    updExpectedFloat.Visible = false;
                    txtExpectedString.Visible = false;
                }
                else
                {
                    cboBool.Visible = false;
                    cboExpectedEnum.Visible = false;
                    updExpectedInteger.Visible = false;
                    updExpectedFloat.Visible = false;
                    txtExpectedString.Visible = false;
                }
            }
        }

        private void cboTag_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The controller decides what choosing a tag means for the check.
            mController.OnSelectedItemChanged(cboTag.SelectedText);
        }

        private void cboTag_KeyDown(object sender, KeyEventArgs e)
        {
            // The controller's return value decides whether the key is marked handled and kept
            // from normal processing.
            e.Handled = mController.OnKeyDown(e.KeyCode);
        }

        /// <summary>
        /// This handler and the four below it all write the input's value into the check with
        /// Changed detached, so the edit does not trigger UpdateValue and rewrite the input being
        /// edited.
        /// </summary>
        private void txtExpectedString_TextChanged(object sender, EventArgs e)
        {
            if (IsNotEqualAssertion != null)
            {
                IsNotEqualAssertion.Changed -= IsNotEqualAssertion_Changed;
                IsNotEqualAssertion.ExpectedTagValue = txtExpectedString.Text;
                IsNotEqualAssertion.Changed += IsNotEqualAssertion_Changed;
            }
        }

        private void updExpectedFloat_ValueChanged(object sender, EventArgs e)
        {
            if (IsNotEqualAssertion != null)
            {
                IsNotEqualAssertion.Changed -= IsNotEqualAssertion_Changed;
                // The editor's decimal value is narrowed to float, the type that UpdateValue
                // expects for float tags.
                IsNotEqualAssertion.ExpectedTagValue = (float) updExpectedFloat.Value;
                IsNotEqualAssertion.Changed += IsNotEqualAssertion_Changed;
            }
        }

        private void updExpectedInteger_ValueChanged(object sender, EventArgs e)
        {
            if (IsNotEqualAssertion != null)
            {
                IsNotEqualAssertion.Changed -= IsNotEqualAssertion_Changed;
                IsNotEqualAssertion.ExpectedTagValue = (int) updExpectedInteger.Value;
                IsNotEqualAssertion.Changed += IsNotEqualAssertion_Changed;
            }
        }

        private void cboExpectedEnum_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsNotEqualAssertion != null)
            {
                IsNotEqualAssertion.Changed -= IsNotEqualAssertion_Changed;
                // Stores the list index rather than the item text, which is the same index that
                // UpdateDataType restores the selection from.
                IsNotEqualAssertion.ExpectedTagValue = cboExpectedEnum.SelectedIndex;
                IsNotEqualAssertion.Changed += IsNotEqualAssertion_Changed;
            }
        }

        private void cboBool_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsNotEqualAssertion != null)
            {
                IsNotEqualAssertion.Changed -= IsNotEqualAssertion_Changed;
                // Index 1 maps to true and index 0 to false. A cleared selection (-1) also maps to
                // true.
                IsNotEqualAssertion.ExpectedTagValue =
                    (cboBool.SelectedIndex == 0) ? false : true;
                IsNotEqualAssertion.Changed += IsNotEqualAssertion_Changed;
            }
        }

        void ITestTagView.SetItems(List<string> tags, string selectedTag)
        {
            // The selection handler is detached while the list is rebuilt and preselected, so
            // filling the list is not reported to the controller as a user choice.
            cboTag.SelectedIndexChanged -= cboTag_SelectedIndexChanged;
            cboTag.Items.SafeClear();
            // A null list leaves the drop-down empty, and a null selectedTag leaves nothing
            // preselected.
            if (tags != null)
            {
                cboTag.Items.AddRange(tags.ToArray());
                if (selectedTag != null)
                {
                    cboTag.SelectedText = selectedTag;
                }
            }
            cboTag.SelectedIndexChanged += cboTag_SelectedIndexChanged;
        }

        bool ITestTagView.ItemsEnabled
        {
            get
            {
                return cboTag.Enabled;
            }
            set
            {
                cboTag.Enabled = value;
            }
        }

        /// <summary>
        /// The text goes to the current-value label rather than the ToolTip component, inserted
        /// into the resource format string.
        /// </summary>
        void ITestTagView.SetToolTip(string tooltip)
        {
            string Value =  string.Format(Resources.Validation.CurrentValue, tooltip);
            lblCurrentValue.Text = Value;
        }

        /// <summary>
        /// Lets the controller switch the tag drop-down between its combo-box styles.
        /// </summary>
        ComboBoxStyle ITestTagView.DropDownStyle
        {
            get
            {

                return cboTag.ComboBoxStyle;
            }
            set
            {
                cboTag.ComboBoxStyle = value;
            }
        }

        string ITestTagView.CurrentText
        {
            get
            {
                return cboTag.Text;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Assigning null through the properties unhooks the assertion's Changed handler
                // and clears the controller's references. The UpdateDataType call from the InSight
                // setter returns at once here.
                InSight = null;
                Display = null;
                IsNotEqualAssertion = null;

                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the child controls and applies their localized layout from resources. Both
        /// numeric editors are limited to -9999999 through 9999999, and the tag, enum and string
        /// inputs get their change handlers here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IsNotEqualControl));
            this.txtExpectedString = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.updExpectedInteger = new Cognex.InSight.Controls.UI.NumericEdit();
            this.updExpectedFloat = new Cognex.InSight.Controls.UI.NumericEdit();
            this.cboExpectedEnum = new Cognex.InSight.Controls.UI.DropDownList();
            this.cboTag = new Cognex.InSight.Controls.UI.DropDownList();
            this.cboBool = new Cognex.InSight.Controls.UI.DropDownList();
            this.lblCurrentValue = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.updExpectedInteger)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updExpectedFloat)).BeginInit();
            this.SuspendLayout();
            // 
            // txtExpectedString
            // 
            resources.ApplyResources(this.txtExpectedString, "txtExpectedString");
            this.txtExpectedString.Name = "txtExpectedString";
            this.txtExpectedString.TextChanged += new System.EventHandler(this.txtExpectedString_TextChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // updExpectedInteger
            // 
            resources.ApplyResources(this.updExpectedInteger, "updExpectedInteger");
            this.updExpectedInteger.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.updExpectedInteger.Minimum = new decimal(new int[] {
            9999999,
            0,
            0,
            -2147483648});
            this.updExpectedInteger.Name = "updExpectedInteger";
            this.updExpectedInteger.ValueChanged += new System.EventHandler(this.updExpectedInteger_ValueChanged);
            // 
            // updExpectedFloat
            // 
            this.updExpectedFloat.DecimalPlaces = 3;
            resources.ApplyResources(this.updExpectedFloat, "updExpectedFloat");
            this.updExpectedFloat.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.updExpectedFloat.Minimum = new decimal(new int[] {
            9999999,
            0,
            0,
            -2147483648});
            this.updExpectedFloat.Name = "updExpectedFloat";
            this.updExpectedFloat.ValueChanged += new System.EventHandler(this.updExpectedFloat_ValueChanged);
            // 
            // cboExpectedEnum
            // 
            this.cboExpectedEnum.DropDownStyle = RadDropDownStyle.DropDownList;
            this.cboExpectedEnum.FormattingEnabled = true;
            resources.ApplyResources(this.cboExpectedEnum, "cboExpectedEnum");
            this.cboExpectedEnum.Name = "cboExpectedEnum";
            this.cboExpectedEnum.SelectedIndexChanged += this.cboExpectedEnum_SelectedIndexChanged;
            // 
            // cboTag
            // 
            this.cboTag.DropDownStyle = RadDropDownStyle.DropDownList;
            this.cboTag.FormattingEnabled = true;
            resources.ApplyResources(this.cboTag, "cboTag");
            this.cboTag.Name = "cboTag";
            this.cboTag.SelectedIndexChanged += this.cboTag_SelectedIndexChanged;
            this.cboTag.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboTag_KeyDown);
            // 
            // cboBool
            // 
            this.cboBool.DropDownStyle = RadDropDownStyle.DropDownList;
            this.cboBool.FormattingEnabled = true;
            resources.ApplyResources(this.cboBool, "cboBool");
            this.cboBool.Name = "cboBool";
            // 
            // lblCurrentValue
            // 
            resources.ApplyResources(this.lblCurrentValue, "lblCurrentValue");
            this.lblCurrentValue.Name = "lblCurrentValue";
            // 
            // IsNotEqualControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblCurrentValue);
            this.Controls.Add(this.cboBool);
            this.Controls.Add(this.cboTag);
            this.Controls.Add(this.cboExpectedEnum);
            this.Controls.Add(this.updExpectedFloat);
            this.Controls.Add(this.updExpectedInteger);
            this.Controls.Add(this.txtExpectedString);
            this.Controls.Add(this.label2);
            this.Name = "IsNotEqualControl";
            ((System.ComponentModel.ISupportInitialize)(this.updExpectedInteger)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updExpectedFloat)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
