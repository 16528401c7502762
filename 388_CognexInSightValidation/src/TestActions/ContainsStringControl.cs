/*
 * Edits a ContainsString test action through a tag drop-down and a text box. The
 * ContainsStringAssertion setter passes the action to a TestTagController and copies its
 * SubExpression into the text box, and typing writes the text back. The controller drives the
 * drop-down through the ITestTagView members. Tag choices and key presses go back to the
 * controller through the two combo-box handlers. Tags, InSight and Display are forwarded to the
 * controller, which holds them.
 */
using Cognex.Telvaren.JobValidation.TestActions;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Cognex.InSight.Validation.TestActions
{
	/// <summary>
	/// Serves as the UI for the Contains String Test action.
	/// </summary>
	public partial class ContainsStringControl : UserControl, ISelectTag, ITestTagView
	{
		#region Private Members

		private readonly TestTagController mController;
		/// <summary>
		/// The action being edited. While it is null, edits in the text box are not stored
		/// anywhere.
		/// </summary>
		private ContainsString mContainsStringAssertion;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ContainsStringControl"/> class.
		/// </summary>
		public ContainsStringControl()
		{
			InitializeComponent();

			// Created after InitializeComponent, so the drop-down and label already exist when
			// this view is handed to the controller.
			mController = new TestTagController(this);
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets the <see cref="ContainsString"/> object that corresponds with
		/// the action being edited by this control.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ContainsString ContainsStringAssertion
		{
			get { return mContainsStringAssertion; }
			set
			{
				// The field is set before the text box is filled. The TextChanged event raised by
				// the fill therefore writes the same SubExpression back into this new action, not
				// into an earlier one.
				mContainsStringAssertion = value;
				mController.TestAction = value;

				// With a null action the text box keeps whatever text it showed before.
				if (mContainsStringAssertion != null)
				{
					txtSubExpression.Text = mContainsStringAssertion.SubExpression;
				}
			}
		}

		/// <summary>
		/// Gets or sets the collection of tags available for selection.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SolmetorSymbolicTagCollection Tags
		{
			get { return mController.Tags; }
			set { mController.Tags = value; }
		}

		/// <summary>
		/// Gets or sets the SolmetorInSight instance that this control interacts with.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SolmetorInSight InSight
		{
			get { return mController.InSight; }
			set { mController.InSight = value; }
		}

		/// <summary>
		/// Gets or sets the <see cref="SolmetorInSightDisplay"/> that displays 
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal SolmetorInSightDisplay Display
		{
			get { return mController.Display; }
			set { mController.Display = value; }
		}

		#endregion

		#region Protected Event Handlers

		private void cboTag_SelectedIndexChanged(object sender, EventArgs e)
		{
			mController.OnSelectedItemChanged(cboTag.SelectedText);
		}

		private void cboTag_KeyDown(object sender, KeyEventArgs e)
		{
			e.Handled = mController.OnKeyDown(e.KeyCode);
		}

		#endregion

		#region ITestTagView Members

		void ITestTagView.SetItems(List<string> tags, string selectedTag)
		{
			// Detached so that clearing, refilling and preselecting do not report a selection to
			// mController.OnSelectedItemChanged. It is reattached at the end.
			cboTag.SelectedIndexChanged -= cboTag_SelectedIndexChanged;
			cboTag.Items.SafeClear();

			// A null list leaves the drop-down empty. A null selectedTag leaves nothing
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
			get { return cboTag.Enabled; }
			set { cboTag.Enabled = value; }
		}

		void ITestTagView.SetToolTip(string tooltip)
		{
            // The text goes into lblCurrentValue, not into toolTip. The CurrentValue resource is
            // used as a format pattern, with tooltip filling its placeholder.
            var formattedTooltip = String.Format(Cognex.InSight.Validation.Resources.Validation.CurrentValue, tooltip);
            lblCurrentValue.Text = formattedTooltip;
        }

		ComboBoxStyle ITestTagView.DropDownStyle
		{
			get { return cboTag.ComboBoxStyle; }
			set { cboTag.ComboBoxStyle = value; }
		}

		string ITestTagView.CurrentText { get { return cboTag.Text; } }

		#endregion

		#region Private helpers

		private void txtRegularExpression_TextChanged(object sender, EventArgs e)
		{
			// Each edit, including the one raised when the setter fills the box, is copied
			// straight into SubExpression.
			if (ContainsStringAssertion != null)
			{
				ContainsStringAssertion.SubExpression = txtSubExpression.Text;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">
		/// true if managed resources should be disposed; otherwise, false.
		/// </param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// These assignments go through the property setters, so the controller's
				// references are cleared as well. The assertion setter also sets
				// mController.TestAction to null.
				InSight = null;
				Display = null;
				ContainsStringAssertion = null;

				// toolTip was created inside components, so it is disposed here along with it.
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContainsStringControl));
			this.label2 = new System.Windows.Forms.Label();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.cboTag = new Cognex.InSight.Controls.UI.DropDownList();
			this.txtSubExpression = new System.Windows.Forms.TextBox();
			this.lblCurrentValue = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label2
			// 
			this.label2.AccessibleDescription = null;
			this.label2.AccessibleName = null;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Font = null;
			this.label2.Name = "label2";
			this.toolTip.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
			// 
			// cboTag
			// 
			this.cboTag.AccessibleDescription = null;
			this.cboTag.AccessibleName = null;
			resources.ApplyResources(this.cboTag, "cboTag");
			this.cboTag.BackgroundImage = null;
			this.cboTag.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			this.cboTag.Font = null;
			this.cboTag.FormattingEnabled = true;
			this.cboTag.Name = "cboTag";
			this.toolTip.SetToolTip(this.cboTag, resources.GetString("cboTag.ToolTip"));
			this.cboTag.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboTag_SelectedIndexChanged);
			this.cboTag.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboTag_KeyDown);
			// 
			// txtSubExpression
			// 
			this.txtSubExpression.AccessibleDescription = null;
			this.txtSubExpression.AccessibleName = null;
			resources.ApplyResources(this.txtSubExpression, "txtSubExpression");
			this.txtSubExpression.BackgroundImage = null;
			this.txtSubExpression.Font = null;
			this.txtSubExpression.Name = "txtSubExpression";
			this.toolTip.SetToolTip(this.txtSubExpression, resources.GetString("txtSubExpression.ToolTip"));
			this.txtSubExpression.TextChanged += new System.EventHandler(this.txtRegularExpression_TextChanged);
			// 
			// lblCurrentValue
			// 
			this.lblCurrentValue.AccessibleDescription = null;
			this.lblCurrentValue.AccessibleName = null;
			resources.ApplyResources(this.lblCurrentValue, "lblCurrentValue");
			this.lblCurrentValue.Font = null;
			this.lblCurrentValue.Name = "lblCurrentValue";
			this.toolTip.SetToolTip(this.lblCurrentValue, resources.GetString("lblCurrentValue.ToolTip"));
			// 
			// ContainsStringControl
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.lblCurrentValue);
			this.Controls.Add(this.txtSubExpression);
			this.Controls.Add(this.cboTag);
			this.Controls.Add(this.label2);
			this.Font = null;
			this.Name = "ContainsStringControl";
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.ResumeLayout(false);
			this.PerformLayout();

		}

        private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ToolTip toolTip;
		private Controls.UI.DropDownList cboTag;
        private System.Windows.Forms.TextBox txtSubExpression;
        private System.Windows.Forms.Label lblCurrentValue;
        #endregion

        #endregion
    }
}
