using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Controls;
using Telerik.WinControls;
using Telerik.WinControls.UI;


namespace Cognex.InSight.Controls.Display.Internal
{
    [ToolboxItem(false)]
    public class ExternalTrainingControl : BaseMenuShortcutUserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ExternalTrainingControl()
        {
            InitializeComponent();
            commandBarStripElement1.Grip.Visibility = ElementVisibility.Collapsed;
            commandBarStripElement1.OverflowButton.Visibility = ElementVisibility.Collapsed;
        }

        public SolmetorInSight InSight
        {
            get { return propertiesCtrl1.InSight; }
            set { propertiesCtrl1.InSight = value; }
        }

        public SolmetorInSightDisplay Display
        {
            get { return propertiesCtrl1.Display; }
            set { propertiesCtrl1.Display = value; }
        }

        public void Initialize(SolmetorCellLocation currentCell, string expr, bool inDialog, string sensorName)
        {
            this.propertiesCtrl1.Initialize(currentCell, expr, inDialog, sensorName);
        }

        public void HandleArgUpdates()
        {
            this.propertiesCtrl1.HandleArgUpdates();
        }

        public bool OnFormClosing(DialogResult result)
        {
            return this.propertiesCtrl1.OnFormClosing(result);
        }

        public string SuggestedPropertySheetTitle { get { return this.propertiesCtrl1.SuggestedPropertySheetTitle; } }

        internal MenuShortcutManager ShortcutManager => this.menuShortcutManager1;

        #region Context menu and buttons

        private void menuButtonItem3_Activate(object sender, EventArgs e)
        {
            this.propertiesCtrl1.OnInsertFunction();
        }

        private void menuButtonItem1_Activate(object sender, EventArgs e)
        {
            this.propertiesCtrl1.OnInsertAbsoluteRef();
        }

        private void menuButtonItem2_Activate(object sender, EventArgs e)
        {
            this.propertiesCtrl1.OnInsertRelativeRef();
        }

