/*
 * Edits the lower and upper limits of an IsInRange test action with two numeric edits, and picks
 * its tag from a drop-down list. Tag selection, key presses and the InSight, Display and Tags
 * references are handed to a TestTagController, which calls back through the ITestTagView members
 * to fill and enable the list and to show the current value. Limits flow both ways: assigning
 * InRangeAssertion loads MinLimit and MaxLimit into the edits, and each edit's ValueChanged writes
 * its value back as a float. Handlers are detached whenever this code sets a value itself, so such
 * values are not written back or reported as a selection.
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
    public partial class IsInRangeControl : UserControl, ISelectTag, ITestTagView
    {
        #region Constructors and Destructors

        /// <summary>
        /// The designer controls are built first, so they exist before the controller is handed
        /// this view.
        /// </summary>
        public IsInRangeControl()
        {
            InitializeComponent();
            mController = new TestTagController(this);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Hidden keeps the designer from serializing this runtime-only property into
        /// InitializeComponent.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IsInRange InRangeAssertion
        {
            get { return mInRangeAssertion; }
            set
            {
                mInRangeAssertion = value;
                // The controller gets the same object, null included, before the edits are loaded.
                mController.TestAction = value;
                if (mInRangeAssertion != null)
                {
                    // Detaching keeps this load from firing updMin_ValueChanged and writing the
                    // float-to-decimal-to-float value back into MinLimit.
                    updMin.ValueChanged -= updMin_ValueChanged;
                    updMin.Value = (decimal) mInRangeAssertion.MinLimit;
                    updMin.ValueChanged += updMin_ValueChanged;

                    updMax.ValueChanged -= updMax_ValueChanged;
                    updMax.Value = (decimal) mInRangeAssertion.MaxLimit;
                    updMax.ValueChanged += updMax_ValueChanged;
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
            // Changes made inside SetItems never reach here, because the handler is detached
            // there.
            mController.OnSelectedItemChanged(cboTag.SelectedText);
        }

        private void cboTag_KeyDown(object sender, KeyEventArgs e)
        {
            // The controller decides whether the key is consumed; a true result marks it handled
            // for the list.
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
            // The decimal is narrowed to float, so 12.345 in the edit is stored as the nearest
            // float value; with no assertion set the edit changes nothing.
            if (mInRangeAssertion != null) mInRangeAssertion.MinLimit = (float) updMin.Value;
        }

        private void updMax_ValueChanged(object sender, EventArgs e)
        {
            if (mInRangeAssertion != null) mInRangeAssertion.MaxLimit = (float) updMax.Value;
        }

        void ITestTagView.SetItems(List<string> tags, string selectedTag)
        {
            // Detached so clearing, refilling and preselecting are not reported to the controller
            // as a user's choice.
            cboTag.SelectedIndexChanged -= cboTag_SelectedIndexChanged;
            cboTag.Items.SafeClear();
            // A null list leaves the drop-down empty, and a null selectedTag sets no selection.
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
            // The text fills the CurrentValue resource format and is shown in lblCurrentValue
            // rather than in the toolTip component.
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
                // Going through the properties also clears the controller's references, and a null
                // assertion skips loading the edits; this happens before the child components are
                // disposed.
                InSight = null;
                Display = null;
                InRangeAssertion = null;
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
