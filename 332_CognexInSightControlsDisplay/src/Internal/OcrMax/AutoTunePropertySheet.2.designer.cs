using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    partial class AutoTunePropertySheet
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Cognex.InSight.Controls.UI.CommandBar toolStrip1;
        private CommandBarRowElement commandBarRowElement1;
        private CommandBarStripElement commandBarStripElement1;
        private CommandBarButton toolStripButtonReset;
        private CommandBarButton toolStripButtonOpen;
        private CommandBarButton toolStripButtonSave;
        private CommandBarButton toolStripButtonRegion;
        private CommandBarButton toolStripButtonFirstImage;
        private CommandBarButton toolStripButtonPrevImage;
        private CommandBarButton toolStripButtonNextImage;
        private CommandBarButton toolStripButtonLastImage;
        private CommandBarSeparator toolStripSeparator3;
        private CommandBarButton toolStripButtonLoadImage;
        private CommandBarToggleButton toolStripButtonLive;
        private CommandBarSeparator toolStripSeparator1;
        private CommandBarSeparator toolStripSeparator2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutMain;
        private AutoTuneControl autoTuneControl;
        private Cognex.InSight.Controls.UI.OkayCancelPanel pnlOkCancel;
        private Cognex.Explorer.ExplorerImageList mImageSource;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoTunePropertySheet));
            this.toolStrip1 = new Cognex.InSight.Controls.UI.CommandBar();
            this.commandBarRowElement1 = new Telerik.WinControls.UI.CommandBarRowElement();
            this.commandBarStripElement1 = new Telerik.WinControls.UI.CommandBarStripElement();
            this.toolStripButtonReset = new Telerik.WinControls.UI.CommandBarButton();
            this.toolStripButtonOpen = new Telerik.WinControls.UI.CommandBarButton();
            this.toolStripButtonSave = new Telerik.WinControls.UI.CommandBarButton();
            this.toolStripSeparator1 = new Telerik.WinControls.UI.CommandBarSeparator();
            this.toolStripButtonRegion = new Telerik.WinControls.UI.CommandBarButton();
            this.toolStripSeparator2 = new Telerik.WinControls.UI.CommandBarSeparator();
            this.toolStripButtonFirstImage = new Telerik.WinControls.UI.CommandBarButton();
            this.toolStripButtonPrevImage = new Telerik.WinControls.UI.CommandBarButton();
            this.toolStripButtonNextImage = new Telerik.WinControls.UI.CommandBarButton();
            this.toolStripButtonLastImage = new Telerik.WinControls.UI.CommandBarButton();
            this.toolStripSeparator3 = new Telerik.WinControls.UI.CommandBarSeparator();
            this.toolStripButtonLoadImage = new Telerik.WinControls.UI.CommandBarButton();
            this.toolStripButtonLive = new Telerik.WinControls.UI.CommandBarToggleButton();
            this.tableLayoutMain = new System.Windows.Forms.TableLayoutPanel();
            this.autoTuneControl = new AutoTuneControl();
            this.pnlOkCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
            this.mImageSource = new Cognex.Explorer.ExplorerImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.toolStrip1)).BeginInit();
            this.tableLayoutMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Rows.AddRange(new Telerik.WinControls.UI.CommandBarRowElement[] {
            this.commandBarRowElement1});
            this.toolStrip1.Size = new System.Drawing.Size(392, 30);
            this.mImageSource.SetImageSource(this.toolStrip1, Cognex.Explorer.ImageListType.All_16x16);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStripMain";
            // 
            // commandBarRowElement1
            // 
            this.commandBarRowElement1.MinSize = new System.Drawing.Size(25, 25);
            this.commandBarRowElement1.Strips.AddRange(new Telerik.WinControls.UI.CommandBarStripElement[] {
            this.commandBarStripElement1});
            // 
            // commandBarStripElement1
            // 
            this.commandBarStripElement1.DisplayName = "commandBarStripElement1";
            this.commandBarStripElement1.Items.AddRange(new Telerik.WinControls.UI.RadCommandBarBaseItem[] {
            this.toolStripButtonReset,
            this.toolStripButtonOpen,
            this.toolStripButtonSave,
            this.toolStripSeparator1,
            this.toolStripButtonRegion,
            this.toolStripSeparator2,
            this.toolStripButtonFirstImage,
            this.toolStripButtonPrevImage,
            this.toolStripButtonNextImage,
            this.toolStripButtonLastImage,
            this.toolStripSeparator3,
            this.toolStripButtonLoadImage,
            this.toolStripButtonLive});
            this.commandBarStripElement1.StretchHorizontally = true;
            // 
            // toolStripButtonReset
            // 
            this.toolStripButtonReset.AccessibleDescription = "Reset";
            this.toolStripButtonReset.AccessibleName = "Reset";
            this.toolStripButtonReset.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonReset.Image")));
            this.toolStripButtonReset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonReset.Name = "toolStripButtonReset";
            this.toolStripButtonReset.Text = "Reset";
            this.toolStripButtonReset.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // toolStripButtonOpen
            // 
            this.toolStripButtonOpen.AccessibleDescription = "Open";
            this.toolStripButtonOpen.AccessibleName = "Open";
            this.toolStripButtonOpen.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonOpen.Image")));
            this.toolStripButtonOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonOpen.Name = "toolStripButtonOpen";
            this.toolStripButtonOpen.Text = "Open";
            this.toolStripButtonOpen.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // toolStripButtonSave
            // 
            this.toolStripButtonSave.AccessibleDescription = "Save As";
            this.toolStripButtonSave.AccessibleName = "Save As";
            this.toolStripButtonSave.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonSave.Image")));
            this.toolStripButtonSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSave.Name = "toolStripButtonSave";
            this.toolStripButtonSave.Text = "Save As";
            this.toolStripButtonSave.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.toolStripSeparator1.VisibleInOverflowMenu = false;
            // 
            // toolStripButtonRegion
            // 
            this.toolStripButtonRegion.AccessibleDescription = "Edit Region";
            this.toolStripButtonRegion.AccessibleName = "Edit Region";
            this.toolStripButtonRegion.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonRegion.Image")));
            this.toolStripButtonRegion.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonRegion.Name = "toolStripButtonRegion";
            this.toolStripButtonRegion.Text = "Edit Region";
            this.toolStripButtonRegion.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.toolStripSeparator2.VisibleInOverflowMenu = false;
            // 
            // toolStripButtonFirstImage
            // 
            this.toolStripButtonFirstImage.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonFirstImage.Image")));
            this.toolStripButtonFirstImage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonFirstImage.Name = "toolStripButtonFirstImage";
            this.toolStripButtonFirstImage.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // toolStripButtonPrevImage
            // 
            this.toolStripButtonPrevImage.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonPrevImage.Image")));
            this.toolStripButtonPrevImage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonPrevImage.Name = "toolStripButtonPrevImage";
            this.toolStripButtonPrevImage.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // toolStripButtonNextImage
            // 
            this.toolStripButtonNextImage.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonNextImage.Image")));
            this.toolStripButtonNextImage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonNextImage.Name = "toolStripButtonNextImage";
            this.toolStripButtonNextImage.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // toolStripButtonLastImage
            // 
            this.toolStripButtonLastImage.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonLastImage.Image")));
            this.toolStripButtonLastImage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonLastImage.Name = "toolStripButtonLastImage";
            this.toolStripButtonLastImage.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.toolStripSeparator3.VisibleInOverflowMenu = false;
            // 
            // toolStripButtonLoadImage
            // 
            this.toolStripButtonLoadImage.AccessibleDescription = "Open Image";
            this.toolStripButtonLoadImage.AccessibleName = "Open Image";
            this.toolStripButtonLoadImage.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonLoadImage.Image")));
            this.toolStripButtonLoadImage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonLoadImage.Name = "toolStripButtonLoadImage";
            this.toolStripButtonLoadImage.Text = "Open Image";
            this.toolStripButtonLoadImage.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // toolStripButtonLive
            // 
            this.toolStripButtonLive.AccessibleDescription = "Live Video";
            this.toolStripButtonLive.AccessibleName = "Live Video";
            this.toolStripButtonLive.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonLive.Image")));
            this.toolStripButtonLive.ImageIndex = 413;
            this.toolStripButtonLive.Name = "toolStripButtonLive";
            this.toolStripButtonLive.Text = "Live Video";
            this.toolStripButtonLive.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tableLayoutMain
            // 
            this.tableLayoutMain.ColumnCount = 1;
            this.tableLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutMain.Controls.Add(this.autoTuneControl, 0, 0);
            this.tableLayoutMain.Controls.Add(this.pnlOkCancel, 0, 1);
            this.tableLayoutMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutMain.Location = new System.Drawing.Point(0, 30);
            this.tableLayoutMain.Name = "tableLayoutMain";
            this.tableLayoutMain.RowCount = 2;
            this.tableLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutMain.Size = new System.Drawing.Size(392, 305);
            this.tableLayoutMain.TabIndex = 1;
            // 
            // autoTuneControl
            // 
            this.autoTuneControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.autoTuneControl.Location = new System.Drawing.Point(3, 3);
            this.autoTuneControl.Name = "autoTuneControl";
            this.autoTuneControl.ReadOnlyFont = false;
            this.autoTuneControl.Size = new System.Drawing.Size(386, 269);
            this.autoTuneControl.TabIndex = 0;
            // 
            // pnlOkCancel
            // 
            this.pnlOkCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOkCancel.Location = new System.Drawing.Point(0, 275);
            this.pnlOkCancel.Name = "pnlOkCancel";
            this.pnlOkCancel.OkayErrorProviderMessage = "";
            this.pnlOkCancel.OkayText = "OK";
            this.pnlOkCancel.OkayWarningProviderMessage = "";
            this.pnlOkCancel.OkErrorProviderMessage = "";
            this.pnlOkCancel.Size = new System.Drawing.Size(392, 30);
            this.pnlOkCancel.TabIndex = 3;
            // 
            // AutoTunePropertySheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(392, 335);
            this.Controls.Add(this.tableLayoutMain);
            this.Controls.Add(this.toolStrip1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 365);
            this.Name = "AutoTunePropertySheet";
            this.Padding = new System.Windows.Forms.Padding(0);
            this.RootElement.ApplyShapeToControl = true;
            this.ShowInTaskbar = false;
            this.Text = "Auto-Tune";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.AutoTunePropertySheet_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.toolStrip1)).EndInit();
            this.tableLayoutMain.ResumeLayout(false);
            this.tableLayoutMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
