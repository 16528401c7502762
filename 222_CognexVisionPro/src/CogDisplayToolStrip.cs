/*
 * Provides a WinForms tool strip that drives a CogDisplay and keeps its buttons in step with that
 * display. Clicking a mode button sets the display's MouseMode, the fit and 100% buttons change
 * the view, and the two grid toggles write their checked state back to the display. Assigning
 * Display unhooks the previous display's Changed event, hooks the new one and copies the current
 * mode and grid settings onto the buttons. After that, mDisplay_Changed refreshes only the buttons
 * whose state flag bit is set. With no display attached, clicks change nothing on any display.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Cognex.VisionPro.Implementation.Resources;
using Cognex.VisionPro.Display;
using Cognex.VisionPro;
using System.Reflection;

namespace Cognex.VisionPro
{
    [ToolboxBitmap(typeof(CogDisplayToolbarV2), @"Bitmaps.CogDisplayToolbarV2.bmp")]
    [ToolboxItem(true)]
    public class CogDisplayToolStrip : ToolStrip
    {
        /// <summary>
        /// Single-bit masks (2^14, 2^6 and 2^28) tested against CogChangedEventArgs.StateFlags in
        /// mDisplay_Changed to decide which buttons to refresh.
        /// </summary>
        private const long SfMouseMode = 16384L;
        private const long SfGridEnabled = 64L;
        private const long SfSubPixelGridEnabled = 268435456L;

        private IContainer components;
        ToolStripButton tsbPointer;
        ToolStripButton tsbPan;
        ToolStripButton tsbZoomIn;
        ToolStripButton tsbZoomOut;
        ToolStripSeparator tsSeparator1;
        ToolStripButton tsbFit;
        ToolStripButton tsbZoom100;
        ToolStripSeparator tsSeparator2;
        ToolStripButton tsbGrid;
        ToolStripButton tsbSubGrid;

        /// <summary>
        /// The attached display, or null when none is attached; every handler checks for null
        /// before using it.
        /// </summary>
        private CogDisplay mDisplay;


        public CogDisplayToolStrip()
        {
            this.InitializeComponent();
            // Tooltips are assigned only after InitializeComponent has created the buttons; the
            // text is looked up by resource key, while the buttons themselves show only an image.
            this.tsbPointer.ToolTipText = this.GetLocalText("RkDisplayToolBarPointer");

            this.tsbPan.ToolTipText = this.GetLocalText("RkDisplayToolBarPan");

            this.tsbZoomIn.ToolTipText = this.GetLocalText("RkDisplayToolBarZoomIn");

            this.tsbZoomOut.ToolTipText = this.GetLocalText("RkDisplayToolBarZoomOut");

            this.tsbFit.ToolTipText = this.GetLocalText("RkDisplayToolBarFitImage");

            this.tsbZoom100.ToolTipText = this.GetLocalText("RkDisplayToolBarZoom100");

            this.tsbGrid.ToolTipText = this.GetLocalText("RkDisplayToolBarGrid");

            this.tsbSubGrid.ToolTipText = this.GetLocalText("RkDisplayToolBarSubGrid");


        }


        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();

                // Removes this strip's handler from a display that is still alive, so that the
                // display no longer calls back into a disposed strip.
                if ((mDisplay != null) && (!mDisplay.IsDisposed))
                {
                    this.UnhookDisplay();
                }
            }
            base.Dispose(disposing);
        }



        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CogDisplay Display
        {
            get
            {
                return mDisplay;
            }
            set
            {
                this.SetDisplay(value);
            }
        }


        protected override void OnItemClicked(ToolStripItemClickedEventArgs e)
        {
            base.OnItemClicked(e);

            if (mDisplay != null)
            {
                // Items are matched by the Name strings set in InitializeComponent, so renaming a
                // button breaks its action. The grid toggles are not handled here but in their own
                // Click handlers. Mode buttons are not checked here; the display's Changed event
                // with the mouse-mode bit set drives UpdateMouseMode.
                if (e.ClickedItem.Name == "tsbPointer")
                {
                    mDisplay.MouseMode = CogDisplayMouseModeConstants.Pointer;
                }
                else if (e.ClickedItem.Name == "tsbPan")
                {
                    mDisplay.MouseMode = CogDisplayMouseModeConstants.Pan;
                }
                else if (e.ClickedItem.Name == "tsbZoomIn")
                {
                    mDisplay.MouseMode = CogDisplayMouseModeConstants.ZoomIn;
                }
                else if (e.ClickedItem.Name == "tsbZoomOut")
                {
                    mDisplay.MouseMode = CogDisplayMouseModeConstants.ZoomOut;
                }
                else if (e.ClickedItem.Name == "tsbFit")
                {
                    mDisplay.Fit(false);
                }
                else if (e.ClickedItem.Name == "tsbZoom100")
                {
                    mDisplay.Zoom = 1.0;
                }
            }
        }


        private void mDisplay_Changed(object sender, CogChangedEventArgs e)
        {
            // Several bits can arrive together. For example, StateFlags of 16448 (16384 + 64)
            // refreshes both the mode buttons and the grid button.
            if ((e.StateFlags & SfMouseMode) == SfMouseMode)
            {
                this.UpdateMouseMode();
            }
            if ((e.StateFlags & SfGridEnabled) == SfGridEnabled)
            {
                tsbGrid.Checked = this.mDisplay.GridEnabled;
            }
            if ((e.StateFlags & SfSubPixelGridEnabled) == SfSubPixelGridEnabled)
            {
                tsbSubGrid.Checked =this. mDisplay.SubPixelGridEnabled;
            }
        }

        /// <summary>
        /// CheckOnClick has already flipped Checked by the time Click fires, so the new toggle
        /// state is what gets written to the display.
        /// </summary>
        private void tsbSubGrid_Click(object sender, EventArgs e)
        {
            if (this.mDisplay != null)
            {
                this.mDisplay.SubPixelGridEnabled = tsbSubGrid.Checked;
            }
        }

        private void tsbGrid_Click(object sender, EventArgs e)
        {
            if (this.mDisplay != null)
            {
                this.mDisplay.GridEnabled = tsbGrid.Checked;
            }
        }


        private void SetDisplay(CogDisplay disp)
        {
            // did the display actually change?
            if (this.mDisplay == disp)
            {
                // Returning on the same instance keeps the handler from being added a second time.
                return;
            }

            // unhook the old display
            this.UnhookDisplay();

            // set the new Display
            this.mDisplay = disp;

            // hook the new display
            this.HookDisplay();

            // update the toolbar
            this.UpdateMouseMode();


            // A null display leaves the grid buttons with whatever check state they last had.
            if (this.mDisplay != null)
            {
                tsbGrid.Checked = this.mDisplay.GridEnabled;
                tsbSubGrid.Checked =this. mDisplay.SubPixelGridEnabled;
            }
        }

        private string GetLocalText(string sKeyString)
        {
            // Resolves the key against the CogControlsResourceKeys resource type through
            // CogLocalizer.
            return CogLocalizer.GetString(typeof(CogControlsResourceKeys), sKeyString);
        }


        private void HookDisplay()
        {
            if (mDisplay != null)
            {
                mDisplay.Changed += new CogChangedEventHandler(this.mDisplay_Changed);
            }
        }


        private void UnhookDisplay()
        {
            if (mDisplay != null)
            {
                // A freshly built delegate still removes the earlier subscription, because
                // delegate equality compares the target and the method.
                mDisplay.Changed -= new CogChangedEventHandler(this.mDisplay_Changed);
            }
        }


        private void UpdateMouseMode()
        {
            if (mDisplay != null)
            {
                // All four mode buttons are cleared first so that at most one ends up checked; a
                // MouseMode outside these four leaves none checked.
                this.tsbPointer.Checked = false;
                this.tsbPan.Checked = false;
                this.tsbZoomIn.Checked = false;
                this.tsbZoomOut.Checked = false;

                if (mDisplay.MouseMode == CogDisplayMouseModeConstants.Pointer)
                {
                    this.tsbPointer.Checked = true;
                }
                else if (mDisplay.MouseMode == CogDisplayMouseModeConstants.Pan)
                {
                    this.tsbPan.Checked = true;
                }
                else if (mDisplay.MouseMode == CogDisplayMouseModeConstants.ZoomIn)
                {
                    this.tsbZoomIn.Checked = true;
                }
                else if (mDisplay.MouseMode == CogDisplayMouseModeConstants.ZoomOut)
                {
                    this.tsbZoomOut.Checked = true;
                }
            }
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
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
            this.SuspendLayout();
            // 
            // tsbPointer
            // 
            this.tsbPointer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPointer.Image = Properties.Resources.pointer?.ToBitmap();
            this.tsbPointer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPointer.Name = "tsbPointer";
            this.tsbPointer.Size = new System.Drawing.Size(23, 22);
            this.tsbPointer.Text = "tsbPointer";
            // 
            // tsbPan
            // 
            this.tsbPan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPan.Image = Properties.Resources.handopen?.ToBitmap();
            this.tsbPan.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPan.Name = "tsbPan";
            this.tsbPan.Size = new System.Drawing.Size(23, 22);
            this.tsbPan.Text = "tsbPan";
            // 
            // tsbZoomIn
            // 
            this.tsbZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbZoomIn.Image = Properties.Resources.zoomin?.ToBitmap();
            this.tsbZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbZoomIn.Name = "tsbZoomIn";
            this.tsbZoomIn.Size = new System.Drawing.Size(23, 22);
            this.tsbZoomIn.Text = "tsbZoomIn";
            // 
            // tsbZoomOut
            // 
            this.tsbZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbZoomOut.Image = Properties.Resources.zoomout?.ToBitmap();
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
            this.tsbFit.Image = Properties.Resources.fit?.ToBitmap();
            this.tsbFit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbFit.Name = "tsbFit";
            this.tsbFit.Size = new System.Drawing.Size(23, 22);
            this.tsbFit.Text = "tsbFit";
            // 
            // tsbZoom100
            // 
            this.tsbZoom100.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbZoom100.Image = Properties.Resources.zoom100?.ToBitmap();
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
            this.tsbGrid.Image = Properties.Resources.grid?.ToBitmap();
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
            this.tsbSubGrid.Image = Properties.Resources.subgrid?.ToBitmap();
            this.tsbSubGrid.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSubGrid.Name = "tsbSubGrid";
            this.tsbSubGrid.Size = new System.Drawing.Size(23, 22);
            this.tsbSubGrid.Text = "tsbSubGrid";
            this.tsbSubGrid.Click += new System.EventHandler(this.tsbSubGrid_Click);
            // 
            // CogDisplayToolStrip
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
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
            this.Name = "CogDisplayToolStrip";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

    }

}
