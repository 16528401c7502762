/*
 * Edits a StartsWith test action. A TestTagController, built after InitializeComponent, holds the
 * tag, InSight and display state and drives the tag drop-down through the ITestTagView members.
 * Meanwhile txtSubExpression edits the action's SubExpression directly. Assigning
 * StartsWithAssertion hands the action to the controller and loads its SubExpression into the box.
 * Later typing flows back through txtRegularExpression_TextChanged, which the designer attaches to
 * txtSubExpression.
 */
using Cognex.Telvaren.JobValidation;
using Cognex.Telvaren.JobValidation.TestActions;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.UI;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Cognex.InSight.Validation.TestActions
{
	public partial class StartsWithControl : UserControl, ISelectTag, ITestTagView
	{
		#region Constructor and Destructors

		public StartsWithControl()
		{
			this.InitializeComponent();
			mController = new TestTagController(this);
		}
		#endregion

		#region Controller

		private readonly TestTagController mController;

		#endregion

		#region Properties

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public StartsWith StartsWithAssertion
		{
			get { return mStartsWithAssertion; }
			set
			{
				mStartsWithAssertion = value;
				// The controller receives null too, which Dispose uses when it clears the
				// assertion.
				mController.TestAction = value;

				// For null, the text box keeps whatever it last showed.
				if (mStartsWithAssertion != null) {
					// A changed value raises TextChanged, which writes the same text back to the
					// already assigned assertion.
					txtSubExpression.Text = mStartsWithAssertion.SubExpression;
				}
			}
		}

		private StartsWith mStartsWithAssertion;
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
			// True from the controller stops the combo box from processing the key.
			e.Handled = mController.OnKeyDown(e.KeyCode);
		}

		#endregion

		#region ITestTag

		void ITestTagView.SetItems(System.Collections.Generic.List<string> tags, string selectedTag)
		{
			// Removed while items are replaced so that clearing, adding and preselecting do not
			// call the controller.
			cboTag.SelectedIndexChanged -= cboTag_SelectedIndexChanged;
			cboTag.Items.SafeClear();

            // A null list leaves the combo box empty, and a null selectedTag selects nothing.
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
			// Puts the formatted CurrentValue text into lblCurrentValue rather than a ToolTip.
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
			// Without an assigned assertion, typing is kept only in the text box.
			if (StartsWithAssertion != null) {
				StartsWithAssertion.SubExpression = txtSubExpression.Text;
			}
		}
		#endregion
	}
}
