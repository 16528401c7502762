/*
 * Edits the single Limit of an IsLessThan test action with one numeric edit and chooses its tag
 * from a drop-down list. A TestTagController receives the tag selection, key presses and the
 * InSight, Display and Tags references, and calls back through the ITestTagView members to fill,
 * enable and annotate the list. Assigning LessThanAssertion loads Limit into the edit, and editing
 * the value stores it back into Limit as a float. A limit the decimal type cannot hold is
 * displayed as 0 instead.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Cognex.Telvaren.JobValidation.TestActions;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Validation.Resources;

#endregion

namespace Cognex.InSight.Validation.TestActions
{
    public partial class IsLessThanControl : UserControl, ISelectTag, ITestTagView
    {
        #region Constructors and Destructors

        /// <summary>
        /// Controls are created before the controller is given this view.
        /// </summary>
        public IsLessThanControl()
        {
            InitializeComponent();
            mController = new TestTagController(this);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Hidden keeps this runtime-only property out of designer serialization.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IsLessThan LessThanAssertion
        {
            get { return mLessThanAssertion; }
            set
            {
                mLessThanAssertion = value;
                // The controller is updated first, including when the value is null.
                mController.TestAction = value;
                if (mLessThanAssertion != null)
                {
                    try
                    {
                        // The handler stays attached here, so a changed value runs
                        // updMax_ValueChanged and stores the cast back into Limit. Casting float
                        // to decimal throws OverflowException for NaN, infinity or magnitudes
                        // beyond decimal's range, for example 1e30f.
                        updMax.Value = (decimal) mLessThanAssertion.Limit;
                    }
                    catch (OverflowException)
                    {
                        // Detached so the fallback 0 is only displayed; Limit keeps its original
                        // value instead of being overwritten with 0.
                        updMax.ValueChanged -= updMax_ValueChanged;
                        updMax.Value = 0;
                        updMax.ValueChanged += updMax_ValueChanged;
                    }
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorSymbolicTagCollection Tags
        {
            get { return mController.Tags; }
            set { mController.Tags = value; }
        }

        private void cboTag_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only user selections arrive here; SetItems detaches this handler while it
            // repopulates.
            mController.OnSelectedItemChanged(cboTag.SelectedText);
        }

        private void cboTag_KeyDown(object sender, KeyEventArgs e)
        {
            // The controller's return value decides whether the list treats the key as handled.
            e.Handled = mController.OnKeyDown(e.KeyCode);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorInSight InSight
        {
            get { return mController.InSight; }
            set { mController.InSight = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal Cognex.InSight.Controls.Display.SolmetorInSightDisplay Display
        {
            get { return mController.Display; }
            set { mController.Display = value; }
        }

        #endregion

        #region Methods

        private void updMax_ValueChanged(object sender, EventArgs e)
        {
            // The decimal is narrowed to the nearest float; nothing is stored while no assertion
            // is assigned.
            if (mLessThanAssertion != null) mLessThanAssertion.Limit = (float) updMax.Value;
        }

        void ITestTagView.SetItems(List<string> tags, string selectedTag)
        {
            // Detaching stops the clear, refill and preselection from reaching the controller as
            // selection changes.
            cboTag.SelectedIndexChanged -= cboTag_SelectedIndexChanged;
            cboTag.Items.SafeClear();
            if (tags != null)
            {
                // With null tags the list stays empty; a null selectedTag leaves nothing
                // preselected.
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
            get { return cboTag.Enabled; }
            set { cboTag.Enabled = value; }
        }

        void ITestTagView.SetToolTip(string tooltip)
        {
            // The value text is placed into the CurrentValue resource format and shown in
            // lblCurrentValue, not in the toolTip.
            string curVal = string.Format(CultureInfo.CurrentCulture, Resources.Validation.CurrentValue, tooltip);
            lblCurrentValue.Text = curVal;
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

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Nulling through the properties clears the controller's references too, and the
                // null assertion skips loading the edit, before the components are disposed.
                InSight = null;
                Display = null;
                LessThanAssertion = null;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
