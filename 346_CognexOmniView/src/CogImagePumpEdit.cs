/*
 * A WinForms editor control that shows and edits four settings of a CogImagePump: pump name, image
 * queue size, polling timeout and type mask. When the subject is replaced or reports changes
 * through state flags, the update methods copy subject values into the controls inside an
 * mUpdatingFlag scope. The control handlers write edits back only outside that scope, so a refresh
 * does not echo straight back into the subject. The text boxes are wired to Leave, so their values
 * commit when focus moves away. Each checkbox toggles one bit of TypeMask.
 */
using System;
using System.Windows.Forms;
using Cognex.VisionPro;

namespace Cognex.OmniView
{
    /// <summary>
    /// CogImagePumpEdit is a user interface for editing a CogImagePump.
    /// </summary>
    public class CogImagePumpEdit : CogToolEditControlBaseV2
    {
        /// <summary>
        /// State bits tested against CogChangedEventArgs.StateFlags in SubjectValuesChanged to pick
        /// which control group to refresh.
        /// </summary>
        private const long UpdatePumpNameFlag = 0x4000L;
        private const long UpdateImageQSizeFlag = 0x8000L;
        private const long UpdateTimeOutFlag = 0x10000L;
        private const long UpdateTypeMaskFlag = 0x1000L;

        /// <summary>
        /// Bits of the subject's TypeMask, one per checkbox. AllImageSources spans bits 0 through
        /// 9, so clearing a bit also drops any higher bits: mask 0x1203 with camera 0 unchecked
        /// becomes 0x1203 &amp; 0x3FE = 0x202.
        /// </summary>
        private const uint ImageSource0 = 0x1u;
        private const uint ImageSource1 = 0x2u;
        private const uint ImageSource2 = 0x4u;
        private const uint ImageSource3 = 0x8u;
        private const uint ImageSource4 = 0x10u;
        private const uint UnwrappedImageSource = 0x200u;
        private const uint AllImageSources = 0x3FFu;

        public CogImagePumpEdit()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // Created after InitializeComponent; every handler and update method reads it, so it
            // must exist before any subject is assigned.
            mUpdatingFlag = new CogInUseFlag();
        }

        /// <summary>
        /// Hides the base Subject with a typed view. The cast throws InvalidCastException if the
        /// base holds a subject of another type; a null subject stays null.
        /// </summary>
        public new CogImagePump Subject
        {
            get { return (CogImagePump)GetSubject(); }
            set { SetSubject(value); }
        }

        /// <summary>
        /// Refreshes all four groups from the new subject before the base class handles the change.
        /// </summary>
        protected override void OnSubjectChanged(EventArgs e)
        {
            updatePumpName();
            updateImageQSize();
            updateTimeout();
            updateTypeMask();
            base.OnSubjectChanged (e);
        }

        /// <summary>
        /// Each flag is tested on its own, so one change event can refresh several groups at once.
        /// </summary>
        protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
        {
            base.SubjectValuesChanged (sender, e);
            if ((e.StateFlags & UpdatePumpNameFlag) != 0)
            {
                updatePumpName();
            }
            if ((e.StateFlags & UpdateImageQSizeFlag) != 0)
            {
                updateImageQSize();
            }
            if ((e.StateFlags & UpdateTimeOutFlag) != 0)
            {
                updateTimeout();
            }
            if ((e.StateFlags & UpdateTypeMaskFlag) != 0)
            {
                updateTypeMask();
            }
        }

        /// <summary>
        /// Reads the whole current mask, sets or clears only the camera 0 bit, then writes it back.
        /// For example, mask 0x3 with this box unchecked gives 0x3 &amp; 0x3FE = 0x2. This is
        /// skipped while updateTypeMask is setting Checked, so a refresh does not rewrite the mask.
        /// </summary>
        private void checkBoxRawImage0_CheckedChanged(object sender, EventArgs e)
        {
            if (Subject != null && !mUpdatingFlag.InUse)
            {
                uint typeMask = Subject.TypeMask;
                if (checkBoxRawImage0.Checked)
                {
                    typeMask |= ImageSource0;
                }
                else
                {
                    typeMask &= AllImageSources & ~ImageSource0;
                }
                Subject.TypeMask = typeMask;
            }
        }

