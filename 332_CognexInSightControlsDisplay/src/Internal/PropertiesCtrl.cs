/*
 * Presents a property sheet as a WinForms user control: argument editors from elsewhere go into a
 * scrollable panel, with a help box for the current argument below it. The constructor creates a
 * PropertySheetController bound to this control, and the public On… methods, resize, key and scale
 * events all forward to that controller. The controller in turn drives the control through
 * IPropertySheetView: most setters store a flag or string and raise UIStatusChangedEvent, so a
 * host that listens can re-read the public getters and update its own buttons and title. Graphic
 * and cell-reference editing calls pass straight through to the attached SolmetorInSightDisplay.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cognex.InSight;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Graphic;
using Label = System.Windows.Forms.Label;
using ToolTip = System.Windows.Forms.ToolTip;

namespace Cognex.InSight.Controls.Display.Internal
{
	/// <summary>
	/// Hidden from the designer toolbox; it is built by code that then calls Initialize and sets
	/// InSight and Display.
	/// </summary>
	[ToolboxItem(false)]
	public class PropertiesCtrl : UserControl, IPropertySheetView
	{
		/// <summary>
		/// Created in the constructor before InitializeComponent and never reassigned, so every
		/// forwarding call reaches the same controller.
		/// </summary>
		private readonly PropertySheetController mController;

		/// <summary>
		/// Supplied by the host through PropertySheetToolTip and handed back to the controller
		/// through IPropertySheetView.ToolTip.
		/// </summary>
		private ToolTip mToolTip;

		/// <summary>
		/// These flags are written only by the controller through the interface setters and read by
		/// the host through the public getters of the same name.
		/// </summary>
		private bool mInsertAbsoluteReferenceEnabled;
		private bool mInsertRelativeReferenceEnabled;
		private bool mInsertFunctionEnabled;
		private bool mInsertFunctionChecked;
		private bool mEditGraphicEnabled;
		private bool mMaximizeRegionEnabled;

		/// <summary>
		/// Starts as Cancel, so DialogResult reads Cancel until OnFormClosing or the controller
		/// stores another value.
		/// </summary>
		private DialogResult mDialogResult = DialogResult.Cancel;

		/// <summary>
		/// OK and Cancel start enabled until the controller disables them.
		/// </summary>
		private bool mOKButtonEnabled = true;
		private bool mCancelButtonEnabled = true;

		/// <summary>
		/// Run button state is only stored here; this control exposes no getter for it.
		/// </summary>
		private bool mRunButtonVisible;
		private bool mRunButtonEnabled = true;
		private string mRunButtonText;

		/// <summary>
		/// Stored as "hidden" but exposed inverted through SuggestedPropertySheetVisibility.
		/// </summary>
		private bool mPropSheetHidden;

		private string mPropSheetTitle;

		private string mHelpKeyword;

		private string mStatusText;

		private string mErrorText;

		public PropertiesCtrl()
		{
			mController = new PropertySheetController(this);

			// Initialize generated data
			InitializeComponent();
		}

		/// <summary>
		/// Forwards the cell, expression, dialog mode and sensor name unchanged to the controller.
		/// </summary>
		public void Initialize(SolmetorCellLocation currentCell, string expr, bool inDialog, string sensorName)
		{
			if (mController != null)
			{
				mController.Initialize(currentCell, expr, inDialog, sensorName);
			}
		}

		/// <summary>
		/// The result is stored before the controller's OnClosing runs, so
		/// IPropertySheetView.DialogResult already returns it during that call.
		/// </summary>
		public bool OnFormClosing(DialogResult result)
		{
			bool retVal = (result != DialogResult.OK);

			// Store for access by UI clients.
			mDialogResult = result;

			// Tell controller
			if (mController != null)
			{
				mController.OnClosing();
			}

			return (retVal || (mDialogResult == DialogResult.OK));
		}

		/// <summary>
		/// Host entry points: each of these methods only forwards to the matching controller
		/// handler.
		/// </summary>
		public void HandleArgUpdates()
		{
			if (mController != null)
			{
				mController.HandleUpdate();
			}
		}

		public void OnInsertFunction()
		{
			if (mController != null)
			{
				mController.OnInsertFunction_Click();
			}
		}

		public void OnInsertAbsoluteRef()
		{
			if (mController != null)
			{
				mController.OnInsertAbsoluteRef_Click();
			}
		}

		public void OnInsertRelativeRef()
		{
			if (mController != null)
			{
				mController.OnInsertRelativeRef_Click();
			}
		}

		public void OnEditGraphic()
		{
			if (mController != null)
			{
				mController.OnEditGraphic_Click();
			}
		}

		public void OnMaximizeRegion()
		{
			if (mController != null)
			{
				mController.OnMaximizeRegion_Click();
			}
		}


		//
		// IPropertySheetView
		//

		public SolmetorInSight InSight
		{
			// Returns null only when there is no controller; the value itself is held by the
			// controller.
			get
			{
				if (mController == null)
				{
					return null;
				}
				return mController.InSight;
			}
			set
			{
				if (mController != null)
				{
					mController.InSight = value;
				}
			}
		}

		/// <summary>
		/// Unlike InSight, these accessors do not check the controller for null.
		/// </summary>
		public SolmetorInSightDisplay Display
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

		public string Expression
		{
			get
			{
				if (mController == null)
				{
					return null;
				}
				return mController.Expression;
			}
		}

		/// <summary>
		/// The public getters below only return the value last stored by the controller through the
		/// matching interface setter.
		/// </summary>
		public bool InsertAbsoluteReferenceEnabled
		{
			get
			{
				return mInsertAbsoluteReferenceEnabled;
			}
		}

		public bool InsertRelativeReferenceEnabled
		{
			get
			{
				return mInsertRelativeReferenceEnabled;
			}
		}

		public bool InsertFunctionEnabled
		{
			get
			{
				return mInsertFunctionEnabled;
			}
		}

		public bool InsertFunctionChecked
		{
			get
			{
				return mInsertFunctionChecked;
			}
		}

		public bool EditGraphicEnabled
		{
			get
			{
				return mEditGraphicEnabled;
			}
		}

		public bool MaximizeRegionEnabled
		{
			get
			{
				return mMaximizeRegionEnabled;
			}
		}

		public string HelpKeyword
		{
			get
			{
				return mHelpKeyword;
			}
		}

		/// <summary>
		/// Write-only from the host side; the controller reads it back through
		/// IPropertySheetView.ToolTip.
		/// </summary>
		public ToolTip PropertySheetToolTip
		{
			set
			{
				this.mToolTip = value;
			}
		}

		public bool OKEnabled
		{
			get
			{
				return this.mOKButtonEnabled;
			}
		}

		public bool CancelEnabled
		{
			get
			{
				return this.mCancelButtonEnabled;
			}
		}

		public string ErrorText
		{
			get
			{
				return this.mErrorText;
			}
		}

		public string StatusText
		{
			get
			{
				return this.mStatusText;
			}
		}

		public string SuggestedPropertySheetTitle
		{
			get
			{
				return this.mPropSheetTitle;
			}
		}

		public bool SuggestedPropertySheetVisibility
		{
			get
			{
				return !mPropSheetHidden;
			}
		}

		// This is only called when things create a modal prop sheet
		// using Create/ShowModalDialog
		string IPropertySheetView.Title
		{
			// Each setter of this kind stores its value and then raises UIStatusChangedEvent with
			// empty EventArgs when anyone is subscribed.
			set
			{
				mPropSheetTitle = value;

				if (UIStatusChangedEvent != null)
				{
					UIStatusChangedEvent(this, new EventArgs());
				}
			}
		}

		bool IPropertySheetView.OKEnabled
		{
			set
			{
				this.mOKButtonEnabled = value;

				if (UIStatusChangedEvent != null)
				{
					UIStatusChangedEvent(this, new EventArgs());
				}
			}
		}

		// This is only called when things create a modal prop sheet
		// using Create/ShowModalDialog
		internal event EventHandler OKClick;

		/// <summary>
		/// Turns the controller's OKClick call into the internal OKClick event for the hosting
		/// dialog.
		/// </summary>
		void IPropertySheetView.OKClick()
		{
			if (OKClick != null)
			{
				OKClick(this, new EventArgs());
			}
		}

		bool IPropertySheetView.CancelEnabled
		{
			set
			{
				this.mCancelButtonEnabled = value;

				if (UIStatusChangedEvent != null)
				{
					UIStatusChangedEvent(this, new EventArgs());
				}
			}
		}

		string IPropertySheetView.RunButtonText
		{
			set
			{
				this.mRunButtonText = value;

				if (UIStatusChangedEvent != null)
				{
					UIStatusChangedEvent(this, new EventArgs());
				}
			}
		}

		bool IPropertySheetView.RunButtonVisible
		{
			set
			{
				this.mRunButtonVisible = value;

				if (UIStatusChangedEvent != null)
				{
					UIStatusChangedEvent(this, new EventArgs());
				}
			}
		}

		bool IPropertySheetView.RunButtonEnabled
		{
			set
			{
				this.mRunButtonEnabled = value;

				if (UIStatusChangedEvent != null)
				{
					UIStatusChangedEvent(this, new EventArgs());
				}
			}
		}

		string IPropertySheetView.CurrentArgumentName
		{
			// Writes straight into the bold help label and raises no UIStatusChangedEvent.
			set
			{
				this.HelpArgName.Text = value;
			}
		}

		bool IPropertySheetView.InsertAbsoluteReferenceEnabled
		{
			get
			{
				return mInsertAbsoluteReferenceEnabled;
			}
			set
			{
				this.mInsertAbsoluteReferenceEnabled = value;

				if (UIStatusChangedEvent != null)
				{
					UIStatusChangedEvent(this, new EventArgs());
				}
			}
		}

		bool IPropertySheetView.InsertRelativeReferenceEnabled
		{
			get
			{
				return mInsertRelativeReferenceEnabled;
			}
			set
			{
				this.mInsertRelativeReferenceEnabled = value;

				if (UIStatusChangedEvent != null)
				{
					UIStatusChangedEvent(this, new EventArgs());
				}
			}
		}

		bool IPropertySheetView.InsertFunctionEnabled
		{
			set
			{
				this.mInsertFunctionEnabled = value;
	
				if (UIStatusChangedEvent != null)
				{
					UIStatusChangedEvent(this, new EventArgs());
				}
			}
		}

		bool IPropertySheetView.InsertFunctionChecked
		{
			set
			{
				this.mInsertFunctionChecked = value;
	
				if (UIStatusChangedEvent != null)
				{
					UIStatusChangedEvent(this, new EventArgs());
				}
			}
		}

		bool IPropertySheetView.EditGraphicEnabled
		{
			set
			{
				this.mEditGraphicEnabled = value;
	
				if (UIStatusChangedEvent != null)
				{
					UIStatusChangedEvent(this, new EventArgs());
				}
			}
		}

		bool IPropertySheetView.MaximizeRegionEnabled
		{
			set
			{
				this.mMaximizeRegionEnabled = value;
	
				if (UIStatusChangedEvent != null)
				{
					UIStatusChangedEvent(this, new EventArgs());
	
				}
			}
		}

		/// <summary>
		/// Base scaling runs first, then the controller receives the same factor so it can scale
		/// the editors it builds.
		/// </summary>
		protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
		{
			base.ScaleControl(factor, specified);

			// Tell the controller.
			mController.FormScaleFactor = factor;
		}

		/// <summary>
		/// Raised by every status-changing interface setter; the host handles it by re-reading the
		/// public getters.
		/// </summary>
		internal event EventHandler UIStatusChangedEvent;

		/// <summary>
		/// Controls go into the scroll panel's inner PanelContainer, not into this control, so they
		/// scroll inside the upper row.
		/// </summary>
		void IPropertySheetView.SetControls(Control[] controls)
		{
			// Add the control to the scroll panel container.
			radScrollablePanel1.PanelContainer.Controls.AddRange(controls);
		}

		string IPropertySheetView.HelpText
		{
			set
			{
				HelpArgDesc.Text = value;
			}
		}

		void IPropertySheetView.Prepare()
		{
			// Nothing
		}

		/// <summary>
		/// Inside an explicit interface member, this.Refresh() and this.Validate() resolve to the
		/// Control methods, not back to these members.
		/// </summary>
		void IPropertySheetView.Refresh()
		{
			this.Refresh();
		}

		bool IPropertySheetView.Validate()
		{
			return this.Validate();
		}

		/// <summary>
		/// Highlighting and ReferenceRanges are skipped silently when no display is attached.
		/// </summary>
		void IPropertySheetView.HighlightPropertySheetGraphic(int index)
		{
			if (this.Display != null)
			{
				this.Display.HighlightPropertySheetGraphic(index);
			}
		}

		SolmetorReferenceRange[] IPropertySheetView.ReferenceRanges
		{
			set
			{
				if (this.Display != null)
				{
					this.Display.ReferenceRanges = value;
				}
			}
		}

		void IPropertySheetView.EditCellReferences(SolmetorReferenceRange[] ranges, SolmetorEditEventHandler onChanged, SolmetorEditEventHandler onCompleted)
		{
			// The edit is anchored to the display's current cell, wrapped as a cell range.
			SolmetorCellRange cellRange = new SolmetorCellRange(this.Display.CurrentCell);

			this.Display.EditCellReferences(ranges, onChanged, onCompleted, cellRange);
		}

		SolmetorEditableDisplayGraphic IPropertySheetView.GetEditableGraphic(SolmetorGraphic graphic)
		{
			// A graphic that does not implement ISolmetorEditableGraphic reaches the display as
			// null.
			return this.Display.GetEditableGraphic(graphic as ISolmetorEditableGraphic);
		}

		/// <summary>
		/// Get bounds around image used when editing properties
		/// </summary>
		Rectangle IPropertySheetView.GetGraphicsEditBounds(SolmetorCellLocation cell)
		{
			// Rectangle.Round rounds each float field to the nearest integer, for example X 10.6
			// and Width 99.4 become 11 and 99.
			return Rectangle.Round(this.Display.GetGraphicsEditBounds(cell));
		}

		void IPropertySheetView.EditGraphics(SolmetorEditableDisplayGraphic[] graphics, SolmetorEditEventHandler onChanged, SolmetorEditEventHandler onCompleted)
		{
			// Passes null as the display's second argument and forwards only the change and
			// completion handlers.
			this.Display.EditInternalGraphics(graphics, null, onChanged, onCompleted);
		}

		void IPropertySheetView.SendExpressionChange(string expr)
		{
		}

		void IPropertySheetView.SendExpressionChange(string expr, int argIndex, float argValue)
		{
		}

		void IPropertySheetView.OnEditCompleted(SolmetorEditEventArgs e)
		{
			if (this.Display != null)
			{
				// Relays completion as the display's EditCellExpressionCompletedEvent so display
				// listeners see the finished edit.
				this.Display.OnEvent(SolmetorInSightDisplay.EditCellExpressionCompletedEvent, e);
			}
		}

		void IPropertySheetView.SendOK(SolmetorCellLocation currentCell, string expr)
		{
			try
			{
				// The active range passed to the undo handler comes from the display's controller,
				// so Display must be set whenever InSight is.
				SolmetorInSight insight = InSight;
				// SendOK does nothing when no InSight is attached. A SolmetorException from the undo
				// handler is shown to the user as a message box and is not rethrown.
				if (insight != null)
					insight.GetInternalIsp().UndoHandler.DoPropertySheetChange(currentCell, expr, this.Display.Controller.ActiveRange);
			}
			catch (SolmetorException)
			{
				// The message and caption come from the InSightDisplay resources.
				SolmetorMessageBox.Show(InSightDisplay.UpdatePropertyError,
								   InSightDisplay.UpdatePropertyErrorCaption,
								   SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
			}
		}

		void IPropertySheetView.SendCancel()
		{
			try
			{
				if ((this.mController != null) && (this.mController.InSight != null))
				{
					// SendCancel also does nothing without an InSight. A SolmetorCommunicationException
					// here is swallowed, so cancelling still completes when the sensor cannot be
					// reached.
					this.mController.InSight.GetInternalIsp().SendRunSingleCancel();
				}
			}
			catch (SolmetorCommunicationException)
			{
				// Apparently this is ignored.
			}
		}

		[Browsable(false),
		 EditorBrowsable(EditorBrowsableState.Never)]
		bool IPropertySheetView.HidePropertySheet
		{
			set
			{
				mPropSheetHidden = value;
	
				if (UIStatusChangedEvent != null)
				{
					UIStatusChangedEvent(this, new EventArgs());
				}
			}
		}

		void IPropertySheetView.SetExpression(string expr)
		{
		}

		string IPropertySheetView.HelpKeyword
		{
			// Stored without raising UIStatusChangedEvent; hosts read it through the public
			// HelpKeyword getter when needed.
			set
			{
				this.mHelpKeyword = value;
			}
		}

		/// <summary>
		/// Shared with OnFormClosing, which overwrites it with the closing result.
		/// </summary>
		DialogResult IPropertySheetView.DialogResult
		{
			get
			{
				return this.mDialogResult;
			}
			set
			{
				this.mDialogResult = value;
			}
		}

		string IPropertySheetView.ErrorText
		{
			set
			{
				this.mErrorText = value;
	
				if (UIStatusChangedEvent != null)
				{
					UIStatusChangedEvent(this, new EventArgs());
				}
			}
		}

		void IPropertySheetView.ShowModalDialog(Form dlg)
		{
			// The dialog is owned by this control, so it stays in front of it while open.
			dlg.ShowDialog(this);
		}

		void IPropertySheetView.EnsureCellIsVisible(SolmetorCellLocation loc)
		{
			this.Display.EnsureCellIsVisible(loc);
		}

		[Browsable(false),
		 EditorBrowsable(EditorBrowsableState.Never)]
		ToolTip IPropertySheetView.ToolTip
		{
			get
			{
				return mToolTip;
			}
		}

		[Browsable(false),
		 EditorBrowsable(EditorBrowsableState.Never)]
		string IPropertySheetView.StatusText
		{
			set
			{
				this.mStatusText = value;
				if (UIStatusChangedEvent != null)
				{
					UIStatusChangedEvent(this, new EventArgs());
				}
			}
		}

		[Browsable(false),
		 EditorBrowsable(EditorBrowsableState.Never)]
		Point IPropertySheetView.AutoScrollPosition
		{
			get
			{
				// Reports the inner container's scroll offset, the one the added editors scroll
				// in.
				return radScrollablePanel1.PanelContainer.AutoScrollPosition;
			}
		}

		void IPropertySheetView.SuspendLayout()
		{
			// After the handle exists the SuspendAll/ResumeAll pair is used; before that, plain
			// Control.SuspendLayout and ResumeLayout, which these explicit members reach without
			// recursing.
			if (this.IsHandleCreated)
			{
				this.SuspendAll();
			}
			else
			{
				this.SuspendLayout();
			}
		}

		void IPropertySheetView.ResumeLayout()
		{
			if (this.IsHandleCreated)
			{
				this.ResumeAll(true);
			}
			else
			{
				this.ResumeLayout();
			}
		}

		#region Events

		protected override void OnLoad(EventArgs e)
		{
			// The subscription waits until OnLoad, after the handle and the child panels exist;
			// the cast assumes PanelContainer is a RadScrollablePanelContainer.
			base.OnLoad(e);

			// Get's called after the HWND created and any child panel constructors are called.

			// Add event registration.
			Telerik.WinControls.UI.RadScrollablePanelContainer radPanelContainer = ((Telerik.WinControls.UI.RadScrollablePanelContainer)(this.radScrollablePanel1.PanelContainer));
			radPanelContainer.ScrollToRequest += panel_ScrollToRequest;
		}

		/// <summary>
		/// If the scrollable panel changes the scrollviewer location then we need to keep it pinned
		/// to the top left.  If this gets called just set the new scroll over to the current top left position.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void panel_ScrollToRequest(object sender, Telerik.WinControls.UI.PanelContainerScrollToRequestEventArgs e) {
			// Any scroll request is replaced by the container's current display origin, so
			// focusing a child does not scroll the panel.
			e.Location = radScrollablePanel1.PanelContainer.DisplayRectangle.Location;
		}

		/// <summary>
		/// Let the controller know about the resize so we can adjust for vscrollbar-always-shown
		/// if needed.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void PropertiesCtrl_Resize(object sender, EventArgs e)
		{
			// Layout is suspended around the call, so changes the controller makes for the new
			// inner container width are applied in one layout pass.
			this.SuspendLayout();
			if (this.mController != null)
			{
				this.mController.OnResize(radScrollablePanel1.PanelContainer.Width);
			}
			this.ResumeLayout();
		}

		private void PropertiesCtrl_KeyDown(object sender, KeyEventArgs e)
		{
			if (mController != null) {
				// Keys pressed while this control has focus go to the controller, which decides on
				// any shortcut.
				mController.OnKeyDown(e);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (mController != null)
				{
					// The controller is disposed before the components container, and only on the
					// disposing path.
					this.mController.Dispose(false);
				}
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#endregion // Events

		#region Generated Code

		/// <summary>
		/// Two stacked rows fill the control: the scroll panel takes all remaining height and the
		/// help box a fixed 102 pixels; at the design size of 310 this leaves 208 for the panel.
		/// Inside the help box, a 20-pixel bold argument name sits above a description that fills
		/// the rest. The KeyDown and Resize handlers are attached at the end.
		/// </summary>
		private void InitializeComponent()
		{
			HelpGroupBox = new Cognex.InSight.Controls.UI.GroupBox();
			tableLayoutPanel2 = new TableLayoutPanel();
			HelpArgName = new Label();
			HelpArgDesc = new Label();
			tableLayoutPanel1 = new TableLayoutPanel();
			radScrollablePanel1 = new Telerik.WinControls.UI.RadScrollablePanel();
			((System.ComponentModel.ISupportInitialize)(HelpGroupBox)).BeginInit();
			HelpGroupBox.SuspendLayout();
			tableLayoutPanel2.SuspendLayout();
			tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(radScrollablePanel1)).BeginInit();
			radScrollablePanel1.SuspendLayout();
			SuspendLayout();
			// 
			// HelpGroupBox
			// 
			HelpGroupBox.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			HelpGroupBox.Controls.Add(tableLayoutPanel2);
			HelpGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			HelpGroupBox.HeaderText = "";
			HelpGroupBox.Location = new System.Drawing.Point(0, 208);
			HelpGroupBox.Margin = new System.Windows.Forms.Padding(0);
			HelpGroupBox.Name = "HelpGroupBox";
			HelpGroupBox.Padding = new System.Windows.Forms.Padding(2);
			HelpGroupBox.RootElement.Padding = new System.Windows.Forms.Padding(2);
			HelpGroupBox.Size = new System.Drawing.Size(244, 102);
			HelpGroupBox.TabIndex = 1;
			HelpGroupBox.TabStop = false;
			// 
			// tableLayoutPanel2
			// 
			tableLayoutPanel2.ColumnCount = 1;
			tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			tableLayoutPanel2.Controls.Add(HelpArgName, 0, 0);
			tableLayoutPanel2.Controls.Add(HelpArgDesc, 0, 1);
			tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			tableLayoutPanel2.Location = new System.Drawing.Point(2, 2);
			tableLayoutPanel2.Name = "tableLayoutPanel2";
			tableLayoutPanel2.RowCount = 2;
			tableLayoutPanel2.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			tableLayoutPanel2.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			tableLayoutPanel2.Size = new System.Drawing.Size(240, 98);
			tableLayoutPanel2.TabIndex = 2;
			// 
			// HelpArgName
			// 
			HelpArgName.Dock = System.Windows.Forms.DockStyle.Fill;
			HelpArgName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			HelpArgName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			HelpArgName.Location = new System.Drawing.Point(1, 1);
			HelpArgName.Margin = new System.Windows.Forms.Padding(1);
			HelpArgName.Name = "HelpArgName";
			HelpArgName.Size = new System.Drawing.Size(238, 18);
			HelpArgName.TabIndex = 0;
			// 
			// HelpArgDesc
			// 
			HelpArgDesc.Dock = System.Windows.Forms.DockStyle.Fill;
			HelpArgDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			HelpArgDesc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			HelpArgDesc.Location = new System.Drawing.Point(1, 21);
			HelpArgDesc.Margin = new System.Windows.Forms.Padding(1);
			HelpArgDesc.Name = "HelpArgDesc";
			HelpArgDesc.Size = new System.Drawing.Size(238, 76);
			HelpArgDesc.TabIndex = 1;
			// 
			// tableLayoutPanel1
			// 
			tableLayoutPanel1.BackColor = System.Drawing.SystemColors.Control;
			tableLayoutPanel1.ColumnCount = 1;
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			tableLayoutPanel1.Controls.Add(HelpGroupBox, 0, 1);
			tableLayoutPanel1.Controls.Add(radScrollablePanel1, 0, 0);
			tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			tableLayoutPanel1.RowCount = 2;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 102F));
			tableLayoutPanel1.Size = new System.Drawing.Size(244, 310);
			tableLayoutPanel1.TabIndex = 48;
			// 
			// radScrollablePanel1
			// 
			radScrollablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			radScrollablePanel1.Location = new System.Drawing.Point(0, 0);
			radScrollablePanel1.Margin = new System.Windows.Forms.Padding(0);
			radScrollablePanel1.Name = "radScrollablePanel1";
			this.radScrollablePanel1.PanelContainer.Size = new System.Drawing.Size(242, 206);
			radScrollablePanel1.RootElement.Padding = new System.Windows.Forms.Padding(1);
			radScrollablePanel1.Size = new System.Drawing.Size(244, 208);
			radScrollablePanel1.TabIndex = 2;
			radScrollablePanel1.Text = "radScrollablePanel1";
			// 
			// PropertiesCtrl
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			BackColor = System.Drawing.SystemColors.ControlLight;
			Controls.Add(tableLayoutPanel1);
			Margin = new System.Windows.Forms.Padding(2);
			Name = "PropertiesCtrl";
			Size = new System.Drawing.Size(244, 310);
			KeyDown += new KeyEventHandler(PropertiesCtrl_KeyDown);
			Resize += new EventHandler(PropertiesCtrl_Resize);
			((System.ComponentModel.ISupportInitialize)(HelpGroupBox)).EndInit();
			HelpGroupBox.ResumeLayout(false);
			tableLayoutPanel2.ResumeLayout(false);
			tableLayoutPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(radScrollablePanel1)).EndInit();
			radScrollablePanel1.ResumeLayout(false);
			ResumeLayout(false);
		}

        #endregion

        /// <summary>
        /// HelpArgName and HelpArgDesc are the labels filled by CurrentArgumentName and HelpText;
        /// radScrollablePanel1 holds the editors added by SetControls.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Cognex.InSight.Controls.UI.GroupBox HelpGroupBox;
        private Label HelpArgDesc;
        private Label HelpArgName;
        private TableLayoutPanel tableLayoutPanel1;
        private Telerik.WinControls.UI.RadScrollablePanel radScrollablePanel1;
        private TableLayoutPanel tableLayoutPanel2;
    }
}
