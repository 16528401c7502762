namespace Cognex.VisionPro.PMAlign.Implementation.Internal
{
    partial class FSelectUndefinedShapes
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
            this.lblSplitMixed = new System.Windows.Forms.Label();
            this.btnSplit = new System.Windows.Forms.Button();
            this.btnSelectMixed = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblSplitMixed
            // 
            this.lblSplitMixed.Location = new System.Drawing.Point(13, 13);
            this.lblSplitMixed.Name = "lblSplitMixed";
            this.lblSplitMixed.Size = new System.Drawing.Size(376, 126);
            this.lblSplitMixed.TabIndex = 0;
            this.lblSplitMixed.Text = "~SplitMixed~";
            // 
            // btnSplit
            // 
            this.btnSplit.Location = new System.Drawing.Point(13, 142);
            this.btnSplit.Name = "btnSplit";
            this.btnSplit.Size = new System.Drawing.Size(120, 23);
            this.btnSplit.TabIndex = 1;
            this.btnSplit.Text = "~Split~";
            this.btnSplit.UseVisualStyleBackColor = true;
            this.btnSplit.Click += new System.EventHandler(this.btnSplit_Click);
            // 
            // btnSelectMixed
            // 
            this.btnSelectMixed.Location = new System.Drawing.Point(139, 142);
            this.btnSelectMixed.Name = "btnSelectMixed";
            this.btnSelectMixed.Size = new System.Drawing.Size(120, 23);
            this.btnSelectMixed.TabIndex = 2;
            this.btnSelectMixed.Text = "~Select Mixed~";
            this.btnSelectMixed.UseVisualStyleBackColor = true;
            this.btnSelectMixed.Click += new System.EventHandler(this.btnSelectMixed_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(265, 142);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(120, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "~Cancel~";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FSelectUndefinedShapes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(401, 177);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSelectMixed);
            this.Controls.Add(this.btnSplit);
            this.Controls.Add(this.lblSplitMixed);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FSelectUndefinedShapes";
            this.Text = "~SelectUndefinedShapes~";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblSplitMixed;
        private System.Windows.Forms.Button btnSplit;
        private System.Windows.Forms.Button btnSelectMixed;
        private System.Windows.Forms.Button btnCancel;
    }
}