        /// <summary>
        /// Same read, modify and write as camera 0, on bit 0x2.
        /// </summary>
        private void checkBoxRawImage1_CheckedChanged(object sender, EventArgs e)
        {
            if (Subject != null && !mUpdatingFlag.InUse)
            {
                uint typeMask = Subject.TypeMask;
                if (checkBoxRawImage1.Checked)
                {
                    typeMask |= ImageSource1;
                }
                else
                {
                    typeMask &= AllImageSources & ~ImageSource1;
                }
                Subject.TypeMask = typeMask;
            }
        }

        /// <summary>
        /// Same pattern, on bit 0x4.
        /// </summary>
        private void checkBoxRawImage2_CheckedChanged(object sender, EventArgs e)
        {
            if (Subject != null && !mUpdatingFlag.InUse)
            {
                uint typeMask = Subject.TypeMask;
                if (checkBoxRawImage2.Checked)
                {
                    typeMask |= ImageSource2;
                }
                else
                {
                    typeMask &= AllImageSources & ~ImageSource2;
                }
                Subject.TypeMask = typeMask;
            }
        }

        /// <summary>
        /// Same pattern, on bit 0x8.
        /// </summary>
        private void checkBoxRawImage3_CheckedChanged(object sender, EventArgs e)
        {
            if (Subject != null && !mUpdatingFlag.InUse)
            {
                uint typeMask = Subject.TypeMask;
                if (checkBoxRawImage3.Checked)
                {
                    typeMask |= ImageSource3;
                }
                else
                {
                    typeMask &= AllImageSources & ~ImageSource3;
                }
                Subject.TypeMask = typeMask;
            }
        }

        /// <summary>
        /// Same pattern, on bit 0x10.
        /// </summary>
        private void checkBoxRawImage4_CheckedChanged(object sender, EventArgs e)
        {
            if (Subject != null && !mUpdatingFlag.InUse)
            {
                uint typeMask = Subject.TypeMask;
                if (checkBoxRawImage4.Checked)
                {
                    typeMask |= ImageSource4;
                }
                else
                {
                    typeMask &= AllImageSources & ~ImageSource4;
                }
                Subject.TypeMask = typeMask;
            }
        }

        /// <summary>
        /// Same pattern, on bit 0x200, which is not next to the camera bits.
        /// </summary>
        private void checkBoxUnwrapImage_CheckedChanged(object sender, EventArgs e)
        {
            if (Subject != null && !mUpdatingFlag.InUse)
            {
                uint typeMask = Subject.TypeMask;
                if (checkBoxUnwrapImage.Checked)
                {
                    typeMask |= UnwrappedImageSource;
                }
                else
                {
                    typeMask &= AllImageSources & ~UnwrappedImageSource;
                }
                Subject.TypeMask = typeMask;
            }
        }

        /// <summary>
        /// Runs when the box loses focus. It accepts 0 through 16 inclusive. Empty, unparsable or
        /// out-of-range text leaves the subject unchanged, and the box keeps showing the rejected
        /// text until the next refresh.
        /// </summary>
        private void textTimeout_TextChanged(object sender, EventArgs e)
        {
            if (Subject != null && !mUpdatingFlag.InUse)
            {
                string s = textTimeout.Text;
                if (s != null && s.Length > 0)
                {
                    double timeout;
                    // double.TryParse uses the current culture, so the decimal separator must
                    // match what updateTimeout writes with ToString.
                    if (double.TryParse(s, out timeout) && timeout >= 0.0 && timeout <= 16.0)
                    {
                        Subject.TimeOut = timeout;
                    }
                }
            }
        }

