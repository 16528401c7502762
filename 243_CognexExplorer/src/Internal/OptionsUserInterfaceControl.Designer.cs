namespace Cognex.Explorer.Internal
{
    partial class OptionsUserInterfaceControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
                DoDispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsUserInterfaceControl));
            this.grpUserInterface = new Cognex.InSight.Controls.UI.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.lblLanguage = new Cognex.InSight.Controls.UI.Label();
            this.chkLargeTreeIcons = new Cognex.InSight.Controls.UI.CheckBox();
            this.cboLanguage = new Cognex.InSight.Controls.UI.DropDownList();
            this.chkLargeIcons = new Cognex.InSight.Controls.UI.CheckBox();
            this.chkUseEnglishTags = new Cognex.InSight.Controls.UI.CheckBox();
            this.lblColorScheme = new Cognex.InSight.Controls.UI.Label();
            this.cboColorScheme = new Cognex.InSight.Controls.UI.DropDownList();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.grpUserInterface)).BeginInit();
            this.grpUserInterface.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblLanguage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLargeTreeIcons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboLanguage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLargeIcons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseEnglishTags)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblColorScheme)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboColorScheme)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpUserInterface
            // 
            this.grpUserInterface.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.grpUserInterface.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.grpUserInterface, "grpUserInterface");
            this.grpUserInterface.Name = "grpUserInterface";
            this.grpUserInterface.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("grpUserInterface.RootElement.Padding")));
            this.grpUserInterface.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.lblLanguage, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.chkLargeTreeIcons, 1, 5);
            this.tableLayoutPanel2.Controls.Add(this.cboLanguage, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.chkLargeIcons, 1, 4);
            this.tableLayoutPanel2.Controls.Add(this.chkUseEnglishTags, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.lblColorScheme, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.cboColorScheme, 3, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // lblLanguage
            // 
            resources.ApplyResources(this.lblLanguage, "lblLanguage");
            this.lblLanguage.BackColor = System.Drawing.Color.Transparent;
            this.lblLanguage.Name = "lblLanguage";
            // 
            // chkLargeTreeIcons
            // 
            resources.ApplyResources(this.chkLargeTreeIcons, "chkLargeTreeIcons");
            this.tableLayoutPanel2.SetColumnSpan(this.chkLargeTreeIcons, 4);
            this.chkLargeTreeIcons.Name = "chkLargeTreeIcons";
            this.chkLargeTreeIcons.CheckedChanged += new System.EventHandler(this.chkLargeTreeIcons_CheckedChanged);
            // 
            // cboLanguage
            // 
            resources.ApplyResources(this.cboLanguage, "cboLanguage");
            this.cboLanguage.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboLanguage.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboLanguage.Name = "cboLanguage";
            this.cboLanguage.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboLanguage.SelectedTextValue = null;
            this.cboLanguage.SuspendSelectionEvents = false;
            this.cboLanguage.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboLanguage_SelectedIndexChanged);
            // 
            // chkLargeIcons
            // 
            resources.ApplyResources(this.chkLargeIcons, "chkLargeIcons");
            this.tableLayoutPanel2.SetColumnSpan(this.chkLargeIcons, 4);
            this.chkLargeIcons.Name = "chkLargeIcons";
            this.chkLargeIcons.CheckedChanged += new System.EventHandler(this.chkLargeIcons_CheckedChanged);
            // 
            // chkUseEnglishTags
            // 
            resources.ApplyResources(this.chkUseEnglishTags, "chkUseEnglishTags");
            this.tableLayoutPanel2.SetColumnSpan(this.chkUseEnglishTags, 4);
            this.chkUseEnglishTags.Name = "chkUseEnglishTags";
            // 
            // lblColorScheme
            // 
            resources.ApplyResources(this.lblColorScheme, "lblColorScheme");
            this.lblColorScheme.BackColor = System.Drawing.Color.Transparent;
            this.lblColorScheme.Name = "lblColorScheme";
            // 
            // cboColorScheme
            // 
            resources.ApplyResources(this.cboColorScheme, "cboColorScheme");
            this.cboColorScheme.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboColorScheme.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboColorScheme.Name = "cboColorScheme";
            this.cboColorScheme.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboColorScheme.SelectedTextValue = null;
            this.cboColorScheme.SuspendSelectionEvents = false;
            this.cboColorScheme.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboColorScheme_SelectedIndexChanged);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.grpUserInterface, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // OptionsUserInterfaceControl
            // 
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "OptionsUserInterfaceControl";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.grpUserInterface)).EndInit();
            this.grpUserInterface.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblLanguage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLargeTreeIcons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboLanguage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLargeIcons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseEnglishTags)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblColorScheme)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboColorScheme)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private Cognex.InSight.Controls.UI.GroupBox grpUserInterface;
        private Cognex.InSight.Controls.UI.Label lblLanguage;
        private Cognex.InSight.Controls.UI.DropDownList cboLanguage;
        private Cognex.InSight.Controls.UI.CheckBox chkLargeIcons;
        private Cognex.InSight.Controls.UI.CheckBox chkLargeTreeIcons;
        private Cognex.InSight.Controls.UI.CheckBox chkUseEnglishTags;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private Cognex.InSight.Controls.UI.Label lblColorScheme;
        private Cognex.InSight.Controls.UI.DropDownList cboColorScheme;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
