/*
 * A settings editor control for a CogDataPump. It shows the pump's name, queue size, timeout,
 * server and text modes, tag and data value, and writes user edits back to the subject. Assigning
 * a subject refreshes every control. Later change notifications refresh only the controls whose
 * state-flag bit is set. The update methods hold mUpdatingFlag while they fill controls, so
 * handlers that test it don't echo those values back to the subject.
 */
using System;
using System.Windows.Forms;
using Cognex.VisionPro;

namespace Cognex.OmniView 
{

	public class CogDataPumpEdit : CogToolEditControlBaseV2
	{
		/// <summary>
		/// Held by the update methods while they write controls from the subject; handlers that
		/// test InUse skip their writes during that window.
		/// </summary>
		private CogInUseFlag mUpdatingFlag;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox textPumpName;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textDataQSize;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textTimeout;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox checkBoxServerMode;
		private System.Windows.Forms.TextBox textBoxData;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.CheckBox checkBoxTextMode;
		private System.Windows.Forms.TextBox textBoxTag;
		private System.Windows.Forms.Label label5;

		public CogDataPumpEdit()
		{
			InitializeComponent();
			mUpdatingFlag = new CogInUseFlag();
		}

		// Access to the typed subject
		public CogDataPump Subject
		{
			get
			{
				return (CogDataPump)GetSubject();
			}
			set
			{
				SetSubject((object)value);
			}
		}

		/// <summary>
		/// Refreshes all controls for the new subject before the base class handles the event; with
		/// a null subject each update method leaves its controls as they are.
		/// </summary>
		protected override void OnSubjectChanged(System.EventArgs e)
		{
			updatePumpName();
			updateDataQSize();
			updateTimeout();
			updateServerMode();
            updateTextMode();
            updateTag();

            updateData();
            base.OnSubjectChanged(e);
		}

		// Gets called when the subject value has changed 
		protected override void SubjectValuesChanged(object sender, Cognex.VisionPro.CogChangedEventArgs e)
		{
			base.SubjectValuesChanged(sender, e);

			// Each set bit in StateFlags refreshes one control group; bits 32 and 64 both refresh
			// the data box, so a notification carrying both updates it twice.
			if ((e.StateFlags & 512L) != 0)
				updatePumpName();
			if ((e.StateFlags & 4096L) != 0)
				updateDataQSize();
			if ((e.StateFlags & 8192L) != 0)
				updateTimeout();
			if ((e.StateFlags & 1024L) != 0)
				updateServerMode();
			if ((e.StateFlags & 2048L) != 0)
				updateTextMode();

			if ((e.StateFlags & 32L) != 0)
				updateData();
			if ((e.StateFlags & 64L) != 0)
				updateData();
			if ((e.StateFlags & 128L) != 0)
				updateTag();
		}

		/// <summary>
		/// Wired to the Leave event in InitializeComponent, so the name is copied when focus leaves
		/// the box, not on each keystroke.
		/// </summary>
		private void textPumpName_TextChanged(object sender, System.EventArgs e)
		{
			if (Subject != null && !mUpdatingFlag.InUse)
				Subject.PumpName = textPumpName.Text;
		}

		/// <summary>
		/// Also wired to Leave. Only whole numbers 1 through 8 are stored: "4" sets DataQSize to 4,
		/// while "0", "9", "abc" or an empty box are ignored and the box keeps its text.
		/// </summary>
		private void textDataQSize_TextChanged(object sender, System.EventArgs e)
		{
			if (Subject == null || mUpdatingFlag.InUse)
				return ;
			string val = textDataQSize.Text;
			if (val == null || val.Length <= 0)
				return ;
			int int_val;
			if (!int.TryParse(val, out int_val))
				return ;
			if (int_val < 1 || int_val > 8)
				return ;
			Subject.DataQSize = (uint)int_val;
		}