        /// <summary>
        /// Runs on Leave. int.TryParse rejects text such as "2.5", and the range check runs before
        /// the uint cast, so the cast never sees a negative value.
        /// </summary>
        private void textImageQSize_TextChanged(object sender, EventArgs e)
        {
            if (Subject != null && !mUpdatingFlag.InUse)
            {
                string s = textImageQSize.Text;
                if (s != null && s.Length > 0)
                {
                    int imageQSize;
                    // the valid range for ImageQSize is 1...8.
                    if (int.TryParse(s, out imageQSize) && imageQSize >= 1 && imageQSize <= 8)
                    {
                        Subject.ImageQSize = (uint)imageQSize;
                    }
                }
            }
        }

        /// <summary>
        /// No validation here: any text, including an empty string, is passed to PumpName as typed.
        /// </summary>
        private void textPumpName_TextChanged(object sender, EventArgs e)
        {
            if (Subject != null && !mUpdatingFlag.InUse)
            {
                Subject.PumpName = textPumpName.Text;
            }
        }

        /// <summary>
        /// StartUsing marks the flag in use until the using block disposes it. Handlers fired by
        /// the assignment below therefore see InUse and do not write back.
        /// </summary>
        private void updatePumpName()
        {
            using (mUpdatingFlag.StartUsing())
            {
                if (Subject != null)
                {
                    textPumpName.Text = Subject.PumpName;
                }
            }
        }

        private void updateImageQSize()
        {
            using (mUpdatingFlag.StartUsing())
            {
                if (Subject != null)
                {
                    // Replaces whatever the user typed, including rejected text left in the box by
                    // textImageQSize_TextChanged.
                    textImageQSize.Text = Subject.ImageQSize.ToString();
                }
            }
        }

        private void updateTimeout()
        {
            using (mUpdatingFlag.StartUsing())
            {
                if (Subject != null)
                {
                    // Formatted with the current culture, matching the parse in
                    // textTimeout_TextChanged.
                    textTimeout.Text = Subject.TimeOut.ToString();
                }
            }
        }

