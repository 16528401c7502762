/*
 * A Windows Forms control that shows one color's three plane values in read-only text boxes and
 * paints a swatch panel with it. Setting Subject stores the color and calls FillControl, which
 * reads the color space flags to pick localized plane labels (RGB is tested before HSI), writes
 * each plane as a whole number and sets the panel's back color. A null Subject blanks the labels,
 * values and label tooltips and restores the panel color captured in the constructor. ShowToolTips
 * switches the single shared ToolTip on or off.
 */
using System;
using System.Runtime;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Resources;

namespace Cognex.VisionPro
{
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(CogSimpleColorResultsV2),"Bitmaps.CogToolRegion.bmp")]
	public class CogSimpleColorResultsV2 : UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Panel color from the designer, captured before any subject is shown so that a null
		/// subject can restore it.
		/// </summary>
		private System.Drawing.Color mInitialColor;
		private CogSimpleColor mColor;
		private System.Windows.Forms.Panel pnlColor;
		private System.Windows.Forms.Label lblPlane2;
		private System.Windows.Forms.Label lblPlane1;
		private System.Windows.Forms.Label lblPlane0;
		private System.Windows.Forms.TextBox txtPlane0;
		private System.Windows.Forms.TextBox txtPlane1;
		private System.Windows.Forms.TextBox txtPlane2;
		private System.Windows.Forms.ToolTip mToolTips;
		private System.Windows.Forms.GroupBox grpObservedColor;

		public CogSimpleColorResultsV2()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Save color of panel.
			mInitialColor = pnlColor.BackColor;

			// Fill all controls with info
			lblPlane0.Text = "";
			// Labels stay blank until a subject supplies a color space, so the designer's
			// placeholder text is never shown.
			lblPlane1.Text = "";
			lblPlane2.Text = "";
			grpObservedColor.Text = GetLocalText("RkObservedColor");

			mToolTips.SetToolTip(grpObservedColor, GetLocalText("RkObservedColorTip"));
			mToolTips.SetToolTip(txtPlane0, GetLocalText("RkSimpleColorPlane0Tip"));
			mToolTips.SetToolTip(txtPlane1, GetLocalText("RkSimpleColorPlane1Tip"));
			mToolTips.SetToolTip(txtPlane2, GetLocalText("RkSimpleColorPlane2Tip"));
		}

		/// <summary>
		/// Looks up a localized string by key, using the control resource keys type to locate the
		/// resources.
		/// </summary>
		private string GetLocalText(string sKeyString)
		{
			Type compType = typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys);
			return CogLocalizer.GetString(compType,sKeyString);
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
			public CogSimpleColor Subject
		{
			get {return mColor;}
			// Every assignment, including null or the same object, refills all controls. Nothing
			// else calls FillControl, so later changes inside the same object only appear when
			// Subject is set again.
			set
			{
				mColor = value;
				FillControl();
			}
		}

		public bool ShowToolTips
		{
			// One ToolTip serves every control here, so toggling Active turns all tips on or off
			// together.
			get {return mToolTips.Active;}
			set {mToolTips.Active = value;}
		}

		void FillControl()
		{
			// Null subject: clear every label, label tooltip and value, and put back the original
			// swatch color.
			if (mColor == null)
			{
				lblPlane0.Text = "";
				mToolTips.SetToolTip(lblPlane0, "");
				lblPlane1.Text = "";
				mToolTips.SetToolTip(lblPlane1, "");
				lblPlane2.Text = "";
				mToolTips.SetToolTip(lblPlane2, "");
				txtPlane0.Text = "";
				txtPlane1.Text = "";
				txtPlane2.Text = "";
				pnlColor.BackColor = mInitialColor;
				return;
			}

			CogImageColorSpaceConstants mode = mColor.ColorSpace;
			// RGB is tested first, so a mode with both bits set gets RGB labels. If neither bit is
			// set, the labels keep their earlier text: blank at first, otherwise the previous
			// subject's labels.
			if ((mode & CogImageColorSpaceConstants.RGB) != 0)
			{
				lblPlane0.Text = GetLocalText("RkSimpleColorRedLabel");
				mToolTips.SetToolTip(lblPlane0, GetLocalText("RkSimpleColorPlane0Tip"));
				lblPlane1.Text = GetLocalText("RkSimpleColorGreenLabel");
				mToolTips.SetToolTip(lblPlane1, GetLocalText("RkSimpleColorPlane1Tip"));
				lblPlane2.Text = GetLocalText("RkSimpleColorBlueLabel");
				mToolTips.SetToolTip(lblPlane2, GetLocalText("RkSimpleColorPlane2Tip"));
			}
			else if ((mode & CogImageColorSpaceConstants.HSI) != 0)
			{
				lblPlane0.Text = GetLocalText("RkSimpleColorHueLabel");
				mToolTips.SetToolTip(lblPlane0, GetLocalText("RkSimpleColorPlane0Tip"));
				lblPlane1.Text = GetLocalText("RkSimpleColorSaturationLabel");
				mToolTips.SetToolTip(lblPlane1, GetLocalText("RkSimpleColorPlane1Tip"));
				lblPlane2.Text = GetLocalText("RkSimpleColorIntensityLabel");
				mToolTips.SetToolTip(lblPlane2, GetLocalText("RkSimpleColorPlane2Tip"));
			}

			// Custom format "0" shows no decimal places, so only the whole-number part of each
			// plane's value, as formatted, is displayed.
			txtPlane0.Text = mColor.Plane0.ToString("0");
			txtPlane1.Text = mColor.Plane1.ToString("0");
			txtPlane2.Text = mColor.Plane2.ToString("0");

			pnlColor.BackColor = mColor.SystemColorValue;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components, including the ToolTip, are disposed only on an explicit
			// dispose, not from a finalizer.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.pnlColor = new System.Windows.Forms.Panel();
            this.lblPlane2 = new System.Windows.Forms.Label();
            this.lblPlane1 = new System.Windows.Forms.Label();
            this.lblPlane0 = new System.Windows.Forms.Label();
            this.txtPlane0 = new System.Windows.Forms.TextBox();
            this.txtPlane1 = new System.Windows.Forms.TextBox();
            this.txtPlane2 = new System.Windows.Forms.TextBox();
            this.mToolTips = new System.Windows.Forms.ToolTip(this.components);
            this.grpObservedColor = new System.Windows.Forms.GroupBox();
            this.grpObservedColor.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlColor
            // 
            this.pnlColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlColor.Location = new System.Drawing.Point(104, 19);
            this.pnlColor.Name = "pnlColor";
            this.pnlColor.Size = new System.Drawing.Size(50, 62);
            this.pnlColor.TabIndex = 6;
            // 
            // lblPlane2
            // 
            this.lblPlane2.AutoSize = true;
            this.lblPlane2.Location = new System.Drawing.Point(6, 63);
            this.lblPlane2.Name = "lblPlane2";
            this.lblPlane2.Size = new System.Drawing.Size(30, 13);
            this.lblPlane2.TabIndex = 4;
            this.lblPlane2.Text = "~P2:";
            // 
            // lblPlane1
            // 
            this.lblPlane1.AutoSize = true;
            this.lblPlane1.Location = new System.Drawing.Point(6, 42);
            this.lblPlane1.Name = "lblPlane1";
            this.lblPlane1.Size = new System.Drawing.Size(30, 13);
            this.lblPlane1.TabIndex = 2;
            this.lblPlane1.Text = "~P1:";
            // 
            // lblPlane0
            // 
            this.lblPlane0.AutoSize = true;
            this.lblPlane0.Location = new System.Drawing.Point(6, 21);
            this.lblPlane0.Name = "lblPlane0";
            this.lblPlane0.Size = new System.Drawing.Size(30, 13);
            this.lblPlane0.TabIndex = 0;
            this.lblPlane0.Text = "~P0:";
            // 
            // txtPlane0
            // 
            this.txtPlane0.Location = new System.Drawing.Point(46, 19);
            this.txtPlane0.Name = "txtPlane0";
            this.txtPlane0.ReadOnly = true;
            this.txtPlane0.Size = new System.Drawing.Size(50, 20);
            this.txtPlane0.TabIndex = 1;
            // 
            // txtPlane1
            // 
            this.txtPlane1.Location = new System.Drawing.Point(46, 40);
            this.txtPlane1.Name = "txtPlane1";
            this.txtPlane1.ReadOnly = true;
            this.txtPlane1.Size = new System.Drawing.Size(50, 20);
            this.txtPlane1.TabIndex = 3;
            // 
            // txtPlane2
            // 
            this.txtPlane2.Location = new System.Drawing.Point(46, 61);
            this.txtPlane2.Name = "txtPlane2";
            this.txtPlane2.ReadOnly = true;
            this.txtPlane2.Size = new System.Drawing.Size(50, 20);
            this.txtPlane2.TabIndex = 5;
            // 
            // grpObservedColor
            // 
            this.grpObservedColor.Controls.Add(this.txtPlane0);
            this.grpObservedColor.Controls.Add(this.txtPlane1);
            this.grpObservedColor.Controls.Add(this.lblPlane2);
            this.grpObservedColor.Controls.Add(this.txtPlane2);
            this.grpObservedColor.Controls.Add(this.lblPlane1);
            this.grpObservedColor.Controls.Add(this.pnlColor);
            this.grpObservedColor.Controls.Add(this.lblPlane0);
            this.grpObservedColor.Location = new System.Drawing.Point(3, 3);
            this.grpObservedColor.Name = "grpObservedColor";
            this.grpObservedColor.Size = new System.Drawing.Size(165, 100);
            this.grpObservedColor.TabIndex = 0;
            this.grpObservedColor.TabStop = false;
            this.grpObservedColor.Text = "~Observed Color";
            // 
            // CogSimpleColorResultsV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpObservedColor);
            this.Name = "CogSimpleColorResultsV2";
            this.Size = new System.Drawing.Size(170, 105);
            this.grpObservedColor.ResumeLayout(false);
            this.grpObservedColor.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
