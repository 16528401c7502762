/*
 * Snapshots chosen display settings so they can be put back later. CaptureState records the zoom
 * mode, scale and offset and/or the grid and image visibility, and Restore writes back only what
 * was captured. Each setting is held in a nullable field, where null means it was not captured.
 * Nothing is read when the display is null, and nothing is written when it is null or already
 * disposed.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    internal class DisplayStateRestorer
    {
        private readonly SolmetorInSightDisplay mDisplay;
        private SolmetorDisplayZoom? mOriginalZoomMode = null;
        private double? mOriginalImageScale = null;
        private System.Drawing.PointF? mOriginalImageOffset = null;
        private bool? mOriginalShowGridSetting = null;
        private bool? mOriginalShowImageSetting = null;

        /// <summary>
        /// The constructor is private, so instances come only from CaptureState; passing a null
        /// display leaves every field null.
        /// </summary>
        private DisplayStateRestorer(SolmetorInSightDisplay display, bool captureZoom, bool captureGrid)
        {
            mDisplay = display;
            if (mDisplay != null)
            {
                if (captureZoom)
                {
                    mOriginalZoomMode = display.ImageZoomMode;
                    mOriginalImageScale = display.ImageScale;
                    mOriginalImageOffset = display.ImageOffset;
                }
                if (captureGrid)
                {
                    mOriginalShowGridSetting = display.ShowGrid;
                    mOriginalShowImageSetting = display.ShowImage;
                }
            }
        }

        public void Restore()
        {
            if (DisplayValid)
            {
                if (mOriginalShowGridSetting != null)
                {
                    mDisplay.ShowGrid = mOriginalShowGridSetting.Value;
                }
                if (mOriginalShowImageSetting != null)
                {
                    mDisplay.ShowImage = mOriginalShowImageSetting.Value;
                }

				// A real zoom mode takes precedence; since scale and offset are captured together
				// with the mode, they are applied explicitly only when the captured mode was None.
				if (mOriginalZoomMode != null && mOriginalZoomMode.Value != SolmetorDisplayZoom.None)
                {
                    mDisplay.ImageZoomMode = mOriginalZoomMode.Value;
                }
                else if (mOriginalImageScale != null && mOriginalImageOffset != null)
                {
                    mDisplay.SetImageScaleAndOffset(mOriginalImageScale.Value,
                        mOriginalImageOffset.Value.X,
                        mOriginalImageOffset.Value.Y);
                }
            }
        }

        public static DisplayStateRestorer CaptureState(SolmetorInSightDisplay display, 
            bool captureZoom, bool captureGrid)
        {
            return new DisplayStateRestorer(display, captureZoom, captureGrid);
        }

        private bool DisplayValid
        {
            get
            {
                return mDisplay != null && !mDisplay.IsDisposed;
            }
        }
    }
}
