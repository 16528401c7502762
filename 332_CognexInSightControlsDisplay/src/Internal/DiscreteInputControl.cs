/*
 * A grid of twelve input lines serves as the view for a DiscreteInputController. Each row holds a
 * line-number label, a name box limited to 15 characters, an input-type list and a signal list.
 * User edits are forwarded to the controller by row index. The controller pushes names,
 * selections, item lists and enabled states back through the view setters. Two flags keep those
 * programmatic name and type changes from echoing back to the controller. InSight and Subject go
 * to both the controller and the I/O module display. The whole control is enabled only with modify
 * permission on "IS.CFG".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Cognex.Telvaren.Framework;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.UI.Theme;
using Cognex.InSight.Sensor;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;
using Cognex.Controls;
using Cognex.InSight.Controls.UI;
using DropDownList = Cognex.InSight.Controls.UI.DropDownList;
using Label = Cognex.Controls.Label;
using TextBox = Cognex.InSight.Controls.UI.TextBox;

namespace Cognex.InSight.Controls.Display.Internal {
	internal class DiscreteInputControl : UserControl, IDiscreteInputView,
		IFenvavelPermissionBased {
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private SolmetorIoModuleDisplayControl ctrlIoModuleDisplay;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private Cognex.InSight.Controls.UI.ControlGridView gridDiscreteInputs;

		private readonly TextBox[] LineNameTextboxArray;
		private readonly DropDownList[] LineTypeComboBoxArray;
		private readonly DropDownList[] SignalTypeComboBoxArray;
		private readonly Label[] LineNumberLabelArray;

		protected override void Dispose( bool disposing ) {
			if( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiscreteInputControl));
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.ctrlIoModuleDisplay = new SolmetorIoModuleDisplayControl();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.gridDiscreteInputs = new Cognex.InSight.Controls.UI.ControlGridView();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			// 
			// ctrlIoModuleDisplay
			// 
			resources.ApplyResources(this.ctrlIoModuleDisplay, "ctrlIoModuleDisplay");
			this.ctrlIoModuleDisplay.Name = "ctrlIoModuleDisplay";
			this.ctrlIoModuleDisplay.ConfigureModuleClicked += new SolmetorIoConfigureModuleEventHandler(this.ctrlIoModuleDisplay_ConfigureModuleClicked);
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.gridDiscreteInputs, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.ctrlIoModuleDisplay, 0, 1);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// gridDiscreteInputs
			// 
			this.gridDiscreteInputs.BackColor = System.Drawing.SystemColors.Control;
			this.gridDiscreteInputs.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.gridDiscreteInputs, "gridDiscreteInputs");
			this.gridDiscreteInputs.HeaderHeight = 30;
			this.gridDiscreteInputs.Name = "gridDiscreteInputs";
			this.gridDiscreteInputs.RowHeight = 30;
			// 
			// DiscreteInputControl
			// 
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "DiscreteInputControl";
			resources.ApplyResources(this, "$this");
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Constructor
		public DiscreteInputControl() {
			InitializeComponent();
			
			mController = new DiscreteInputController( this, true );     

         //Set display properties
         gridDiscreteInputs.ShowHeaderGradient = false;
         // These override the designer's header height of 30 and fixed border with the themed
         // look.
         gridDiscreteInputs.RowHeight = 30;
         gridDiscreteInputs.HeaderHeight = 22;
         gridDiscreteInputs.BackColor = ThemeManager.GetColorFor(Cognex.Controls.Theming.ThemeColorId.PanelBackColor);
         gridDiscreteInputs.BorderStyle = BorderStyle.None;

         //Set up the columns
         gridDiscreteInputs.AddColumn("Line", "Line", ControlGridColumnType.Label);
         gridDiscreteInputs.AddColumn("Name", "Name", ControlGridColumnType.TextBox);
         gridDiscreteInputs.AddColumn("Type", "Type", ControlGridColumnType.ComboBox);
         gridDiscreteInputs.AddColumn("Signal", "Signal", ControlGridColumnType.ComboBox);
         // Widths follow the column order above: Line, Name, Type, Signal.
         gridDiscreteInputs.SetColumnWidths(new int[] { 32, 180, 184, 120 });
         
         //Cache the child controls in arrays
         int count = 0;
         LineNameTextboxArray = new TextBox[12];
         LineTypeComboBoxArray = new DropDownList[12];
         SignalTypeComboBoxArray = new DropDownList[12];
         LineNumberLabelArray = new Label[12];
         // Tab order runs across each row and then down: row i's label, name, type and signal get
         // 4i to 4i+3. For example, row 2's signal list gets 11, and after twelve rows the module
         // display gets 48.
         for (var i = 0; i < 12; i++)
         {           
            gridDiscreteInputs.AddRow();
            
            LineNumberLabelArray[i] = (Label)gridDiscreteInputs["Line", i];
            // The label shows the 0-based row in the current culture, while control names use the
            // invariant culture so they are identical in every locale.
            LineNumberLabelArray[i].Text = i.ToString(CultureInfo.CurrentCulture);
            LineNumberLabelArray[i].TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            LineNumberLabelArray[i].Name = "lblLineNumber" + i.ToString(CultureInfo.InvariantCulture);
            LineNumberLabelArray[i].TabIndex = count++;

            LineNameTextboxArray[i] = (TextBox)gridDiscreteInputs["Name", i];
            LineNameTextboxArray[i].TextChanged += LineNameText_Changed;
            LineNameTextboxArray[i].MaxLength = 15;
            LineNameTextboxArray[i].Name = "txtLineName" + i.ToString(CultureInfo.InvariantCulture);
            LineNameTextboxArray[i].TabIndex = count++;

            LineTypeComboBoxArray[i] = (DropDownList)gridDiscreteInputs["Type", i];
            LineTypeComboBoxArray[i].SelectedIndexChanged += LineType_SelectedIndexChanged;
            LineTypeComboBoxArray[i].Name = "cboLineType" + i.ToString(CultureInfo.InvariantCulture);
            LineTypeComboBoxArray[i].TabIndex = count++;

            SignalTypeComboBoxArray[i] = (DropDownList)gridDiscreteInputs["Signal", i];
            SignalTypeComboBoxArray[i].SelectedIndexChanged += SignalType_SelectedIndexChanged;
            SignalTypeComboBoxArray[i].Name = "cboSignalType" + i.ToString(CultureInfo.InvariantCulture);
            SignalTypeComboBoxArray[i].TabIndex = count++;			
         }

			ctrlIoModuleDisplay.TabIndex = count++;
		}

		/// <summary>
		/// Reads the control's Tag as a 1-based line number and returns the 0-based row; for
		/// example, Tag 3 gives row 2. Tag must hold a boxed int, or the unboxing cast throws.
		/// </summary>
		private static int GetLineIndex(Control control) {
			return (int) control.Tag - 1;
		}

		#endregion

		#region IDiscreteIOView

		public SolmetorInSight InSight {
			get { return mController.InSight; }
			set {
				// The controller gets the sensor before the module display, and permissions are
				// re-evaluated last.
				mController.InSight = value;
				ctrlIoModuleDisplay.InSight = value;

				this.UpdatePermissionsFromInSight(value);
			}
		}

		public SolmetorSettings Subject {
			get { return mController.Settings; }
			set {
				mController.Settings = value;
				ctrlIoModuleDisplay.Settings = value;
			}
		} 
		#endregion

		/// <summary>
		/// Called from the parent containing control when the user
		/// has confirmed their changes. Tells this control to take
		/// all the appropriate action.
		/// </summary>
		public void OnOK() {
			mController.OnOK();
		}


		private readonly DiscreteInputController mController;

		// We watch events on the line name TextBoxes and send them
		// to the controller, which triggers them back when we need
		// to programatically set text which we then ignore
		private bool mIgnoreLineNameChange;

		private void LineNameText_Changed(object sender, EventArgs e) {
			// Set while the controller writes a name itself, so its own text is not sent back as a
			// user edit.
			if (mIgnoreLineNameChange) {
				return;
			}

			var textBox = sender as TextBox;
			mController.OnLineNameTextChanged(GetLineIndex(textBox), textBox.Text);
		}

		// The controller programatically sets the input type combo box.
		// This happens in response to internal changes by the
		// controller, and then we send a notification back up which
		// gets set back on the combo boxes.
		// We are using mIgnoreTypeChangeAtInit to ignore a passive change from IS and forward
		// an active change that we dont want to occur internally
		private bool mIgnoreTypeChangeAtInit; 

		private void LineType_SelectedIndexChanged(object sender, EventArgs e) {
			if (mIgnoreTypeChangeAtInit) {
				return;
			}
			var comboBox = sender as DropDownList;
			// A missing selection or a value that is not a DiscreteInputType yields null, and
			// nothing is forwarded.
			var selectedItem = comboBox.SelectedValue as DiscreteInputType?;
			if (selectedItem.HasValue) {
				mController.OnLineInputTypeChanged(GetLineIndex(comboBox), selectedItem.Value, false);
			}
		}

		private void SignalType_SelectedIndexChanged(object sender, EventArgs e) {
            // There is no suppression flag here, so a selection made through SetInputSignalType is
            // forwarded to the controller whenever it raises this event.
            var comboBox = sender as DropDownList;
            SolmetorInputSignal? selectedItem = comboBox.SelectedValue as SolmetorInputSignal?;
			if (selectedItem.HasValue) {
				mController.OnLineSignalTypeChanged(GetLineIndex( comboBox ), selectedItem.Value);
			}
		}
		

		private void ctrlIoModuleDisplay_ConfigureModuleClicked( object sender, SolmetorIoConfigureModuleEventArgs e ) {
			// If the module model is known, change the subject
			if (e.Subject != null) {
				// Reassigning Subject re-points both the controller and the module display at the
				// module's settings.
				Subject = e.Subject;
			}
		}

		#region IDiscreteIOView

		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void SetSignalComboBoxEnable(int inputLineIndex, bool enable) {
			// The index must be 0 to 11, matching the twelve cached rows, or the array access
			// throws.
			SignalTypeComboBoxArray[inputLineIndex].Enabled = enable;
		}

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetForcedComboBoxEnable(int inputLineIndex, bool enable)
        {            
        }

		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void SetNameTextboxEnable( int inputLineIndex, bool enable ) {
			LineNameTextboxArray[inputLineIndex].Enabled = enable;
		}

		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void SetTypeComboBoxEnable( int inputLineIndex, bool enable ) {
			LineTypeComboBoxArray[inputLineIndex].Enabled = enable;
		}

		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void SetLineNumberLabelEnable( int inputLineIndex, bool enable ) {
			LineNumberLabelArray[inputLineIndex].Enabled = enable;
		}

		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void SetValidInputTypeItems( int inputLineIndex, IEnumerable<DiscreteInputTypeDisplayItem> items ) {
			// Items carry the enum as their value, so SelectedValue later comes back as the enum
			// that the change handlers cast to.
			LineTypeComboBoxArray[inputLineIndex].Items.SafeClear();
			LineTypeComboBoxArray[inputLineIndex].Items.AddRange(items.Select(i => new Telerik.WinControls.UI.RadListDataItem(i.Text, i.Type)));
		}

		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ClearComboBoxInputTypeLists( int inputLineIndex ) {
			LineTypeComboBoxArray[inputLineIndex].Items.SafeClear();
			// Blanks the shown text as well as the items, then repaints so no earlier selection
			// stays visible.
			LineTypeComboBoxArray[inputLineIndex].Text = String.Empty;
			LineTypeComboBoxArray[inputLineIndex].Invalidate();
		}

		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void SetValidInputSignalItems( int inputLineIndex, IEnumerable<SolmetorInputSignalDisplayItem> items ) {
			SignalTypeComboBoxArray[inputLineIndex].Items.SafeClear();
            // Same text/value pairing as the type list, so the signal handler can read the
            // SolmetorInputSignal back.
            SignalTypeComboBoxArray[inputLineIndex].Items.AddRange(items.Select(i => new Telerik.WinControls.UI.RadListDataItem(i.Text, i.Type)));
		}

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetValidForceItems(int inputLineIndex, IEnumerable<DiscreteIOForceDisplayItem> items)
        {
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ClearForcedComboBoxLists(int inputLineIndex)
        {            
        }

		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ClearComboBoxSignalTypeLists( int inputLineIndex ) {
			SignalTypeComboBoxArray[inputLineIndex].Items.SafeClear();
			SignalTypeComboBoxArray[inputLineIndex].Text = String.Empty;
			SignalTypeComboBoxArray[inputLineIndex].Invalidate();
		}

		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void SetInputLineName( int inputLineIndex, string name ) {
			// The finally block clears the flag even if setting the text throws, so later user
			// edits are not silently dropped.
			mIgnoreLineNameChange = true;
			try {
				LineNameTextboxArray[inputLineIndex].Text = name;
			}
			finally {
				mIgnoreLineNameChange = false;
			}
		}

		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ClearInputLineName( int inputLineIndex ) {
			mIgnoreLineNameChange = true;
			// The TextChanged raised by clearing is ignored while the flag is set.
			LineNameTextboxArray[inputLineIndex].Text = String.Empty;
			mIgnoreLineNameChange = false;
		}

		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void SetInputLineType( int inputLineIndex, DiscreteInputType type, bool ignoreChangeAtInit ) {
			// Any exception while selecting is swallowed; the guard flag is still reset to
			// false.
			try {
				// With ignoreChangeAtInit true, the SelectedIndexChanged raised by this selection
				// is dropped. With false, it is forwarded to the controller as if the user had
				// chosen it.
				mIgnoreTypeChangeAtInit = ignoreChangeAtInit;
				LineTypeComboBoxArray[inputLineIndex].SelectedValue = type;
			}
			catch( Exception ) {
			}
			finally {
				mIgnoreTypeChangeAtInit = false;
			}
		}

		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
        public void SetInputSignalType(int inputLineIndex, SolmetorInputSignal signal)
        {
            // Setting SelectedValue selects the item whose value equals the signal.
            SignalTypeComboBoxArray[inputLineIndex].SelectedValue = signal;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetInputLineForceValue(int inputLineIndex, DiscreteIOForce value)
        {            
        }
		#endregion IDiscreteIOView

        #region IFenvavelPermissionBased Members

        public void UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser)
        {
            // Disabling the UserControl disables every row and the module display at once.
            Enabled = inSightUser.HasModifyPermission("IS.CFG");
        }

        #endregion
   }
}
