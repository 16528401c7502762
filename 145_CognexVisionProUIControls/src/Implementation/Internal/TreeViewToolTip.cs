/*
 * Holds the text, display style and optional image of a tree view tooltip. Each public constructor
 * chains to the private one, which shortens long text and stores the values. Disposing releases
 * the image and clears both image and text.
 */
using System;
using System.Drawing;

namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
    public class TreeViewToolTip : IDisposable
    {
        public TreeViewToolTipStyleConstants Style { get; }
        public string Text { get; private set; }
        public Image Image { get; private set; }

        public TreeViewToolTip(string text) :
            this(text, TreeViewToolTipStyleConstants.Default, null)
        { }

        public TreeViewToolTip(string text, TreeViewToolTipStyleConstants style) :
            this(text, style, null)
        {
            // This check runs only after the chained constructor has stored the values, and it
            // rejects the Image style because this overload has no image.
            if (style == TreeViewToolTipStyleConstants.Image)
                throw new ArgumentException("style argument 'Image' is invalid for this constructor.");
        }

        public TreeViewToolTip(string text, Image image) :
            this(text, TreeViewToolTipStyleConstants.Image, image)
        { }

        private TreeViewToolTip(string text, TreeViewToolTipStyleConstants style, Image image)
        {
            const int MaxlengthTooltip = 256;

            // The text must not be null because its Length is read. Text over 256 characters keeps
            // its first 256 and gets "..." appended, so 300 characters become 259.
            if (text.Length > MaxlengthTooltip)
            {
                Text = String.Format("{0}...", text.Substring(0, MaxlengthTooltip));
            }
            else
            {
                Text = text;
            }

            Image = image;
            Style = style;
        }

        private bool _disposed;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The image is disposed only on the first call with disposing true. _disposed is set even
        /// when disposing is false.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    if (Image != null)
                        Image.Dispose();

                    Image = null;
                    Text = null;
                }
            }

            _disposed = true;
        }
    }
}
