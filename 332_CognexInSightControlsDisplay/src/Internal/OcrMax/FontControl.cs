/*
 * A WinForms user control that serves as the view for an OCR font editor. It builds a font table
 * plus a training panel and creates a FontController that receives every user action: radio-button
 * changes, the Train button, Enter in the training text box, and the font table's events. The
 * controller pushes state back through the explicit IOcrMaxFontView members, which relay it to the
 * nested FontTableControl or the training widgets. InSight and Display are stored only on the
 * controller, so setting them here sets the controller's state.
 */
using System;
using System.Windows.Forms;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
	internal class FontControl : UserControl, IOcrMaxFontView, IHaveLayoutConstraints
	{
		/// <summary>
		/// Created last in the constructor and handed this control as its view. Every event handler
		/// below forwards to it.
		/// </summary>
		private readonly FontController mController;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label labelTrainString;
		private System.Windows.Forms.TextBox textTrainString;
		private Cognex.InSight.Controls.UI.Button btnTrain;
		private Cognex.InSight.Controls.UI.GroupBox groupCharacters;
		private System.Windows.Forms.ImageList mSmallImageList;
		private System.Windows.Forms.ImageList mLargeImageList;
		private System.Windows.Forms.ImageList mVeryLargeImageList;
		private Cognex.InSight.Controls.UI.GroupBox groupTraining;
		private Cognex.InSight.Controls.UI.RadioButton radioTrainNew;
		private Cognex.InSight.Controls.UI.RadioButton radioTrainAll;
		private Cognex.InSight.Controls.UI.RadioButton radioTrainSelected;
		private System.Windows.Forms.TableLayoutPanel tableTraining;
		private System.Windows.Forms.TableLayoutPanel tableMain;
		private FontTableControl fontTableControl1;

		public FontControl()
		{
			InitializeComponent();
			// The handler wiring needs fontTableControl1, which only exists after
			// InitializeComponent. The lambdas read mController when an event fires, not when they
			// are attached, so wiring them before the controller exists works.
			SetupFontTableEventHandlers();
			mController = new FontController(this);
		}

		public void Initialize(string expression, OcrMaxFont font, OcrMaxSetter segmentation)
		{
			mController.Initialize(expression, font, segmentation);
		}

		public void RefreshFontList()
		{
			mController.RefreshFont();
		}

		public SolmetorInSight InSight { 
			get { return mController.InSight; }
			set { mController.InSight = value; }
		}

		public SolmetorInSightDisplay Display { 
			get { return mController.Display; }
			set { mController.Display = value; }
		}

		/// <summary>
		/// Invoked by OnEditGraphic. Leaving it null makes OnEditGraphic do nothing.
		/// </summary>
		public Action EditRegionHandler { get; set; }

		#region Implementation of IOcrMaxFontView
		void IOcrMaxFontView.UpdateFontTree(IOcrMaxFontNode node, IOcrMaxFontNode selectedNode)
		{
			fontTableControl1.UpdateFontTree(node, selectedNode);
		}

		void IOcrMaxFontView.SelectFontTreeNode(IOcrMaxFontNode node)
		{
			fontTableControl1.SelectFontTreeNode(node);
		}

		void IOcrMaxFontView.ExpandFontTree()
		{
			fontTableControl1.ExpandFontTree();
		}

		void IOcrMaxFontView.UpdateFontList(IOcrMaxFontNode node)
		{
			fontTableControl1.UpdateFontList(node);
		}

		void IOcrMaxFontView.ShowCharacter(IOcrMaxFontCharacterNode character)
		{
			fontTableControl1.ShowCharacter(character);
		}

		bool IOcrMaxFontView.DeleteEnabled { set { fontTableControl1.DeleteEnabled = value; } }

		bool IOcrMaxFontView.RenameEnabled { set { fontTableControl1.RenameEnabled = value; } }

		bool IOcrMaxFontView.ImportEnabled { set { fontTableControl1.ImportEnabled = value; } }

		bool IOcrMaxFontView.ExportEnabled { set { fontTableControl1.ExportEnabled = value; } }

		bool IOcrMaxFontView.TrainAllEnabled { set { radioTrainAll.Enabled = value; } }

		bool IOcrMaxFontView.TrainNewEnabled { set { radioTrainNew.Enabled = value; } }

		bool IOcrMaxFontView.TrainSelectedEnabled { set { radioTrainSelected.Enabled = value; } }

		void IOcrMaxFontView.BeginEditListLabel()
		{
			fontTableControl1.BeginEditListLabel();
		}

		void IOcrMaxFontView.BeginEditTreeLabel()
		{
			fontTableControl1.BeginEditTreeLabel();
		}

		/// <summary>
		/// The label is enabled and disabled together with the text box so both look the same.
		/// </summary>
		bool IOcrMaxFontView.TrainingStringEnabled { 
			set
			{
				textTrainString.Enabled = value;
				labelTrainString.Enabled = value;
			}
		}

		string IOcrMaxFontView.TrainingStringText { set { textTrainString.Text = value; } }

		/// <summary>
		/// All three buttons are assigned, so a valid mode leaves exactly one checked and the other
		/// two unchecked. For example, New gives All=false, New=true, Selected=false.
		/// </summary>
		FontController.TrainingMode IOcrMaxFontView.TrainMode { 
			set 
			{
				radioTrainAll.Checked = value == FontController.TrainingMode.All;
				radioTrainNew.Checked = value == FontController.TrainingMode.New;
				radioTrainSelected.Checked = value == FontController.TrainingMode.Selected;
			} 
		}

		/// <summary>
		/// Requires Display to be set, because the dialog is opened through it. The returned result
		/// is read from the dialog after OpenDialog returns.
		/// </summary>
		DialogResult IOcrMaxFontView.ShowDialog(Form dialog)
		{
			dialog.StartPosition = FormStartPosition.CenterParent;
			Display.OpenDialog(dialog, true, true);
			return dialog.DialogResult;
		}

		/// <summary>
		/// The interface takes the title first, but SolmetorMessageBox.Show takes the message
		/// first, so the two arguments are swapped here.
		/// </summary>
		SolmetorDialogResult IOcrMaxFontView.ShowMessage(string title, string message, SolmetorMessageBoxButtons buttons, SolmetorMessageBoxIcons icons)
		{
			return SolmetorMessageBox.Show(message, title, buttons, icons);
		}

		#endregion

		public void OnEditGraphic(object sender, EventArgs args)
		{
			if (EditRegionHandler != null)
			{
				EditRegionHandler();
			}
		}

		/// <summary>
		/// This handler and the two after it call the controller without reading Checked, so they
		/// report any change of the button's state.
		/// </summary>
		private void radioTrainAll_CheckedChanged(object sender, EventArgs e)
		{
			mController.OnTrainAllSelected();
		}

		private void radioTrainNew_CheckedChanged(object sender, EventArgs e)
		{
			mController.OnTrainNewSelected();
		}

		private void radioTrainSelected_CheckedChanged(object sender, EventArgs e)
		{
			mController.OnTrainSelectedSelected();
		}

		private void btnTrain_Click(object sender, EventArgs e)
		{
			mController.OnTrain(textTrainString.Text);
		}

		/// <summary>
		/// Marking Return as an input key lets KeyDown below receive Enter instead of the form
		/// treating it as a dialog key.
		/// </summary>
		private void textTrainString_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				e.IsInputKey = true;
			}
		}

		/// <summary>
		/// Enter starts training with the current text, exactly as clicking Train does.
		/// </summary>
		private void textTrainString_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				mController.OnTrain(textTrainString.Text);
			}
		}

		private void SetupFontTableEventHandlers()
		{
		    fontTableControl1.DeleteClicked += (sender, arg) => mController.OnDeleteSelected();

		    fontTableControl1.ExportClicked += (sender, arg) => mController.OnExport();

		    fontTableControl1.ImportClicked += (sender, arg) => mController.OnImport();

		    fontTableControl1.RenameClicked += (sender, arg) => mController.OnRenameSelected();

		    fontTableControl1.FontNodeRenameCompleted +=
		        (sender, arg) => OnRenameCompleted(arg);

		    fontTableControl1.TreeFocused += (sender, arg) => mController.OnTreeFocused();

		    fontTableControl1.TreeNodeSelected += (sender, arg) => mController.OnTreeNodeSelected(arg.Node);

		    fontTableControl1.ListFocused += (sender, arg) => mController.OnListFocused();

		    fontTableControl1.FontListFocusedItemChanged += (sender, arg) => 
                mController.OnListNodeFocusItemChanged(arg.Node);

		    fontTableControl1.FontListSelectionChanged += (sender, arg) => 
                mController.OnListNodesSelected(arg.SelectedNodes);

		    fontTableControl1.FontListDoubleClicked += (sender, arg) => mController.OnListNodeDoubleClicked();
		}


		/// <summary>
		/// If the node refuses the new name, Cancel is set so the font table learns the edit was
		/// rejected.
		/// </summary>
		private void OnRenameCompleted(FontTableControl.FontNodeRenameCompletedEventArgs args)
		{
			if (!args.Node.Rename(args.NewName))
			{
				args.Cancel = true;
			}
		}

		/// <summary>
		/// Tells the hosting layout to autosize this control's buttons. No other constraint is set.
		/// </summary>
		LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
		{
			return new LayoutConstraints {ButtonsShouldAutosize = true};
		}

		protected override void Dispose(bool disposing)
		{
			// Detaches the controller's handlers from the connection so it no longer raises events here.
			if (disposing)
			{
				InSight = null;
			}
			// Disposes the image lists that were created with the components container.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Lays out a two-row table: the characters group holding the font table, above the
		/// training group. In the training table, the three radio buttons each span three columns
		/// in rows 0 to 2, and row 3 holds the label, text box and Train button. Train All starts
		/// checked. Layout stays suspended until every child has been configured.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FontControl));
			this.labelTrainString = new System.Windows.Forms.Label();
			this.textTrainString = new System.Windows.Forms.TextBox();
			this.btnTrain = new Cognex.InSight.Controls.UI.Button();
			this.mSmallImageList = new System.Windows.Forms.ImageList(this.components);
			this.mVeryLargeImageList = new System.Windows.Forms.ImageList(this.components);
			this.mLargeImageList = new System.Windows.Forms.ImageList(this.components);
			this.groupCharacters = new Cognex.InSight.Controls.UI.GroupBox();
			this.fontTableControl1 = new FontTableControl();
			this.groupTraining = new Cognex.InSight.Controls.UI.GroupBox();
			this.tableTraining = new System.Windows.Forms.TableLayoutPanel();
			this.radioTrainAll = new Cognex.InSight.Controls.UI.RadioButton();
			this.radioTrainNew = new Cognex.InSight.Controls.UI.RadioButton();
			this.radioTrainSelected = new Cognex.InSight.Controls.UI.RadioButton();
			this.tableMain = new System.Windows.Forms.TableLayoutPanel();
			((System.ComponentModel.ISupportInitialize)(this.btnTrain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupCharacters)).BeginInit();
			this.groupCharacters.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupTraining)).BeginInit();
			this.groupTraining.SuspendLayout();
			this.tableTraining.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.radioTrainAll)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radioTrainNew)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radioTrainSelected)).BeginInit();
			this.tableMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelTrainString
			// 
			resources.ApplyResources(this.labelTrainString, "labelTrainString");
			this.labelTrainString.Name = "labelTrainString";
			// 
			// textTrainString
			// 
			resources.ApplyResources(this.textTrainString, "textTrainString");
			this.textTrainString.Name = "textTrainString";
			this.textTrainString.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textTrainString_KeyDown);
			this.textTrainString.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textTrainString_PreviewKeyDown);
			// 
			// btnTrain
			// 
			resources.ApplyResources(this.btnTrain, "btnTrain");
			this.btnTrain.Name = "btnTrain";
			this.btnTrain.RootElement.MinSize = new System.Drawing.Size(70, 20);
			this.btnTrain.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnTrain.RootElement.Padding")));
			this.btnTrain.Click += new System.EventHandler(this.btnTrain_Click);
			// 
			// mSmallImageList
			// 
			this.mSmallImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			resources.ApplyResources(this.mSmallImageList, "mSmallImageList");
			this.mSmallImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// mVeryLargeImageList
			// 
			this.mVeryLargeImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			resources.ApplyResources(this.mVeryLargeImageList, "mVeryLargeImageList");
			this.mVeryLargeImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// mLargeImageList
			// 
			this.mLargeImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			resources.ApplyResources(this.mLargeImageList, "mLargeImageList");
			this.mLargeImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// groupCharacters
			// 
			this.groupCharacters.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.groupCharacters.Controls.Add(this.fontTableControl1);
			resources.ApplyResources(this.groupCharacters, "groupCharacters");
			this.groupCharacters.Name = "groupCharacters";
			this.groupCharacters.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("groupCharacters.RootElement.Padding")));
			this.groupCharacters.TabStop = false;
			// 
			// fontTableControl1
			// 
			resources.ApplyResources(this.fontTableControl1, "fontTableControl1");
			this.fontTableControl1.Name = "fontTableControl1";
			this.fontTableControl1.ReadOnly = false;
			// 
			// groupTraining
			// 
			this.groupTraining.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.groupTraining.Controls.Add(this.tableTraining);
			resources.ApplyResources(this.groupTraining, "groupTraining");
			this.groupTraining.Name = "groupTraining";
			this.groupTraining.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("groupTraining.RootElement.Padding")));
			this.groupTraining.TabStop = false;
			// 
			// tableTraining
			// 
			resources.ApplyResources(this.tableTraining, "tableTraining");
			this.tableTraining.Controls.Add(this.radioTrainAll, 0, 0);
			this.tableTraining.Controls.Add(this.radioTrainNew, 0, 1);
			this.tableTraining.Controls.Add(this.radioTrainSelected, 0, 2);
			this.tableTraining.Controls.Add(this.btnTrain, 2, 3);
			this.tableTraining.Controls.Add(this.labelTrainString, 0, 3);
			this.tableTraining.Controls.Add(this.textTrainString, 1, 3);
			this.tableTraining.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
			this.tableTraining.Name = "tableTraining";
			// 
			// radioTrainAll
			// 
			this.radioTrainAll.Checked = true;
			this.tableTraining.SetColumnSpan(this.radioTrainAll, 3);
			resources.ApplyResources(this.radioTrainAll, "radioTrainAll");
			this.radioTrainAll.Name = "radioTrainAll";
			this.radioTrainAll.TabStop = true;
			this.radioTrainAll.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
			this.radioTrainAll.CheckedChanged += new System.EventHandler(this.radioTrainAll_CheckedChanged);
			// 
			// radioTrainNew
			// 
			this.radioTrainNew.Checked = false;
			this.tableTraining.SetColumnSpan(this.radioTrainNew, 3);
			resources.ApplyResources(this.radioTrainNew, "radioTrainNew");
			this.radioTrainNew.Name = "radioTrainNew";
			this.radioTrainNew.TabStop = true;
			this.radioTrainNew.CheckedChanged += new System.EventHandler(this.radioTrainNew_CheckedChanged);
			// 
			// radioTrainSelected
			// 
			this.radioTrainSelected.Checked = false;
			this.tableTraining.SetColumnSpan(this.radioTrainSelected, 3);
			resources.ApplyResources(this.radioTrainSelected, "radioTrainSelected");
			this.radioTrainSelected.Name = "radioTrainSelected";
			this.radioTrainSelected.TabStop = true;
			this.radioTrainSelected.CheckedChanged += new System.EventHandler(this.radioTrainSelected_CheckedChanged);
			// 
			// tableMain
			// 
			resources.ApplyResources(this.tableMain, "tableMain");
			this.tableMain.Controls.Add(this.groupCharacters, 0, 0);
			this.tableMain.Controls.Add(this.groupTraining, 0, 1);
			this.tableMain.Name = "tableMain";
			// 
			// FontControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableMain);
			this.Name = "FontControl";
			((System.ComponentModel.ISupportInitialize)(this.btnTrain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupCharacters)).EndInit();
			this.groupCharacters.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupTraining)).EndInit();
			this.groupTraining.ResumeLayout(false);
			this.groupTraining.PerformLayout();
			this.tableTraining.ResumeLayout(false);
			this.tableTraining.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.radioTrainAll)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radioTrainNew)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radioTrainSelected)).EndInit();
			this.tableMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
