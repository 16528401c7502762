namespace Cognex.VisionPro.PMAlign.Implementation.Internal
{
    partial class FMapShapes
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
            this.lblMapShapes = new System.Windows.Forms.Label();
            this.btnMap = new System.Windows.Forms.Button();
            this.btnDoNotMap = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblMapShapes
            // 
            this.lblMapShapes.Location = new System.Drawing.Point(13, 9);
            this.lblMapShapes.Name = "lblMapShapes";
            this.lblMapShapes.Size = new System.Drawing.Size(363, 81);
            this.lblMapShapes.TabIndex = 0;
            // 
            // btnMap
            // 
            this.btnMap.Location = new System.Drawing.Point(13, 93);
            this.btnMap.Name = "btnMap";
            this.btnMap.Size = new System.Drawing.Size(120, 23);
            this.btnMap.TabIndex = 1;
            this.btnMap.Text = "~Map";
            this.btnMap.UseVisualStyleBackColor = true;
            this.btnMap.Click += new System.EventHandler(this.btnMap_Click);
            // 
            // btnDoNotMap
            // 
            this.btnDoNotMap.Location = new System.Drawing.Point(136, 93);
            this.btnDoNotMap.Name = "btnDoNotMap";
            this.btnDoNotMap.Size = new System.Drawing.Size(120, 23);
            this.btnDoNotMap.TabIndex = 2;
            this.btnDoNotMap.Text = "~DoNotMap";
            this.btnDoNotMap.UseVisualStyleBackColor = true;
            this.btnDoNotMap.Click += new System.EventHandler(this.btnDoNotMap_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(256, 93);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(120, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "~Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FMapShapes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(388, 128);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDoNotMap);
            this.Controls.Add(this.btnMap);
            this.Controls.Add(this.lblMapShapes);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FMapShapes";
            this.Text = "~MapShapes";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblMapShapes;
        private System.Windows.Forms.Button btnMap;
        private System.Windows.Forms.Button btnDoNotMap;
        private System.Windows.Forms.Button btnCancel;
    }
}
