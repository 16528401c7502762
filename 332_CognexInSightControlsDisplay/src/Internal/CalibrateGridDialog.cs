/*
 * Runs a grid-calibration wizard dialog that implements ICalibrateGridDialogView for the
 * CalibrateGridController it creates with itself, and forwards button clicks, closing and the
 * InSight and Display properties to that controller. The view's setters load wizard steps into the
 * tvStep tree and step panels into pnlCtrl. Selecting a node hides the previous step and fires
 * Selected on the new one, and disabled steps cannot be selected. The dialog switches between two
 * fixed heights, and a manual resize turns btnShowHide into a restore button. CalibrateGridControl
 * is the base panel, with a Valid flag and layout helpers.
 */
#region Using directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics.CodeAnalysis;

using Cognex.InSight;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.Internal;

using Cognex.Explorer;

#endregion Using directives

namespace Cognex.InSight.Controls.Display.Internal
{
	[SuppressMessage( "Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable" )]
	public class CalibrateGridDialog : PropertySheetBase, ICalibrateGridDialogView, ICalibrateGridCommonView
	{
		/// <summary>
		/// Values are image indexes into imageList2 for btnShowHide; the code here sets only
		/// RestoreDefaultSize and UpDownArrow.
		/// </summary>
		private enum ShowHideArrow
		{
			UpArrow = 0,
			DownArrow,
			RestoreDefaultSize,
			UpDownArrow
		}
		/// <summary>
		/// Step of the selected tree node; tvStep_AfterSelect fires Hide on it before replacing it.
		/// </summary>
		private WizardStep mCurrentWizardStep = null;
		private IList mCalibrateGridControls;	// Not CalibrateGridControl[] so that Setup can be null.
		private IList mWizardSteps = null;	// Not WizardStep[] so that Setup can be null.
		/// <summary>
		/// Height of pnlCtrl at the collapsed default size; DataArea measures from here down to the
		/// bottom of the panel.
		/// </summary>
		private int mDataAreaTop;
		/// <summary>
		/// Taken once in the constructor, after SetDefaultSize has collapsed the dialog, and never
		/// updated.
		/// </summary>
		private Rectangle mControlArea;
		private Rectangle mDataArea;
		/// <summary>
		/// Together with mBtnOkMouseDown, defers a mouse-driven OK until MouseUp.
		/// </summary>
		private bool mBtnOkClickOccurred = false;
		private bool mBtnOkMouseDown = false;

		private CalibrateGridController mController = null;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.ImageList imageList2;
		private IContainer components;

		/// <summary>
		/// Set once width or height leaves the default layout; ChangeSize then restores
		/// mDefaultSize instead of toggling.
		/// </summary>
		private bool mCustomSize = false;
		private Size mDefaultSize;

        /// <summary>
        /// Any height other than these two counts as a custom size in pnlCtrl_SizeChanged.
        /// </summary>
        const int HideDataHeight = 384;
        const int ShowDataHeight = 653;

		private System.Windows.Forms.Button btnCalibrate;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TreeView tvStep;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel pnlCtrl;
		private System.Windows.Forms.Button btnShowHide;
		private System.Windows.Forms.Button btnClear;


		/// <summary>
		/// SetDefaultSize runs before mControlArea is taken, so the control area reflects the
		/// collapsed layout; the controller is created last.
		/// </summary>
		public CalibrateGridDialog() : base()
		{
			InitializeComponent();
			SetDefaultSize();
			tvStep.HandleCreated += new EventHandler( this.tvStep_HandleCreated );
			mControlArea = new Rectangle(0, 0, pnlCtrl.DisplayRectangle.Width, pnlCtrl.DisplayRectangle.Height);
			mController = new CalibrateGridController( this );
		}

		#region Properties
		protected override SolmetorInSight InSight
		{
			get {return mController.InSight;}
			set {mController.InSight = value;}
		}

		protected override SolmetorInSightDisplay Display
		{
			get {return mController.Display;}
			set {mController.Display = value;}
		}
		#endregion Properties

