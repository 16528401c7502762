/*
 * Edits the lower and upper limits of an IsOutOfRange test action with two numeric edits laid out
 * in a table beside a drop-down list of tags. Tag selection, key presses and the InSight, Display
 * and Tags references go to a TestTagController, which calls back through the ITestTagView members
 * to refill and enable the list and show the tag's current value. Assigning OutOfRangeAssertion
 * loads both limits into the edits, and each edit's ValueChanged writes its value back to the
 * assertion as a float.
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
    public partial class IsOutOfRangeControl : UserControl, ISelectTag, ITestTagView
    {
        #region Constructors and Destructors

        /// <summary>
        /// The table, edits and list are built before the controller is handed this view.
        /// </summary>
        public IsOutOfRangeControl()
        {
            InitializeComponent();
            mController = new TestTagController(this);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Hidden keeps the designer from serializing this runtime-only property.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IsOutOfRange OutOfRangeAssertion
        {
            get { return mOutOfRangeAssertion; }
            set
            {
                mOutOfRangeAssertion = value;
                // The controller sees the new action, or null, before the edits are touched.
                mController.TestAction = value;
                if (mOutOfRangeAssertion != null)
                {
                    // Handlers stay attached here, so when a loaded value differs from the edit's
                    // current one, the matching ValueChanged handler runs and stores the float of
                    // that decimal back into the limit. MinLimit is loaded before MaxLimit.
                    updMin.Value = (decimal) mOutOfRangeAssertion.MinLimit;
                    updMax.Value = (decimal) mOutOfRangeAssertion.MaxLimit;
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
            // Only user selections get here; SetItems detaches this handler while it refills the
            // list.
            mController.OnSelectedItemChanged(cboTag.SelectedText);
        }

        private void cboTag_KeyDown(object sender, KeyEventArgs e)
        {
            // The controller's result decides whether the key counts as handled.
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

        private void updMin_ValueChanged(object sender, EventArgs e)
        {
            // Narrowed from decimal to the nearest float; ignored while no assertion is assigned.
            if (mOutOfRangeAssertion != null) mOutOfRangeAssertion.MinLimit = (float) updMin.Value;
        }

        private void updMax_ValueChanged(object sender, EventArgs e)
        {
            if (mOutOfRangeAssertion != null) mOutOfRangeAssertion.MaxLimit = (float) updMax.Value;
        }

        void ITestTagView.SetItems(List<string> tags, string selectedTag)
        {
            // Detached so clearing, adding and preselecting are not passed to the controller as a
            // selection change.
            cboTag.SelectedIndexChanged -= cboTag_SelectedIndexChanged;
            cboTag.Items.SafeClear();
            // Null tags leave the list empty, and a null selectedTag sets no selection.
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
            get { return cboTag.Enabled; }
            set { cboTag.Enabled = value; }
        }

        void ITestTagView.SetToolTip(string tooltip)
        {
            // The value text fills the CurrentValue resource format and appears in lblCurrentValue
            // rather than in the toolTip.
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
                // Nulling through the properties also clears the controller's references and skips
                // loading the edits, all before the child components are disposed.
                InSight = null;
                Display = null;
                OutOfRangeAssertion = null;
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