		private void textTimeout_Leave(object sender, System.EventArgs e)
		{
			if (Subject == null)
				return ;
			string val = textTimeout.Text;
			if (val == null || val.Length <= 0)
				return ;
			double double_val;
			if (!double.TryParse(val, out double_val))
				return ;
			// Accepts 0 through 8 inclusive in the current culture's number format, so "2.5" sets
			// TimeOut to 2.5 and "9" is dropped.
			if (double_val < 0.0 || double_val > 8.0)
				return ;
			Subject.TimeOut = double_val;
		}

		private void textBoxData_Leave(object sender, System.EventArgs e)
		{
			// Data is written only in server mode; updateServerMode disables this box otherwise.
			if (Subject == null || !(Subject.ServerMode))
				return ;
			string val = textBoxData.Text;
			if (val == null)
				return ;
			// In text mode the raw text, even an empty string, becomes TextResult.
			if (Subject.TextMode) {
				Subject.TextResult = val;
				return;
			}
			// Starts from the current Result, so text other than the four exact, case-sensitive
			// names (for example "accept") writes the existing result back unchanged.
			CogToolResultConstants result = Subject.Result;
			switch (val) {
				case "Accept" : 
					result = CogToolResultConstants.Accept;
					break;
				case "Error" : 
					result = CogToolResultConstants.Error;
					break;
				case "Reject" : 
					result = CogToolResultConstants.Reject;
					break;
				case "Warning" : 
					result = CogToolResultConstants.Warning;
					break;
			}
			Subject.Result = result;
		}

		private void checkBoxServerMode_CheckedChanged(object sender, System.EventArgs e)
		{
			if (Subject != null && !mUpdatingFlag.InUse)
				Subject.ServerMode = checkBoxServerMode.Checked;
		}

		private void checkBoxTextMode_CheckedChanged(object sender, System.EventArgs e)
		{
			if (Subject != null && !mUpdatingFlag.InUse)
				Subject.TextMode = checkBoxTextMode.Checked;
		}

		private void textBoxTag_Leave(object sender, System.EventArgs e)
		{
			if (Subject == null)
				return ;
			string val = textBoxTag.Text;
			if (val == null || val.Length <= 0)
				return ;
			uint int_val;
			// uint parsing rejects negatives and overflow, so "-1" leaves Tag unchanged.
			if (!uint.TryParse(val, out int_val))
				return ;
			Subject.Tag = int_val;
		}

		private void updatePumpName()
		{
			// The flag stays in use for the whole block, so handlers gated on it ignore the
			// resulting text change.
			using (mUpdatingFlag.StartUsing()) {
				if (Subject != null)
				{
					textPumpName.Text = Subject.PumpName;
				}
			}
		}

		private void updateDataQSize()
		{
			using (mUpdatingFlag.StartUsing()) {
				if (Subject != null)
				{
					textDataQSize.Text = Subject.DataQSize.ToString();
				}
			}
		}

		private void updateTag()
		{
			using (mUpdatingFlag.StartUsing()) {
				if (Subject != null)
				{
					textBoxTag.Text = Subject.Tag.ToString();
				}
			}
		}

		private void updateTimeout()
		{
			using (mUpdatingFlag.StartUsing()) {
				if (Subject != null)
				{
					textTimeout.Text = Subject.TimeOut.ToString();
				}
			}
		}

		private void updateServerMode()
		{
			using (mUpdatingFlag.StartUsing()) {
				if (Subject != null)
				{
					bool serverMode = Subject.ServerMode;
					checkBoxServerMode.Checked = serverMode;
                    // Data and tag boxes are editable only in server mode.
                    textBoxData.Enabled = serverMode;
                    textBoxTag.Enabled = serverMode;
				}
			}
		}

		private void updateTextMode()
		{
			using (mUpdatingFlag.StartUsing()) {
				if (Subject != null)
				{
					checkBoxTextMode.Checked = Subject.TextMode;
				}
			}
		}

