namespace Cognex.VisionPro.PMAlign.Implementation.Internal
{
    partial class FFlip
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbRotate270 = new System.Windows.Forms.RadioButton();
            this.rbRotate180 = new System.Windows.Forms.RadioButton();
            this.rbRotate90 = new System.Windows.Forms.RadioButton();
            this.rbFlipVertical = new System.Windows.Forms.RadioButton();
            this.rbFlipHorizontal = new System.Windows.Forms.RadioButton();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.toolTipFlipHorizontal = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipFlipVertical = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipRotate90 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipRotate180 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipRotate270 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipOK = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipCancel = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbRotate270);
            this.groupBox1.Controls.Add(this.rbRotate180);
            this.groupBox1.Controls.Add(this.rbRotate90);
            this.groupBox1.Controls.Add(this.rbFlipVertical);
            this.groupBox1.Controls.Add(this.rbFlipHorizontal);
            this.groupBox1.Location = new System.Drawing.Point(13, 13);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(200, 142);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "~ Flip or Rotate ~ ";
            // 
            // rbRotate270
            // 
            this.rbRotate270.AutoSize = true;
            this.rbRotate270.Location = new System.Drawing.Point(7, 115);
            this.rbRotate270.Name = "rbRotate270";
            this.rbRotate270.Size = new System.Drawing.Size(153, 17);
            this.rbRotate270.TabIndex = 4;
            this.rbRotate270.TabStop = true;
            this.rbRotate270.Text = "~ Rotate by 270 degrees ~";
            this.rbRotate270.UseVisualStyleBackColor = true;
            // 
            // rbRotate180
            // 
            this.rbRotate180.AutoSize = true;
            this.rbRotate180.Location = new System.Drawing.Point(7, 91);
            this.rbRotate180.Name = "rbRotate180";
            this.rbRotate180.Size = new System.Drawing.Size(153, 17);
            this.rbRotate180.TabIndex = 3;
            this.rbRotate180.TabStop = true;
            this.rbRotate180.Text = "~ Rotate by 180 degrees ~";
            this.rbRotate180.UseVisualStyleBackColor = true;
            // 
            // rbRotate90
            // 
            this.rbRotate90.AutoSize = true;
            this.rbRotate90.Location = new System.Drawing.Point(7, 68);
            this.rbRotate90.Name = "rbRotate90";
            this.rbRotate90.Size = new System.Drawing.Size(147, 17);
            this.rbRotate90.TabIndex = 2;
            this.rbRotate90.TabStop = true;
            this.rbRotate90.Text = "~ Rotate by 90 degrees ~";
            this.rbRotate90.UseVisualStyleBackColor = true;
            // 
            // rbFlipVertical
            // 
            this.rbFlipVertical.AutoSize = true;
            this.rbFlipVertical.Location = new System.Drawing.Point(7, 44);
            this.rbFlipVertical.Name = "rbFlipVertical";
            this.rbFlipVertical.Size = new System.Drawing.Size(99, 17);
            this.rbFlipVertical.TabIndex = 1;
            this.rbFlipVertical.TabStop = true;
            this.rbFlipVertical.Text = "~ Flip Vertical ~";
            this.rbFlipVertical.UseVisualStyleBackColor = true;
            // 
            // rbFlipHorizontal
            // 
            this.rbFlipHorizontal.AutoSize = true;
            this.rbFlipHorizontal.Checked = true;
            this.rbFlipHorizontal.Location = new System.Drawing.Point(7, 20);
            this.rbFlipHorizontal.Name = "rbFlipHorizontal";
            this.rbFlipHorizontal.Size = new System.Drawing.Size(111, 17);
            this.rbFlipHorizontal.TabIndex = 0;
            this.rbFlipHorizontal.TabStop = true;
            this.rbFlipHorizontal.Text = "~ Flip Horizontal ~";
            this.rbFlipHorizontal.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(219, 18);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "~OK~";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(220, 48);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "~Cancel~";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FFlip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(302, 159);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FFlip";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "~Flip and Rotate~";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbFlipHorizontal;
        private System.Windows.Forms.RadioButton rbRotate270;
        private System.Windows.Forms.RadioButton rbRotate180;
        private System.Windows.Forms.RadioButton rbRotate90;
        private System.Windows.Forms.RadioButton rbFlipVertical;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ToolTip toolTipFlipHorizontal;
        private System.Windows.Forms.ToolTip toolTipFlipVertical;
        private System.Windows.Forms.ToolTip toolTipRotate90;
        private System.Windows.Forms.ToolTip toolTipRotate180;
        private System.Windows.Forms.ToolTip toolTipRotate270;
        private System.Windows.Forms.ToolTip toolTipOK;
        private System.Windows.Forms.ToolTip toolTipCancel;
    }
}
