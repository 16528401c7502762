using Cognex.Designer.HMI.Controls.Internal;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Cognex.Designer.HMI.Internal.Popups
{
    using Page = Cognex.Designer.HMI.Controls.Internal.Page;
    /// <summary>
    /// The popup window class used in the HMI plug-in.
    /// </summary>
    public class PopupWindow : Window, IDisposable
    {
        #region Private Members
        // Hosted page.
        private Page _HostedPage;

        // Whether or not the popup window is disposed.
        private bool m_IsDisposed;

        // Popup mode.
        private PageMode m_PopupMode;

        // View box to contain the page to scale to fit the defined position and size.
        private readonly Viewbox m_HostView;

        // Default bounds.
        private Rect m_DefaultBounds;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="PopupWindow"/> class.
        /// </summary>
        public PopupWindow()
        {
            // UniformToFill scales the page by the larger of the two ratios, so it fills the
            // window and crops the overflow. For example, a 400x300 page in an 800x400 window
            // scales by 2 to 800x600, and 200 units of height are cut off.
            m_HostView = new Viewbox
            {
                Stretch = Stretch.UniformToFill,
            };
            // The page is never the window's direct content. It always sits inside the Viewbox.
            this.Content = HostView;
        }
        #endregion

        #region IDisposable Implementation
        /// <summary>
        /// Releases all resources used by this <see cref="PopupWindow"/>.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);

        }

        /// <summary>
        /// Releases the unmanaged resources used by this <see cref="PopupWindow"/> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">If true, disposes resources managed by this instance.</param>
        protected virtual void Dispose(bool disposing)
        {
            m_IsDisposed = true;
        }
        #endregion

        #region Public Members
        /// <summary>
        /// The hosted page in the popup window.
        /// </summary>
        public Page HostedPage
        {
            // This reads back the Viewbox child, so it is null until a page is assigned.
            get { return (Page)HostView.Child; }
            set { HostView.Child = _HostedPage = value; }
        }

        /// <summary>
        /// Gets or sets popup mode.
        /// </summary>
        public PageMode PopupMode
        {
            get { return m_PopupMode; }
            set { m_PopupMode = value; }
        }

        /// <summary>
        /// Gets the ViewBox that will host the content
        /// </summary>
        internal Viewbox HostView
        {
            get { return m_HostView; }
        }

        /// <summary>
        /// Gets or sets the default window bounds.
        /// </summary>
        protected Rect DefaultBounds
        {
            get { return m_DefaultBounds; }
            set { m_DefaultBounds = value; }
        }

        /// <summary>
        /// Sets the popup bounds to the provided x, y, width and height.
        /// </summary>
        /// <param name="x">The left position.</param>
        /// <param name="y">The top position.</param>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        public void SetPosition(int x, int y, int width, int height)
        {
            // A negative width or height makes Rect throw ArgumentException. The bounds are then
            // left unchanged and OnSetPosition is not called. The window's own Left, Top and size
            // are not changed here.
            this.DefaultBounds = new Rect { X = x, Y = y, Width = width, Height = height };
            // This runs after DefaultBounds is stored, so overrides see the new bounds.
            this.OnSetPosition();
        }

        /// <summary>
        /// Sets the popup bounds.
        /// </summary>
        protected virtual void OnSetPosition()
        {
        }
        #endregion
    }
}