		private void updateData()
		{
			using (mUpdatingFlag.StartUsing()) {
				if (Subject != null)
				{
					// Reads TextMode from the subject, not from the check box, to choose between
					// the free text result and a named Result.
					bool textMode = Subject.TextMode;
					string textMessage = null;
					if (textMode) {
						textMessage = Subject.TextResult;
					} else {
						CogToolResultConstants result;
						result = Subject.Result;
						switch (result) {
							case CogToolResultConstants.Error:
								textMessage = "Error";
								break;
							case CogToolResultConstants.Accept:
								textMessage = "Accept";
								break;
							case CogToolResultConstants.Warning:
								textMessage = "Warning";
								break;
							case CogToolResultConstants.Reject:
								textMessage = "Reject";
								break;
							default:
								// A result outside the four handled values shows as "Undefined";
								// committing that text matches no case in textBoxData_Leave and
								// leaves Result unchanged.
								textMessage = "Undefined";
								break;
						}
					}
					// A null TextResult is shown as an empty box.
					if (textMessage == null) {
                        textBoxData.Text = "";
					} else {
                        textBoxData.Text = textMessage;
					}
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed disposal releases the designer container; the base class is disposed in
			// both paths.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogDataPumpEdit));
			this.textPumpName = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.textDataQSize = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textTimeout = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.checkBoxServerMode = new System.Windows.Forms.CheckBox();
			this.checkBoxTextMode = new System.Windows.Forms.CheckBox();
			this.textBoxData = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.textBoxTag = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).BeginInit();
			this.tabControl.SuspendLayout();
			this.tpgSettings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// sbrStatus
			// 
			this.sbrStatus.Location = new System.Drawing.Point(0, 335);
			// 
			// tbrButtons
			// 
			this.tbrButtons.Size = new System.Drawing.Size(748, 28);
			// 
			// imlButtons
			// 
			this.imlButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlButtons.ImageStream")));
			this.imlButtons.Images.SetKeyName(0, "");
			this.imlButtons.Images.SetKeyName(1, "");
			this.imlButtons.Images.SetKeyName(2, "");
			this.imlButtons.Images.SetKeyName(3, "");
			this.imlButtons.Images.SetKeyName(4, "");
			this.imlButtons.Images.SetKeyName(5, "");
			this.imlButtons.Images.SetKeyName(6, "");
			this.imlButtons.Images.SetKeyName(7, "");
			this.imlButtons.Images.SetKeyName(8, "");
			this.imlButtons.Images.SetKeyName(9, "");
			this.imlButtons.Images.SetKeyName(10, "");
			// 
			// tbbSave
			// 
			this.tbbSave.Enabled = true;
			// 
			// tbbSaveAs
			// 
			this.tbbSaveAs.Enabled = true;
			// 
			// sbpProcessingTime
			// 
			this.sbpProcessingTime.Text = "";
			// 
			// sbpTotalTime
			// 
			this.sbpTotalTime.Text = "";
			// 
			// mCogRecordsDisplay
			// 
			((System.Windows.Forms.Control)(this.mCogRecordsDisplay)).Size = new System.Drawing.Size(259, 307);
			// 
			// tabControl
			// 
			this.tabControl.Size = new System.Drawing.Size(489, 309);
			// 
			// tpgSettings
			// 
			this.tpgSettings.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.textBoxTag,
																					  this.label5,
																					  this.textBoxData,
																					  this.label4,
																					  this.checkBoxTextMode,
																					  this.checkBoxServerMode,
																					  this.textTimeout,
																					  this.label2,
																					  this.textDataQSize,
																					  this.label3,
																					  this.textPumpName,
																					  this.label1});
			this.tpgSettings.Size = new System.Drawing.Size(481, 283);
			// 
			// lblControlState
			// 
			this.lblControlState.Location = new System.Drawing.Point(8, 308);
			// 
			// textPumpName
			// 
			this.textPumpName.Location = new System.Drawing.Point(121, 17);
			this.textPumpName.Name = "textPumpName";
			this.textPumpName.Size = new System.Drawing.Size(170, 20);
			this.textPumpName.TabIndex = 3;
			this.textPumpName.Text = "OmniViewData";
			this.textPumpName.Leave += new System.EventHandler(this.textPumpName_TextChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(18, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(68, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = "Pump Name:";
			// 
			// textDataQSize
			// 
			this.textDataQSize.Location = new System.Drawing.Point(121, 46);
			this.textDataQSize.Name = "textDataQSize";
			this.textDataQSize.Size = new System.Drawing.Size(170, 20);
			this.textDataQSize.TabIndex = 8;
			this.textDataQSize.Text = "2";
			this.textDataQSize.Leave += new System.EventHandler(this.textDataQSize_TextChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(18, 49);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(67, 13);
			this.label3.TabIndex = 7;
			this.label3.Text = "Data Q Size:";
			// 
			// textTimeout
			// 
			this.textTimeout.Location = new System.Drawing.Point(121, 75);
			this.textTimeout.Name = "textTimeout";
			this.textTimeout.Size = new System.Drawing.Size(170, 20);
			this.textTimeout.TabIndex = 10;
			this.textTimeout.Text = "1";
			this.textTimeout.Leave += new System.EventHandler(this.textTimeout_Leave);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(18, 78);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(97, 13);
			this.label2.TabIndex = 9;
			this.label2.Text = "Timeout (seconds):";
			// 
			// checkBoxServerMode
			// 
			this.checkBoxServerMode.AutoSize = true;
			this.checkBoxServerMode.Location = new System.Drawing.Point(121, 110);
			this.checkBoxServerMode.Name = "checkBoxServerMode";
			this.checkBoxServerMode.Size = new System.Drawing.Size(87, 17);
			this.checkBoxServerMode.TabIndex = 11;
			this.checkBoxServerMode.Text = "Server Mode";
			this.checkBoxServerMode.UseVisualStyleBackColor = true;
			this.checkBoxServerMode.CheckedChanged += new System.EventHandler(this.checkBoxServerMode_CheckedChanged);
			// 
			// checkBoxTextMode
			// 
			this.checkBoxTextMode.AutoSize = true;
			this.checkBoxTextMode.Location = new System.Drawing.Point(121, 134);
			this.checkBoxTextMode.Name = "checkBoxTextMode";
			this.checkBoxTextMode.Size = new System.Drawing.Size(77, 17);
			this.checkBoxTextMode.TabIndex = 12;
			this.checkBoxTextMode.Text = "Text Mode";
			this.checkBoxTextMode.UseVisualStyleBackColor = true;
			this.checkBoxTextMode.CheckedChanged += new System.EventHandler(this.checkBoxTextMode_CheckedChanged);
			// 
			// textBoxData
			// 
			this.textBoxData.Location = new System.Drawing.Point(121, 189);
			this.textBoxData.Name = "textBoxData";
			this.textBoxData.Size = new System.Drawing.Size(170, 20);
			this.textBoxData.TabIndex = 14;
			this.textBoxData.Text = "1";
			this.textBoxData.Leave += new System.EventHandler(this.textBoxData_Leave);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(18, 192);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(33, 13);
			this.label4.TabIndex = 13;
			this.label4.Text = "Data:";
			// 
			// textBoxTag
			// 
			this.textBoxTag.Location = new System.Drawing.Point(121, 162);
			this.textBoxTag.Name = "textBoxTag";
			this.textBoxTag.Size = new System.Drawing.Size(170, 20);
			this.textBoxTag.TabIndex = 16;
			this.textBoxTag.Text = "1";
			this.textBoxTag.Leave += new System.EventHandler(this.textBoxTag_Leave);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(18, 165);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(26, 13);
			this.label5.TabIndex = 15;
			this.label5.Text = "Tag";
			// 
			// CogDataPumpEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "CogDataPumpEdit";
			this.Size = new System.Drawing.Size(748, 352);
			((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).EndInit();
			this.tabControl.ResumeLayout(false);
			this.tpgSettings.ResumeLayout(false);
			this.tpgSettings.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
