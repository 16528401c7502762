/*
 * Keeps a toolbar of image buttons and a CogDisplay in sync in both directions: clicks set the
 * display's mouse mode, zoom, fit and grid flags, and the display's Changed event updates the
 * buttons' checked states. Display wiring goes through SetDisplay, which unhooks the old display,
 * hooks the new one and copies its state into the buttons. Mouse-mode buttons get their checked
 * state only from UpdateMouseMode. The grid buttons toggle themselves on click and push that state
 * to the display.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Cognex.VisionPro.Display;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Resources;

namespace Cognex.VisionPro
{
    /// <summary>
    /// This is the .NET ToolBar control that works with the <see cref="CogDisplay"/> control.
    /// </summary>
    [System.ComponentModel.ToolboxItemAttribute(true)]
    [ToolboxBitmap(typeof(CogDisplayToolbarV2), "Bitmaps.CogDisplayToolbarV2.bmp")]
    public class CogDisplayToolbarV2 : CogEditControlBaseV2
    {
        CogDisplay mDisplay;
        private System.ComponentModel.IContainer components;
        private ToolStrip tspDisplay;
        private ToolStripButton tsbPointer;
        private ToolStripButton tsbPan;
        private ToolStripButton tsbZoomIn;
        private ToolStripButton tsbZoomOut;
        private ToolStripSeparator tsSeparator1;
        private ToolStripButton tsbFit;
        private ToolStripButton tsbZoom100;
        private ToolStripSeparator tsSeparator2;
        private ToolStripButton tsbGrid;
        private ToolStripButton tsbSubGrid;

        #region INIT
        public CogDisplayToolbarV2()
            : this(false, false)
        { }

        /// <summary>
        /// The base constructor receives false for subjectInUse, and SubjectInUse is assigned last,
        /// after the buttons exist and have their localized tooltips.
        /// </summary>
        public CogDisplayToolbarV2(bool subjectInUse, bool enableDelegateQueuing)
            : base(false, enableDelegateQueuing)
        {
            InitializeComponent();

            // Assign the tooltip
            tsbPointer.ToolTipText    = GetLocalText("RkDisplayToolBarPointer");
            tsbPan.ToolTipText        = GetLocalText("RkDisplayToolBarPan");
            tsbZoomIn.ToolTipText     = GetLocalText("RkDisplayToolBarZoomIn");
            tsbZoomOut.ToolTipText    = GetLocalText("RkDisplayToolBarZoomOut");
            tsbFit.ToolTipText        = GetLocalText("RkDisplayToolBarFitImage");
            tsbZoom100.ToolTipText    = GetLocalText("RkDisplayToolBarZoom100");
            tsbGrid.ToolTipText       = GetLocalText("RkDisplayToolBarGrid");
            tsbSubGrid.ToolTipText    = GetLocalText("RkDisplayToolBarSubGrid");
            SubjectInUse = subjectInUse;
        }
        #endregion

        #region PROPERTIES
        /// <summary>
        /// Get/Set the associated CogDisplay object.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CogDisplay Display
        {
            get 
            { return mDisplay; }
            set 
            { SetDisplay(value); }
        }

        /// <summary>
        /// Setting the same display again returns at once, so the Changed handler is never attached
        /// twice to one display.
        /// </summary>
        void SetDisplay(CogDisplay disp)
        {
            if (mDisplay == disp)
                return;
            
            // Must run before mDisplay is reassigned, because UnhookDisplay detaches from whatever
            // mDisplay holds; reversing the order would leave the old display calling into this
            // toolbar.
            UnhookDisplay();

            SetSubject(disp, true);

            mDisplay = disp;

            HookDisplay();

            // With a null display nothing below changes, so the buttons keep the checked states
            // they last showed.
            UpdateMouseMode();

            if (mDisplay != null)
            {
                tsbGrid.Checked = mDisplay.GridEnabled;
                tsbSubGrid.Checked = mDisplay.SubPixelGridEnabled;
            }
        }
        #endregion

        #region HELPER


        private string GetLocalText(string sKeyString)
        {
            // Looks up sKeyString in the shared control resource keys, giving the localized
            // tooltip text used in the constructor.
            return CogLocalizer.GetString(typeof(Implementation.Resources.CogControlsResourceKeys), sKeyString);
        }

        void HookDisplay()
        {
            if (mDisplay != null)
            {
                mDisplay.Changed += new CogChangedEventHandler(mDisplay_Changed);
            }

        }

        void UnhookDisplay()
        {

            if (mDisplay != null)
            {
                // Removing a new delegate instance works because delegate equality compares target
                // and method, so it matches the one added in HookDisplay.
                mDisplay.Changed -= new CogChangedEventHandler(mDisplay_Changed);
            }
        }

        /// <summary>
        /// Clears all four mode buttons and then checks at most one, so they behave like a radio
        /// group; a mode outside these four leaves every mode button unchecked.
        /// </summary>
        void UpdateMouseMode()
        {
            if (mDisplay != null)
            {
                tsbPointer.Checked = false;
                tsbPan.Checked = false;
                tsbZoomIn.Checked = false;
                tsbZoomOut.Checked = false;

                if (mDisplay.MouseMode == CogDisplayMouseModeConstants.Pointer)
                {
                    tsbPointer.Checked = true;
                    return;
                }
                if (mDisplay.MouseMode == CogDisplayMouseModeConstants.Pan)
                {
                    tsbPan.Checked = true;
                    return;
                }
                if (mDisplay.MouseMode == CogDisplayMouseModeConstants.ZoomIn)
                {
                    tsbZoomIn.Checked = true;
                    return;
                }
                if (mDisplay.MouseMode == CogDisplayMouseModeConstants.ZoomOut)
                {
                    tsbZoomOut.Checked = true;
                    return;
                }


            }
        }
        #endregion

        #region CALLBACKS

        /// <summary>
        /// Each flag is tested on its own rather than with else, so one event carrying several bits
        /// updates every affected button. State is read from mDisplay, not from sender.
        /// </summary>
        void mDisplay_Changed(object sender, CogChangedEventArgs e)
        {
            if ((e.StateFlags & 16384L) == 16384L)      // Mouse Mode
            {
                UpdateMouseMode();
            }

            if ((e.StateFlags & 64L) == 64L)      // General grid bit
            {
                tsbGrid.Checked = mDisplay.GridEnabled;
            }

            if ((e.StateFlags & 268435456L) == 268435456L)      // Sub pixel grid bit
            {
                tsbSubGrid.Checked = mDisplay.SubPixelGridEnabled;
            }

        }
        #endregion

        #region UI RESPONSE
        /// <summary>
        /// CheckOnClick is set for this button, so Checked has already toggled when Click fires,
        /// and that new state is what the display receives.
        /// </summary>
        private void tsbSubGrid_Click(object sender, EventArgs e)
        {
            if (mDisplay != null)
            {
                mDisplay.SubPixelGridEnabled = tsbSubGrid.Checked;
            }
        }

        private void tsbGrid_Click(object sender, EventArgs e)
        {
            if (mDisplay != null)
            {
                 mDisplay.GridEnabled = tsbGrid.Checked;
            }
        }

        /// <summary>
        /// Runs on every hover, so item tooltips follow mToolTips.Active even if that changes after
        /// construction.
        /// </summary>
        private void tspDisplay_MouseHover(object sender, EventArgs e)
        {
            tspDisplay.ShowItemToolTips = mToolTips.Active;
        }
        /// <summary>
        /// Matches on each item's Name string, so renaming a button in the designer silently breaks
        /// its action. The grid buttons match nothing here and are handled by their own Click
        /// handlers. Mode buttons are not checked here; their state changes only when the display's
        /// Changed event reaches UpdateMouseMode.
        /// </summary>
        private void tspDisplay_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (mDisplay != null)
            {
                if (e.ClickedItem.Name == "tsbPointer")
                {
                    mDisplay.MouseMode = CogDisplayMouseModeConstants.Pointer;
                    return;
                }
                if (e.ClickedItem.Name == "tsbPan")
                {
                    mDisplay.MouseMode = CogDisplayMouseModeConstants.Pan;
                    return;
                }
                if (e.ClickedItem.Name == "tsbZoomIn")
                {
                    mDisplay.MouseMode = CogDisplayMouseModeConstants.ZoomIn;
                    return;
                }
                if (e.ClickedItem.Name == "tsbZoomOut")
                {
                    mDisplay.MouseMode = CogDisplayMouseModeConstants.ZoomOut;
                    return;
                }
                if (e.ClickedItem.Name == "tsbFit")
                {
                    mDisplay.Fit(false);
                    return;
                }
                if (e.ClickedItem.Name == "tsbZoom100")
                {
                    // A zoom of 1.0 shows the image at 100 percent, matching the button name.
                    mDisplay.Zoom = 1.0;
                    return;
                }

            }
        }
        #endregion

        #region INHERITED
        /// <summary>
        /// For any object that owns its own subjects, this method does the
        /// necessary work to clean up after itself.  Override this method
        /// if you create additional state in a class.
        /// </summary>
        /// <param name="disposing">If true, dispose of managed resources as well as
        /// explicitly allocated unmanaged resources.  When false, just clean up
        /// unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            // Unhooking does not depend on disposing, but it is skipped when the display is
            // already disposed.
            if ((mDisplay != null) && (!mDisplay.IsDisposed))
            {
                UnhookDisplay();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region DESIGNER
        /// <summary>
        /// The order of the array passed to AddRange sets the left-to-right order of the buttons.
        /// Each image is loaded from this class's resources under the key "&lt;name&gt;.Image",
        /// with magenta drawn as transparent.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogDisplayToolbarV2));
            this.tspDisplay = new System.Windows.Forms.ToolStrip();
            this.tsbPointer = new System.Windows.Forms.ToolStripButton();
            this.tsbPan = new System.Windows.Forms.ToolStripButton();
            this.tsbZoomIn = new System.Windows.Forms.ToolStripButton();
            this.tsbZoomOut = new System.Windows.Forms.ToolStripButton();
            this.tsSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbFit = new System.Windows.Forms.ToolStripButton();
            this.tsbZoom100 = new System.Windows.Forms.ToolStripButton();
            this.tsSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbGrid = new System.Windows.Forms.ToolStripButton();
            this.tsbSubGrid = new System.Windows.Forms.ToolStripButton();
            this.tspDisplay.SuspendLayout();
            this.SuspendLayout();
            // 
            // tspDisplay
            // 
            this.tspDisplay.BackColor = System.Drawing.SystemColors.Control;
            this.tspDisplay.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tspDisplay.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tspDisplay.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbPointer,
            this.tsbPan,
            this.tsbZoomIn,
            this.tsbZoomOut,
            this.tsSeparator1,
            this.tsbFit,
            this.tsbZoom100,
            this.tsSeparator2,
            this.tsbGrid,
            this.tsbSubGrid});
            this.tspDisplay.Location = new System.Drawing.Point(0, 0);
            this.tspDisplay.Name = "tspDisplay";
            this.tspDisplay.Size = new System.Drawing.Size(214, 25);
            this.tspDisplay.TabIndex = 0;
            this.tspDisplay.Text = "tspDisplay";
            this.tspDisplay.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tspDisplay_ItemClicked);
            this.tspDisplay.MouseHover += new System.EventHandler(this.tspDisplay_MouseHover);
            // 
            // tsbPointer
            // 
            this.tsbPointer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPointer.Image = ((System.Drawing.Image)(resources.GetObject("tsbPointer.Image")));
            this.tsbPointer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPointer.Name = "tsbPointer";
            this.tsbPointer.Size = new System.Drawing.Size(23, 22);
            this.tsbPointer.Text = "tsbPointer";
            // 
            // tsbPan
            // 
            this.tsbPan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPan.Image = ((System.Drawing.Image)(resources.GetObject("tsbPan.Image")));
            this.tsbPan.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPan.Name = "tsbPan";
            this.tsbPan.Size = new System.Drawing.Size(23, 22);
            this.tsbPan.Text = "tsbPan";
            // 
            // tsbZoomIn
            // 
            this.tsbZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbZoomIn.Image = ((System.Drawing.Image)(resources.GetObject("tsbZoomIn.Image")));
            this.tsbZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbZoomIn.Name = "tsbZoomIn";
            this.tsbZoomIn.Size = new System.Drawing.Size(23, 22);
            this.tsbZoomIn.Text = "tsbZoomIn";
            // 
            // tsbZoomOut
            // 
            this.tsbZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbZoomOut.Image = ((System.Drawing.Image)(resources.GetObject("tsbZoomOut.Image")));
            this.tsbZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbZoomOut.Name = "tsbZoomOut";
            this.tsbZoomOut.Size = new System.Drawing.Size(23, 22);
            this.tsbZoomOut.Text = "tsbZoomOut";
            // 
            // tsSeparator1
            // 
            this.tsSeparator1.Name = "tsSeparator1";
            this.tsSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbFit
            // 
            this.tsbFit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbFit.Image = ((System.Drawing.Image)(resources.GetObject("tsbFit.Image")));
            this.tsbFit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbFit.Name = "tsbFit";
            this.tsbFit.Size = new System.Drawing.Size(23, 22);
            this.tsbFit.Text = "tsbFit";
            // 
            // tsbZoom100
            // 
            this.tsbZoom100.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbZoom100.Image = ((System.Drawing.Image)(resources.GetObject("tsbZoom100.Image")));
            this.tsbZoom100.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbZoom100.Name = "tsbZoom100";
            this.tsbZoom100.Size = new System.Drawing.Size(23, 22);
            this.tsbZoom100.Text = "tsbZoom100";
            // 
            // tsSeparator2
            // 
            this.tsSeparator2.Name = "tsSeparator2";
            this.tsSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbGrid
            // 
            this.tsbGrid.CheckOnClick = true;
            this.tsbGrid.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbGrid.Image = ((System.Drawing.Image)(resources.GetObject("tsbGrid.Image")));
            this.tsbGrid.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbGrid.Name = "tsbGrid";
            this.tsbGrid.Size = new System.Drawing.Size(23, 22);
            this.tsbGrid.Text = "tsbGrid";
            this.tsbGrid.Click += new System.EventHandler(this.tsbGrid_Click);
            // 
            // tsbSubGrid
            // 
            this.tsbSubGrid.CheckOnClick = true;
            this.tsbSubGrid.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSubGrid.Image = ((System.Drawing.Image)(resources.GetObject("tsbSubGrid.Image")));
            this.tsbSubGrid.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSubGrid.Name = "tsbSubGrid";
            this.tsbSubGrid.Size = new System.Drawing.Size(23, 22);
            this.tsbSubGrid.Text = "tsbSubGrid";
            this.tsbSubGrid.Click += new System.EventHandler(this.tsbSubGrid_Click);
            // 
            // CogDisplayToolbarV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tspDisplay);
            this.Name = "CogDisplayToolbarV2";
            this.Size = new System.Drawing.Size(214, 26);
            this.tspDisplay.ResumeLayout(false);
            this.tspDisplay.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
