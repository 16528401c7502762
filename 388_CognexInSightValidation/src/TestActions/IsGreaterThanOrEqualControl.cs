/*
 * Edits an IsGreaterThanOrEqual test action: a tag drop-down chooses the tag and a numeric box
 * holds the Limit. The GreaterThanOrEqualAssertion setter gives the action to a TestTagController
 * and loads Limit into the numeric box. Changes in the box are written back as a float. The
 * controller drives the drop-down through ITestTagView and receives selection and key events.
 * Tags, InSight and Display forward to the controller.
 */
using Cognex.Telvaren.JobValidation.TestActions;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.InSight.Validation.TestActions
{
	/// <summary>
	/// Serves as the UI for the greater than or equal Test action.
	/// </summary>
	public partial class IsGreaterThanOrEqualControl : UserControl, ISelectTag, ITestTagView
	{
		#region Private Members

		private readonly TestTagController mController;
		/// <summary>
		/// Action being edited. It is null before assignment and after Dispose, and updMax changes
		/// are then not stored.
		/// </summary>
		private IsGreaterThanOrEqual mGreaterThanOrEqualAssertion;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="IsGreaterThanOrEqualControl"/> class.
		/// </summary>
		public IsGreaterThanOrEqualControl()
		{
			InitializeComponent();

			// Built after InitializeComponent so that the controls exist before this view reaches
			// the controller.
			mController = new TestTagController(this);
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets the <see cref="IsGreaterThanOrEqual"/> object that corresponds
		/// with the action being edited by this control.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IsGreaterThanOrEqual GreaterThanOrEqualAssertion
		{
			get { return mGreaterThanOrEqualAssertion; }
			set
			{
				mGreaterThanOrEqualAssertion = value;
				mController.TestAction = value;

				if (mGreaterThanOrEqualAssertion != null)
				{
					try
					{
						// Setting Value raises ValueChanged, which writes (float)Value back into
						// Limit of the action just assigned. Casting a float to decimal throws
						// OverflowException for NaN, infinity or values beyond decimal's range.
						updMax.Value = (decimal)mGreaterThanOrEqualAssertion.Limit;
					}
					catch (OverflowException)
					{
						// The handler is detached so the zero shown is not written into Limit. For
						// example, a Limit of positive infinity displays 0 while Limit itself
						// stays infinity.
						updMax.ValueChanged -= updMax_ValueChanged;
						updMax.Value = decimal.Zero;
						updMax.ValueChanged += updMax_ValueChanged;
					}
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

		private void cboTag_SelectedIndexChanged(object sender, EventArgs e)
		{
			mController.OnSelectedItemChanged(cboTag.SelectedText);
		}

		private void cboTag_KeyDown(object sender, KeyEventArgs e)
		{
			e.Handled = mController.OnKeyDown(e.KeyCode);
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

		private void updMax_ValueChanged(object sender, EventArgs e)
		{
			if (mGreaterThanOrEqualAssertion != null)
			{
				// Decimal to float keeps only about seven significant digits. A value such as 0.1
				// has no exact float form, so Limit holds the nearest float.
				mGreaterThanOrEqualAssertion.Limit = (float)updMax.Value;
			}
		}

		#endregion

		#region ITestTagView Members

		void ITestTagView.SetItems(List<string> tags, string selectedTag)
		{
			// Unhooked while items are cleared, added and preselected, so the rebuild is not
			// reported to the controller as a user selection.
			cboTag.SelectedIndexChanged -= cboTag_SelectedIndexChanged;
			cboTag.Items.SafeClear();

			// A null tag list leaves the drop-down empty. A null selectedTag leaves no
			// preselection.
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
            // The formatted result becomes the label's text. The CurrentValue resource is the
            // pattern and tooltip fills its placeholder.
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
				// Each property setter clears the controller's copy. The assertion setter with
				// null also clears mController.TestAction and leaves updMax unchanged.
				InSight = null;
				Display = null;
				GreaterThanOrEqualAssertion = null;

				// components owns toolTip, so this disposes it.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IsGreaterThanOrEqualControl));
			this.label2 = new System.Windows.Forms.Label();
			this.updMax = new Cognex.InSight.Controls.UI.NumericEdit();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.cboTag = new Cognex.InSight.Controls.UI.DropDownList();
			this.lblCurrentValue = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.updMax)).BeginInit();
			this.SuspendLayout();
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// updMax
			// 
			this.updMax.DecimalPlaces = 3;
			resources.ApplyResources(this.updMax, "updMax");
			this.updMax.Maximum = new decimal(new int[] {
            1410065407,
            2,
            0,
            196608});
			this.updMax.Minimum = new decimal(new int[] {
            1410065407,
            2,
            0,
            -2147287040});
			this.updMax.Name = "updMax";
			this.updMax.Value = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
			this.updMax.ValueChanged += new System.EventHandler(this.updMax_ValueChanged);
			// 
			// cboTag
			// 
			this.cboTag.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			this.cboTag.FormattingEnabled = true;
			resources.ApplyResources(this.cboTag, "cboTag");
			this.cboTag.Name = "cboTag";
			this.cboTag.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboTag_SelectedIndexChanged);
			this.cboTag.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboTag_KeyDown);
			// 
			// lblCurrentValue
			// 
			resources.ApplyResources(this.lblCurrentValue, "lblCurrentValue");
			this.lblCurrentValue.Name = "lblCurrentValue";
			// 
			// IsGreaterThanOrEqualControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblCurrentValue);
			this.Controls.Add(this.cboTag);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.updMax);
			this.Name = "IsGreaterThanOrEqualControl";
			((System.ComponentModel.ISupportInitialize)(this.updMax)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Numeric box for Limit. Its range, three decimal places and starting value are set in
		/// InitializeComponent.
		/// </summary>
		private Controls.UI.NumericEdit updMax;
		private System.Windows.Forms.ToolTip toolTip;
		private Controls.UI.DropDownList cboTag;
		/// <summary>
		/// Receives the formatted text from SetToolTip.
		/// </summary>
		private System.Windows.Forms.Label lblCurrentValue;

		#endregion

		#endregion
	}
}
