/*
 * Edits an IsLessThanOrEqual test action with two inputs: cboTag picks the tag to test, handled by
 * a TestTagController created in the constructor, and updMax holds the numeric limit kept on the
 * assertion itself. Assigning the assertion loads its float Limit into updMax as a decimal, and
 * later edits to updMax write the value back as a float. Tag selection, key handling and the
 * ITestTagView members follow the same path to the controller as the other tag controls. Dispose
 * clears the bindings through their properties before freeing the components.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Cognex.InSight.Validation.Resources;
using Cognex.Telvaren.JobValidation.TestActions;
using Cognex.InSight.Controls.UI;

namespace Cognex.InSight.Validation.TestActions
{
	public class IsLessThanOrEqualControl : System.Windows.Forms.UserControl, ISelectTag, ITestTagView
	{
		// Member variables
		private readonly TestTagController mController;

		/// <summary>
		/// Read by updMax_ValueChanged, so it must be set before updMax changes for an edit to
		/// reach the new assertion.
		/// </summary>
		private Cognex.Telvaren.JobValidation.TestActions.IsLessThanOrEqual mLessThanOrEqualAssertion;

		// Control constructor
		public IsLessThanOrEqualControl()
		{
			// Required designer constructors
			InitializeComponent();

			mController = new TestTagController(this);
		}

		/// <summary>
		/// The action object set to this control.
		/// Using the <see cref="Cognex.InSight.Validation.TestActions.IsLessThanOrEqualControl"/> class, you can 
		/// create controls that allow you to easily update the specific TestAction. In this case using 
		/// <see cref="Cognex.Telvaren.JobValidation.TestActions.IsLessThanOrEqual"/>
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		public Cognex.Telvaren.JobValidation.TestActions.IsLessThanOrEqual LessThanOrEqualAssertion
		{
			get
			{
				return mLessThanOrEqualAssertion;
			}
			set
			{
				// The field is assigned before updMax is touched, so any ValueChanged raised by
				// the assignment below writes into this new assertion, not the previous one.
				mLessThanOrEqualAssertion = value;
				mController.TestAction = value;

				// A null assertion leaves updMax showing its last value.
				if ( mLessThanOrEqualAssertion != null )
				{
					try
					{
						// A float-to-decimal cast throws OverflowException for NaN, infinity or
						// magnitudes beyond decimal's range; 2.5f loads as 2.5, while 1e30f
						// overflows.
						updMax.Value = (decimal)mLessThanOrEqualAssertion.Limit;
					}
					catch ( OverflowException ) // if the limit is out of the range of a decimal then reset it
					{
						// With a limit of 1e30f the box falls back to 0, and if the edit raises
						// ValueChanged here, the assertion's Limit becomes 0 as well.
						updMax.Value = 0.0m;
					}
				}
			}
		}

		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		public SolmetorSymbolicTagCollection Tags
		{
			get
			{
				return mController.Tags;
			}
			set
			{
				mController.Tags = value;
			}
		}

		private void cboTag_SelectedIndexChanged( object sender, EventArgs e )
		{
			mController.OnSelectedItemChanged( cboTag.SelectedText );
		}

		private void cboTag_KeyDown( object sender, System.Windows.Forms.KeyEventArgs e )
		{
			e.Handled = mController.OnKeyDown( e.KeyCode );
		}


		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		public SolmetorInSight InSight
		{
			get
			{
				return mController.InSight;
			}
			set
			{
				mController.InSight = value;
			}
		}

		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		internal Cognex.InSight.Controls.Display.SolmetorInSightDisplay Display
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

		private void updMax_ValueChanged( object sender, EventArgs e )
		{
			// The null check covers edits made before an assertion is bound or after Dispose
			// clears it. The decimal-to-float cast can shift the value slightly: 0.1m becomes a
			// float close to 0.1, not exactly 0.1.
			if ( mLessThanOrEqualAssertion != null )
				mLessThanOrEqualAssertion.Limit = (float)updMax.Value;
		}

		#region ITestTagView Members

		/// <summary>
		/// Null tags clear the list and skip selection; the event is unhooked so the refill itself
		/// never reaches the controller as a user choice.
		/// </summary>
		void ITestTagView.SetItems( List<string> tags, string selectedTag )
		{
			// Don't allow the event to fire while we are clearing and resetting the data source
			cboTag.SelectedIndexChanged -= new Telerik.WinControls.UI.Data.PositionChangedEventHandler( cboTag_SelectedIndexChanged );

			cboTag.Items.SafeClear();
			if ( tags != null )
			{
				cboTag.Items.AddRange( tags.ToArray() );

				if ( selectedTag != null )
				{
					cboTag.SelectedText = selectedTag;
				}
			}

			// Allow the event to fire again
			cboTag.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler( cboTag_SelectedIndexChanged );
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

		void ITestTagView.SetToolTip( string tooltip )
		{
			// The given text fills the localized CurrentValue format and becomes the label's whole
			// caption.
			string displayText = string.Format( Resources.Validation.CurrentValue, tooltip );
			lblCurrentValue.Text = displayText;
		}

		System.Windows.Forms.ComboBoxStyle ITestTagView.DropDownStyle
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

		#endregion // ITestTagView Members

		// Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				this.InSight = null;
				this.Display = null;
				// Going through the setter passes null to the controller and leaves updMax
				// untouched, because the limit is only loaded for a non-null assertion.
				LessThanOrEqualAssertion = null;

				if ( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		
		/// <summary>
		/// Designer-generated: sets updMax's precision, range and starting value inside
		/// BeginInit/EndInit, wires updMax and cboTag handlers, and applies localized resources to
		/// each control.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Cognex.InSight.Validation.TestActions.IsLessThanOrEqualControl));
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
			this.cboTag.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler( this.cboTag_SelectedIndexChanged );
			this.cboTag.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboTag_KeyDown);
			// 
			// lblCurrentValue
			// 
			resources.ApplyResources(this.lblCurrentValue, "lblCurrentValue");
			this.lblCurrentValue.Name = "lblCurrentValue";
			// 
			// IsLessThanOrEqualControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblCurrentValue);
			this.Controls.Add(this.cboTag);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.updMax);
			this.Name = "IsLessThanOrEqualControl";
			((System.ComponentModel.ISupportInitialize)(this.updMax)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		// Member defines
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Holds the assertion's Limit as a decimal; its ValueChanged handler is the only path by
		/// which the limit is written back.
		/// </summary>
		private Cognex.InSight.Controls.UI.NumericEdit updMax;
		private System.Windows.Forms.ToolTip toolTip;
		private Cognex.InSight.Controls.UI.DropDownList cboTag;
		private System.Windows.Forms.Label lblCurrentValue;
	}
}
