/*
 * Shows one SimpleColor as three read-only plane values plus a swatch panel painted in its color.
 * Assigning Subject stores the color and calls FillControl, which rebuilds every label, text box
 * and swatch from scratch. Labels and their tooltips are picked by testing the color-space flags,
 * RGB before HSI. A null subject blanks the texts and restores the swatch color saved in the
 * constructor. ShowToolTips turns the shared ToolTip component on or off.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace Cognex.VisionProUI.Controls
{
    using MivaNix;
using MivaNix.Display;
using Cognex.VisionProUI.Controls.Properties;
    using Cognex.VisionProUI.Implementation.Internal;

    [ToolboxBitmap(typeof(SimpleColorResults), "Bitmaps.ToolRegion.bmp")]
    /// <summary>
    /// Provide summarized SimpleColor results where the local colors are
    /// not present and where the plane values are noted by brief labels.
    /// </summary>
    [ToolboxItem(true)]
    public class SimpleColorResults : UserControl
    {
        /// <summary>
        /// Swatch color as left by InitializeComponent; FillControl restores it whenever the
        /// subject becomes null.
        /// </summary>
        private Color mInitialColor;
        /// <summary>
        /// Current subject; null means the control shows nothing.
        /// </summary>
        private SimpleColor mColor;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        private Panel pnlColor;
        private Label lblPlane2;
        private Label lblPlane1;
        private Label lblPlane0;
        private TextBox txtPlane0;
        private TextBox txtPlane1;
        private TextBox txtPlane2;
        private ToolTip mToolTips;
        private GroupBox grpObservedColor;

        /// <summary>
        /// Create an instance of a SimpleColorResults control.
        /// </summary>
        public SimpleColorResults()
        {
            // Must run first, because every control field stays null until the designer code
            // creates it and the lines below read and write them.
            InitializeComponent();

            //  Save away a copy of the color area's initial back color
            //  so we can return to it when the SimpleColorResults results
            //  record is cleared.
            mInitialColor = pnlColor.BackColor;

            //  Clear color planes
            lblPlane0.Text = "";
            lblPlane1.Text = "";
            lblPlane2.Text = "";

            //  Localizable strings
            grpObservedColor.Text = Resources.RkObservedColor;

            //  Tooltip text
            mToolTips.SetToolTip(grpObservedColor, Resources.RkObservedColorTip);
            // Text-box tooltips are set once here, while FillControl sets the same resource
            // strings on the labels, so the value boxes keep their tooltips even when the subject
            // is cleared.
            mToolTips.SetToolTip(txtPlane0, Resources.RkSimpleColorPlane0Tip);
            mToolTips.SetToolTip(txtPlane1, Resources.RkSimpleColorPlane1Tip);
            mToolTips.SetToolTip(txtPlane2, Resources.RkSimpleColorPlane2Tip);
        }

        /// <summary>
        /// The subject is the SimpleColor
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SimpleColor Subject
        {
            get
            {
                return mColor;
            }
            set
            {
                mColor = value;
                // The control refills on every assignment, even of the same object, so reassigning
                // the current subject refreshes the display after its values change.
                FillControl();
            }
        }
        /// <summary>
        /// Reveal show ToolTips property 
        /// </summary>
        public bool ShowToolTips
        {
            get
            {
                // With Active false the ToolTip stops showing tips, but each control keeps its tip
                // text, so setting it back to true restores them.
                return mToolTips.Active;
            }

            set
            {
                mToolTips.Active = value;
            }
        }
        /// <summary>
        /// Fill the control
        /// </summary>
        //  Fill the control when the subject is established
        private void FillControl()
        {
            // The null case clears label text and label tooltips too, so no stale RGB or HSI names
            // are left from an earlier subject.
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

            // The color space is a flag set: the RGB bit wins if both bits are present, and if
            // neither is set, the labels keep whatever text they had before.
            ImageColorSpaceConstants colorSpace = mColor.ColorSpace;

            //  Label results first
            if ((colorSpace & ImageColorSpaceConstants.Rgb) != 0)
            {

                lblPlane0.Text = Resources.RkSimpleColorRedLabel;
                mToolTips.SetToolTip(lblPlane0, Resources.RkSimpleColorPlane0Tip);
                lblPlane1.Text = Resources.RkSimpleColorGreenLabel;
                mToolTips.SetToolTip(lblPlane1, Resources.RkSimpleColorPlane1Tip);
                lblPlane2.Text = Resources.RkSimpleColorBlueLabel;
                mToolTips.SetToolTip(lblPlane2, Resources.RkSimpleColorPlane2Tip);
            }
            else if ((colorSpace & ImageColorSpaceConstants.Hsi) != 0)
            {
                lblPlane0.Text = Resources.RkSimpleColorHueLabel;
                mToolTips.SetToolTip(lblPlane0, Resources.RkSimpleColorPlane0Tip);
                lblPlane1.Text = Resources.RkSimpleColorSaturationLabel;
                mToolTips.SetToolTip(lblPlane1, Resources.RkSimpleColorPlane1Tip);
                lblPlane2.Text = Resources.RkSimpleColorIntensityLabel;
                mToolTips.SetToolTip(lblPlane2, Resources.RkSimpleColorPlane2Tip);
            }

            // Now plane values
            txtPlane0.Text = mColor.Plane0.ToString("0");
            // The "0" format prints no decimals and rounds, so a fractional plane value such as
            // 127.6 shows as 128.
            txtPlane1.Text = mColor.Plane1.ToString("0");
            txtPlane2.Text = mColor.Plane2.ToString("0");

            //  The plane values are RGB or HSI depending on how this control was
            //  created, but we can always map the composite color to a display
            //  color.
            pnlColor.BackColor = mColor.ColorValue.ToColor();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The ToolTip was created with this container, so disposing it releases the ToolTip as
            // well.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base call disposes the child controls, and must run even when there is no
            // container.
            base.Dispose(disposing);
        }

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
            // SimpleColorResults
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpObservedColor);
            this.Name = "SimpleColorResults";
            this.Size = new System.Drawing.Size(170, 105);
            this.grpObservedColor.ResumeLayout(false);
            this.grpObservedColor.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
