namespace VProTabWizard
{
  partial class MainForm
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
      this.pMain = new System.Windows.Forms.Panel();
      this.pInit = new System.Windows.Forms.Panel();
      this.label1 = new System.Windows.Forms.Label();
      this.lblExpress = new System.Windows.Forms.Label();
      this.label8 = new System.Windows.Forms.Label();
      this.label4 = new System.Windows.Forms.Label();
      this.pWaiting = new System.Windows.Forms.Panel();
      this.lblStatus = new System.Windows.Forms.Label();
      this.prgStatus = new System.Windows.Forms.ProgressBar();
      this.label2 = new System.Windows.Forms.Label();
      this.label5 = new System.Windows.Forms.Label();
      this.pOK = new System.Windows.Forms.Panel();
      this.lblFinished = new System.Windows.Forms.Label();
      this.label22 = new System.Windows.Forms.Label();
      this.label23 = new System.Windows.Forms.Label();
      this.pError = new System.Windows.Forms.Panel();
      this.lblError = new System.Windows.Forms.Label();
      this.label18 = new System.Windows.Forms.Label();
      this.p_bottom = new System.Windows.Forms.Panel();
      this.cmdExit = new System.Windows.Forms.Button();
      this.cmdOK = new System.Windows.Forms.Button();
      this.fbdVisPro = new System.Windows.Forms.FolderBrowserDialog();
      this.pLogo = new System.Windows.Forms.Panel();
      this.lblErrorfinish = new System.Windows.Forms.Label();
      this.pMain.SuspendLayout();
      this.pInit.SuspendLayout();
      this.pWaiting.SuspendLayout();
      this.pOK.SuspendLayout();
      this.pError.SuspendLayout();
      this.p_bottom.SuspendLayout();
      this.SuspendLayout();
      // 
      // pMain
      // 
      this.pMain.Controls.Add(this.pInit);
      this.pMain.Controls.Add(this.pWaiting);
      this.pMain.Controls.Add(this.pOK);
      this.pMain.Controls.Add(this.pError);
      this.pMain.Location = new System.Drawing.Point(175, 0);
      this.pMain.Name = "pMain";
      this.pMain.Size = new System.Drawing.Size(369, 300);
      this.pMain.TabIndex = 3;
      // 
      // pInit
      // 
      this.pInit.BackColor = System.Drawing.Color.White;
      this.pInit.Controls.Add(this.label1);
      this.pInit.Controls.Add(this.lblExpress);
      this.pInit.Controls.Add(this.label8);
      this.pInit.Controls.Add(this.label4);
      this.pInit.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pInit.Location = new System.Drawing.Point(0, 0);
      this.pInit.Name = "pInit";
      this.pInit.Size = new System.Drawing.Size(369, 300);
      this.pInit.TabIndex = 0;
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(17, 74);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(327, 39);
      this.label1.TabIndex = 5;
      this.label1.Text = "This tool will create and populate the VisionPro tool tabs in your Visual Studio " +
    "toolbox.";
      // 
      // lblExpress
      // 
      this.lblExpress.ForeColor = System.Drawing.SystemColors.ControlText;
      this.lblExpress.Location = new System.Drawing.Point(17, 242);
      this.lblExpress.Name = "lblExpress";
      this.lblExpress.Size = new System.Drawing.Size(327, 54);
      this.lblExpress.TabIndex = 4;
      this.lblExpress.Text = resources.GetString("lblExpress.Text");
      this.lblExpress.Visible = false;
      // 
      // label8
      // 
      this.label8.Location = new System.Drawing.Point(17, 115);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(327, 39);
      this.label8.TabIndex = 3;
      this.label8.Text = "The following supported version(s) of Visual Studio were detected on your computer" +
    ", please select the one(s) you want the VisionPro controls added to:";
      // 
      // label4
      // 
      this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.label4.Location = new System.Drawing.Point(17, 18);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(316, 39);
      this.label4.TabIndex = 0;
      this.label4.Text = "Welcome to the VisionPro Edit Controls setup tool";
      // 
      // pWaiting
      // 
      this.pWaiting.BackColor = System.Drawing.Color.White;
      this.pWaiting.Controls.Add(this.lblStatus);
      this.pWaiting.Controls.Add(this.prgStatus);
      this.pWaiting.Controls.Add(this.label2);
      this.pWaiting.Controls.Add(this.label5);
      this.pWaiting.Cursor = System.Windows.Forms.Cursors.WaitCursor;
      this.pWaiting.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pWaiting.Location = new System.Drawing.Point(0, 0);
      this.pWaiting.Name = "pWaiting";
      this.pWaiting.Size = new System.Drawing.Size(369, 300);
      this.pWaiting.TabIndex = 8;
      // 
      // lblStatus
      // 
      this.lblStatus.AutoSize = true;
      this.lblStatus.Location = new System.Drawing.Point(17, 155);
      this.lblStatus.Name = "lblStatus";
      this.lblStatus.Size = new System.Drawing.Size(47, 13);
      this.lblStatus.TabIndex = 4;
      this.lblStatus.Text = "lblStatus";
      // 
      // prgStatus
      // 
      this.prgStatus.Location = new System.Drawing.Point(20, 208);
      this.prgStatus.Maximum = 32;
      this.prgStatus.Name = "prgStatus";
      this.prgStatus.Size = new System.Drawing.Size(337, 23);
      this.prgStatus.Step = 1;
      this.prgStatus.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
      this.prgStatus.TabIndex = 3;
      // 
      // label2
      // 
      this.label2.Location = new System.Drawing.Point(17, 84);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(340, 30);
      this.label2.TabIndex = 2;
      this.label2.Text = "Please wait while the setup tool populates your toolbox with Cognex VisionPro Edi" +
    "t Controls. This may take several minutes.";
      // 
      // label5
      // 
      this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.label5.Location = new System.Drawing.Point(17, 18);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(316, 29);
      this.label5.TabIndex = 0;
      this.label5.Text = "Adding Cognex VisionPro Controls.";
      // 
      // pOK
      // 
      this.pOK.BackColor = System.Drawing.Color.White;
      this.pOK.Controls.Add(this.lblErrorfinish);
      this.pOK.Controls.Add(this.lblFinished);
      this.pOK.Controls.Add(this.label22);
      this.pOK.Controls.Add(this.label23);
      this.pOK.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pOK.Location = new System.Drawing.Point(0, 0);
      this.pOK.Name = "pOK";
      this.pOK.Size = new System.Drawing.Size(369, 300);
      this.pOK.TabIndex = 7;
      // 
      // lblFinished
      // 
      this.lblFinished.Location = new System.Drawing.Point(30, 107);
      this.lblFinished.Name = "lblFinished";
      this.lblFinished.Size = new System.Drawing.Size(336, 61);
      this.lblFinished.TabIndex = 2;
      this.lblFinished.Text = "lblFinished message";
      // 
      // label22
      // 
      this.label22.Location = new System.Drawing.Point(17, 84);
      this.label22.Name = "label22";
      this.label22.Size = new System.Drawing.Size(340, 19);
      this.label22.TabIndex = 1;
      this.label22.Text = "Setup has finished with the following results:";
      // 
      // label23
      // 
      this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.label23.Location = new System.Drawing.Point(17, 18);
      this.label23.Name = "label23";
      this.label23.Size = new System.Drawing.Size(316, 29);
      this.label23.TabIndex = 0;
      this.label23.Text = "Setup completed!";
      // 
      // pError
      // 
      this.pError.BackColor = System.Drawing.Color.White;
      this.pError.Controls.Add(this.lblError);
      this.pError.Controls.Add(this.label18);
      this.pError.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pError.Location = new System.Drawing.Point(0, 0);
      this.pError.Name = "pError";
      this.pError.Size = new System.Drawing.Size(369, 300);
      this.pError.TabIndex = 9;
      // 
      // lblError
      // 
      this.lblError.Location = new System.Drawing.Point(17, 94);
      this.lblError.Name = "lblError";
      this.lblError.Size = new System.Drawing.Size(340, 162);
      this.lblError.TabIndex = 1;
      this.lblError.Text = resources.GetString("lblError.Text");
      // 
      // label18
      // 
      this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.label18.Location = new System.Drawing.Point(17, 18);
      this.label18.Name = "label18";
      this.label18.Size = new System.Drawing.Size(316, 39);
      this.label18.TabIndex = 0;
      this.label18.Text = "Welcome to the VisionPro Edit Controls setup tool";
      // 
      // p_bottom
      // 
      this.p_bottom.BackColor = System.Drawing.Color.WhiteSmoke;
      this.p_bottom.Controls.Add(this.cmdExit);
      this.p_bottom.Controls.Add(this.cmdOK);
      this.p_bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.p_bottom.Location = new System.Drawing.Point(0, 301);
      this.p_bottom.Name = "p_bottom";
      this.p_bottom.Size = new System.Drawing.Size(544, 47);
      this.p_bottom.TabIndex = 4;
      // 
      // cmdExit
      // 
      this.cmdExit.Location = new System.Drawing.Point(430, 11);
      this.cmdExit.Name = "cmdExit";
      this.cmdExit.Size = new System.Drawing.Size(102, 23);
      this.cmdExit.TabIndex = 2;
      this.cmdExit.Text = "Cancel";
      this.cmdExit.UseVisualStyleBackColor = true;
      this.cmdExit.Click += new System.EventHandler(this.cmdExit_Click);
      // 
      // cmdOK
      // 
      this.cmdOK.Location = new System.Drawing.Point(322, 11);
      this.cmdOK.Name = "cmdOK";
      this.cmdOK.Size = new System.Drawing.Size(102, 23);
      this.cmdOK.TabIndex = 0;
      this.cmdOK.Text = "Install";
      this.cmdOK.UseVisualStyleBackColor = true;
      this.cmdOK.Click += new System.EventHandler(this.cmdNext_Click);
      // 
      // fbdVisPro
      // 
      this.fbdVisPro.Description = "Please select your VisionPro installation directory:";
      this.fbdVisPro.RootFolder = System.Environment.SpecialFolder.MyComputer;
      this.fbdVisPro.ShowNewFolderButton = false;
      // 
      // pLogo
      // 
      this.pLogo.BackgroundImage = global::VProTabWizard.Properties.Resources.side_logo;
      this.pLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
      this.pLogo.Location = new System.Drawing.Point(0, 0);
      this.pLogo.Name = "pLogo";
      this.pLogo.Size = new System.Drawing.Size(174, 300);
      this.pLogo.TabIndex = 2;
      // 
      // lblErrorfinish
      // 
      this.lblErrorfinish.Location = new System.Drawing.Point(30, 208);
      this.lblErrorfinish.Name = "lblErrorfinish";
      this.lblErrorfinish.Size = new System.Drawing.Size(336, 61);
      this.lblErrorfinish.TabIndex = 3;
      this.lblErrorfinish.Text = "lblError message";
      this.lblErrorfinish.Visible = false;
      // 
      // MainForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.Gray;
      this.ClientSize = new System.Drawing.Size(544, 348);
      this.ControlBox = false;
      this.Controls.Add(this.p_bottom);
      this.Controls.Add(this.pMain);
      this.Controls.Add(this.pLogo);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "MainForm";
      this.Text = "VisionPro Controls Wizard";
      this.pMain.ResumeLayout(false);
      this.pInit.ResumeLayout(false);
      this.pWaiting.ResumeLayout(false);
      this.pWaiting.PerformLayout();
      this.pOK.ResumeLayout(false);
      this.pError.ResumeLayout(false);
      this.p_bottom.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion
    private System.Windows.Forms.Panel pLogo;
    private System.Windows.Forms.Panel pMain;
    private System.Windows.Forms.Panel pInit;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Panel p_bottom;
    private System.Windows.Forms.Button cmdExit;
    private System.Windows.Forms.Button cmdOK;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.Panel pOK;
    private System.Windows.Forms.Label label22;
    private System.Windows.Forms.Label label23;
    private System.Windows.Forms.FolderBrowserDialog fbdVisPro;
    private System.Windows.Forms.Panel pWaiting;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Panel pError;
    private System.Windows.Forms.Label lblError;
    private System.Windows.Forms.Label label18;
    private System.Windows.Forms.Label lblFinished;
    private System.Windows.Forms.Label lblStatus;
    private System.Windows.Forms.ProgressBar prgStatus;
    private System.Windows.Forms.Label lblExpress;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label lblErrorfinish;
  }
}
