/*
 * Edits an IsError test action through one tag drop-down, acting as the view half of a
 * TestTagController that the constructor builds with this control as its ITestTagView.
 * IsErrorAssertion, Tags, InSight and Display hold no state of their own beyond the assertion
 * field and pass values straight to that controller. Selection changes and key presses in cboTag
 * are forwarded to the controller. The explicit ITestTagView members let the list contents,
 * enabled state, style and current-value label be driven from outside. Dispose clears all three
 * bindings through their properties before releasing the designer components.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cognex.InSight.Validation.Resources;
using Cognex.Telvaren.JobValidation;
using Cognex.Telvaren.JobValidation.TestActions;
using Cognex.InSight.Controls.UI;

namespace Cognex.InSight.Validation.TestActions
{
	public class IsErrorControl : System.Windows.Forms.UserControl, ISelectTag, ITestTagView
	{
		/// <summary>
		/// Created once in the constructor; the tag, InSight and Display properties read and write
		/// through it rather than through fields here.
		/// </summary>
		private readonly TestTagController mController;
		/// <summary>
		/// Kept alongside the controller's TestAction so the getter can return the typed IsError;
		/// the setter always updates both together.
		/// </summary>
		private Cognex.Telvaren.JobValidation.TestActions.IsError mIsErrorAssertion;

		/// <summary>
		/// IsErrorControl constructor. Clients of the API should not use this constructor.
		/// </summary>
		public IsErrorControl()
		{
			// Required designer constructors
			InitializeComponent();

			// Runs after InitializeComponent so cboTag and lblCurrentValue already exist by the
			// time the controller holds this view.
			mController = new TestTagController(this);
		}

		/// <summary>
		/// The <see cref="Cognex.Telvaren.JobValidation.TestActions.IsError"/> that this control is linked to.
		/// Using the <see cref="Cognex.InSight.Validation.TestActions.IsErrorControl"/> class, you can 
		/// create controls that allow you to easily update the specific TestAction. In this case using 
		/// <see cref="Cognex.Telvaren.JobValidation.TestActions.IsError"/>
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		public Cognex.Telvaren.JobValidation.TestActions.IsError IsErrorAssertion
		{
			get
			{
				return mIsErrorAssertion;
			}
			set
			{
				mIsErrorAssertion = value;
				mController.TestAction = value;
			}
		}
		
		/// <summary>
		/// Hidden from designer serialization, like the other bound properties, so runtime bindings
		/// are never written into InitializeComponent.
		/// </summary>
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

		private void cboTag_SelectedIndexChanged( object sender, EventArgs e )
		{
			mController.OnSelectedItemChanged( cboTag.SelectedText );
		}

		private void cboTag_KeyDown( object sender, System.Windows.Forms.KeyEventArgs e )
		{
			// The controller's return value decides Handled; true stops cboTag from processing the
			// key any further.
			e.Handled = mController.OnKeyDown( e.KeyCode );
		}

		#region ITestTagView Members

		/// <summary>
		/// Null tags leave the list empty and ignore selectedTag, and a null selectedTag fills the
		/// list without choosing an item. Removing with a new delegate instance works because
		/// delegates with the same target and method compare equal.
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
			// The incoming text is formatted into the CurrentValue resource string and shown in
			// lblCurrentValue, not in a ToolTip.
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

		#endregion

		// Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				// Setting the properties to null hands null to the controller for each binding
				// before the components are released.
				this.InSight = null;
				this.Display = null;
				IsErrorAssertion = null;

				if ( components != null )
				{
					// Disposing the container also disposes toolTip, which InitializeComponent
					// created inside it.
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Cognex.InSight.Validation.TestActions.IsErrorControl));
			this.label2 = new System.Windows.Forms.Label();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.cboTag = new Cognex.InSight.Controls.UI.DropDownList();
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
			// lblCurrentValue
			// 
			this.lblCurrentValue.AccessibleDescription = null;
			this.lblCurrentValue.AccessibleName = null;
			resources.ApplyResources(this.lblCurrentValue, "lblCurrentValue");
			this.lblCurrentValue.Font = null;
			this.lblCurrentValue.Name = "lblCurrentValue";
			this.toolTip.SetToolTip(this.lblCurrentValue, resources.GetString("lblCurrentValue.ToolTip"));
			// 
			// IsErrorControl
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.lblCurrentValue);
			this.Controls.Add(this.cboTag);
			this.Controls.Add(this.label2);
			this.Font = null;
			this.Name = "IsErrorControl";
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		// Member defines
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ToolTip toolTip;
		private Cognex.InSight.Controls.UI.DropDownList cboTag;
		private System.Windows.Forms.Label lblCurrentValue;
	}
}
