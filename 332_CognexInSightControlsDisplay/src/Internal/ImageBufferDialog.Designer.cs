namespace Cognex.InSight.Controls.Display.Internal
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using Cognex.InSight.Controls.UI;
    using Cognex.InSight.Controls.Display.Resources;

	partial class ImageBufferDialog
	{
	    /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel pnlLayout;
        private System.Windows.Forms.Panel pnlSlider;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblCellsLimit;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TrackBar sliderImageBuffers;
        private System.Windows.Forms.Label lblImageBufferMax;
        private System.Windows.Forms.Label lblImageBufferMin;
        private OkayCancelPanel pnlOkayCancel;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageBufferDialog));
            this.pnlLayout = new System.Windows.Forms.TableLayoutPanel();
            this.pnlSlider = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblCellsLimit = new System.Windows.Forms.Label();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.sliderImageBuffers = new System.Windows.Forms.TrackBar();
            this.lblImageBufferMax = new System.Windows.Forms.Label();
            this.lblImageBufferMin = new System.Windows.Forms.Label();
            this.pnlOkayCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
            this.pnlLayout.SuspendLayout();
            this.pnlSlider.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sliderImageBuffers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlLayout
            // 
            resources.ApplyResources(this.pnlLayout, "pnlLayout");
            this.pnlLayout.Controls.Add(this.pnlSlider, 0, 0);
            this.pnlLayout.Controls.Add(this.pnlOkayCancel, 0, 1);
            this.pnlLayout.Name = "pnlLayout";
            // 
            // pnlSlider
            // 
            this.pnlSlider.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlSlider.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.pnlSlider, "pnlSlider");
            this.pnlSlider.Name = "pnlSlider";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblCellsLimit, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // lblCellsLimit
            // 
            resources.ApplyResources(this.lblCellsLimit, "lblCellsLimit");
            this.lblCellsLimit.Name = "lblCellsLimit";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.sliderImageBuffers, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblImageBufferMax, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblImageBufferMin, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // sliderImageBuffers
            // 
            resources.ApplyResources(this.sliderImageBuffers, "sliderImageBuffers");
            this.sliderImageBuffers.LargeChange = 1;
            this.sliderImageBuffers.Maximum = 6;
            this.sliderImageBuffers.Minimum = 3;
            this.sliderImageBuffers.Name = "sliderImageBuffers";
            this.sliderImageBuffers.Value = 3;
            this.sliderImageBuffers.ValueChanged += new System.EventHandler(this.SliderActiveCellsValueChanged);
            // 
            // lblImageBufferMax
            // 
            resources.ApplyResources(this.lblImageBufferMax, "lblImageBufferMax");
            this.lblImageBufferMax.Name = "lblImageBufferMax";
            // 
            // lblImageBufferMin
            // 
            resources.ApplyResources(this.lblImageBufferMin, "lblImageBufferMin");
            this.lblImageBufferMin.Name = "lblImageBufferMin";
            // 
            // pnlOkayCancel
            // 
            resources.ApplyResources(this.pnlOkayCancel, "pnlOkayCancel");
            this.pnlOkayCancel.Name = "pnlOkayCancel";
            this.pnlOkayCancel.OkayErrorProviderMessage = "";
            this.pnlOkayCancel.OkEnabled = true;
            this.pnlOkayCancel.OkErrorProviderMessage = "";
            this.pnlOkayCancel.OkVisible = true;
            this.pnlOkayCancel.ShowCancelAsClose = false;
            // 
            // ImageBufferDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlLayout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImageBufferDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.pnlLayout.ResumeLayout(false);
            this.pnlSlider.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sliderImageBuffers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion
	}
}
