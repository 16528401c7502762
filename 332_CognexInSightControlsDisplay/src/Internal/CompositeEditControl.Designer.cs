using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight.Controls.UI;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.Display.Internal {
    partial class CompositeEditControl {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private GridView mListRegions;
        private CommandBar toolStrip1;
        private CommandBarRowElement commandBarRowElement1;
        private CommandBarStripElement commandBarStripElement1;
        private CommandBarButton mButtonRemove;
        private CommandBarSeparator toolStripSeparator1;
        private CommandBarButton mButtonUp;
        private CommandBarButton mButtonDown;
        private CommandBarDropDownButton mButtonAdd;
        private RadMenuItem circleToolStripMenuItem1;
        private RadMenuItem annulusToolStripMenuItem1;
        private RadMenuItem polygonToolStripMenuItem1;
        private RadMenuItem regionToolStripMenuItem1;
        private SplitContainer splitContainer1;
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if( disposing && (this.components != null) ) {
                this.components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CompositeEditControl));
            this.mListRegions = new GridView();
            this.toolStrip1 = new CommandBar();
            this.commandBarRowElement1 = new CommandBarRowElement();
            this.commandBarStripElement1 = new CommandBarStripElement();
            this.mButtonAdd = new CommandBarDropDownButton();
            this.annulusToolStripMenuItem1 = new RadMenuItem();
            this.circleToolStripMenuItem1 = new RadMenuItem();
            this.polygonToolStripMenuItem1 = new RadMenuItem();
            this.regionToolStripMenuItem1 = new RadMenuItem();
            this.mButtonRemove = new CommandBarButton();
            this.toolStripSeparator1 = new CommandBarSeparator();
            this.mButtonUp = new CommandBarButton();
            this.mButtonDown = new CommandBarButton();
            this.splitContainer1 = new SplitContainer();
            ((ISupportInitialize)(this.mListRegions)).BeginInit();
            ((ISupportInitialize)(this.mListRegions.MasterTemplate)).BeginInit();
            ((ISupportInitialize)(this.toolStrip1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mListRegions
            // 
            resources.ApplyResources(this.mListRegions,"mListRegions");
            this.mListRegions.MasterTemplate.AllowCellContextMenu = false;
            this.mListRegions.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.mListRegions.Name = "mListRegions";
            this.mListRegions.ShowCellToolTips = false;
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1,"toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Rows.AddRange(new CommandBarRowElement[] {
            this.commandBarRowElement1});
            // 
            // commandBarRowElement1
            // 
            this.commandBarRowElement1.MinSize = new System.Drawing.Size(25,25);
            this.commandBarRowElement1.Strips.AddRange(new CommandBarStripElement[] {
            this.commandBarStripElement1});
            // 
            // commandBarStripElement1
            // 
            this.commandBarStripElement1.DisplayName = "commandBarStripElement1";
            this.commandBarStripElement1.Items.AddRange(new RadCommandBarBaseItem[] {
            this.mButtonAdd,
            this.mButtonRemove,
            this.toolStripSeparator1,
            this.mButtonUp,
            this.mButtonDown});
            this.commandBarStripElement1.StretchHorizontally = true;
            // 
            // mButtonAdd
            // 
            resources.ApplyResources(this.mButtonAdd,"mButtonAdd");
            this.mButtonAdd.DrawText = true;
            this.mButtonAdd.Image = null;
            this.mButtonAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mButtonAdd.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.annulusToolStripMenuItem1,
            this.circleToolStripMenuItem1,
            this.polygonToolStripMenuItem1,
            this.regionToolStripMenuItem1});
            this.mButtonAdd.Name = "mButtonAdd";
            this.mButtonAdd.Visibility = ElementVisibility.Visible;
            // 
            // annulusToolStripMenuItem1
            // 
            resources.ApplyResources(this.annulusToolStripMenuItem1,"annulusToolStripMenuItem1");
            this.annulusToolStripMenuItem1.Name = "annulusToolStripMenuItem1";
            this.annulusToolStripMenuItem1.Visibility = ElementVisibility.Visible;
            this.annulusToolStripMenuItem1.Click += new System.EventHandler(this.annulusToolStripMenuItem1_Click);
            // 
            // circleToolStripMenuItem1
            // 
            resources.ApplyResources(this.circleToolStripMenuItem1,"circleToolStripMenuItem1");
            this.circleToolStripMenuItem1.Name = "circleToolStripMenuItem1";
            this.circleToolStripMenuItem1.Visibility = ElementVisibility.Visible;
            this.circleToolStripMenuItem1.Click += new System.EventHandler(this.circleToolStripMenuItem1_Click);
            // 
            // polygonToolStripMenuItem1
            // 
            resources.ApplyResources(this.polygonToolStripMenuItem1,"polygonToolStripMenuItem1");
            this.polygonToolStripMenuItem1.Name = "polygonToolStripMenuItem1";
            this.polygonToolStripMenuItem1.Visibility = ElementVisibility.Visible;
            this.polygonToolStripMenuItem1.Click += new System.EventHandler(this.polygonToolStripMenuItem1_Click);
            // 
            // regionToolStripMenuItem1
            // 
            resources.ApplyResources(this.regionToolStripMenuItem1,"regionToolStripMenuItem1");
            this.regionToolStripMenuItem1.Name = "regionToolStripMenuItem1";
            this.regionToolStripMenuItem1.Visibility = ElementVisibility.Visible;
            this.regionToolStripMenuItem1.Click += new System.EventHandler(this.regionToolStripMenuItem1_Click);
            // 
            // mButtonRemove
            // 
            resources.ApplyResources(this.mButtonRemove,"mButtonRemove");
            this.mButtonRemove.DrawText = true;
            this.mButtonRemove.Image = null;
            this.mButtonRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mButtonRemove.Name = "mButtonRemove";
            this.mButtonRemove.Visibility = ElementVisibility.Visible;
            this.mButtonRemove.Click += new System.EventHandler(this.mButtonRemove_Click_1);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Visibility = ElementVisibility.Visible;
            this.toolStripSeparator1.VisibleInOverflowMenu = false;
            // 
            // mButtonUp
            // 
            resources.ApplyResources(this.mButtonUp,"mButtonUp");
            this.mButtonUp.DrawText = true;
            this.mButtonUp.Image = null;
            this.mButtonUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mButtonUp.Name = "mButtonUp";
            this.mButtonUp.Visibility = ElementVisibility.Visible;
            this.mButtonUp.Click += new System.EventHandler(this.mButtonUp_Click);
            // 
            // mButtonDown
            // 
            resources.ApplyResources(this.mButtonDown,"mButtonDown");
            this.mButtonDown.DrawText = true;
            this.mButtonDown.Image = null;
            this.mButtonDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mButtonDown.Name = "mButtonDown";
            this.mButtonDown.Visibility = ElementVisibility.Visible;
            this.mButtonDown.Click += new System.EventHandler(this.mButtonDown_Click);
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1,"splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.mListRegions);
            // 
            // CompositeEditControl
            // 
            resources.ApplyResources(this,"$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "CompositeEditControl";
            ((ISupportInitialize)(this.mListRegions.MasterTemplate)).EndInit();
            ((ISupportInitialize)(this.mListRegions)).EndInit();
            ((ISupportInitialize)(this.toolStrip1)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