		#region Initialization, Disposal
		/// <summary>
		/// The title is built from the sensor name and the designer title before the controller is
		/// initialized.
		/// </summary>
		protected override void Initialize( SolmetorCellLocation currentCell, string expr, bool inDialog, string sensorName, System.Collections.Hashtable options )
		{
			this.Text = Strings.CalibrateGridDialogTitle( sensorName, this.Text );
			mController.Initialize( currentCell, expr, inDialog, sensorName );
		}
		/// <summary>
		/// Display is cleared through the controller before the controller is disposed, and the
		/// HandleCreated hook is removed.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (this.Display != null)
				{
					this.Display = null;
				}

				tvStep.HandleCreated -= new EventHandler( this.tvStep_HandleCreated );
				mController.Dispose();
				if (components != null) 
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}
		#endregion Initialization, Disposal

		#region Windows Controls
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalibrateGridDialog));
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnClear = new System.Windows.Forms.Button();
			this.btnCalibrate = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.pnlCtrl = new System.Windows.Forms.Panel();
			this.btnShowHide = new System.Windows.Forms.Button();
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.tvStep = new System.Windows.Forms.TreeView();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.panel1.SuspendLayout();
			this.pnlCtrl.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnClear
			// 
			resources.ApplyResources(this.btnClear, "btnClear");
			this.btnClear.Name = "btnClear";
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// btnCalibrate
			// 
			resources.ApplyResources(this.btnCalibrate, "btnCalibrate");
			this.btnCalibrate.Name = "btnCalibrate";
			this.btnCalibrate.Click += new System.EventHandler(this.btnCalibrate_Click);
			// 
			// btnOk
			// 
			resources.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.Name = "btnOk";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			this.btnOk.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnOk_MouseDown);
			this.btnOk.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnOk_MouseUp);
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.pnlCtrl);
			this.panel1.Controls.Add(this.splitter1);
			this.panel1.Controls.Add(this.tvStep);
			this.panel1.Name = "panel1";
			// 
			// pnlCtrl
			// 
			this.pnlCtrl.BackColor = System.Drawing.SystemColors.Control;
			this.pnlCtrl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlCtrl.Controls.Add(this.btnShowHide);
			resources.ApplyResources(this.pnlCtrl, "pnlCtrl");
			this.pnlCtrl.Name = "pnlCtrl";
			this.pnlCtrl.SizeChanged += new System.EventHandler(this.pnlCtrl_SizeChanged);
			// 
			// btnShowHide
			// 
			resources.ApplyResources(this.btnShowHide, "btnShowHide");
			this.btnShowHide.ImageList = this.imageList2;
			this.btnShowHide.Name = "btnShowHide";
			this.btnShowHide.Click += new System.EventHandler(this.btnShowHide_Click);
			// 
			// imageList2
			// 
			this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
			this.imageList2.TransparentColor = System.Drawing.Color.Magenta;
			this.imageList2.Images.SetKeyName(0, "");
			this.imageList2.Images.SetKeyName(1, "");
			this.imageList2.Images.SetKeyName(2, "");
			this.imageList2.Images.SetKeyName(3, "");
			// 
			// splitter1
			// 
			resources.ApplyResources(this.splitter1, "splitter1");
			this.splitter1.Name = "splitter1";
			this.splitter1.TabStop = false;
			// 
			// tvStep
			// 
			resources.ApplyResources(this.tvStep, "tvStep");
			this.tvStep.HideSelection = false;
			this.tvStep.ImageList = this.imageList1;
			this.tvStep.ItemHeight = 16;
			this.tvStep.Name = "tvStep";
			this.tvStep.ShowLines = false;
			this.tvStep.ShowPlusMinus = false;
			this.tvStep.ShowRootLines = false;
			this.tvStep.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvStep_AfterSelect);
			this.tvStep.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvStep_BeforeSelect);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			this.imageList1.Images.SetKeyName(2, "");
			this.imageList1.Images.SetKeyName(3, "");
			// 
			// CalibrateGridDialog
			// 
			this.AcceptButton = this.btnOk;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCalibrate);
			this.Controls.Add(this.btnClear);
			this.Controls.Add(this.btnCancel);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CalibrateGridDialog";
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.CalibrateGridDialog_HelpRequested);
			this.panel1.ResumeLayout(false);
			this.pnlCtrl.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion Windows Form Designer generated code

		#region Events
		#region TreeView
		/// <summary>
		/// The old step is hidden before the new one is selected; a node whose Tag is not a
		/// WizardStep leaves no current step.
		/// </summary>
		private void tvStep_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if (e.Node != null)
			{
				if (mCurrentWizardStep != null) mCurrentWizardStep.FireHide();

				mCurrentWizardStep = e.Node.Tag as WizardStep;
				if (mCurrentWizardStep != null) mCurrentWizardStep.FireSelected();
			}
		}

		/// <summary>
		/// Cancelling keeps the current node, so AfterSelect does not run and the current step
		/// stays shown.
		/// </summary>
		private void tvStep_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			WizardStep s = e.Node.Tag as WizardStep;

			if (!s.Enabled) e.Cancel = true;
		}
		#endregion TreeView

		#region PropertySheet
		protected override void OnClosing( CancelEventArgs e )
		{
			// The controller sees the DialogResult that OK, Cancel or the close box left, before
			// the base raises Closing.
			mController.OnClosing( DialogResult );
			base.OnClosing( e );
		}

		protected override void OnClosed( EventArgs e )
		{
			base.OnClosed( e );
		}
		#endregion PropertySheet

		private void tvStep_HandleCreated(object sender, EventArgs e)
		{
			int w = tvStep.Width;
			// Changing the width to 1 and then back to it's orig width removes the horiz scroll bar.
			tvStep.Width = 1;
			tvStep.Width = w;
		}


		private void btnShowHide_Click(object sender, System.EventArgs e)
		{
			mController.OnBtnShowHide_Click();
		}

		private void btnCalibrate_Click(object sender, System.EventArgs e)
		{
			mController.Calibrate();
		}

		private void btnClear_Click(object sender, System.EventArgs e)
		{
			mController.ClearAll();
		}

		/// <summary>
		/// A mouse click is recorded and the dialog is closed with OK in btnOk_MouseUp, which
		/// WinForms raises after Click; a keyboard click closes it here.
		/// </summary>
		private void btnOk_Click(object sender, EventArgs e)
		{
			mBtnOkClickOccurred = true;
			if (!mBtnOkMouseDown)
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}
		#endregion Events

		#region ICalibrateGridCommonView methods
		/// <summary>
		/// Runs the base OnClosed with empty arguments without calling Close, so the form itself
		/// stays open.
		/// </summary>
		void ICalibrateGridCommonView.RaiseClosed()
		{
			base.OnClosed( EventArgs.Empty );
		}
		#endregion ICalibrateGridCommonView methods

		#region ICalibrateGridDialogView methods
		/// <summary>
		/// Matches the exact runtime type, so a subclass of t is not found; other panels keep their
		/// visibility, and btnShowHide is brought to the front so it stays above the shown panel.
		/// </summary>
		void ICalibrateGridDialogView.ShowControl(Type t)
		{
			btnShowHide.Visible = true;
			btnShowHide.BringToFront();

			foreach (Control c in pnlCtrl.Controls)
			{
				if (c.GetType() == t)
				{
					c.Visible = true;
					c.Focus();
					c.TabIndex = 0;
					break;
				}
			}
		}

		/// <summary>
		/// Walks NextNode from the selected node to the last sibling and selects it; a selected
		/// node is required.
		/// </summary>
		void ICalibrateGridDialogView.ShowResultsStep()
		{
			TreeNode tn = tvStep.SelectedNode;
			TreeNode nextTn;
			do
			{
				nextTn = tn.NextNode;
				if (nextTn != null)
					tn = nextTn;
			} while (nextTn != null);

			tvStep.SelectedNode = tn;
		}

		/// <summary>
		/// Does nothing on an empty tree; BeforeSelect may still cancel if the first step is
		/// disabled.
		/// </summary>
		void ICalibrateGridDialogView.ShowSetupStep()
		{
			if (tvStep.Nodes.Count > 0)
				tvStep.SelectedNode = tvStep.Nodes[0];
		}

		/// <summary>
		/// Index 0 is btnShowHide, added first in InitializeComponent, so step panels start at
		/// index 1.
		/// </summary>
		void ICalibrateGridDialogView.HideControl(int index)
		{
			if (pnlCtrl.Controls[index] != null)
			{
				pnlCtrl.Controls[index].Visible = false;
			}
		}

		/// <summary>
		/// This also hides btnShowHide; ShowControl makes it visible again.
		/// </summary>
		void ICalibrateGridDialogView.HideAllControls()
		{
			foreach (Control c in pnlCtrl.Controls)
			{
				c.Visible = false;
			}
		}

		/// <summary>
		/// Maps status to imageList1: Valid 0, Invalid 1, NA 2, None and any other value 3;
		/// SetStepStatus instead uses the enum's numeric value as the index.
		/// </summary>
		void ICalibrateGridDialogView.UpdateStatus()
		{
			foreach (TreeNode tn in tvStep.Nodes)
			{
				WizardStep s = (WizardStep)tn.Tag;

				if (s != null)
				{
					switch (s.Status)
					{
						case WizardStepStatus.Valid:
							tn.ImageIndex = 0;
							tn.SelectedImageIndex = 0;
							break;

						case WizardStepStatus.Invalid:
							tn.ImageIndex = 1;
							tn.SelectedImageIndex = 1;
							break;

						case WizardStepStatus.NA:
							tn.ImageIndex = 2;
							tn.SelectedImageIndex = 2;
							break;

						case WizardStepStatus.None:
						default:
							tn.ImageIndex = 3;
							tn.SelectedImageIndex = 3;
							break;
					}
				}
			}
		}

		/// <summary>
		/// Acts on the selected node only, so a selection must exist.
		/// </summary>
		void ICalibrateGridDialogView.SetStepStatus(WizardStepStatus Status)
		{
			WizardStep s = (WizardStep)tvStep.SelectedNode.Tag;
			s.Status = Status;

			tvStep.SelectedNode.ImageIndex = (int)Status;
			tvStep.SelectedNode.SelectedImageIndex = (int)Status;
		}

		/// <summary>
		/// minItemLeft ends as the last node's X and serves as a matching right margin. Example:
		/// nodes at X 19 with widths 80 and 120 give maxItemRight 139 and a width of 158; a
		/// 200-pixel tree narrows the dialog by 42. SetDefaultSize then records the new width and
		/// collapses the height.
		/// </summary>
		void ICalibrateGridDialogView.SetTreeViewWidth()
		{	
			int minItemLeft = 0;
			int maxItemRight = 0;
			int itemRight;

			// find the left most and right most item boundaries
			//
			foreach (TreeNode tn in tvStep.Nodes)
			{
				minItemLeft = tn.Bounds.X;
				itemRight = tn.Bounds.X + tn.Bounds.Width;

				if (itemRight > maxItemRight)
					maxItemRight = itemRight;
			}

			// if we found any items
			//
			if (maxItemRight > 0)
			{
				// need to set the treeview width as wide as it needs to be
				// but also need to compensate for the change in treeview width 
				// by resizing the dialog width by the same amount
				//
				int delta;

				delta = tvStep.Width;
				tvStep.Width = (maxItemRight + minItemLeft);

				this.Width = this.Width - (delta - tvStep.Width);
				SetDefaultSize();
			}
		}
		#endregion ICalibrateGridDialogView methods

		/// <summary>
		/// Collapses to HideDataHeight, records that size as the default, and pins btnShowHide 1
		/// pixel inside the bottom-right corner of the panel's display area.
		/// </summary>
		private void SetDefaultSize()
		{
			this.Height = HideDataHeight;
			mDefaultSize = new Size( Width,Height );
			mDataAreaTop = pnlCtrl.Height;
			btnShowHide.Top = pnlCtrl.DisplayRectangle.Height - btnShowHide.Height - 1;
			btnShowHide.Left = pnlCtrl.DisplayRectangle.Width - btnShowHide.Width - 1;
			mCustomSize = false;
			btnShowHide.ImageIndex = (int)CalibrateGridDialog.ShowHideArrow.UpDownArrow;
		}

		private void pnlCtrl_SizeChanged(object sender, System.EventArgs e)
		{
			// Toggles from ChangeSize keep the default width and land on an allowed height, so
			// they never set the flag; dragging the width by even one pixel does.
			if (!mCustomSize)
			{
				if (Width != mDefaultSize.Width)
				{
					mCustomSize = true;
				}
				if ((Height != CalibrateGridDialog.HideDataHeight) && (Height != CalibrateGridDialog.ShowDataHeight))
				{
					mCustomSize = true;
				}
				if (mCustomSize)
				{
					btnShowHide.ImageIndex = (int)CalibrateGridDialog.ShowHideArrow.RestoreDefaultSize;
				}
			}

			// Every step panel is kept at the full size of pnlCtrl.
			if (mCalibrateGridControls != null)
			{
				foreach (CalibrateGridControl c in mCalibrateGridControls)
				{
					if (c != null)
					{
						c.Width = pnlCtrl.Width;
						c.Height = pnlCtrl.Height;
					}
				}
			}
		}

		/// <summary>
		/// The custom branch assigns Size while mCustomSize is still true, so the resize handler
		/// skips its check and the flag is cleared afterwards; otherwise the height flips between
		/// 384 and 653.
		/// </summary>
		void ICalibrateGridDialogView.ChangeSize()
		{
			if (mCustomSize)
			{
				Size = mDefaultSize;
				mCustomSize = false;
			}
			else
			{
				if (Height == HideDataHeight)
				{
					Height = CalibrateGridDialog.ShowDataHeight;
				}
				else
				{
					Height = CalibrateGridDialog.HideDataHeight;
				}
			}

			btnShowHide.ImageIndex = (int)CalibrateGridDialog.ShowHideArrow.UpDownArrow;
		}

		private void CalibrateGridDialog_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			SolmetorHelpProvider.ShowHelp( hlpevent, Strings.CalibrateGridHelpTopic() );	
		}

		#region ICalibrateGridDialogView properties
		/// <summary>
		/// Removes every pnlCtrl child except btnShowHide at index 0, then adds the non-null panels
		/// hidden; a null list leaves only the button.
		/// </summary>
		IList ICalibrateGridDialogView.CalibrateGridControls
		{
			get {return mCalibrateGridControls;}
			set
			{
				mCalibrateGridControls = value;
				while (pnlCtrl.Controls.Count > 1)
				{
					pnlCtrl.Controls.RemoveAt(1);
				}
				if (mCalibrateGridControls != null)
				{
					foreach (CalibrateGridControl c in  mCalibrateGridControls)
					{
						if (c != null)
						{
							c.Visible = false;
							pnlCtrl.Controls.Add(c);
						}
					}
				}
			}
		}

		/// <summary>
		/// Every node starts with image 1, as UpdateStatus shows Invalid; selecting the first node
		/// fires its step's Selected through AfterSelect.
		/// </summary>
		IList ICalibrateGridDialogView.WizardSteps
		{
			get {return mWizardSteps;}
			set
			{
				mWizardSteps = value;
				tvStep.BeginUpdate();
				tvStep.Nodes.Clear();
				if (mWizardSteps != null)
				{
					foreach(WizardStep s in mWizardSteps)
					{
						if (s != null)
						{
							TreeNode tn = new TreeNode( s.StepName );
							tn.Tag = s;
							tn.ImageIndex = 1;
							tn.SelectedImageIndex = 1;
							tvStep.Nodes.Add( tn );
						}
					}

					if (tvStep.SelectedNode == null && tvStep.Nodes.Count > 0)
					{
						tvStep.SelectedNode = tvStep.Nodes[0];
					}
				}
				tvStep.EndUpdate();
			}
		}

		/// <summary>
		/// Like StepIndex, this requires a selected node whose Tag is a WizardStep.
		/// </summary>
		int ICalibrateGridDialogView.StepType
		{
			get
			{
				return ((WizardStep)tvStep.SelectedNode.Tag).Type;
			}
		}

		int ICalibrateGridDialogView.StepIndex
		{
			get {return tvStep.SelectedNode.Index;}
		}

		bool ICalibrateGridDialogView.CalibrateEnabled
		{
			get {return btnCalibrate.Enabled;}
			set {btnCalibrate.Enabled = value;}
		}

		string ICalibrateGridDialogView.CancelText
		{
			get {return btnCancel.Text;}
			set {btnCancel.Text = value;}
		}

		bool ICalibrateGridDialogView.CancelEnabled
		{
			get {return btnCancel.Enabled;}
			set {btnCancel.Enabled = value;}
		}

		bool ICalibrateGridDialogView.OkEnabled
		{
			get {return btnOk.Enabled;}
			set {btnOk.Enabled = value;}
		}

		/// <summary>
		/// The Start properties drive btnClear, whose click calls ClearAll.
		/// </summary>
		string ICalibrateGridDialogView.StartText
		{
			get {return btnClear.Text;}
			set {btnClear.Text = value;}
		}

		bool ICalibrateGridDialogView.StartEnabled
		{
			get {return btnClear.Enabled;}
			set {btnClear.Enabled = value;}
		}

		Rectangle ICalibrateGridDialogView.DataArea
		{
			get
			{
				// Also caches mDataArea for FullSize. At the default height the result is zero
				// high; if pnlCtrl grows from 300 to 569 with top 300, the height is 269.
				mDataArea = new Rectangle( 0, mDataAreaTop, pnlCtrl.Width, 0 );
				mDataArea.Height = pnlCtrl.Height - mDataAreaTop;
				return mDataArea;
			}	
		}

		Rectangle ICalibrateGridDialogView.ControlArea
		{
			get {return mControlArea;}
		}

		Rectangle ICalibrateGridDialogView.FullSize
		{
			// mControlArea's origin is (0,0); the added height is whatever DataArea last computed,
			// 0 before any DataArea read.
			get {return (new Rectangle( mControlArea.Top, mControlArea.Left, mControlArea.Width, mControlArea.Height+mDataArea.Height));}
		}
		#endregion ICalibrateGridDialogView properties

		private void btnOk_MouseUp(object sender, MouseEventArgs e)
		{
			mBtnOkMouseDown = false;
			// Click fires only when the button is released over itself, so releasing elsewhere
			// leaves the dialog open.
			if (mBtnOkClickOccurred)
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		private void btnOk_MouseDown(object sender, MouseEventArgs e)
		{
			// Clears any stale click so that only a click following this press closes the dialog.
			mBtnOkClickOccurred = false;
			mBtnOkMouseDown = true;
		}
	}


	[SuppressMessage( "Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable" )]
	internal class CalibrateGridControl : System.Windows.Forms.UserControl
	{
		#region Constants
		protected const int StepLeft = 4;	// left edge of Step (ex type) combo box
		protected const int LabelLeft = 8;	// left of edge of label control to the right of Step combo box.
		protected const int PanelLeft = 5;	// left of edge of val control (Label or textbox) to the right of a label
		protected const int Spacing = 10;	// nominal gap between controls in paired label, val controls.
		#endregion Constants
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private bool mValid = false;

		public CalibrateGridControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#region Properties
		#region Step
		/// <summary>
		/// The base returns a placeholder name and ignores sets; step panels override it.
		/// </summary>
		public virtual string Step
		{
			get {return Strings.CalibGridUnknown();}
			set { }
		}
		#endregion Step

		public bool Valid
		{
			get {return mValid;}
			set {mValid = value;}
		}
		#endregion Properties

		#region Methods
		/// <summary>
		/// Places the val control Spacing to the right of the given left edge,
		/// vertically centered on the label.
		/// </summary>
		protected void AlignControls(Control label, Control val, int left)
		{
			val.Left = left + Spacing;
			// Example: label height 20 and val height 14 put val 3 pixels below the label's top.
			val.Top = label.Top + (label.Height - val.Height)/2;
		}

		/// <summary>
		/// Given a combo box, resize the width to fit all the entries in the combo box list based on the items in the items list.
		/// </summary>
		/// <param name="ctrl">the combo box to size</param>
		/// <param name="items">the list of items from which to determine the necessary width of the combo box</param>
		protected void SizeComboWidth(Control ctrl, string[] items)
		{
			SizeF sz = new SizeF();
			Graphics g = ctrl.CreateGraphics();
			Font fnt = ctrl.Font;
			int icounter, w, maxwidth = -1;

			for (icounter=0; icounter < items.Length; icounter++)
			{
				sz = g.MeasureString(items[icounter], fnt);
				w = (int) sz.Width;
				if (w > maxwidth)
				{
					maxwidth = w;
				}
			}
			// ctrl.Height is added to leave room for the drop-down button; text widths 57.8 and
			// 91.3 truncate to 57 and 91, so a 21-high combo becomes 112 wide. An empty array
			// gives Height minus 1.
			ctrl.Width = ctrl.Height + maxwidth;

			g.Dispose();
		}
		#endregion Methods

		#region Windows Controls
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// CalibrateGridControl
			// 
			this.Name = Strings.NL("CalibrateGridControl");
			this.Size = new System.Drawing.Size(368, 320);

		}
		#endregion Windows Form Designer generated code
		#endregion Windows Controls
	}
}
