/*
 * Builds the WPF side of the 3D display by placing an Image, whose source is a CogHD3DImage, into
 * the given grid and routing the grid's mouse and size events to that image. Button and wheel
 * presses go through preview handlers, and moves go through a throttled event. Plain moves with no
 * button held ask the display to show 3D coordinates under the cursor. On Loaded the image gets
 * the grid's size. In non-continuous resize mode a window-message hook requests a resize when a
 * drag-resize ends. Maximize and restore instead set a flag that the next SizeChanged consumes.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using Cognex.VisionPro3D.Internal.HOOPS;

namespace Cognex.VisionPro3D.DisplayImpl.HOOPS.UI.WPF
{
    class HOOPSWPFUI : IHOOPSUI
    {
        Image mWPFImage;

        /// <summary>
        /// When true, every SizeChanged resizes the view directly and no window hook is installed.
        /// </summary>
        bool mWPFResizeContinuous = true;

        /// <summary>
        /// Pending one-shot resize request, consumed and cleared by the next SizeChanged of the
        /// image.
        /// </summary>
        bool mWPFRequestResize;

        WndProcHelper mWPFWndProcHelper;

        CogHD3DImage mWPFD3DImage;

        Cog3DDisplayImplHOOPS mCog3DDisplayImplHOOPS;

        /// <summary>
        /// Returns null until the image has been created.
        /// </summary>
        CogHView IHOOPSUI.View
        {
            get
            {
                if (mWPFD3DImage != null)
                    return mWPFD3DImage.View;
                return null;
            }
        }


        /// <summary>
        /// Candidate driver names passed to CheckDriverType together with the requested type.
        /// </summary>
        List<string> supportedDriverTypes = new List<string>() { "3ddriver", "dx11", "dx9" };

        internal HOOPSWPFUI(Grid wpfGrid, Cog3DDisplayImplHOOPS cog3DDisplayImplHOOPS, string driverType)
        {
            mCog3DDisplayImplHOOPS = cog3DDisplayImplHOOPS;
            InitHOOPSDisplayWPF(wpfGrid, Cog3DDisplayImplHOOPS.CheckDriverType(driverType, supportedDriverTypes));
        }

        private void InitHOOPSDisplayWPF(Grid wpfGrid, string driverType)
        {
            try
            {
                mWPFD3DImage = new CogHD3DImage(driverType, mCog3DDisplayImplHOOPS.Model);

                mWPFImage = new System.Windows.Controls.Image();
                // Stretch.Fill scales the rendered surface to the Image's size regardless of
                // aspect ratio.
                mWPFImage.Stretch = System.Windows.Media.Stretch.Fill;
                mWPFImage.Source = mWPFD3DImage;

                wpfGrid.Children.Add(mWPFImage);
                registerEvents(wpfGrid);
                wpfGrid.Loaded += new RoutedEventHandler(mWPFGrid_Loaded);
            }
            catch (Exception e)
            {
                // Walks the inner-exception chain: if any level is a DllNotFoundException, that
                // one is rethrown, otherwise the original outer exception is; e.g. a wrapper
                // around a missing native DLL surfaces as the DLL error itself.
                Exception innerException = e;
                while (e != null)
                {
                    if (e is System.DllNotFoundException)
                    {
                        throw e;
                    }
                    e = e.InnerException;
                }
                throw innerException;
            }
        }

        void registerEvents(Grid wpfGrid)
        {
            // Preview handlers run on the grid before its children see the event, so presses and
            // wheel turns reach the view; positions are measured against the grid.
            wpfGrid.PreviewMouseDown += (s, a) =>
                {
                    mWPFD3DImage.OnMouseDown(s, a, a.GetPosition(wpfGrid));
                };

            wpfGrid.PreviewMouseUp += (s, a) =>
                {
                    mWPFD3DImage.OnMouseUp(s, a, a.GetPosition(wpfGrid));
                };

            wpfGrid.PreviewMouseWheel += (s, a) =>
                {
                    mWPFD3DImage.OnMouseWheel(s, a, a.GetPosition(wpfGrid));
                };

            wpfGrid.MouseMove += new MouseEventHandler(mWPFGrid_MouseMove);

            // Capturing the mouse on press keeps move and release events coming to the grid when
            // the pointer leaves it during a drag; any button release ends the capture.
            wpfGrid.MouseDown += (s, a) =>
            {
                Mouse.Capture(wpfGrid);
            };

            wpfGrid.MouseUp += (s, a) =>
            {
                Mouse.Capture(null);
            };

            //Throttling mouse move events to avoid excessive updates
            ThrottledMouseMoveEvent throttledMouseMove = new ThrottledMouseMoveEvent(wpfGrid);
            // Throttled moves drive view interaction, while the unthrottled MouseMove handler only
            // updates the coordinate display.
            throttledMouseMove.ThrottledMouseMove += (s, a) =>
                {
                    mWPFD3DImage.OnMouseMove(s, a, a.GetPosition(wpfGrid));
                };

            mWPFImage.SizeChanged += new SizeChangedEventHandler(renderImage_SizeChanged);
        }

        void mWPFGrid_Loaded(object sender, RoutedEventArgs e)
        {
            Grid grid = sender as Grid;
            // Actual sizes are truncated to int before being applied.
            mWPFD3DImage.SetSize((int)grid.ActualWidth, (int)grid.ActualHeight);

            if (!mWPFResizeContinuous)
            {
                // If the presentation source is not an HwndSource, WndProcHelper receives null,
                // installs no hook, and its events never fire.
                HwndSource hwndSource = PresentationSource.FromVisual(grid) as HwndSource;
                mWPFWndProcHelper = new WndProcHelper(hwndSource);

                mWPFWndProcHelper.FinishedResizing += () =>
                {
                    mWPFD3DImage.RequestResize();
                };

                mWPFWndProcHelper.Maximized += () =>
                {
                    mWPFRequestResize = true;
                };

                mWPFWndProcHelper.RestoredFromMaximize += () =>
                {
                    mWPFRequestResize = true;
                };

                // Forces a resize request on the first SizeChanged after loading.
                mWPFRequestResize = true;
            }
        }

        void renderImage_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The continuous flag doubles as doResize, so in non-continuous mode only the base
            // size handling runs here.
            mWPFD3DImage.OnSizeChanged(sender, e, mWPFResizeContinuous);

            if (mWPFRequestResize)
            {
                mWPFD3DImage.RequestResize();
                mWPFRequestResize = false;
            }
        }

        void mWPFGrid_MouseMove(object sender, MouseEventArgs e)
        {
            // avoid compiting 3d coordinates on mouse move if we are doing interaction with HOOPS already.
            if (e.LeftButton == MouseButtonState.Pressed ||
                e.MiddleButton == MouseButtonState.Pressed ||
                e.RightButton == MouseButtonState.Pressed) { return; }

            // Position is taken relative to the grid and truncated to int before being passed on.
            Point curMouseDownPoint = e.GetPosition(sender as System.Windows.Controls.Grid);
            mCog3DDisplayImplHOOPS.Show3DMouseCoordinatesAt((int)curMouseDownPoint.X, (int)curMouseDownPoint.Y);
        }
    }
}