        private void updateTypeMask()
        {
            using (mUpdatingFlag.StartUsing())
            {
                if (Subject != null)
                {
                    // Sets each box from one bit. Mask bits outside these six are not shown and
                    // are left untouched here.
                    uint typeMask = Subject.TypeMask;
                    checkBoxRawImage0.Checked = ((typeMask & ImageSource0) != 0);
                    checkBoxRawImage1.Checked = ((typeMask & ImageSource1) != 0);
                    checkBoxRawImage2.Checked = ((typeMask & ImageSource2) != 0);
                    checkBoxRawImage3.Checked = ((typeMask & ImageSource3) != 0);
                    checkBoxRawImage4.Checked = ((typeMask & ImageSource4) != 0);
                    checkBoxUnwrapImage.Checked = ((typeMask & UnwrappedImageSource) != 0);
                }
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogImagePumpEdit));
            this.label1 = new System.Windows.Forms.Label();
            this.textPumpName = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxUnwrapImage = new System.Windows.Forms.CheckBox();
            this.checkBoxRawImage4 = new System.Windows.Forms.CheckBox();
            this.checkBoxRawImage3 = new System.Windows.Forms.CheckBox();
            this.checkBoxRawImage2 = new System.Windows.Forms.CheckBox();
            this.checkBoxRawImage1 = new System.Windows.Forms.CheckBox();
            this.checkBoxRawImage0 = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textTimeout = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textImageQSize = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tpgSettings.SuspendLayout();
            this.groupBox1.SuspendLayout();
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
            this.mCogRecordsDisplay.Size = new System.Drawing.Size(259, 307);
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.tabControl.Size = new System.Drawing.Size(489, 296);
            // 
            // tpgSettings
            // 
            this.tpgSettings.Controls.Add(this.textImageQSize);
            this.tpgSettings.Controls.Add(this.label3);
            this.tpgSettings.Controls.Add(this.textTimeout);
            this.tpgSettings.Controls.Add(this.label2);
            this.tpgSettings.Controls.Add(this.groupBox1);
            this.tpgSettings.Controls.Add(this.textPumpName);
            this.tpgSettings.Controls.Add(this.label1);
            this.tpgSettings.Size = new System.Drawing.Size(481, 270);
            // 
            // lblControlState
            // 
            this.lblControlState.Location = new System.Drawing.Point(8, 487);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(22, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Pump Name:";
            // 
            // textPumpName
            // 
            this.textPumpName.Location = new System.Drawing.Point(96, 14);
            this.textPumpName.Name = "textPumpName";
            this.textPumpName.Size = new System.Drawing.Size(369, 20);
            this.textPumpName.TabIndex = 1;
            this.textPumpName.Text = "OmniView";
            this.textPumpName.Leave += new System.EventHandler(this.textPumpName_TextChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBoxUnwrapImage);
            this.groupBox1.Controls.Add(this.checkBoxRawImage4);
            this.groupBox1.Controls.Add(this.checkBoxRawImage3);
            this.groupBox1.Controls.Add(this.checkBoxRawImage2);
            this.groupBox1.Controls.Add(this.checkBoxRawImage1);
            this.groupBox1.Controls.Add(this.checkBoxRawImage0);
            this.groupBox1.Location = new System.Drawing.Point(25, 69);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(270, 160);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Images to Pump";
            // 
            // checkBoxUnwrapImage
            // 
            this.checkBoxUnwrapImage.AutoSize = true;
            this.checkBoxUnwrapImage.Location = new System.Drawing.Point(16, 134);
            this.checkBoxUnwrapImage.Name = "checkBoxUnwrapImage";
            this.checkBoxUnwrapImage.Size = new System.Drawing.Size(95, 17);
            this.checkBoxUnwrapImage.TabIndex = 5;
            this.checkBoxUnwrapImage.Text = "Unwrap Image";
            this.checkBoxUnwrapImage.UseVisualStyleBackColor = true;
            this.checkBoxUnwrapImage.CheckedChanged += new System.EventHandler(this.checkBoxUnwrapImage_CheckedChanged);
            // 
            // checkBoxRawImage4
            // 
            this.checkBoxRawImage4.AutoSize = true;
            this.checkBoxRawImage4.Location = new System.Drawing.Point(16, 111);
            this.checkBoxRawImage4.Name = "checkBoxRawImage4";
            this.checkBoxRawImage4.Size = new System.Drawing.Size(103, 17);
            this.checkBoxRawImage4.TabIndex = 4;
            this.checkBoxRawImage4.Text = "Camera 4 Image";
            this.checkBoxRawImage4.UseVisualStyleBackColor = true;
            this.checkBoxRawImage4.CheckedChanged += new System.EventHandler(this.checkBoxRawImage4_CheckedChanged);
            // 
            // checkBoxRawImage3
            // 
            this.checkBoxRawImage3.AutoSize = true;
            this.checkBoxRawImage3.Location = new System.Drawing.Point(16, 88);
            this.checkBoxRawImage3.Name = "checkBoxRawImage3";
            this.checkBoxRawImage3.Size = new System.Drawing.Size(103, 17);
            this.checkBoxRawImage3.TabIndex = 3;
            this.checkBoxRawImage3.Text = "Camera 3 Image";
            this.checkBoxRawImage3.UseVisualStyleBackColor = true;
            this.checkBoxRawImage3.CheckedChanged += new System.EventHandler(this.checkBoxRawImage3_CheckedChanged);
            // 
            // checkBoxRawImage2
            // 
            this.checkBoxRawImage2.AutoSize = true;
            this.checkBoxRawImage2.Location = new System.Drawing.Point(16, 65);
            this.checkBoxRawImage2.Name = "checkBoxRawImage2";
            this.checkBoxRawImage2.Size = new System.Drawing.Size(103, 17);
            this.checkBoxRawImage2.TabIndex = 2;
            this.checkBoxRawImage2.Text = "Camera 2 Image";
            this.checkBoxRawImage2.UseVisualStyleBackColor = true;
            this.checkBoxRawImage2.CheckedChanged += new System.EventHandler(this.checkBoxRawImage2_CheckedChanged);
            // 
            // checkBoxRawImage1
            // 
            this.checkBoxRawImage1.AutoSize = true;
            this.checkBoxRawImage1.Location = new System.Drawing.Point(16, 42);
            this.checkBoxRawImage1.Name = "checkBoxRawImage1";
            this.checkBoxRawImage1.Size = new System.Drawing.Size(103, 17);
            this.checkBoxRawImage1.TabIndex = 1;
            this.checkBoxRawImage1.Text = "Camera 1 Image";
            this.checkBoxRawImage1.UseVisualStyleBackColor = true;
            this.checkBoxRawImage1.CheckedChanged += new System.EventHandler(this.checkBoxRawImage1_CheckedChanged);
            // 
            // checkBoxRawImage0
            // 
            this.checkBoxRawImage0.AutoSize = true;
            this.checkBoxRawImage0.Location = new System.Drawing.Point(16, 19);
            this.checkBoxRawImage0.Name = "checkBoxRawImage0";
            this.checkBoxRawImage0.Size = new System.Drawing.Size(103, 17);
            this.checkBoxRawImage0.TabIndex = 0;
            this.checkBoxRawImage0.Text = "Camera 0 Image";
            this.checkBoxRawImage0.UseVisualStyleBackColor = true;
            this.checkBoxRawImage0.CheckedChanged += new System.EventHandler(this.checkBoxRawImage0_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(22, 246);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(131, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Polling Timeout (seconds):";
            // 
            // textTimeout
            // 
            this.textTimeout.Location = new System.Drawing.Point(159, 243);
            this.textTimeout.Name = "textTimeout";
            this.textTimeout.Size = new System.Drawing.Size(133, 20);
            this.textTimeout.TabIndex = 4;
            this.textTimeout.Text = "1";
            this.textTimeout.Leave += new System.EventHandler(this.textTimeout_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(22, 46);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(73, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Image Q Size:";
            // 
            // textImageQSize
            // 
            this.textImageQSize.Location = new System.Drawing.Point(96, 43);
            this.textImageQSize.Name = "textImageQSize";
            this.textImageQSize.Size = new System.Drawing.Size(199, 20);
            this.textImageQSize.TabIndex = 6;
            this.textImageQSize.Text = "2";
            this.textImageQSize.Leave += new System.EventHandler(this.textImageQSize_TextChanged);
            // 
            // CogImagePumpEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CogImagePumpEdit";
            this.Size = new System.Drawing.Size(748, 352);
            ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tpgSettings.ResumeLayout(false);
            this.tpgSettings.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only the designer container is released here, and only when disposing is true. On
            // the finalizer path, base.Dispose alone runs.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Reentrancy guard shared by the update methods, which hold it, and the control handlers,
        /// which check it.
        /// </summary>
        private CogInUseFlag mUpdatingFlag;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkBoxUnwrapImage;
        private System.Windows.Forms.CheckBox checkBoxRawImage4;
        private System.Windows.Forms.CheckBox checkBoxRawImage3;
        private System.Windows.Forms.CheckBox checkBoxRawImage2;
        private System.Windows.Forms.CheckBox checkBoxRawImage1;
        private System.Windows.Forms.CheckBox checkBoxRawImage0;
        private System.Windows.Forms.TextBox textPumpName;
        private System.Windows.Forms.TextBox textTimeout;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textImageQSize;
    }
}
