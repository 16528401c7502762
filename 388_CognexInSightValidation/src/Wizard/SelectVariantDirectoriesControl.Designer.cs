using Cognex.InSight.Controls.UI;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Cognex.Telvaren.Services;
using System.Resources;

namespace Cognex.InSight.Validation.Wizard
{
    public partial class SelectVariantDirectoriesControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectVariantDirectoriesControl));
            this.treeImageDirectories = new Cognex.InSight.Controls.UI.TreeView();
            this.imgTreeIcons = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // treeImageDirectories
            // 
            resources.ApplyResources(this.treeImageDirectories, "treeImageDirectories");
            this.treeImageDirectories.CheckBoxes = true;
            this.treeImageDirectories.HideSelection = false;
            this.treeImageDirectories.ImageList = this.imgTreeIcons;
            this.treeImageDirectories.Name = "treeImageDirectories";
            this.treeImageDirectories.NodeCheckedChanged += new Telerik.WinControls.UI.TreeNodeCheckedEventHandler(this.treeImageDirectories_NodeCheckedChanged);
            // 
            // imgTreeIcons
            // 
            this.imgTreeIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.imgTreeIcons, "imgTreeIcons");
            this.imgTreeIcons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // SelectVariantDirectoriesControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeImageDirectories);
            this.Name = "SelectVariantDirectoriesControl";
            this.ResumeLayout(false);
        }

        private Cognex.InSight.Controls.UI.TreeView treeImageDirectories;
        private System.Windows.Forms.ImageList imgTreeIcons;

        #endregion
    }
}
