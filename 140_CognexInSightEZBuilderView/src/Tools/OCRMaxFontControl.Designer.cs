using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cognex.InSight.Controls.Display.Internal.OcrMax;
using Cognex.InSight.Controls.UI;
using Telerik.WinControls.UI;
using Label = Cognex.InSight.Controls.UI.Label;
using Button = Cognex.InSight.Controls.UI.Button;
using TextBox = Cognex.InSight.Controls.UI.TextBox;

namespace Cognex.InSight.EZBuilderView.Tools
{
	partial class OCRMaxFontControl
	{
		#region Designer Windows Code

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;

		/// <summary>
		/// Initializes the component
		/// </summary>
		private void InitializeComponent()
		{
            ComponentResourceManager resources = new ComponentResourceManager(typeof (OCRMaxFontControl));
            this.radScrollablePanel1 = new RadScrollablePanel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.btnTrainAll = new Button();
            this.btnTrainNew = new Button();
            this.btnTrainSelected = new Button();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.labelTrainString = new Label();
            this.textTrainString = new TextBox();
            this.fontTableControl = new FontTableControl();
            ((ISupportInitialize) (this.radScrollablePanel1)).BeginInit();
            this.radScrollablePanel1.PanelContainer.SuspendLayout();
            this.radScrollablePanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((ISupportInitialize) (this.btnTrainAll)).BeginInit();
            ((ISupportInitialize) (this.btnTrainNew)).BeginInit();
            ((ISupportInitialize) (this.btnTrainSelected)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize) (this.labelTrainString)).BeginInit();
            ((ISupportInitialize) (this.textTrainString)).BeginInit();
            this.SuspendLayout();
            // 
            // radScrollablePanel1
            // 
            resources.ApplyResources(this.radScrollablePanel1, "radScrollablePanel1");
            this.tableLayoutPanel1.SetColumnSpan(this.radScrollablePanel1, 2);
            this.radScrollablePanel1.Name = "radScrollablePanel1";
            // 
            // radScrollablePanel1.PanelContainer
            // 
            resources.ApplyResources(this.radScrollablePanel1.PanelContainer, "radScrollablePanel1.PanelContainer");
            this.radScrollablePanel1.PanelContainer.Controls.Add(this.tableLayoutPanel2);
            ((RadScrollablePanelElement) (this.radScrollablePanel1.GetChildAt(0))).Padding = ((Padding) (resources.GetObject("resource.Padding")));
            ((Telerik.WinControls.Primitives.BorderPrimitive) (this.radScrollablePanel1.GetChildAt(0).GetChildAt(1))).ShouldPaint = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.btnTrainAll, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnTrainNew, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.btnTrainSelected, 0, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // btnTrainAll
            // 
            resources.ApplyResources(this.btnTrainAll, "btnTrainAll");
            this.btnTrainAll.Name = "btnTrainAll";
            this.btnTrainAll.RootElement.AccessibleDescription = resources.GetString("btnTrainAll.RootElement.AccessibleDescription");
            this.btnTrainAll.RootElement.AccessibleName = resources.GetString("btnTrainAll.RootElement.AccessibleName");
            this.btnTrainAll.RootElement.Alignment = ((ContentAlignment) (resources.GetObject("btnTrainAll.RootElement.Alignment")));
            this.btnTrainAll.RootElement.AngleTransform = ((float) (resources.GetObject("btnTrainAll.RootElement.AngleTransform")));
            this.btnTrainAll.RootElement.FlipText = ((bool) (resources.GetObject("btnTrainAll.RootElement.FlipText")));
            this.btnTrainAll.RootElement.Margin = ((Padding) (resources.GetObject("btnTrainAll.RootElement.Margin")));
            this.btnTrainAll.RootElement.MinSize = new Size(133, 24);
            this.btnTrainAll.RootElement.Text = resources.GetString("btnTrainAll.RootElement.Text");
            this.btnTrainAll.RootElement.TextOrientation = ((Orientation) (resources.GetObject("btnTrainAll.RootElement.TextOrientation")));
            this.btnTrainAll.Click += new EventHandler(this.BtnTrainAllClick);
            // 
            // btnTrainNew
            // 
            resources.ApplyResources(this.btnTrainNew, "btnTrainNew");
            this.btnTrainNew.Name = "btnTrainNew";
            this.btnTrainNew.RootElement.AccessibleDescription = resources.GetString("btnTrainNew.RootElement.AccessibleDescription");
            this.btnTrainNew.RootElement.AccessibleName = resources.GetString("btnTrainNew.RootElement.AccessibleName");
            this.btnTrainNew.RootElement.Alignment = ((ContentAlignment) (resources.GetObject("btnTrainNew.RootElement.Alignment")));
            this.btnTrainNew.RootElement.AngleTransform = ((float) (resources.GetObject("btnTrainNew.RootElement.AngleTransform")));
            this.btnTrainNew.RootElement.FlipText = ((bool) (resources.GetObject("btnTrainNew.RootElement.FlipText")));
            this.btnTrainNew.RootElement.Margin = ((Padding) (resources.GetObject("btnTrainNew.RootElement.Margin")));
            this.btnTrainNew.RootElement.MinSize = new Size(133, 24);
            this.btnTrainNew.RootElement.Text = resources.GetString("btnTrainNew.RootElement.Text");
            this.btnTrainNew.RootElement.TextOrientation = ((Orientation) (resources.GetObject("btnTrainNew.RootElement.TextOrientation")));
            this.btnTrainNew.Click += new EventHandler(this.BtnTrainNewClick);
            // 
            // btnTrainSelected
            // 
            resources.ApplyResources(this.btnTrainSelected, "btnTrainSelected");
            this.btnTrainSelected.Name = "btnTrainSelected";
            this.btnTrainSelected.RootElement.AccessibleDescription = resources.GetString("btnTrainSelected.RootElement.AccessibleDescription");
            this.btnTrainSelected.RootElement.AccessibleName = resources.GetString("btnTrainSelected.RootElement.AccessibleName");
            this.btnTrainSelected.RootElement.Alignment = ((ContentAlignment) (resources.GetObject("btnTrainSelected.RootElement.Alignment")));
            this.btnTrainSelected.RootElement.AngleTransform = ((float) (resources.GetObject("btnTrainSelected.RootElement.AngleTransform")));
            this.btnTrainSelected.RootElement.FlipText = ((bool) (resources.GetObject("btnTrainSelected.RootElement.FlipText")));
            this.btnTrainSelected.RootElement.Margin = ((Padding) (resources.GetObject("btnTrainSelected.RootElement.Margin")));
            this.btnTrainSelected.RootElement.MinSize = new Size(133, 24);
            this.btnTrainSelected.RootElement.Text = resources.GetString("btnTrainSelected.RootElement.Text");
            this.btnTrainSelected.RootElement.TextOrientation = ((Orientation) (resources.GetObject("btnTrainSelected.RootElement.TextOrientation")));
            this.btnTrainSelected.Click += new EventHandler(this.BtnTrainSelectedClick);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.radScrollablePanel1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelTrainString, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.textTrainString, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.fontTableControl, 2, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // labelTrainString
            // 
            resources.ApplyResources(this.labelTrainString, "labelTrainString");
            this.labelTrainString.BackColor = Color.Transparent;
            this.labelTrainString.Name = "labelTrainString";
            // 
            // textTrainString
            // 
            resources.ApplyResources(this.textTrainString, "textTrainString");
            this.textTrainString.Name = "textTrainString";
            // 
            // fontTableControl
            // 
            resources.ApplyResources(this.fontTableControl, "fontTableControl");
            this.fontTableControl.Name = "fontTableControl";
            this.fontTableControl.ReadOnly = false;
            this.tableLayoutPanel1.SetRowSpan(this.fontTableControl, 2);
            // 
            // OCRMaxFontControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "OCRMaxFontControl";
            this.radScrollablePanel1.PanelContainer.ResumeLayout(false);
            this.radScrollablePanel1.PanelContainer.PerformLayout();
            ((ISupportInitialize) (this.radScrollablePanel1)).EndInit();
            this.radScrollablePanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((ISupportInitialize) (this.btnTrainAll)).EndInit();
            ((ISupportInitialize) (this.btnTrainNew)).EndInit();
            ((ISupportInitialize) (this.btnTrainSelected)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize) (this.labelTrainString)).EndInit();
            ((ISupportInitialize) (this.textTrainString)).EndInit();
            this.ResumeLayout(false);
        }
        private Cognex.InSight.Controls.UI.Label labelTrainString;
		private Cognex.InSight.Controls.UI.TextBox textTrainString;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private Telerik.WinControls.UI.RadScrollablePanel radScrollablePanel1;
		private Cognex.InSight.Controls.UI.Button btnTrainAll;
		private Cognex.InSight.Controls.UI.Button btnTrainNew;
		private Cognex.InSight.Controls.UI.Button btnTrainSelected;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private FontTableControl fontTableControl;
		#endregion
	}
}
