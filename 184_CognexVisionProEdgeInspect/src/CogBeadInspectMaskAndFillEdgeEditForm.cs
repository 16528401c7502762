/*
 * Hosts a mask-and-fill edge editor in a dialog with Clear All, Cancel and Confirm Selection
 * buttons, and reports the outcome through DialogResult and ModifiedRunParameters. The editor is
 * built from the train result and run parameters passed in, and Subject forwards the image to it.
 * Confirm copies the editor's modified parameters. Clear All does the same after a confirmation
 * and then empties their mask and fill lists, and both of these close the dialog with OK. Cancel
 * and any other close end with DialogResult.Cancel and a null ModifiedRunParameters.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Cognex.VisionPro;
using Cognex.VisionPro.EdgeInspect.Controls.Resources;
using Cognex.VisionPro.Implementation.Internal;
using System.ComponentModel;



namespace Cognex.VisionPro.EdgeInspect
{
	public class CogBeadInspectMaskAndFillEdgeEditForm : Form
	{
		public CogBeadInspectMaskAndFillEdgeEditForm(CogBeadInspectTrainResult trainResultForCalipers, CogBeadInspectRunParams runParamsToInitFrom, bool showToolTips)
		{
			InitializeComponent();
			guiEditor = new CogBeadInspectMaskAndFillEdgeGUIEditV2(trainResultForCalipers, runParamsToInitFrom, showToolTips);
			guiEditor.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.Controls.Add(guiEditor);
			// This replaces the designer's 1040 by 100 minimum with the editor's own minimum size.
			this.MinimumSize = ((Control)(object)guiEditor).MinimumSize;
			mModifiedRunParameters = null;
			// The buttons are brought to the front of the z-order, so the editor, added after
			// them, is drawn beneath them wherever they overlap.
			mDeleteAllButton.BringToFront();
			mOkButton.BringToFront();
			mCancelButton.BringToFront();
			mToolTips.Active = showToolTips;
			LocalizeStrings();
		}
		
		private void mDeleteAllButton_Click(object sender, EventArgs e)
		{
			DialogResult result = MessageBox.Show(LocalizeString("RkDeleteAllConfirmationText"), LocalizeString("RkDeleteAllConfirmationTitle"), MessageBoxButtons.OKCancel);
			// Only the OK choice proceeds. The lists are emptied on the editor's parameters object
			// after it is stored, so the caller receives the cleared parameters.
			if (result != DialogResult.Cancel)
			{
				mModifiedRunParameters = guiEditor.ModifiedRunParameters;
				mModifiedRunParameters.DestroyMaskAndFillLists();
				DialogResult = DialogResult.OK;
			}
		}

		private void mCancelButton_Click(object sender, EventArgs e)
		{
			mModifiedRunParameters = null;
			// Ignore, not Cancel, tells the FormClosing handler that this close came from the
			// button. The handler then skips the discard prompt and turns the result into Cancel.
			DialogResult = DialogResult.Ignore;
		}

		private void mOkButton_Click(object sender, EventArgs e)
		{
			mModifiedRunParameters = guiEditor.ModifiedRunParameters;
			DialogResult = DialogResult.OK;
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CogBeadInspectRunParams ModifiedRunParameters
		{
			get
			{
				return mModifiedRunParameters;
			}
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ICogImage Subject
		{
			get
			{
				return guiEditor.Subject;
			}
			set
			{
				guiEditor.Subject = value;
			}
		}
		
		private void CogBeadInspectMaskAndFillEdgeEditForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Cancel here means the form is closing without any button being used, for example
			// from the title bar. Answering Cancel to the prompt keeps the form open.
			if (base.DialogResult == DialogResult.Cancel)
			{
				DialogResult result = MessageBox.Show(LocalizeString("RkMaskEditCloseText"), LocalizeString("RkMaskEditCloseTitle"), MessageBoxButtons.OKCancel);
				if (result == DialogResult.Cancel)
				{
					e.Cancel = true;
				}
			}
			else if (base.DialogResult == DialogResult.Ignore)
			{
				DialogResult = DialogResult.Cancel;
			}
		}
		
		private void LocalizeStrings()
		{
			Text = LocalizeString("RkMaskEditFormTitle");
			mDeleteAllButton.Text = LocalizeString("RkDeleteAllButton");
			mCancelButton.Text = LocalizeString("RkCancelButton");
			mOkButton.Text = LocalizeString("RkConfirmSelectionButton");
			ToolTipSet(mDeleteAllButton, "RkDeleteAllButtonToolTip");
			ToolTipSet(mCancelButton, "RkMaskCancelButtonToolTip");
			ToolTipSet(mOkButton, "RkConfirmSelectionButtonToolTip");
		}
		
		private static string LocalizeString(string key)
		{
			return CogLocalizer.GetString(typeof(Cognex.VisionPro.EdgeInspect.Controls.Resources.CogResourceKeys), key);
		}
		
		private void ToolTipSet(Control target, string key)
		{
			// The localized tooltip text is passed through CogHandy.WrapText with a width of 100
			// before it is used.
			mToolTips.SetToolTip(target, CogHandy.WrapText(CogLocalizer.GetString(typeof(Cognex.VisionPro.EdgeInspect.Controls.Resources.CogResourceKeys), key), 100));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(CogBeadInspectMaskAndFillEdgeEditForm));
			mDeleteAllButton = new Button();
			mCancelButton = new Button();
			mOkButton = new Button();
			mToolTips = new ToolTip(components);
			SuspendLayout();
			mDeleteAllButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			mDeleteAllButton.Location = new Point(877, 541);
			mDeleteAllButton.Name = "mDeleteAllButton";
			mDeleteAllButton.Size = new Size(135, 50);
			mDeleteAllButton.TabIndex = 15;
			mDeleteAllButton.Text = "~Clear All";
			mDeleteAllButton.UseVisualStyleBackColor = true;
			mDeleteAllButton.Click += mDeleteAllButton_Click;
			mCancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			mCancelButton.Location = new Point(877, 601);
			mCancelButton.Name = "mCancelButton";
			mCancelButton.Size = new Size(135, 50);
			mCancelButton.TabIndex = 16;
			mCancelButton.Text = "~Cancel";
			mCancelButton.UseVisualStyleBackColor = true;
			mCancelButton.Click += mCancelButton_Click;
			mOkButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			mOkButton.Location = new Point(877, 661);
			mOkButton.Name = "mOkButton";
			mOkButton.Size = new Size(135, 50);
			mOkButton.TabIndex = 17;
			mOkButton.Text = "~Confirm Selection";
			mOkButton.UseVisualStyleBackColor = true;
			mOkButton.Click += mOkButton_Click;
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(1024, 729);
			Controls.Add(mOkButton);
			Controls.Add(mCancelButton);
			Controls.Add(mDeleteAllButton);
			Icon = ((Icon)(componentResourceManager.GetObject("$this.Icon")));
			MinimumSize = new Size(1040, 100);
			Name = "CogBeadInspectMaskAndFillEdgeEditForm";
			Text = "~Mask And Fill Edge Editor";
			ResumeLayout(false);
		}

		private CogBeadInspectMaskAndFillEdgeGUIEditV2 guiEditor;
		private CogBeadInspectRunParams mModifiedRunParameters;
		private IContainer components;
		private Button mDeleteAllButton;
		private Button mCancelButton;
		private Button mOkButton;
		private ToolTip mToolTips;
	}
}
