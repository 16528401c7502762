/*
 * Provides the editing panel for an IsEqual assertion: the user picks a tag in cboTag and enters
 * the expected value in whichever editor fits the tag's type. Tag selection goes through the
 * shared TestTagController, which calls back into the ITestTagView members to fill and enable the
 * tag list. Values flow both ways. A Changed event from the assertion runs UpdateDataType, which
 * chooses the visible editor and fills the enum list from a list-box cell, and then UpdateValue,
 * which coerces and shows ExpectedTagValue. Each editor's change handler writes back into
 * ExpectedTagValue with Changed unhooked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.Telvaren.JobValidation.TestActions;
using Cognex.Telvaren.Services;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.Display;

namespace Cognex.InSight.Validation.TestActions
{
    partial class IsEqualControl : UserControl, ISelectTag, ITestTagView
    {
        /// <summary>
        /// Shared tag-selection logic. It receives the assertion, tag collection, InSight and
        /// display from this control's properties and reports back through the ITestTagView members
        /// below.
        /// </summary>
        readonly TestTagController mController;
        /// <summary>
        /// Assertion being edited. It is null until assigned, and every editor handler checks for
        /// null before writing.
        /// </summary>
        IsEqual mIsEqualAssertion;
        /// <summary>
        /// Kept here as well as in the controller because UpdateDataType needs it to find the tag's
        /// cell.
        /// </summary>
        SolmetorInSight mInSight;

        #region Constructor/Destructor

        internal IsEqualControl()
        {
            // Designer controls must exist before the drop-downs are filled and before the
            // controller is given this view.
            InitializeComponent();

            InitializeDropDowns();
            mController = new TestTagController(this);
        }

        /// <summary>
        /// Item order matters: index 0 is False and index 1 is True, and both UpdateValue and
        /// cboBool_SelectedIndexChanged rely on it. The handler is attached only after the items
        /// are added, so filling the list cannot write to an assertion.
        /// </summary>
        void InitializeDropDowns()
        {
            cboBool.Items.Add(Resources.Validation.False);
            cboBool.Items.Add(Resources.Validation.True);

            cboBool.SelectedIndexChanged += cboBool_SelectedIndexChanged;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Assigning a new assertion moves the Changed subscription from the old object to the new
        /// one, so the control stops reacting to one it no longer shows. The editors are refreshed
        /// only for a non-null value; assigning null, as Dispose does, leaves them as they are.
        /// </summary>
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        internal IsEqual IsEqualAssertion
        {
            get { return mIsEqualAssertion; }
            set
            {
                if (mIsEqualAssertion != null)
                    mIsEqualAssertion.Changed -= IsEqualAssertion_Changed;

                mIsEqualAssertion = value;
                mController.TestAction = value;
                if (mIsEqualAssertion != null)
                {
                    mIsEqualAssertion.Changed += IsEqualAssertion_Changed;
                    UpdateDataType();
                    UpdateValue();
                }
            }
        }

        /// <summary>
        /// Reached only for changes the control did not make itself, because its own writes unhook
        /// this handler. The tag may have changed, so the editor set is chosen again before the
        /// value is shown.
        /// </summary>
        void IsEqualAssertion_Changed(object sender, EventArgs e)
        {
            UpdateDataType();
            UpdateValue();
        }

        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public SolmetorSymbolicTagCollection Tags
        {
            get { return mController.Tags; }
            set { mController.Tags = value; }
        }

        /// <summary>
        /// Only the editor set is refreshed here. UpdateDataType does nothing until both InSight
        /// and the assertion are set, so the two may be assigned in either order.
        /// </summary>
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        internal SolmetorInSight InSight
        {
            get { return mInSight; }
            set
            {
                mInSight = value;
                mController.InSight = value;
                UpdateDataType();
            }
        }

        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        internal SolmetorInSightDisplay Display
        {
            get { return mController.Display; }
            set { mController.Display = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Makes ExpectedTagValue fit the tag type, then shows it in that type's editor. The type
        /// bits are tested in the order String, Integer, Double, Boolean, so when several bits are
        /// set the first match wins. A value of the wrong kind is replaced by a default ("", 0, 0f
        /// or true) while Changed is unhooked, so the replacement does not start another refresh.
        /// Callers must ensure the assertion is not null.
        /// </summary>
        void UpdateValue()
        {
            if ((IsEqualAssertion.TagType & TelvarenValidationTagType.String) != 0)
            {
                if (IsEqualAssertion.ExpectedTagValue == null || !(IsEqualAssertion.ExpectedTagValue is string))
                {
                    IsEqualAssertion.Changed -= IsEqualAssertion_Changed;
                    IsEqualAssertion.ExpectedTagValue = "";
                    IsEqualAssertion.Changed += IsEqualAssertion_Changed;
                }

                // The editor's handler is detached while the text is set, so displaying the value
                // does not immediately write it back to the assertion.
                txtExpectedString.TextChanged -= txtExpectedString_TextChanged;
                txtExpectedString.Text = (string)IsEqualAssertion.ExpectedTagValue;
                txtExpectedString.TextChanged += txtExpectedString_TextChanged;
            }
            else if ((IsEqualAssertion.TagType & TelvarenValidationTagType.Integer) != 0)
            {
                if (IsEqualAssertion.ExpectedTagValue == null || IsEqualAssertion.ExpectedTagValue is string)
                {
                    IsEqualAssertion.Changed -= IsEqualAssertion_Changed;
                    IsEqualAssertion.ExpectedTagValue = (int)0;
                    IsEqualAssertion.Changed += IsEqualAssertion_Changed;
                }

                updExpectedInteger.ValueChanged -= updExpectedInteger_ValueChanged;
                // Any non-string value is converted rather than replaced. For example, a stored
                // 2.5f shows as 2 and 3.5f as 4, because Convert.ToInt32 rounds halves to even.
                // Only the display changes until the user edits the value.
                updExpectedInteger.Value = Convert.ToInt32(IsEqualAssertion.ExpectedTagValue);
                updExpectedInteger.ValueChanged += updExpectedInteger_ValueChanged;

            }
            else if ((IsEqualAssertion.TagType & TelvarenValidationTagType.Double) != 0)
            {
                if (IsEqualAssertion.ExpectedTagValue == null || IsEqualAssertion.ExpectedTagValue is string)
                {
                    IsEqualAssertion.Changed -= IsEqualAssertion_Changed;
                    IsEqualAssertion.ExpectedTagValue = (float)0;
                    IsEqualAssertion.Changed += IsEqualAssertion_Changed;
                }

                updExpectedFloat.ValueChanged -= updExpectedFloat_ValueChanged;
                // Goes through float and then decimal; for example, a stored int 7 appears as
                // 7.000 with the editor's three decimal places.
                updExpectedFloat.Value = (decimal)Convert.ToSingle(IsEqualAssertion.ExpectedTagValue);
                updExpectedFloat.ValueChanged += updExpectedFloat_ValueChanged;

            }
            else if ((IsEqualAssertion.TagType & TelvarenValidationTagType.Boolean) != 0)
            {
                if (IsEqualAssertion.ExpectedTagValue == null || !(IsEqualAssertion.ExpectedTagValue is bool))
                {
                    IsEqualAssertion.Changed -= IsEqualAssertion_Changed;
                    IsEqualAssertion.ExpectedTagValue = true;
                    IsEqualAssertion.Changed += IsEqualAssertion_Changed;
                }

                cboBool.SelectedIndexChanged -= cboBool_SelectedIndexChanged;
                // true selects index 1 (True) and false selects index 0 (False), matching the item
                // order set in InitializeDropDowns.
                cboBool.SelectedIndex = ((bool)IsEqualAssertion.ExpectedTagValue) ? 1 : 0;
                cboBool.SelectedIndexChanged += cboBool_SelectedIndexChanged;

            }

        }

        /// <summary>
        /// Finds the tag's cell through the InSight tag map. If that cell is a list box, its items
        /// fill cboExpectedEnum, and an Integer tag is then edited by list index rather than as a
        /// number. Afterwards exactly one editor matching the tag type is made visible, or none for
        /// other types.
        /// </summary>
        void UpdateDataType()
        {
            if (InSight == null || IsEqualAssertion == null)
                return;

            bool hasCommonTagDesignations = false;
            var symTag = InSight.GetInternalIsp().EvMessageHandler.TagMapCollection[IsEqualAssertion.Tag];
            if (symTag != null)
            {
                var cell = InSight.Results.Cells[symTag.Location];
                if (cell != null && (cell is SolmetorCellListBox))
                {
                    SolmetorCellListBox cellLb = (cell as SolmetorCellListBox);
                    cboExpectedEnum.SelectedIndexChanged -= cboExpectedEnum_SelectedIndexChanged;
                    // Old items are removed before the cell's items are added, so repeated
                    // refreshes do not stack entries. The handler stays detached during the
                    // rebuild so it does not overwrite the stored index.
                    cboExpectedEnum.Items.SafeClear();
                    cboExpectedEnum.Items.AddRange(cellLb.Items);
                    hasCommonTagDesignations = true;
                    try
                    {
                        if (IsEqualAssertion.ExpectedTagValue != null)
                        {
                            // The stored value counts as an index only if it is a boxed int; any
                            // other boxed type throws InvalidCastException, which is caught and
                            // leaves the selection as it was. For example, with NumSelections 3, a
                            // stored 2 selects the third item, -1 clears the selection, and 3 is
                            // ignored.
                            int iIndex = (int)IsEqualAssertion.ExpectedTagValue;
                            if (iIndex >= -1 && iIndex < cellLb.NumSelections)
                                cboExpectedEnum.SelectedIndex = iIndex;
                        }
                    }
                    catch (InvalidCastException)
                    {
                    }
                    cboExpectedEnum.SelectedIndexChanged += cboExpectedEnum_SelectedIndexChanged;
                }
            }

            // Show the tag expression value controls that match the test's tag type
            if ((IsEqualAssertion.TagType & TelvarenValidationTagType.Integer) != 0)
            {
                cboBool.Visible = false;
                // The list replaces the numeric editor only when the tag's cell is a list box.
                cboExpectedEnum.Visible = hasCommonTagDesignations;
                updExpectedInteger.Visible = !hasCommonTagDesignations;
                updExpectedFloat.Visible = false;
                txtExpectedString.Visible = false;
            }
            else if ((IsEqualAssertion.TagType & TelvarenValidationTagType.Double) != 0)
            {
                cboBool.Visible = false;
                cboExpectedEnum.Visible = false;
                updExpectedInteger.Visible = false;
                updExpectedFloat.Visible = true;
                txtExpectedString.Visible = false;
            }
            else if ((IsEqualAssertion.TagType & TelvarenValidationTagType.String) != 0)
            {
                cboBool.Visible = false;
                cboExpectedEnum.Visible = false;
                updExpectedInteger.Visible = false;
                updExpectedFloat.Visible = false;
                txtExpectedString.Visible = true;
            }
            else if ((IsEqualAssertion.TagType & TelvarenValidationTagType.Boolean) != 0)
            {
                cboBool.Visible = true;
                cboExpectedEnum.Visible = false;
                updExpectedInteger.Visible = false;
                updExpectedFloat.Visible = false;
                txtExpectedString.Visible = false;
            }
            else
            {
                // Tags with none of the four type bits get no value editor.
                cboBool.Visible = false;
                cboExpectedEnum.Visible = false;
                updExpectedInteger.Visible = false;
                updExpectedFloat.Visible = false;
                txtExpectedString.Visible = false;
            }
        }


        #endregion

        #region Event handlers
        /// <summary>
        /// Passes the tag choice to the controller. SetItems detaches this handler, so only the
        /// user's changes reach it.
        /// </summary>
        void cboTag_SelectedIndexChanged(object sender, EventArgs e)
        {
            mController.OnSelectedItemChanged(cboTag.SelectedText);
        }

        void cboTag_KeyDown(object sender, KeyEventArgs e)
        {
            // The controller decides whether the key is consumed; returning true stops the
            // drop-down from processing the key further.
            e.Handled = mController.OnKeyDown(e.KeyCode);
        }

        /// <summary>
        /// Each editor handler writes with Changed unhooked, so the control's own edit does not run
        /// UpdateDataType and UpdateValue and reset the editors while the user is typing.
        /// </summary>
        void txtExpectedString_TextChanged(object sender, EventArgs e)
        {
            if (IsEqualAssertion != null)
            {
                IsEqualAssertion.Changed -= IsEqualAssertion_Changed;
                IsEqualAssertion.ExpectedTagValue = txtExpectedString.Text;
                IsEqualAssertion.Changed += IsEqualAssertion_Changed;
            }
        }

        void updExpectedFloat_ValueChanged(object sender, EventArgs e)
        {
            if (IsEqualAssertion != null)
            {
                IsEqualAssertion.Changed -= IsEqualAssertion_Changed;
                IsEqualAssertion.ExpectedTagValue = (float)updExpectedFloat.Value;
                IsEqualAssertion.Changed += IsEqualAssertion_Changed;
            }
        }

        void updExpectedInteger_ValueChanged(object sender, EventArgs e)
        {
            if (IsEqualAssertion != null)
            {
                IsEqualAssertion.Changed -= IsEqualAssertion_Changed;
                IsEqualAssertion.ExpectedTagValue = (int)updExpectedInteger.Value;
                IsEqualAssertion.Changed += IsEqualAssertion_Changed;
            }
        }

        void cboExpectedEnum_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsEqualAssertion != null)
            {
                IsEqualAssertion.Changed -= IsEqualAssertion_Changed;
                // The selected index is stored as an int, or -1 when nothing is selected;
                // UpdateDataType reads it back as the list index.
                IsEqualAssertion.ExpectedTagValue = cboExpectedEnum.SelectedIndex;
                IsEqualAssertion.Changed += IsEqualAssertion_Changed;
            }
        }

        void cboBool_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsEqualAssertion != null)
            {
                IsEqualAssertion.Changed -= IsEqualAssertion_Changed;
                // Index 0 gives false; 1, or any other index, gives true.
                IsEqualAssertion.ExpectedTagValue = (cboBool.SelectedIndex != 0);
                IsEqualAssertion.Changed += IsEqualAssertion_Changed;
            }
        }

        #endregion


        #region ITestTagView Members

        /// <summary>
        /// Refills the tag list with the selection handler detached, so clearing the list and
        /// reselecting the current tag are not reported back to the controller. A null list leaves
        /// the box empty and ignores selectedTag.
        /// </summary>
        void ITestTagView.SetItems(List<string> tags, string selectedTag)
        {
            cboTag.SelectedIndexChanged -= cboTag_SelectedIndexChanged;
            cboTag.Items.SafeClear();
            if (tags != null)
            {
                cboTag.Items.AddRange(tags.ToArray());

                if (selectedTag != null)
                    cboTag.SelectedText = selectedTag;
            }
            cboTag.SelectedIndexChanged += cboTag_SelectedIndexChanged;
        }

        bool ITestTagView.ItemsEnabled
        {
            get { return cboTag.Enabled; }
            set { cboTag.Enabled = value; }
        }

        void ITestTagView.SetToolTip(string tooltip)
        {
            // The text appears in lblCurrentValue, formatted through the CurrentValue resource,
            // rather than in the toolTip component.
            string strCurrentValue = string.Format(Resources.Validation.CurrentValue, tooltip);
            lblCurrentValue.Text = strCurrentValue;
        }

        ComboBoxStyle ITestTagView.DropDownStyle
        {
            get { return cboTag.ComboBoxStyle; }
            set { cboTag.ComboBoxStyle = value; }
        }

        string ITestTagView.CurrentText
        {
            get { return cboTag.Text; }
        }

        #endregion

        /// <summary>
        /// Setting the properties to null before disposing the components unhooks the Changed
        /// handler and clears the controller's references. InSight is cleared first, so the
        /// UpdateDataType call it triggers returns at once.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                InSight = null;
                Display = null;
                IsEqualAssertion = null;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

    }
}
