/*
 * A WinForms user control that serves as the view for a FontController, which it creates with
 * itself as the view. Calls the controller makes through IOcrMaxFontView are mostly forwarded to
 * the embedded font table control or to the train buttons and training-string box. Clicks and
 * selection events from the font table flow back to the controller. The train buttons combine
 * controller calls with direct writes to tagged cells on the InSight connection and then raise
 * ToolChanged. OcrFont and OcrSetter must be assigned before Initialize, because Initialize hands
 * their current values to the controller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Telerik.WinControls.UI;

using Cognex.Common;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal.OcrMax;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.EZBuilderView.ContextPane;
using Cognex.InSight.Internal;
using Label = Cognex.InSight.Controls.UI.Label;
using Cognex.InSight.Controls.UI.Behavior;

namespace Cognex.InSight.EZBuilderView.Tools
{
	public partial class OCRMaxFontControl
		: UserControl
		, IOcrMaxFontView
		, IToolPanelEditControl
        , IHaveLayoutConstraints
        , IOcrMaxTrainCharacters
	{
		readonly FontController mController;

		/// <summary>
		/// Held only so Initialize can pass them to the controller; Dispose also detaches mFont
		/// from InSight.
		/// </summary>
		OcrMaxFont mFont;
		OcrMaxSetter mSetter;
		#region IOcrMaxFont

		void IOcrMaxFontView.UpdateFontTree(IOcrMaxFontNode node, IOcrMaxFontNode selectedNode)
		{
            this.fontTableControl.UpdateFontTree(node, selectedNode);
		}

		void IOcrMaxFontView.SelectFontTreeNode(IOcrMaxFontNode node)
		{
            this.fontTableControl.SelectFontTreeNode(node);
		}

		void IOcrMaxFontView.ExpandFontTree()
		{
            this.fontTableControl.ExpandFontTree();
		}

		void IOcrMaxFontView.UpdateFontList(IOcrMaxFontNode node)
		{
            this.fontTableControl.UpdateFontList(node);
		}

		void IOcrMaxFontView.ShowCharacter(IOcrMaxFontCharacterNode character)
		{
            this.fontTableControl.ShowCharacter(character);
		}

		bool IOcrMaxFontView.DeleteEnabled
		{
			set
			{
                this.fontTableControl.DeleteEnabled = value;
			}
		}

		bool IOcrMaxFontView.RenameEnabled
		{
			set
			{
                this.fontTableControl.RenameEnabled = value;
			}
		}

		bool IOcrMaxFontView.ImportEnabled
		{
			set
			{
                this.fontTableControl.ImportEnabled = value;
			}
		}

		bool IOcrMaxFontView.ExportEnabled
		{
			set
			{
                this.fontTableControl.ExportEnabled = value;
			}
		}

		bool IOcrMaxFontView.TrainAllEnabled
		{
			set
			{
				this.btnTrainAll.Enabled = value;
			}
		}

		bool IOcrMaxFontView.TrainNewEnabled
		{
			set
			{
				this.btnTrainNew.Enabled = value;
			}
		}

		bool IOcrMaxFontView.TrainSelectedEnabled
		{
			set
			{
				this.btnTrainSelected.Enabled = value;
			}
		}

		void IOcrMaxFontView.BeginEditListLabel()
		{
            this.fontTableControl.BeginEditListLabel();
		}

		void IOcrMaxFontView.BeginEditTreeLabel()
		{
            this.fontTableControl.BeginEditTreeLabel();
		}

		bool IOcrMaxFontView.TrainingStringEnabled
		{
			set
			{
				this.textTrainString.Enabled = value;
				this.labelTrainString.Enabled = value;
			}
		}

		string IOcrMaxFontView.TrainingStringText
		{
			set
			{
				this.textTrainString.Text = value;
			}
		}

		FontController.TrainingMode IOcrMaxFontView.TrainMode
		{
			set
			{
			}
		}

		/// <summary>
		/// The Display's ShowGraphics value is saved and set false while the modal dialog is open,
		/// then put back in the finally block even if ShowDialog throws. The restore is skipped
		/// when Display has become null by the time the dialog closes.
		/// </summary>
		DialogResult IOcrMaxFontView.ShowDialog(Form dialog)
		{
			dialog.StartPosition = FormStartPosition.CenterParent;
			bool showGraphics = this.Display.ShowGraphics;
			try
			{
				this.Display.ShowGraphics = false;
				dialog.ShowDialog(this);
				return dialog.DialogResult;
			}
			finally
			{
				if (this.Display != null)
				{
					this.Display.ShowGraphics = showGraphics;
				}
			}
		}

		SolmetorDialogResult IOcrMaxFontView.ShowMessage(string title, string message, SolmetorMessageBoxButtons buttons, SolmetorMessageBoxIcons icons)
		{
			// Title and message are passed in swapped order because SolmetorMessageBox.Show takes the
			// message first.
			return SolmetorMessageBox.Show(message, title, buttons, icons);
		}
		#endregion

		#region IOcrMaxTrainCharacters
		public event EventHandler ToolChanged;
		#endregion

		/// <summary>
		/// SetupFontTableEventHandlers runs before mController is assigned. This works because each
		/// lambda reads the field only when its event fires.
		/// </summary>
		public OCRMaxFontControl(  )
		{
			InitializeComponent();
			SetupFontTableEventHandlers();
			this.mController = new FontController( this );
		}

		/// <summary>
		/// GroupCharacters is forced to false here. If ConfigureForOcrMaxBasicTool ran earlier, its
		/// true setting is overwritten, so call that method after Initialize when both are needed.
		/// </summary>
		public void Initialize( string expression )
		{
			this.mController.GroupCharacters = false;
			this.mController.Initialize( expression, this.OcrFont, this.OcrSetter );
		}

		public SolmetorInSight InSight
		{
			get
			{
				return this.mController.InSight;
			}

			set
			{
				this.mController.InSight = value;
			}
		}
	
		public SolmetorInSightDisplay Display
		{
			get
			{
				return this.mController.Display;
			}
			set
			{
				this.mController.Display = value;
			}
		}

		public OcrMaxFont OcrFont
		{
			get
			{
				return this.mFont;
			}

			set
			{
				this.mFont = value;
			}
		}
	
		public OcrMaxSetter OcrSetter
		{
			get
			{
				return this.mSetter;
			}

			set
			{
				this.mSetter = value;
			}
		}
		public EasyBuilderTool OcrTool
		{
			get
			{
				return this.mController.EasyBuilderTool;
			}

			set
			{
				this.mController.EasyBuilderTool = value;
			}
		}

		public OcrMaxLibrarySnippet LibrarySnippet
		{
			get
			{
				return this.mController.EasyBuilderLibrarySnippet;
			}

			set
			{
				this.mController.EasyBuilderLibrarySnippet = value;
			}
		}

		/// <summary>
		/// Switches to the basic-tool layout. It hides the training string and label and removes
		/// and disposes the scrollable panel that holds the three train buttons. The table is then
		/// collapsed to one column with the font table at cell 0,0. Layout is suspended around the
		/// changes so the table is rearranged once.
		/// </summary>
		public void ConfigureForOcrMaxBasicTool()
		{
            this.fontTableControl.ConfigureForOcrMaxBasicTool(this);
			this.mController.GroupCharacters = true;
			this.textTrainString.Hide();
			this.labelTrainString.Hide();
			tableLayoutPanel1.SuspendLayout();
			tableLayoutPanel1.Controls.Remove( this.radScrollablePanel1 );
			this.radScrollablePanel1.Dispose();
			tableLayoutPanel1.Controls.Remove( this.fontTableControl );
			tableLayoutPanel1.ColumnCount = 1;
			tableLayoutPanel1.Controls.Add( this.fontTableControl, 0, 0 );
			tableLayoutPanel1.ResumeLayout();
		}

		public void RefreshFont()
		{
			this.mController.RefreshFont();
		}

		/// <summary>
		/// Runs the same path as the Train Selected button; the handler does not read its null
		/// sender or args.
		/// </summary>
		public void TrainSelectedCharacters()
		{
			BtnTrainSelectedClick( null, null );
		}

		#region Controller event connections

		void SetupFontTableEventHandlers()
		{
            this.fontTableControl.DeleteClicked += ( sender, arg ) => this.mController.OnDeleteSelected();
            this.fontTableControl.ExportClicked += ( sender, arg ) => this.mController.OnExport();
            this.fontTableControl.ImportClicked += ( sender, arg ) => this.mController.OnImport();
            this.fontTableControl.RenameClicked += ( sender, arg ) => this.mController.OnRenameSelected();
            this.fontTableControl.FontNodeRenameCompleted += ( sender, arg ) => this.OnRenameCompleted(arg);
            
            this.fontTableControl.TreeFocused += ( sender, arg ) => this.mController.OnTreeFocused();
            this.fontTableControl.TreeNodeSelected += ( sender, arg ) => this.mController.OnTreeNodeSelected(arg.Node);

            this.fontTableControl.ListFocused += ( sender, arg ) => this.mController.OnListFocused();
            this.fontTableControl.FontListFocusedItemChanged += ( sender, arg ) => this.mController.OnListNodeFocusItemChanged(arg.Node);
            this.fontTableControl.FontListSelectionChanged += ( sender, arg ) => this.mController.OnListNodesSelected(arg.SelectedNodes);
            this.fontTableControl.FontListDoubleClicked += ( sender, arg ) => this.mController.OnListNodeDoubleClicked();
		}

		/// <summary>
		/// When the node refuses the new name, Cancel is set so the font table control can reject
		/// the edit.
		/// </summary>
		void OnRenameCompleted(FontTableControl.FontNodeRenameCompletedEventArgs args)
		{
			if (!args.Node.Rename(args.NewName))
			{
				args.Cancel = true;
			}
		}

		#endregion

		#region Button click handling

		/// <summary>
		/// The controller is told about the mode first. The camera is then trained with list index
		/// 0, and listeners are notified last.
		/// </summary>
		void BtnTrainAllClick(object sender, EventArgs e)
		{
			mController.OnTrainAllSelected();
			Train(0);  // index 0 is TRAIN_ALL character
			FireToolChanged();
		}

		void BtnTrainNewClick(object sender, EventArgs e)
		{
			mController.OnTrainNewSelected();
			Train(1);  // index 1 is TRAIN_NEW character
			FireToolChanged();
		}

		/// <summary>
		/// The whole control is disabled while training runs. The controller is first switched to
		/// Selected mode, then trained with the current training-string text, and finally returned
		/// to All mode before the control is enabled again.
		/// </summary>
		void BtnTrainSelectedClick(object sender, EventArgs e)
		{
			Enabled = false;

			mController.OnTrainSelectedSelected();
			mController.OnTrain(textTrainString.Text);
			mController.OnTrainAllSelected();

			Enabled = true;
			FireToolChanged();
		}

		#endregion

		/// <summary>
		/// Three cells are looked up by tag, and nothing happens unless all three are valid. The
		/// training string is written only when its cell is an edit-string cell. For example, with
		/// index 1 the TrainMode list box is set to entry 1 and the TrainButton cell is clicked,
		/// and only then is the font refreshed. A communication failure is ignored and an
		/// ArgumentException is logged; in both cases RefreshFont is not reached if the exception
		/// occurs earlier.
		/// </summary>
		void Train(int index)
		{
			SolmetorCellLocation modeLocation = OcrTool.FindTaggedLocation("TrainMode");
			SolmetorCellLocation strLocation = OcrTool.FindTaggedLocation("TrainString");
			SolmetorCellLocation buttonLocation = OcrTool.FindTaggedLocation("TrainButton");
			try
			{
				if (modeLocation.IsValid && strLocation.IsValid && buttonLocation.IsValid)
				{
					if (this.InSight.Results.Cells[strLocation] is SolmetorCellEditString)
					{
						this.InSight.SetString(strLocation, this.textTrainString.Text);
					}
					this.InSight.SetListBoxIndex(modeLocation, index);
					this.InSight.ClickButton(buttonLocation);
					mController.RefreshFont();
				}
			}
			catch (SolmetorCommunicationException)
			{
				// unable to communicate with camera...
                //   Nothing to do so just ignore it.
			}
			catch (ArgumentException ex)
			{
				ExceptionHelper.LogAndDebug(ex);
			}
		}

		/// <summary>
		/// The null-conditional invoke means raising the event with no subscribers does nothing.
		/// </summary>
		void FireToolChanged()
		{
			ToolChanged?.Invoke( this, EventArgs.Empty );
		}

		#region IHaveLayoutConstraints Members

		/// <summary>
		/// Asks the hosting panel to autosize its buttons; other constraint values keep their
		/// defaults.
		/// </summary>
		LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
		{
			return new LayoutConstraints()
			{
				ButtonsShouldAutosize = true
			};
		}
		#endregion

		/// <summary>
		/// On disposal, the controller's InSight and Display references are cleared and the font is
		/// detached from InSight before the base class disposes the child controls. A null OcrFont
		/// is skipped.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && this.components != null )
			{
				this.components.Dispose();
			}
			if ( disposing )
			{
				this.InSight = null;
				this.Display = null;
				if ( this.OcrFont != null )
				{
					this.OcrFont.InSight = null;
					this.OcrFont = null;
				}
			}
			base.Dispose( disposing );
		}
	}
}
