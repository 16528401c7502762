using System;
using TD.SandBar;
using System.Drawing;

namespace Cognex.InSight.Opc.Controls
{
    /// <summary>
    /// This class Generates an associated renderer.
    /// </summary>
    /// <example>
    /// This sample demonstrates how to correctly choose and set the renderer.
    /// <code language="CS">
    /// toolBarManager.Renderer = ExplorerRenderer.GenerateRenderer();
    /// </code>
    /// </example>
    public static class ExplorerRenderer
    {
        /// <summary>
        /// This defines if this is a vista platform.  We can use
        /// this to alter the renderer used for some operating
        /// systems.
        /// </summary>
        static readonly bool isVista;

        /// <summary>
        /// This is the static constructor that gets hit once
        /// when the first time one of these class methods or
        /// properties gets invoked.
        /// </summary>
        static ExplorerRenderer()
        {
            // Read once in the static constructor; the result holds for the life of the process.
            OperatingSystem current = System.Environment.OSVersion;

            // Version 6 on NT covers every 6.x release, not just one, so any Windows whose major
            // version is 6 gets the 2007 look and all others, older or newer, get the 2003 look.
            isVista = current.Platform == System.PlatformID.Win32NT
                    && current.Version.Major == 6;
        }

        /// <summary>
        /// This method Generates an associated toolbar render.  If this
        /// is a Vista system will get the alternate Office 2007 style
        /// toolbar.
        /// </summary>
        /// <returns>An associated toolbar renderer.</returns>
        /// <example>
        /// This sample demonstrates how to correctly choose and set the renderer
        /// <code language="CS">
        /// toolBarManager.Renderer = ExplorerRenderer.GenerateRenderer();
        /// </code>
        /// </example>
        public static IToolBarRenderer GenerateRenderer()
        {
            // Build our custom renderer using the default Windows
            // Explorer 2003 look.
            OfficeRendererBase renderer = null;
            // Each call returns a new renderer instance, so managers do not share one.
            if (ExplorerRenderer.isVista)
            {
                renderer = new Custom2007Renderer();
            }
            else
            {
                renderer = new Custom2003Renderer();
            }
            return renderer;
        }

        /// <summary>
        /// This private class builds a custom renderering for 
        /// an Office 2007 style toolbar.
        /// </summary>
        private class Custom2007Renderer : Office2007Renderer
        {
            /// <summary>
            /// This helper method is handed an image and draws the
            /// image directly with no colorimetric scaling.
            /// </summary>
            /// <param name="image"></param>
            /// <param name="graphics"></param>
            /// <param name="state"></param>
            /// <param name="bounds"></param>
            public override void DrawImageCore(Image image, Graphics graphics, System.Windows.Forms.DrawItemState state, Rectangle bounds)
            {
                // Draws at the bounds size with no image attributes, so the state argument is
                // ignored and disabled or hot items are not recolored; the image is stretched to
                // fit the bounds.
                graphics.DrawImage(image, bounds);
            }

            /// <summary>
            /// This helper method is handed an image list and an
            /// index into the imagelist and then draws that image
            /// with no colorimetric scaling.
            /// </summary>
            /// <param name="imageList"></param>
            /// <param name="imageIndex"></param>
            /// <param name="graphics"></param>
            /// <param name="state"></param>
            /// <param name="bounds"></param>
            public override void DrawImageCore(System.Windows.Forms.ImageList imageList, int imageIndex, Graphics graphics, System.Windows.Forms.DrawItemState state, Rectangle bounds)
            {
                // Only the top-left of the bounds is used; the image list draws at its own image
                // size, and the state is ignored so no recoloring happens.
                imageList.Draw(graphics, new Point(bounds.X, bounds.Y), imageIndex);
            }
        }

        /// <summary>
        /// This private class builds a custom render for an
        /// Office 2003 style toolbar.
        /// </summary>
        private class Custom2003Renderer : Office2003Renderer
        {
            /// <summary>
            /// This helper method is handed an image and draws the
            /// image directly with no colorimetric scaling.
            /// </summary>
            /// <param name="image"></param>
            /// <param name="graphics"></param>
            /// <param name="state"></param>
            /// <param name="bounds"></param>
            public override void DrawImageCore(Image image, Graphics graphics, System.Windows.Forms.DrawItemState state, Rectangle bounds)
            {
                // Same plain drawing as the 2007 renderer: stretched to the bounds, state ignored,
                // no color change.
                graphics.DrawImage(image, bounds);
            }

            /// <summary>
            /// This helper method is handed an image list and an
            /// index into the imagelist and then draws that image
            /// with no colorimetric scaling.
            /// </summary>
            /// <param name="imageList"></param>
            /// <param name="imageIndex"></param>
            /// <param name="graphics"></param>
            /// <param name="state"></param>
            /// <param name="bounds"></param>
            public override void DrawImageCore(System.Windows.Forms.ImageList imageList, int imageIndex, Graphics graphics, System.Windows.Forms.DrawItemState state, Rectangle bounds)
            {
                // As in the 2007 renderer, only the bounds origin is used and the image keeps the
                // image list's size.
                imageList.Draw(graphics, new Point(bounds.X, bounds.Y), imageIndex);
            }
        }
    }
}
