/*
 * Lets the user pick the tag an IsTrue test action checks. Unlike the other test-action controls,
 * it has no value field of its own, only the tag combo box and a current-value label. All tag,
 * InSight and display state sits in a TestTagController, which is created after
 * InitializeComponent and uses this control as its view.
 */
using Cognex.Telvaren.JobValidation;
using Cognex.Telvaren.JobValidation.TestActions;
using Cognex.InSight.Controls.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace Cognex.InSight.Validation.TestActions
{
	public partial class IsTrueControl : UserControl, ISelectTag, ITestTagView
	{
		#region Constructor and Destructors

		public IsTrueControl()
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
		public IsTrue IsTrueAssertion
		{
			get { return mIsTrueAssertion; }
			set
			{
				mIsTrueAssertion = value;
				// Null is passed through as well, which is what Dispose relies on when it clears
				// the assertion.
				mController.TestAction = value;
			}
		}

		private IsTrue mIsTrueAssertion;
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
		internal Cognex.InSight.Controls.Display.SolmetorInSightDisplay Display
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
			// A true result from the controller marks the key handled so the combo box ignores it.
			e.Handled = mController.OnKeyDown(e.KeyCode);
		}

		#endregion

		#region ITestTag

		void ITestTagView.SetItems(System.Collections.Generic.List<string> tags, string selectedTag)
		{
			// Unhooked during the rebuild so that filling and preselecting the list do not echo a
			// selection change to the controller.
			cboTag.SelectedIndexChanged -= this.cboTag_SelectedIndexChanged;
			cboTag.Items.SafeClear();

			// With null tags the list stays empty; with a null selectedTag nothing is preselected.
			if (tags != null) {
				cboTag.Items.AddRange(tags.ToArray());

				if (selectedTag != null) {
					cboTag.SelectedText = selectedTag;
				}
			}

			cboTag.SelectedIndexChanged += this.cboTag_SelectedIndexChanged;
		}

		bool ITestTagView.ItemsEnabled
		{
			get { return cboTag.Enabled; }
			set { this.cboTag.Enabled = value; }
		}

		void ITestTagView.SetToolTip(string tooltip)
		{
			// Fills the CurrentValue resource format with the given text and shows it in
			// lblCurrentValue; no ToolTip component is used.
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
			// Reads Text, not the SelectedText the selection handler forwards.
			get { return cboTag.Text; }
		}

		#endregion
	}
}
