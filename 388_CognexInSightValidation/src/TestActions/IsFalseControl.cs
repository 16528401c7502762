/*
 * Edits an IsFalse test action by letting the user pick a tag from cboTag, with all tag, InSight
 * and Display state held by a TestTagController created in the constructor. The control passes
 * assertions and bindings into that controller and forwards cboTag selection and key events to it.
 * Through the ITestTagView members the list can be refilled, enabled or disabled, restyled and
 * given a current-value caption without raising a selection event. Disposal releases the bindings
 * first, then the designer components.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Cognex.InSight.Validation.Resources;
using Cognex.Telvaren.JobValidation.TestActions;
using Cognex.InSight.Controls.UI;

namespace Cognex.InSight.Validation.TestActions
{
	public class IsFalseControl : System.Windows.Forms.UserControl, ISelectTag, ITestTagView
	{
		// Member variables
		private readonly TestTagController mController;

		/// <summary>
		/// Stored here as well as given to the controller, so IsFalseAssertion returns the exact
		/// object last assigned, including null.
		/// </summary>
		private Cognex.Telvaren.JobValidation.TestActions.IsFalse mIsFalseAssertion;

		// Control constructor
		public IsFalseControl()
		{
			// Required designer constructors
			InitializeComponent();

			// Must follow InitializeComponent; the controller receives this view and the child
			// controls it wraps have to be built first.
			mController = new TestTagController(this);
		}

		/// <summary>
		/// IsFalseAssertion defines the action object that this control updates. Using the 
		/// <see cref="Cognex.InSight.Validation.TestActions.IsFalseControl"/> class, 
		/// you can create controls that allow you to easily update the specific TestAction. In this case using 
		/// <see cref="Cognex.Telvaren.JobValidation.TestActions.IsFalse"/>
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		public Cognex.Telvaren.JobValidation.TestActions.IsFalse IsFalseAssertion
		{
			get
			{
				return mIsFalseAssertion;
			}
			set
			{
				mIsFalseAssertion = value;
				mController.TestAction = value;
			}
		}

		/// <summary>
		/// Tags lives only in the controller, so reading it returns whatever the controller
		/// currently holds.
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
			// The selected tag's text, not its index, is what reaches the controller.
			mController.OnSelectedItemChanged( cboTag.SelectedText );
		}

		private void cboTag_KeyDown( object sender, System.Windows.Forms.KeyEventArgs e )
		{
			e.Handled = mController.OnKeyDown( e.KeyCode );
		}

		#region ITestTagView Members

		/// <summary>
		/// The handler is detached for the whole clear-and-refill so OnSelectedItemChanged is not
		/// called for selections this refill makes itself, then reattached even when tags is null.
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
			// Each call replaces the label text; the value is inserted into the localized
			// CurrentValue format.
			string displayText = string.Format( Resources.Validation.CurrentValue, tooltip );
			lblCurrentValue.Text = displayText;
		}

		/// <summary>
		/// Exposes cboTag's ComboBoxStyle, so callers can switch between an editable box and a
		/// selection-only list.
		/// </summary>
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
				// Nulling through the properties, not the fields, routes each cleared binding to
				// the controller.
				this.InSight = null;
				this.Display = null;
				IsFalseAssertion = null;

				if ( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		
		/// <summary>
		/// Designer-generated: builds the label, tag list and caption, applies localized layout
		/// from resources by control name, and wires both cboTag handlers while layout is
		/// suspended.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Cognex.InSight.Validation.TestActions.IsFalseControl));
			this.label2 = new System.Windows.Forms.Label();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.cboTag = new Cognex.InSight.Controls.UI.DropDownList();
			this.lblCurrentValue = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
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
			// IsFalseControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblCurrentValue);
			this.Controls.Add(this.cboTag);
			this.Controls.Add(this.label2);
			this.Name = "IsFalseControl";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		// Member defines
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ToolTip toolTip;
		/// <summary>
		/// The only input on this control; its SelectedIndexChanged handler is removed and re-added
		/// around every SetItems call.
		/// </summary>
		private Cognex.InSight.Controls.UI.DropDownList cboTag;
		private System.Windows.Forms.Label lblCurrentValue;
	}
}