        private void menuButtonItem6_Activate(object sender, EventArgs e)
        {
            string page = this.propertiesCtrl1.HelpKeyword;
            if(string.IsNullOrEmpty(page))
            {
                page = Resources.InSightDisplay.PropertySheetHelpTopic;            
            }
            SolmetorHelpProvider.ShowHelp(null, page);
        }
        #endregion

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExternalTrainingControl));
            this.mImageSource = new Cognex.Explorer.ExplorerImageList(this.components);
            this.toolBar1 = new Cognex.InSight.Controls.UI.CommandBar();
            this.commandBarRowElement1 = new Telerik.WinControls.UI.CommandBarRowElement();
            this.commandBarStripElement1 = new Telerik.WinControls.UI.CommandBarStripElement();
            this.buttonItem1 = new Telerik.WinControls.UI.CommandBarButton();
            this.buttonItem2 = new Telerik.WinControls.UI.CommandBarButton();
            this.buttonItem3 = new Telerik.WinControls.UI.CommandBarButton();
            this.buttonItem6 = new Telerik.WinControls.UI.CommandBarButton();
            this.menuButtonItem1 = new Telerik.WinControls.UI.RadMenuItem();
            this.menuButtonItem2 = new Telerik.WinControls.UI.RadMenuItem();
            this.menuButtonItem3 = new Telerik.WinControls.UI.RadMenuItem();
            this.menuButtonItem6 = new Telerik.WinControls.UI.RadMenuItem();
            this.menuBar1 = new Cognex.InSight.Controls.UI.Controls.MenuBar();
            this.menuBarItem2 = new Telerik.WinControls.UI.RadMenuItem();
            this.menuBarItem3 = new Telerik.WinControls.UI.RadMenuItem();
            this.propertiesCtrl1 = new Cognex.InSight.Controls.Display.Internal.PropertiesCtrl();
            ((System.ComponentModel.ISupportInitialize)(this.toolBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.menuBar1)).BeginInit();
            this.SuspendLayout();
            // 
            // toolBar1
            // 
            resources.ApplyResources(this.toolBar1, "toolBar1");
            this.mImageSource.SetImageSource(this.toolBar1, Cognex.Explorer.ImageListType.All_16x16);
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.Rows.AddRange(new Telerik.WinControls.UI.CommandBarRowElement[] {
            this.commandBarRowElement1});
            this.commandBarRowElement1.MinSize = new System.Drawing.Size(25, 25);
            this.commandBarRowElement1.Strips.AddRange(new Telerik.WinControls.UI.CommandBarStripElement[] {
            this.commandBarStripElement1});
            // 
            // commandBarStripElement1
            // 
            this.commandBarStripElement1.DisplayName = "commandBarStripElement1";
            this.commandBarStripElement1.Items.AddRange(new Telerik.WinControls.UI.RadCommandBarBaseItem[] {
            this.buttonItem1,
            this.buttonItem2,
            this.buttonItem3,
            this.buttonItem6});
            this.commandBarStripElement1.StretchHorizontally = true;
            // 
            // buttonItem1
            // 
            this.buttonItem1.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem1.Image")));
            this.buttonItem1.ImageIndex = 45;
            this.buttonItem1.Name = "buttonItem1";
            resources.ApplyResources(this.buttonItem1, "buttonItem1");
            this.buttonItem1.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.buttonItem1.Click += new System.EventHandler(this.menuButtonItem1_Activate);
            // 
            // buttonItem2
            // 
            this.buttonItem2.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem2.Image")));
            this.buttonItem2.ImageIndex = 51;
            this.buttonItem2.Name = "buttonItem2";
            resources.ApplyResources(this.buttonItem2, "buttonItem2");
            this.buttonItem2.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.buttonItem2.Click += new System.EventHandler(this.menuButtonItem2_Activate);
            // 
            // buttonItem3
            // 
            this.buttonItem3.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem3.Image")));
            this.buttonItem3.ImageIndex = 47;
            this.buttonItem3.Name = "buttonItem3";
            resources.ApplyResources(this.buttonItem3, "buttonItem3");
            this.buttonItem3.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.buttonItem3.Click += new System.EventHandler(this.menuButtonItem3_Activate);
            // 
            // buttonItem6
            // 
            this.buttonItem6.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem6.Image")));
            this.buttonItem6.ImageIndex = 159;
            this.buttonItem6.Name = "buttonItem6";
            resources.ApplyResources(this.buttonItem6, "buttonItem6");
            this.buttonItem6.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.buttonItem6.Click += new System.EventHandler(this.menuButtonItem6_Activate);
            // 
            // menuButtonItem1
            // 
            resources.ApplyResources(this.menuButtonItem1, "menuButtonItem1");
            this.menuButtonItem1.Name = "menuButtonItem1";
            this.menuShortcutManager1.SetShortcut(this.menuButtonItem1, System.Windows.Forms.Shortcut.CtrlShiftA);
            this.menuButtonItem1.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.menuButtonItem1.Click += new System.EventHandler(this.menuButtonItem1_Activate);
            // 
            // menuButtonItem2
            // 
            resources.ApplyResources(this.menuButtonItem2, "menuButtonItem2");
            this.menuButtonItem2.Name = "menuButtonItem2";
            this.menuShortcutManager1.SetShortcut(this.menuButtonItem2, System.Windows.Forms.Shortcut.CtrlShiftR);
            this.menuButtonItem2.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.menuButtonItem2.Click += new System.EventHandler(this.menuButtonItem2_Activate);
            // 
            // menuButtonItem3
            // 
            resources.ApplyResources(this.menuButtonItem3, "menuButtonItem3");
            this.menuButtonItem3.Name = "menuButtonItem3";
            this.menuShortcutManager1.SetShortcut(this.menuButtonItem3, System.Windows.Forms.Shortcut.CtrlShiftF);
            this.menuButtonItem3.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.menuButtonItem3.Click += new System.EventHandler(this.menuButtonItem3_Activate);
            // 
            // menuButtonItem6
            // 
            resources.ApplyResources(this.menuButtonItem6, "menuButtonItem6");
            this.menuButtonItem6.Name = "menuButtonItem6";
            this.menuShortcutManager1.SetShortcut(this.menuButtonItem6, System.Windows.Forms.Shortcut.F1);
            this.menuButtonItem6.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.menuButtonItem6.Click += new System.EventHandler(this.menuButtonItem6_Activate);
            // 
            // menuBar1
            // 
            this.menuBar1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.menuBarItem2,
            this.menuBarItem3});
            resources.ApplyResources(this.menuBar1, "menuBar1");
            this.menuBar1.Name = "menuBar1";
            // 
            // menuBarItem2
            // 
            resources.ApplyResources(this.menuBarItem2, "menuBarItem2");
            this.menuBarItem2.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.menuButtonItem3,
            this.menuButtonItem1,
            this.menuButtonItem2});
            this.menuBarItem2.Name = "menuBarItem2";
            this.menuBarItem2.ShowArrow = false;
            this.menuBarItem2.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // menuBarItem3
            // 
            resources.ApplyResources(this.menuBarItem3, "menuBarItem3");
            this.menuBarItem3.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.menuButtonItem6});
            this.menuBarItem3.Name = "menuBarItem3";
            this.menuBarItem3.ShowArrow = false;
            this.menuBarItem3.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // propertiesCtrl1
            // 
            resources.ApplyResources(this.propertiesCtrl1, "propertiesCtrl1");
            this.propertiesCtrl1.BackColor = System.Drawing.SystemColors.Control;
            this.propertiesCtrl1.Display = null;
            this.propertiesCtrl1.InSight = null;
            this.propertiesCtrl1.Name = "propertiesCtrl1";
            // 
            // ExternalTrainingControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.propertiesCtrl1);
            this.Controls.Add(this.toolBar1);
            this.Controls.Add(this.menuBar1);
            this.Name = "ExternalTrainingControl";
            ((System.ComponentModel.ISupportInitialize)(this.toolBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.menuBar1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private PropertiesCtrl propertiesCtrl1;
        private Cognex.Explorer.ExplorerImageList mImageSource;
        private Cognex.InSight.Controls.UI.CommandBar toolBar1;
        private CommandBarRowElement commandBarRowElement1;
        private CommandBarStripElement commandBarStripElement1;
        private CommandBarButton buttonItem1;
        private CommandBarButton buttonItem2;
        private CommandBarButton buttonItem3;
        private CommandBarButton buttonItem6;
        private MenuBar menuBar1;
        private RadMenuItem menuBarItem2;
        private RadMenuItem menuBarItem3;
        private RadMenuItem menuButtonItem1;
        private RadMenuItem menuButtonItem2;
        private RadMenuItem menuButtonItem3;
        private RadMenuItem menuButtonItem6;
    }
}
