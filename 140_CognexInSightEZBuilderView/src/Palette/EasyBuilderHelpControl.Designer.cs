namespace Cognex.InSight.EZBuilderView.Palette
{
    partial class EasyBuilderHelpControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EasyBuilderHelpControl));
            this.btnHome = new Cognex.InSight.Controls.UI.Button();
            this.helpMenuStrip = new Telerik.WinControls.UI.RadContextMenu(this.components);
            this.btnHelpNavigate = new Cognex.InSight.EZBuilderView.Palette.BackFwdButton();
            this.helpBrowser = new System.Windows.Forms.WebBrowser();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.radPanel1 = new Telerik.WinControls.UI.RadPanel();
            this.btnHelp = new Cognex.InSight.Controls.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(this.btnHome)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).BeginInit();
            this.radPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnHelp)).BeginInit();
            this.SuspendLayout();
            // 
            // btnHome
            // 
            this.btnHome.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnHome.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnHome.Image = ((System.Drawing.Image)(resources.GetObject("btnHome.Image")));
            this.btnHome.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnHome.Location = new System.Drawing.Point(85, 4);
            this.btnHome.MinimumSize = new System.Drawing.Size(30, 24);
            this.btnHome.Name = "btnHome";
            this.btnHome.RootElement.MinSize = new System.Drawing.Size(30, 24);
            this.btnHome.Size = new System.Drawing.Size(32, 28);
            this.btnHome.TabIndex = 1;
            this.btnHome.Click += new System.EventHandler(this.btnHome_Click);
            // 
            // btnHelpNavigate
            // 
            this.btnHelpNavigate.BackToolTip = null;
            this.btnHelpNavigate.ForwardToolTip = null;
            this.btnHelpNavigate.Location = new System.Drawing.Point(3, 3);
            this.btnHelpNavigate.Name = "btnHelpNavigate";
            this.btnHelpNavigate.Size = new System.Drawing.Size(76, 30);
            this.btnHelpNavigate.TabIndex = 0;
            this.btnHelpNavigate.TabStop = false;
            this.btnHelpNavigate.ItemClicked += new Cognex.InSight.EZBuilderView.Palette.BackFwdButtonItemClickedEventHandler(this.btnHelpNavigate_ItemClicked);
            // 
            // helpBrowser
            // 
            this.helpBrowser.AllowWebBrowserDrop = false;
            this.helpBrowser.CausesValidation = false;
            this.helpBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpBrowser.IsWebBrowserContextMenuEnabled = false;
            this.helpBrowser.Location = new System.Drawing.Point(1, 1);
            this.helpBrowser.MinimumSize = new System.Drawing.Size(20, 22);
            this.helpBrowser.Name = "helpBrowser";
            this.helpBrowser.Size = new System.Drawing.Size(424, 467);
            this.helpBrowser.TabIndex = 14;
            this.helpBrowser.Url = new System.Uri("about:blank", System.UriKind.Absolute);
            this.helpBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.helpBrowser_DocumentCompleted);
            this.helpBrowser.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.helpBrowser_Navigating);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.btnHelpNavigate, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnHome, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.radPanel1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnHelp, 2, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(426, 505);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // radPanel1
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.radPanel1, 4);
            this.radPanel1.Controls.Add(this.helpBrowser);
            this.radPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radPanel1.Location = new System.Drawing.Point(0, 36);
            this.radPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.radPanel1.Name = "radPanel1";
            this.radPanel1.Padding = new System.Windows.Forms.Padding(1);
            this.radPanel1.Size = new System.Drawing.Size(426, 469);
            this.radPanel1.TabIndex = 15;
            this.radPanel1.Text = "radPanel1";
            // 
            // btnHelp
            // 
            this.btnHelp.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnHelp.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnHelp.Image = ((System.Drawing.Image)(resources.GetObject("btnHelp.Image")));
            this.btnHelp.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnHelp.Location = new System.Drawing.Point(123, 4);
            this.btnHelp.MinimumSize = new System.Drawing.Size(30, 24);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.RootElement.MinSize = new System.Drawing.Size(30, 24);
            this.btnHelp.Size = new System.Drawing.Size(32, 28);
            this.btnHelp.TabIndex = 2;
            // 
            // EasyBuilderHelpControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "EasyBuilderHelpControl";
            this.Size = new System.Drawing.Size(426, 505);
            ((System.ComponentModel.ISupportInitialize)(this.btnHome)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).EndInit();
            this.radPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnHelp)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private Cognex.InSight.Controls.UI.Button btnHome;
        private System.Windows.Forms.WebBrowser helpBrowser;
        private Telerik.WinControls.UI.RadContextMenu helpMenuStrip;
        private BackFwdButton btnHelpNavigate;        
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Telerik.WinControls.UI.RadPanel radPanel1;
        private Cognex.InSight.Controls.UI.Button btnHelp;
    }
}
