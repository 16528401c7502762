/*
 * Top-most form that shows live acquisition from the given acquisition FIFO. The caption names the
 * FIFO's frame grabber, and live display starts in the constructor. It is stopped when the form is
 * disposed, so the FIFO must be non-null and have a frame grabber when the form is constructed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Resources;

namespace Cognex.VisionPro.Implementation.Internal
{
    public class CogLiveDisplay : System.Windows.Forms.Form
    {
        public CogLiveDisplay(ICogAcqFifo fifo)
        {
            InitializeComponent();

            this.Text = String.Format(CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkUpdateTitleCogLiveDisplay"), fifo.FrameGrabber.Name);
            cogDisplay1.StartLiveDisplay(fifo, true);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Live display is stopped before the display is disposed, and both steps are
                // skipped if the display has already been disposed.
                if (!cogDisplay1.IsDisposed)
                {
                    cogDisplay1.StopLiveDisplay();
                    cogDisplay1.Dispose();
                }
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private Cognex.VisionPro.Display.CogDisplay cogDisplay1;

        #region Windows Form Designer generated code
        
        private void InitializeComponent() { 
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogLiveDisplay));
            this.cogDisplay1 = new Cognex.VisionPro.Display.CogDisplay();
            ((System.ComponentModel.ISupportInitialize)(this.cogDisplay1)).BeginInit();
            this.SuspendLayout();
            // 
            // cogDisplay1
            // 
            resources.ApplyResources(this.cogDisplay1, "cogDisplay1");
            this.cogDisplay1.MouseWheelMode = Cognex.VisionPro.Display.CogDisplayMouseWheelModeConstants.ZoomTowardMouse;
            this.cogDisplay1.MouseWheelSensitivity = 1;
            this.cogDisplay1.Name = "cogDisplay1";
            this.cogDisplay1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("cogDisplay1.OcxState")));
            // 
            // CogLiveDisplay
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cogDisplay1);
            this.Name = "CogLiveDisplay";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.cogDisplay1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
