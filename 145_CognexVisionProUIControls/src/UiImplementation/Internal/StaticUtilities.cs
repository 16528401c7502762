using System;
using System.Drawing;
using Cognex.Rbbt;

namespace Cognex.VisionProUI.Implementation.Internal
{
    /// <summary>
    /// Small helpers of the UI library.
    /// </summary>
    public static class StaticUtilities
    {
        /// <summary>
        /// True when both are the same object: the same managed reference, or two wrappers of the same native object.
        /// </summary>
        public static bool IsSameReference(object a, object b)
        {
            if (ReferenceEquals(a, b))
                return true;
            IObject nativeA = a as IObject;
            IObject nativeB = b as IObject;
            if (nativeA == null || nativeB == null || nativeA.Handle == null || nativeB.Handle == null)
                return false;
            return nativeA.Handle.Address == nativeB.Handle.Address;
        }

        /// <summary>
        /// An icon of the image (a bitmap's own icon handle); null for no image.
        /// </summary>
        public static Icon ConvertImageToIcon(Image image)
        {
            if (image == null)
                return null;
            using (Bitmap bitmap = new Bitmap(image))
            {
                IntPtr handle = bitmap.GetHicon();
                Icon icon = (Icon)Icon.FromHandle(handle).Clone();
                DestroyIcon(handle);
                return icon;
            }
        }

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr handle);
    }
}
