/*
 * Wizard page control that shows image navigation buttons, a picture box with an image-file
 * drop-down, a checkable and editable defects tree, an assertion-type drop-down, and two
 * single-entry trees. The constructor builds the layout first and then fills the trees and the
 * drop-down. Text, positions and images come from the control's resource file through
 * ApplyResources.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Cognex.Explorer.Utilities;
using Cognex.InSight;
using Cognex.Common;
using Cognex.InSight.Controls.Display;

using Telerik.WinControls.UI;
using Telerik.WinControls.Interfaces;
using Cognex.InSight.Controls.UI;

namespace Cognex.InSight.Validation.Wizard
{
    public class ConfigImageControl : System.Windows.Forms.UserControl
    {

        /// <summary>
        /// Container that owns imageList1; Dispose releases it.
        /// </summary>
        private IContainer components;
        private Cognex.InSight.Controls.UI.Button btnFirstImage;
        private Cognex.InSight.Controls.UI.Button btnLastImage;
        private System.Windows.Forms.Label lblDefectHelp;
        private System.Windows.Forms.Label lblDirections;
        private Cognex.InSight.Controls.UI.Button btnPreviousImage;
        private Cognex.InSight.Controls.UI.Button btnNextImage;
        private Cognex.InSight.Controls.UI.TreeView treeDefects;
        private System.Windows.Forms.Label lblAssertionType;
        private Cognex.InSight.Controls.UI.DropDownList cboTestActionType;
        private System.Windows.Forms.Panel pnlEditControl;
        private Cognex.InSight.Controls.UI.DropDownList cboImageFiles;
        private Cognex.InSight.Controls.UI.Button btnDeleteDefect;
        private Cognex.InSight.Controls.UI.Button btnAddDefect;
        private System.Windows.Forms.PictureBox pictureBox;
        private Cognex.InSight.Controls.UI.TreeView treeView1;
        private Cognex.InSight.Controls.UI.TreeView treeView2;
        private Cognex.InSight.Controls.UI.Button button1;
        private Cognex.InSight.Controls.UI.Button button2;
        private Cognex.InSight.Controls.UI.Button button3;
        private Cognex.InSight.Controls.UI.Button button4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Created with the components container, so it is disposed along with it; it supplies the
        /// node images for treeView2.
        /// </summary>
        private System.Windows.Forms.ImageList imageList1;

        /// <summary>
        /// InitializeComponent must run first, because the two fill methods use controls that exist
        /// only after it.
        /// </summary>
        public ConfigImageControl()
        {
            InitializeComponent();
            InitializeNodes();
            InitializeDropDowns();
        }

        /// <summary>
        /// Adds the four localized assertion names; their index order matches the order of these
        /// calls.
        /// </summary>
        private void InitializeDropDowns()
        {
            cboTestActionType.Items.Add(Cognex.InSight.Validation.Resources.Validation.Is_True);
            cboTestActionType.Items.Add(Cognex.InSight.Validation.Resources.Validation.Is_Less_Than);
            cboTestActionType.Items.Add(Cognex.InSight.Validation.Resources.Validation.Is_Greater_Than);
            cboTestActionType.Items.Add(Cognex.InSight.Validation.Resources.Validation.Is_In_Range);
        }

        /// <summary>
        /// Fills the trees with fixed entries; nothing here reads images or job data.
        /// </summary>
        private void InitializeNodes()
        {
            treeDefects.Nodes.Add("Job Fail");

            treeDefects.Nodes.Add("Missing Hole");
            treeDefects.Nodes.Add("Bad Pin");
            treeDefects.Nodes.Add("Bad Plug");
            treeDefects.Nodes.Add("Missing Link");
            treeDefects.Nodes.Add("Wrong Dimension");

            treeView1.Nodes.Add("Set IDTool_1.Match_String to \"PELVILIA\"");
            treeView2.Nodes.Add("Verify IDTool_1.Result_String is \"PELVILIA\"");
        }

        /// <summary>
        /// disposing is true only for an explicit Dispose call; on the finalizer path the managed
        /// components are left alone.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every child control. ApplyResources loads each control's properties using its
        /// name as the key. BeginInit and EndInit group the setup of controls that support
        /// ISupportInitialize, and SuspendLayout delays layout until ResumeLayout and PerformLayout
        /// at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigImageControl));
            this.btnFirstImage = new Cognex.InSight.Controls.UI.Button();
            this.btnLastImage = new Cognex.InSight.Controls.UI.Button();
            this.lblDefectHelp = new System.Windows.Forms.Label();
            this.lblDirections = new System.Windows.Forms.Label();
            this.btnPreviousImage = new Cognex.InSight.Controls.UI.Button();
            this.btnNextImage = new Cognex.InSight.Controls.UI.Button();
            this.treeDefects = new Cognex.InSight.Controls.UI.TreeView();
            this.lblAssertionType = new System.Windows.Forms.Label();
            this.cboTestActionType = new Cognex.InSight.Controls.UI.DropDownList();
            this.pnlEditControl = new System.Windows.Forms.Panel();
            this.cboImageFiles = new Cognex.InSight.Controls.UI.DropDownList();
            this.btnDeleteDefect = new Cognex.InSight.Controls.UI.Button();
            this.btnAddDefect = new Cognex.InSight.Controls.UI.Button();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.treeView1 = new Cognex.InSight.Controls.UI.TreeView();
            this.treeView2 = new Cognex.InSight.Controls.UI.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.button1 = new Cognex.InSight.Controls.UI.Button();
            this.button2 = new Cognex.InSight.Controls.UI.Button();
            this.button3 = new Cognex.InSight.Controls.UI.Button();
            this.button4 = new Cognex.InSight.Controls.UI.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.treeDefects)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboTestActionType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboImageFiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeView2)).BeginInit();
            this.SuspendLayout();
            // 
            // btnFirstImage
            // 
            resources.ApplyResources(this.btnFirstImage, "btnFirstImage");
            this.btnFirstImage.Name = "btnFirstImage";
            // 
            // btnLastImage
            // 
            resources.ApplyResources(this.btnLastImage, "btnLastImage");
            this.btnLastImage.Name = "btnLastImage";
            // 
            // lblDefectHelp
            // 
            resources.ApplyResources(this.lblDefectHelp, "lblDefectHelp");
            this.lblDefectHelp.Name = "lblDefectHelp";
            // 
            // lblDirections
            // 
            resources.ApplyResources(this.lblDirections, "lblDirections");
            this.lblDirections.Name = "lblDirections";
            // 
            // btnPreviousImage
            // 
            resources.ApplyResources(this.btnPreviousImage, "btnPreviousImage");
            this.btnPreviousImage.Name = "btnPreviousImage";
            // 
            // btnNextImage
            // 
            resources.ApplyResources(this.btnNextImage, "btnNextImage");
            this.btnNextImage.Name = "btnNextImage";
            // 
            // treeDefects
            // 
            this.treeDefects.AllowEdit = true;
            resources.ApplyResources(this.treeDefects, "treeDefects");
            this.treeDefects.CheckBoxes = true;
            this.treeDefects.HideSelection = false;
            this.treeDefects.Name = "treeDefects";
            this.treeDefects.ShowRootLines = false;
            this.treeDefects.SpacingBetweenNodes = -1;
            // 
            // lblAssertionType
            // 
            resources.ApplyResources(this.lblAssertionType, "lblAssertionType");
            this.lblAssertionType.Name = "lblAssertionType";
            // 
            // cboTestActionType
            // 
            resources.ApplyResources(this.cboTestActionType, "cboTestActionType");
            this.cboTestActionType.DropDownSizingMode = ((Telerik.WinControls.UI.SizingMode)((Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom | Telerik.WinControls.UI.SizingMode.RightBottom)));
            this.cboTestActionType.Name = "cboTestActionType";
            this.cboTestActionType.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboTestActionType.SelectedTextValue = null;
            // 
            // pnlEditControl
            // 
            resources.ApplyResources(this.pnlEditControl, "pnlEditControl");
            this.pnlEditControl.Name = "pnlEditControl";
            // 
            // cboImageFiles
            // 
            resources.ApplyResources(this.cboImageFiles, "cboImageFiles");
            this.cboImageFiles.DropDownSizingMode = ((Telerik.WinControls.UI.SizingMode)((Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom | Telerik.WinControls.UI.SizingMode.RightBottom)));
            this.cboImageFiles.Name = "cboImageFiles";
            this.cboImageFiles.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboImageFiles.SelectedTextValue = null;
            // 
            // btnDeleteDefect
            // 
            resources.ApplyResources(this.btnDeleteDefect, "btnDeleteDefect");
            this.btnDeleteDefect.Name = "btnDeleteDefect";
            // 
            // btnAddDefect
            // 
            resources.ApplyResources(this.btnAddDefect, "btnAddDefect");
            this.btnAddDefect.Name = "btnAddDefect";
            // 
            // pictureBox
            // 
            resources.ApplyResources(this.pictureBox, "pictureBox");
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.TabStop = false;
            // 
            // treeView1
            // 
            this.treeView1.AllowEdit = true;
            this.treeView1.HideSelection = false;
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.Name = "treeView1";
            this.treeView1.ShowRootLines = false;
            this.treeView1.SpacingBetweenNodes = -1;
            // 
            // treeView2
            // 
            this.treeView2.AllowEdit = true;
            resources.ApplyResources(this.treeView2, "treeView2");
            this.treeView2.HideSelection = false;
            this.treeView2.ImageList = this.imageList1;
            this.treeView2.Name = "treeView2";
            this.treeView2.ShowRootLines = false;
            this.treeView2.SpacingBetweenNodes = -1;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageList1, "imageList1");
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            // 
            // button4
            // 
            resources.ApplyResources(this.button4, "button4");
            this.button4.Name = "button4";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // ConfigImageControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.treeView2);
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.btnFirstImage);
            this.Controls.Add(this.btnLastImage);
            this.Controls.Add(this.lblDefectHelp);
            this.Controls.Add(this.lblDirections);
            this.Controls.Add(this.btnPreviousImage);
            this.Controls.Add(this.btnNextImage);
            this.Controls.Add(this.treeDefects);
            this.Controls.Add(this.lblAssertionType);
            this.Controls.Add(this.cboTestActionType);
            this.Controls.Add(this.pnlEditControl);
            this.Controls.Add(this.cboImageFiles);
            this.Controls.Add(this.btnDeleteDefect);
            this.Controls.Add(this.btnAddDefect);
            this.Controls.Add(this.pictureBox);
            this.Name = "ConfigImageControl";
            ((System.ComponentModel.ISupportInitialize)(this.treeDefects)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboTestActionType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboImageFiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeView2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
