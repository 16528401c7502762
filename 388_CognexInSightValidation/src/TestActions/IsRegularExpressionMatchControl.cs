/*
 * Edits an IsRegularExpressionMatch test action. A TestTagController holds the tag, InSight and
 * display state and drives the tag drop-down through the ITestTagView members. The text box writes
 * the pattern straight onto the assertion. Assigning the assertion hands it to the controller and
 * loads its pattern into the text box, and later typing flows back through the TextChanged
 * handler.
 */
using Cognex.Telvaren.JobValidation;
using Cognex.Telvaren.JobValidation.TestActions;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.UI;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace Cognex.InSight.Validation.TestActions
{
	public partial class IsRegularExpressionMatchControl : UserControl, ISelectTag, ITestTagView
	{
		#region Constructor and Destructors

		public IsRegularExpressionMatchControl()
		{
			this.InitializeComponent();
			// InitializeComponent runs first so cboTag and the labels exist before the controller
			// receives this control as its view.
			mController = new TestTagController(this);
		}
		#endregion

		#region Controller

		private readonly TestTagController mController;

		#endregion

		#region Properties

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IsRegularExpressionMatch IsRegularExpressionMatchAssertion
		{
			get { return mIsRegularExpressionMatchAssertion; }
			set
			{
				mIsRegularExpressionMatchAssertion = value;
				// The controller gets the value even when it is null; only the text box refresh is
				// skipped then, so the previous pattern stays visible.
				mController.TestAction = value;

				if (mIsRegularExpressionMatchAssertion != null) {
					// If the text differs, this raises TextChanged, and because the field is
					// already assigned the handler writes the same pattern back.
					txtRegularExpression.Text = mIsRegularExpressionMatchAssertion.RegularExpression;
				}
			}
		}

		private Cognex.Telvaren.JobValidation.TestActions.IsRegularExpressionMatch mIsRegularExpressionMatchAssertion;
		#endregion

		#region ISelectTag

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SolmetorSymbolicTagCollection Tags
		{
			get { return mController.Tags; }
			set { mController.Tags = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SolmetorInSight InSight
		{
			get { return mController.InSight; }
			set { mController.InSight = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal SolmetorInSightDisplay Display
		{
			get { return mController.Display; }
			set { mController.Display = value; }
		}

		private void cboTag_SelectedIndexChanged(object sender, EventArgs e)
		{
			mController.OnSelectedItemChanged(cboTag.SelectedText);
		}

		private void cboTag_KeyDown(object sender, KeyEventArgs e)
		{
			// When the controller returns true, the key is marked handled and the combo box does
			// not act on it.
			e.Handled = mController.OnKeyDown(e.KeyCode);
		}

		#endregion

		#region ITestTag

		void ITestTagView.SetItems(System.Collections.Generic.List<string> tags, string selectedTag)
		{
			// Detached while the list is rebuilt, so clearing, adding and preselecting do not
			// report a selection back to the controller.
			cboTag.SelectedIndexChanged -= cboTag_SelectedIndexChanged;
			cboTag.Items.SafeClear();

            // A null list leaves the combo box empty, and a null selectedTag leaves nothing
            // preselected.
            if (tags != null) {
                cboTag.Items.AddRange(tags.ToArray());

                if (selectedTag != null) {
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
			string strTooltip = string.Format(Cognex.InSight.Validation.Resources.Validation.CurrentValue, tooltip);
			lblCurrentValue.Text = strTooltip;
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

        #region TextBox Event Handlers

        private void txtRegularExpression_TextChanged(object sender, EventArgs e)
		{
			// Text typed while no assertion is assigned stays only in the text box.
			if (IsRegularExpressionMatchAssertion != null) {
				IsRegularExpressionMatchAssertion.RegularExpression = txtRegularExpression.Text;
			}
		}
		#endregion
	}
}
