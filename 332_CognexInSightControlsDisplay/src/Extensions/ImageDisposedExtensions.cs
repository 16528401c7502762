using System;
using System.Drawing;

namespace Cognex.Extensions
{
    /// <summary>
    /// Tells whether an image has been disposed (the discrete settings model re-creates its shared
    /// line images then).
    /// </summary>
    public static class ImageDisposedExtensions
    {
        public static bool TestIsDisposed(this Image image)
        {
            try
            {
                // GDI+ refuses to read the size of a disposed image.
                return image.Width < 0;
            }
            catch (ArgumentException)
            {
                return true;
            }
        }
    }
}
