/*
 * Tree node that puts a zoom-in, zoom-out or pan mouse brush on a display when it is invoked while
 * selected. It resets the display to no brush when cleared or disposed. A pan node listens for the
 * display's scale and offset changes and is enabled only while the display's controller shows
 * scroll bars.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Cognex.Explorer;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.UI;

namespace Cognex.InSight.Controls.Display.Internal
{
    class SolmetorDisplayMouseBrushTreeNode : BaseBrushTreeNode
    {
        readonly SolmetorDisplayMouseBrush mMode;
        private SolmetorInSightDisplay mDisplay;

        public SolmetorDisplayMouseBrushTreeNode( SolmetorInSightDisplay display, SolmetorDisplayMouseBrush mode )
        {
            mDisplay = display;

            mMode = mode;
            Text = GetText( mode );
            Image = GetImage( mode );
            ToolTipText = Text;

            // Only pan nodes subscribe. Both events share one handler, and Dispose removes both.
            if( mode == SolmetorDisplayMouseBrush.Pan )
            {
                mDisplay.ImageScaleChanged += Display_ImageScaleChanged;
                mDisplay.ImageOffsetChanged += Display_ImageScaleChanged;

                Enabled = IsPanAvailable();
            }
        }

        /// <summary>
        /// Resets the display's brush before unhooking and dropping the display. A second call
        /// finds mDisplay null and does nothing.
        /// </summary>
        public override void Dispose()
        {
            RemoveBrush();

            if( mDisplay != null )
            {
                mDisplay.ImageScaleChanged -= Display_ImageScaleChanged;
                mDisplay.ImageOffsetChanged -= Display_ImageScaleChanged;

                mDisplay = null;
            }
        }

        /// <summary>
        /// A mode outside the three listed cases gets a null image, and GetText gives it an empty
        /// string.
        /// </summary>
        static Image GetImage( SolmetorDisplayMouseBrush mode )
        {
            Image image = null;
            switch( mode )
            {
                case SolmetorDisplayMouseBrush.ZoomIn:
                    image = IconResources.job_ZoomIn_16;
                    break;

                case SolmetorDisplayMouseBrush.ZoomOut:
                    image = IconResources.job_ZoomOut_16;
                    break;

                case SolmetorDisplayMouseBrush.Pan:
                    image = BrushImages.Pan;
                    break;
            }

            return image;
        }

        static String GetText( SolmetorDisplayMouseBrush mode )
        {
            string text = String.Empty;
            switch( mode )
            {
                case SolmetorDisplayMouseBrush.ZoomIn:
                    text = InSightDisplay.ZoomInBrushText;
                    break;

                case SolmetorDisplayMouseBrush.ZoomOut:
                    text = InSightDisplay.ZoomOutBrushText;
                    break;

                case SolmetorDisplayMouseBrush.Pan:
                    text = InSightDisplay.PanBrushText;
                    break;
            }

            return text;
        }

        void RemoveBrush()
        {
            if( mDisplay != null )
            {
                mDisplay.SetMouseBrush( SolmetorDisplayMouseBrush.None );
            }
        }

        /// <summary>
        /// Only the selected node applies its brush. Invoke has already cleared every other node.
        /// </summary>
        protected override void InternalInvoke()
        {
            if( mDisplay != null && Selected )
            {
                mDisplay.SetMouseBrush( mMode );
            }
        }

        protected override void Clear()
        {
            RemoveBrush();
        }

        /// <summary>
        /// With no display, pan counts as available. Otherwise pan is available only when the
        /// controller currently shows horizontal, vertical or both scroll bars.
        /// </summary>
        bool IsPanAvailable()
        {
            var d = mDisplay;

            return d == null || d.Controller.ShowScrollBarsNow != ScrollBars.None;
        }

        /// <summary>
        /// Re-evaluates whether the pan node is enabled. For example, zooming out until the scroll
        /// bars disappear disables it.
        /// </summary>
        void Display_ImageScaleChanged( Object sender, EventArgs args )
        {
            if( mMode == SolmetorDisplayMouseBrush.Pan )
            {
                Enabled = IsPanAvailable();
            }
        }
    }
}
