using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.Display.Resources;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal partial class TrainExtractColorDialog
    {

           private Cognex.InSight.Controls.UI.TabControl tabControl1;
    
           private RadPageViewPage tabPageTraining;
    
           private RadPageViewPage tabPageImage;
    
           private RadPageViewPage tabPageExternal;

           private ExternalTrainingControl propertiesCtrl1;

           private ImageSetupControl imageSetupCtrl1;

           private TrainExtractColorControl colorGroupCtrl1;

        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrainExtractColorDialog));
            this.imageListMarking = new System.Windows.Forms.ImageList(this.components);
            this.tabControl1 = new Cognex.InSight.Controls.UI.TabControl();
            this.tabPageTraining = new Telerik.WinControls.UI.RadPageViewPage();
            this.colorGroupCtrl1 = new Cognex.InSight.Controls.Display.Internal.TrainExtractColorControl();
            this.tabPageImage = new Telerik.WinControls.UI.RadPageViewPage();
            this.imageSetupCtrl1 = new Cognex.InSight.Controls.Display.Internal.ImageSetupControl();
            this.tabPageExternal = new Telerik.WinControls.UI.RadPageViewPage();
            this.propertiesCtrl1 = new Cognex.InSight.Controls.Display.Internal.ExternalTrainingControl();
            this.toolTipMarking = new System.Windows.Forms.ToolTip(this.components);
            this.radioMarkGroup = new Cognex.InSight.Controls.UI.GroupedButton();
            this.radioMarkPartial = new Cognex.InSight.Controls.UI.GroupedButton();
            this.radioMarkSelected = new Cognex.InSight.Controls.UI.GroupedButton();
            this.tableMain = new System.Windows.Forms.TableLayoutPanel();
            this.pnlLayoutBottom = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxMarking = new Cognex.InSight.Controls.UI.GroupBox();
            this.pnlOkayCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPageTraining.SuspendLayout();
            this.tabPageImage.SuspendLayout();
            this.tabPageExternal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioMarkGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioMarkPartial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioMarkSelected)).BeginInit();
            this.tableMain.SuspendLayout();
            this.pnlLayoutBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxMarking)).BeginInit();
            this.groupBoxMarking.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // imageListMarking
            // 
            this.imageListMarking.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListMarking.ImageStream")));
            this.imageListMarking.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListMarking.Images.SetKeyName(0, "16showall.png");
            this.imageListMarking.Images.SetKeyName(1, "24showsel.png");
            this.imageListMarking.Images.SetKeyName(2, "16showupto.png");
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageTraining);
            this.tabControl1.Controls.Add(this.tabPageImage);
            this.tabControl1.Controls.Add(this.tabPageExternal);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedPage = this.tabPageTraining;
            this.tabControl1.StripButtons = (Telerik.WinControls.UI.StripViewButtons)(-1);
            this.tabControl1.SelectedPageChanging += new System.EventHandler<Telerik.WinControls.UI.RadPageViewCancelEventArgs>(this.tabControl1_SelectedPageChanging);
            this.tabControl1.SelectedPageChanged += new System.EventHandler(this.tabControl1_SelectedPageChanged);
            // 
            // tabPageTraining
            // 
            this.tabPageTraining.Controls.Add(this.colorGroupCtrl1);
            resources.ApplyResources(this.tabPageTraining, "tabPageTraining");
            this.tabPageTraining.Name = "tabPageTraining";
            // 
            // colorGroupCtrl1
            // 
            resources.ApplyResources(this.colorGroupCtrl1, "colorGroupCtrl1");
            this.colorGroupCtrl1.BackColor = System.Drawing.SystemColors.Control;
            this.colorGroupCtrl1.Display = null;
            this.colorGroupCtrl1.InSight = null;
            this.colorGroupCtrl1.Name = "colorGroupCtrl1";
            // 
            // tabPageImage
            // 
            this.tabPageImage.Controls.Add(this.imageSetupCtrl1);
            resources.ApplyResources(this.tabPageImage, "tabPageImage");
            this.tabPageImage.Name = "tabPageImage";
            // 
            // imageSetupCtrl1
            // 
            resources.ApplyResources(this.imageSetupCtrl1, "imageSetupCtrl1");
            this.imageSetupCtrl1.BackColor = System.Drawing.SystemColors.Control;
            this.imageSetupCtrl1.Display = null;
            this.imageSetupCtrl1.InSight = null;
            this.imageSetupCtrl1.Name = "imageSetupCtrl1";
            this.imageSetupCtrl1.StartStopLiveButtonText = "&Start Live";
            // 
            // tabPageExternal
            // 
            this.tabPageExternal.Controls.Add(this.propertiesCtrl1);
            resources.ApplyResources(this.tabPageExternal, "tabPageExternal");
            this.tabPageExternal.Name = "tabPageExternal";
            // 
            // propertiesCtrl1
            // 
            resources.ApplyResources(this.propertiesCtrl1, "propertiesCtrl1");
            this.propertiesCtrl1.BackColor = System.Drawing.SystemColors.Control;
            this.propertiesCtrl1.Display = null;
            this.propertiesCtrl1.InSight = null;
            this.propertiesCtrl1.Name = "propertiesCtrl1";
            // 
            // radioMarkGroup
            // 
            this.radioMarkGroup.Checked = false;
            resources.ApplyResources(this.radioMarkGroup, "radioMarkGroup");
            this.radioMarkGroup.ImageList = this.imageListMarking;
            this.radioMarkGroup.Name = "radioMarkGroup";
            this.radioMarkGroup.RootElement.AccessibleDescription = resources.GetString("radioMarkGroup.RootElement.AccessibleDescription");
            this.radioMarkGroup.RootElement.AccessibleName = resources.GetString("radioMarkGroup.RootElement.AccessibleName");
            this.radioMarkGroup.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("radioMarkGroup.RootElement.Alignment")));
            this.radioMarkGroup.RootElement.AngleTransform = ((float)(resources.GetObject("radioMarkGroup.RootElement.AngleTransform")));
            this.radioMarkGroup.RootElement.FlipText = ((bool)(resources.GetObject("radioMarkGroup.RootElement.FlipText")));
            this.radioMarkGroup.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("radioMarkGroup.RootElement.Margin")));
            this.radioMarkGroup.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("radioMarkGroup.RootElement.Padding")));
            this.radioMarkGroup.RootElement.Text = resources.GetString("radioMarkGroup.RootElement.Text");
            this.radioMarkGroup.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("radioMarkGroup.RootElement.TextOrientation")));
            this.toolTipMarking.SetToolTip(this.radioMarkGroup, resources.GetString("radioMarkGroup.ToolTip"));
            this.radioMarkGroup.CheckedChanged += new System.EventHandler(this.radioMarkGroup_CheckedChanged);
            // 
            // radioMarkPartial
            // 
            this.radioMarkPartial.Checked = false;
            resources.ApplyResources(this.radioMarkPartial, "radioMarkPartial");
            this.radioMarkPartial.ImageList = this.imageListMarking;
            this.radioMarkPartial.Name = "radioMarkPartial";
            this.radioMarkPartial.RootElement.AccessibleDescription = resources.GetString("radioMarkPartial.RootElement.AccessibleDescription");
            this.radioMarkPartial.RootElement.AccessibleName = resources.GetString("radioMarkPartial.RootElement.AccessibleName");
            this.radioMarkPartial.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("radioMarkPartial.RootElement.Alignment")));
            this.radioMarkPartial.RootElement.AngleTransform = ((float)(resources.GetObject("radioMarkPartial.RootElement.AngleTransform")));
            this.radioMarkPartial.RootElement.FlipText = ((bool)(resources.GetObject("radioMarkPartial.RootElement.FlipText")));
            this.radioMarkPartial.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("radioMarkPartial.RootElement.Margin")));
            this.radioMarkPartial.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("radioMarkPartial.RootElement.Padding")));
            this.radioMarkPartial.RootElement.Text = resources.GetString("radioMarkPartial.RootElement.Text");
            this.radioMarkPartial.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("radioMarkPartial.RootElement.TextOrientation")));
            this.toolTipMarking.SetToolTip(this.radioMarkPartial, resources.GetString("radioMarkPartial.ToolTip"));
            this.radioMarkPartial.CheckedChanged += new System.EventHandler(this.radioMarkPartial_CheckedChanged);
            // 
            // radioMarkSelected
            // 
            this.radioMarkSelected.Checked = false;
            resources.ApplyResources(this.radioMarkSelected, "radioMarkSelected");
            this.radioMarkSelected.ImageList = this.imageListMarking;
            this.radioMarkSelected.Name = "radioMarkSelected";
            this.radioMarkSelected.RootElement.AccessibleDescription = resources.GetString("radioMarkSelected.RootElement.AccessibleDescription");
            this.radioMarkSelected.RootElement.AccessibleName = resources.GetString("radioMarkSelected.RootElement.AccessibleName");
            this.radioMarkSelected.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("radioMarkSelected.RootElement.Alignment")));
            this.radioMarkSelected.RootElement.AngleTransform = ((float)(resources.GetObject("radioMarkSelected.RootElement.AngleTransform")));
            this.radioMarkSelected.RootElement.FlipText = ((bool)(resources.GetObject("radioMarkSelected.RootElement.FlipText")));
            this.radioMarkSelected.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("radioMarkSelected.RootElement.Margin")));
            this.radioMarkSelected.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("radioMarkSelected.RootElement.Padding")));
            this.radioMarkSelected.RootElement.Text = resources.GetString("radioMarkSelected.RootElement.Text");
            this.radioMarkSelected.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("radioMarkSelected.RootElement.TextOrientation")));
            this.toolTipMarking.SetToolTip(this.radioMarkSelected, resources.GetString("radioMarkSelected.ToolTip"));
            this.radioMarkSelected.CheckedChanged += new System.EventHandler(this.radioMarkSelected_CheckedChanged);
            // 
            // tableMain
            // 
            resources.ApplyResources(this.tableMain, "tableMain");
            this.tableMain.Controls.Add(this.pnlLayoutBottom, 0, 1);
            this.tableMain.Controls.Add(this.tabControl1, 0, 0);
            this.tableMain.Name = "tableMain";
            // 
            // pnlLayoutBottom
            // 
            resources.ApplyResources(this.pnlLayoutBottom, "pnlLayoutBottom");
            this.pnlLayoutBottom.Controls.Add(this.groupBoxMarking, 0, 0);
            this.pnlLayoutBottom.Controls.Add(this.pnlOkayCancel, 1, 0);
            this.pnlLayoutBottom.Name = "pnlLayoutBottom";
            // 
            // groupBoxMarking
            // 
            this.groupBoxMarking.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.groupBoxMarking.Controls.Add(this.radioMarkSelected);
            this.groupBoxMarking.Controls.Add(this.radioMarkPartial);
            this.groupBoxMarking.Controls.Add(this.radioMarkGroup);
            resources.ApplyResources(this.groupBoxMarking, "groupBoxMarking");
            this.groupBoxMarking.Name = "groupBoxMarking";
            this.groupBoxMarking.RootElement.AccessibleDescription = resources.GetString("groupBoxMarking.RootElement.AccessibleDescription");
            this.groupBoxMarking.RootElement.AccessibleName = resources.GetString("groupBoxMarking.RootElement.AccessibleName");
            this.groupBoxMarking.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("groupBoxMarking.RootElement.Alignment")));
            this.groupBoxMarking.RootElement.AngleTransform = ((float)(resources.GetObject("groupBoxMarking.RootElement.AngleTransform")));
            this.groupBoxMarking.RootElement.FlipText = ((bool)(resources.GetObject("groupBoxMarking.RootElement.FlipText")));
            this.groupBoxMarking.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("groupBoxMarking.RootElement.Margin")));
            this.groupBoxMarking.RootElement.MaxSize = new System.Drawing.Size(0, 45);
            this.groupBoxMarking.RootElement.MinSize = new System.Drawing.Size(100, 0);
            this.groupBoxMarking.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("groupBoxMarking.RootElement.Padding")));
            this.groupBoxMarking.RootElement.Text = resources.GetString("groupBoxMarking.RootElement.Text");
            this.groupBoxMarking.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("groupBoxMarking.RootElement.TextOrientation")));
            this.groupBoxMarking.TabStop = false;
            // 
            // pnlOkayCancel
            // 
            resources.ApplyResources(this.pnlOkayCancel, "pnlOkayCancel");
            this.pnlOkayCancel.Name = "pnlOkayCancel";
            this.pnlOkayCancel.OkayErrorProviderMessage = "";
            this.pnlOkayCancel.OkayWarningProviderMessage = "";
            this.pnlOkayCancel.OkEnabled = true;
            this.pnlOkayCancel.OkErrorProviderMessage = "";
            this.pnlOkayCancel.OkVisible = true;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableMain);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TrainExtractColorDialog";
            this.RootElement.AccessibleDescription = resources.GetString("TrainExtractColorDialog.RootElement.AccessibleDescription");
            this.RootElement.AccessibleName = resources.GetString("TrainExtractColorDialog.RootElement.AccessibleName");
            this.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("TrainExtractColorDialog.RootElement.Alignment")));
            this.RootElement.AngleTransform = ((float)(resources.GetObject("TrainExtractColorDialog.RootElement.AngleTransform")));
            this.RootElement.ApplyShapeToControl = true;
            this.RootElement.FlipText = ((bool)(resources.GetObject("TrainExtractColorDialog.RootElement.FlipText")));
            this.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("TrainExtractColorDialog.RootElement.Margin")));
            this.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("TrainExtractColorDialog.RootElement.Padding")));
            this.RootElement.Text = resources.GetString("TrainExtractColorDialog.RootElement.Text");
            this.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("TrainExtractColorDialog.RootElement.TextOrientation")));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ColorExtractTrainingDialog_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPageTraining.ResumeLayout(false);
            this.tabPageImage.ResumeLayout(false);
            this.tabPageExternal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radioMarkGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioMarkPartial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioMarkSelected)).EndInit();
            this.tableMain.ResumeLayout(false);
            this.tableMain.PerformLayout();
            this.pnlLayoutBottom.ResumeLayout(false);
            this.pnlLayoutBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxMarking)).EndInit();
            this.groupBoxMarking.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        private ImageList imageListMarking;
        private TableLayoutPanel tableMain;
        private TableLayoutPanel pnlLayoutBottom;
        private Cognex.InSight.Controls.UI.GroupBox groupBoxMarking;
        private GroupedButton radioMarkSelected;
        private GroupedButton radioMarkPartial;
        private GroupedButton radioMarkGroup;
        private OkayCancelPanel pnlOkayCancel;
        private System.Windows.Forms.ToolTip toolTipMarking;
    }
}
