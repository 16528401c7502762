/*
 * Shows a magnifying-glass image that circles inside the panel while searching is on. A 500 ms
 * timer advances a four-step position counter and invalidates the panel. OnPaint turns the current
 * step into an offset and draws the 32x32 image there. The Searching property turns drawing and
 * the timer on or off together.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Cognex.Common;
using Cognex.Explorer;

namespace Cognex.InSight.Controls.Edit
{
    /// <summary>
    /// Displays a panel for searching.
    /// </summary>
    public class SearchingPanel : UserControl
    {
        /// <summary>
        /// Animation step, kept in the range 0 to 3 by the tick handler; OnPaint reads it to choose
        /// the offset.
        /// </summary>
        private int mPosition;
        private readonly Image mImage;
        private bool mEnabled = true;

        /// <summary>
        /// Constructs a new instance of a SearchingPanel.
        /// </summary>
        public SearchingPanel()
        {
            InitializeComponent();
            mImage = IconResources.icon_magnifyingglass_32;
        }

        private void updateTimer_Tick(object sender, EventArgs e)
        {
            // The modulo wraps the step, so after step 3 the next tick gives 0 and the cycle
            // starts again.
            mPosition = ++mPosition % 4;
            Invalidate();
        }

        /// <summary>
        /// Paints the control.
        /// </summary>
        /// <param name="e">The paint event data.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (mEnabled)
            {
                int xOffset = 0;
                int yOffset = 0;

                // The offsets move the image clockwise around the 48x48 panel: top (8,0), right
                // (16,8), bottom (8,16), left (0,8). At every step the 32x32 image stays within
                // the panel.
                switch (mPosition)
                {
                    case 0:
                        xOffset = 8;
                        yOffset = 0;
                        break;
                    case 1:
                        xOffset = 16;
                        yOffset = 8;
                        break;
                    case 2:
                        xOffset = 8;
                        yOffset = 16;
                        break;
                    case 3:
                        xOffset = 0;
                        yOffset = 8;
                        break;
                }

                e.Graphics.DrawImage(mImage, xOffset, yOffset, 32, 32);
            }
        }

        /// <summary>
        /// Enables or disables the searching panel display.
        /// </summary>
        public bool Searching
        {
            get
            {
                return mEnabled;
            }

            set
            {
                // A repeated value is ignored, so it causes no timer change and no extra repaint.
                if (mEnabled != value)
                {
                    mEnabled = value;
                    updateTimer.Enabled = value; // turn on to animate
                    // Repainting here makes the image appear or disappear at once instead of on
                    // the next tick.
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Disposes of resources.
        /// </summary>
        /// <param name="disposing">True to release managed resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                mImage?.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchingPanel));
            this.updateTimer = new System.Windows.Forms.Timer(this.components);
            this.image = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // updateTimer
            // 
            this.updateTimer.Enabled = true;
            this.updateTimer.Interval = 500;
            this.updateTimer.Tick += new System.EventHandler(this.updateTimer_Tick);
            // 
            // image
            // 
            this.image.Images.Add(IconResources.icon_magnifyingglass_32);
            this.image.TransparentColor = System.Drawing.Color.Transparent;
            this.image.Images.SetKeyName(0, "magnifyingglass32.png");
            // 
            // this
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Name = "SearchingPanel";
            this.Size = new System.Drawing.Size(48, 48);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Timer updateTimer;
        private System.Windows.Forms.ImageList image;
        private System.ComponentModel.IContainer components;
    }
}
