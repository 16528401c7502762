namespace Cognex.AuditMsg
{
    partial class ControllerForm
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControllerForm));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.SelectIPAddressButton = new System.Windows.Forms.Button();
            this.checkBoxLocalTime = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.IPAddress_Label = new System.Windows.Forms.Label();
            this.PortSettings = new System.Windows.Forms.GroupBox();
            this.ClearLogButton = new System.Windows.Forms.Button();
            this.DeletePortButton = new System.Windows.Forms.Button();
            this.BrowseForFileButton = new System.Windows.Forms.Button();
            this.LogToFileCheckBox = new System.Windows.Forms.CheckBox();
            this.FileNameTextBox = new System.Windows.Forms.TextBox();
            this.AddPortButton = new System.Windows.Forms.Button();
            this.Port_ListBox = new System.Windows.Forms.ListBox();
            this.Messages_TextBox = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.StopButton = new System.Windows.Forms.Button();
            this.StartButton = new System.Windows.Forms.Button();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.StartServices_MenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.StopServices_MenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.PortSettings.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Location = new System.Drawing.Point(1, 1);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(942, 466);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Controls.Add(this.PortSettings);
            this.tabPage1.Controls.Add(this.Messages_TextBox);
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(934, 440);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Cognex Audit Message Server";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.SelectIPAddressButton);
            this.groupBox2.Controls.Add(this.checkBoxLocalTime);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.IPAddress_Label);
            this.groupBox2.Location = new System.Drawing.Point(7, 7);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(234, 59);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Server";
            // 
            // SelectIPAddressButton
            // 
            this.SelectIPAddressButton.Location = new System.Drawing.Point(170, 11);
            this.SelectIPAddressButton.Name = "SelectIPAddressButton";
            this.SelectIPAddressButton.Size = new System.Drawing.Size(55, 23);
            this.SelectIPAddressButton.TabIndex = 8;
            this.SelectIPAddressButton.Text = "Select";
            this.SelectIPAddressButton.UseVisualStyleBackColor = true;
            this.SelectIPAddressButton.Click += new System.EventHandler(this.SelectIPAddressButton_Click);
            // 
            // checkBoxLocalTime
            // 
            this.checkBoxLocalTime.AutoSize = true;
            this.checkBoxLocalTime.Location = new System.Drawing.Point(6, 36);
            this.checkBoxLocalTime.Name = "checkBoxLocalTime";
            this.checkBoxLocalTime.Size = new System.Drawing.Size(157, 17);
            this.checkBoxLocalTime.TabIndex = 7;
            this.checkBoxLocalTime.Text = "Use local time for messages";
            this.checkBoxLocalTime.UseVisualStyleBackColor = true;
            this.checkBoxLocalTime.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Address:";
            // 
            // IPAddress_Label
            // 
            this.IPAddress_Label.AutoSize = true;
            this.IPAddress_Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.IPAddress_Label.Location = new System.Drawing.Point(62, 16);
            this.IPAddress_Label.Name = "IPAddress_Label";
            this.IPAddress_Label.Size = new System.Drawing.Size(40, 13);
            this.IPAddress_Label.TabIndex = 3;
            this.IPAddress_Label.Text = "0.0.0.0";
            // 
            // PortSettings
            // 
            this.PortSettings.Controls.Add(this.ClearLogButton);
            this.PortSettings.Controls.Add(this.DeletePortButton);
            this.PortSettings.Controls.Add(this.BrowseForFileButton);
            this.PortSettings.Controls.Add(this.LogToFileCheckBox);
            this.PortSettings.Controls.Add(this.FileNameTextBox);
            this.PortSettings.Controls.Add(this.AddPortButton);
            this.PortSettings.Controls.Add(this.Port_ListBox);
            this.PortSettings.Location = new System.Drawing.Point(8, 72);
            this.PortSettings.Name = "PortSettings";
            this.PortSettings.Size = new System.Drawing.Size(233, 225);
            this.PortSettings.TabIndex = 2;
            this.PortSettings.TabStop = false;
            this.PortSettings.Text = "TCP/IP Ports";
            // 
            // ClearLogButton
            // 
            this.ClearLogButton.Location = new System.Drawing.Point(6, 194);
            this.ClearLogButton.Name = "ClearLogButton";
            this.ClearLogButton.Size = new System.Drawing.Size(218, 23);
            this.ClearLogButton.TabIndex = 7;
            this.ClearLogButton.Text = "Clear Display and Log Files";
            this.ClearLogButton.UseVisualStyleBackColor = true;
            this.ClearLogButton.Click += new System.EventHandler(this.ClearLogButton_Click);
            // 
            // DeletePortButton
            // 
            this.DeletePortButton.Location = new System.Drawing.Point(169, 48);
            this.DeletePortButton.Name = "DeletePortButton";
            this.DeletePortButton.Size = new System.Drawing.Size(55, 23);
            this.DeletePortButton.TabIndex = 6;
            this.DeletePortButton.Text = "Delete";
            this.DeletePortButton.UseVisualStyleBackColor = true;
            this.DeletePortButton.Click += new System.EventHandler(this.DeletePort_Button_Click);
            // 
            // BrowseForFileButton
            // 
            this.BrowseForFileButton.Location = new System.Drawing.Point(149, 141);
            this.BrowseForFileButton.Name = "BrowseForFileButton";
            this.BrowseForFileButton.Size = new System.Drawing.Size(75, 23);
            this.BrowseForFileButton.TabIndex = 4;
            this.BrowseForFileButton.Text = "Browse...";
            this.BrowseForFileButton.UseVisualStyleBackColor = true;
            this.BrowseForFileButton.Click += new System.EventHandler(this.BrowseButton_Click);
            // 
            // LogToFileCheckBox
            // 
            this.LogToFileCheckBox.AutoSize = true;
            this.LogToFileCheckBox.Location = new System.Drawing.Point(6, 145);
            this.LogToFileCheckBox.Name = "LogToFileCheckBox";
            this.LogToFileCheckBox.Size = new System.Drawing.Size(75, 17);
            this.LogToFileCheckBox.TabIndex = 3;
            this.LogToFileCheckBox.Text = "Log to File";
            this.LogToFileCheckBox.UseVisualStyleBackColor = true;
            this.LogToFileCheckBox.CheckedChanged += new System.EventHandler(this.LogToFile_CheckBox_CheckedChanged);
            // 
            // FileNameTextBox
            // 
            this.FileNameTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.FileNameTextBox.Location = new System.Drawing.Point(6, 168);
            this.FileNameTextBox.Name = "FileNameTextBox";
            this.FileNameTextBox.ReadOnly = true;
            this.FileNameTextBox.Size = new System.Drawing.Size(218, 20);
            this.FileNameTextBox.TabIndex = 2;
            this.FileNameTextBox.TextChanged += new System.EventHandler(this.FileName_TextBox_TextChanged);
            // 
            // AddPortButton
            // 
            this.AddPortButton.Location = new System.Drawing.Point(169, 19);
            this.AddPortButton.Name = "AddPortButton";
            this.AddPortButton.Size = new System.Drawing.Size(55, 23);
            this.AddPortButton.TabIndex = 1;
            this.AddPortButton.Text = "Add";
            this.AddPortButton.UseVisualStyleBackColor = true;
            this.AddPortButton.Click += new System.EventHandler(this.AddPortButton_Click);
            // 
            // Port_ListBox
            // 
            this.Port_ListBox.Location = new System.Drawing.Point(6, 20);
            this.Port_ListBox.Name = "Port_ListBox";
            this.Port_ListBox.Size = new System.Drawing.Size(157, 108);
            this.Port_ListBox.TabIndex = 0;
            this.Port_ListBox.SelectedIndexChanged += new System.EventHandler(this.PortList_ComboBox_SelectedIndexChanged);
            // 
            // Messages_TextBox
            // 
            this.Messages_TextBox.AcceptsReturn = true;
            this.Messages_TextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Messages_TextBox.BackColor = System.Drawing.SystemColors.Window;
            this.Messages_TextBox.Location = new System.Drawing.Point(247, 7);
            this.Messages_TextBox.Multiline = true;
            this.Messages_TextBox.Name = "Messages_TextBox";
            this.Messages_TextBox.ReadOnly = true;
            this.Messages_TextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.Messages_TextBox.Size = new System.Drawing.Size(678, 423);
            this.Messages_TextBox.TabIndex = 1;
            this.Messages_TextBox.Text = "Initializing...";
            this.Messages_TextBox.WordWrap = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pictureBox1);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.StopButton);
            this.groupBox1.Controls.Add(this.StartButton);
            this.groupBox1.Location = new System.Drawing.Point(8, 303);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(233, 89);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Server Status";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(13, 20);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(51, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(149, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Current Status:                        ";
            // 
            // StopButton
            // 
            this.StopButton.Location = new System.Drawing.Point(119, 56);
            this.StopButton.Name = "StopButton";
            this.StopButton.Size = new System.Drawing.Size(75, 23);
            this.StopButton.TabIndex = 1;
            this.StopButton.Text = "Stop";
            this.StopButton.UseVisualStyleBackColor = true;
            this.StopButton.Click += new System.EventHandler(this.StopButton_Click);
            // 
            // StartButton
            // 
            this.StartButton.Location = new System.Drawing.Point(38, 56);
            this.StartButton.Name = "StartButton";
            this.StartButton.Size = new System.Drawing.Size(75, 23);
            this.StartButton.TabIndex = 0;
            this.StartButton.Text = "Start";
            this.StartButton.UseVisualStyleBackColor = true;
            this.StartButton.Click += new System.EventHandler(this.StartButton_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator1,
            this.StartServices_MenuItem,
            this.StopServices_MenuItem,
            this.toolStripSeparator2,
            this.openToolStripMenuItem,
            this.exitToolStripMenuItem1});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(139, 104);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(135, 6);
            // 
            // StartServices_MenuItem
            // 
            this.StartServices_MenuItem.Name = "StartServices_MenuItem";
            this.StartServices_MenuItem.Size = new System.Drawing.Size(138, 22);
            this.StartServices_MenuItem.Text = "Start Servers";
            // 
            // StopServices_MenuItem
            // 
            this.StopServices_MenuItem.Name = "StopServices_MenuItem";
            this.StopServices_MenuItem.Size = new System.Drawing.Size(138, 22);
            this.StopServices_MenuItem.Text = "Stop Servers";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(135, 6);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.openToolStripMenuItem.Text = "Open";
            // 
            // exitToolStripMenuItem1
            // 
            this.exitToolStripMenuItem1.Name = "exitToolStripMenuItem1";
            this.exitToolStripMenuItem1.Size = new System.Drawing.Size(138, 22);
            this.exitToolStripMenuItem1.Text = "Exit";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.CheckFileExists = false;
            this.openFileDialog1.DefaultExt = "xml";
            this.openFileDialog1.Filter = "XML log files (.xml)|*.xml|Log Files (.log, .txt)|*.log;*.txt";
            this.openFileDialog1.InitialDirectory = ".";
            this.openFileDialog1.Title = "Audit Message Log File";
            // 
            // ControllerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(942, 466);
            this.Controls.Add(this.tabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(640, 480);
            this.Name = "ControllerForm";
            this.Text = "In-Sight Audit Message Server Demo";
            this.Shown += new System.EventHandler(this.ControllerForm_Shown);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.PortSettings.ResumeLayout(false);
            this.PortSettings.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button StopButton;
        private System.Windows.Forms.Button StartButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox Messages_TextBox;
        private System.Windows.Forms.GroupBox PortSettings;
        private System.Windows.Forms.Button AddPortButton;
        private System.Windows.Forms.ListBox Port_ListBox;
        private System.Windows.Forms.TextBox FileNameTextBox;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button BrowseForFileButton;
        private System.Windows.Forms.CheckBox LogToFileCheckBox;
        private System.Windows.Forms.Button DeletePortButton;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem StartServices_MenuItem;
        private System.Windows.Forms.ToolStripMenuItem StopServices_MenuItem;
        private System.Windows.Forms.Label IPAddress_Label;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox checkBoxLocalTime;
        private System.Windows.Forms.Button SelectIPAddressButton;
        private System.Windows.Forms.Button ClearLogButton;
    }
}
