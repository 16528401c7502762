using System;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Implementation;

namespace Cognex.Telvaren.Drawing.Implementation.Gdi
{
    /// <summary>
    /// Provides a handle to a GDI brush corresponding to a <see cref="ITelvarenBrush"/>.
    /// </summary>
    sealed class TelvarenGdiBrush : TelvarenGdiObject
    {
        #region Static members

        /// <summary>
        /// Gets a native brush handle that corresponds to the specified <see cref="ITelvarenBrush"/>.
        /// </summary>
        /// <param name="brush">The brush to map to a native GDI brush.</param>
        /// <returns>The native GDI handle.</returns>
        public static TelvarenGdiBrush Get(ITelvarenBrush brush)
        {
            // One native object is cached per brush through its tag and rebuilt once disposed.
            TelvarenGdiBrush cachedHandle = (TelvarenGdiBrush)brush.GetTag(typeof(TelvarenGdiBrush));
            if (cachedHandle == null || cachedHandle.IsDisposed)
            {
                cachedHandle = new TelvarenGdiBrush(brush);
                brush.SetTag(typeof (TelvarenGdiBrush), cachedHandle);
            }
            return cachedHandle;
        }

        #endregion

        // Pattern fill brushes, trail the CF 3.9 patter for this
        private static IntPtr CreateBrushHandle(ITelvarenBrush brush)
        {
            // With no pattern, or if reading its native storage throws, a solid brush in the
            // brush's color is made instead.
            ITelvarenImage telvarenPattern = (brush is ITelvarenPatternBrush && brush as ITelvarenPatternBrush != null) ? ((ITelvarenPatternBrush)brush).Pattern : null;
            IntPtr baseBitmap = IntPtr.Zero;

            if (telvarenPattern != null)
            {
                try
                {
                    baseBitmap = (IntPtr)telvarenPattern.Buffer.GetNativeStorage();
                }
                catch
                {
                    baseBitmap = IntPtr.Zero;
                }
            }

            if (baseBitmap != IntPtr.Zero)
            {
                return Cognex.Telvaren.Implementation.TelvarenNativeMethods.CreatePatternBrush(baseBitmap);
            }
            return Cognex.Telvaren.Implementation.TelvarenNativeMethods.CreateSolidBrush(TelvarenGdiHelpers.ColorToGdi(brush.Color));
        }

        private TelvarenGdiBrush(ITelvarenBrush brush)
            : base(CreateBrushHandle(brush))
        {
        }

        /// <inheritdoc />
        protected override void DeleteHandle(IntPtr handle)
        {
            TelvarenNativeMethods.DeleteBrush(handle);
        }

        /// <summary>
        /// Releases its handle as a bitmap, not as a brush.
        /// </summary>
        private sealed class BrushHolder : TelvarenGdiObject
        {
            public BrushHolder(IntPtr handle)
                : base(handle)
            {
            }

            /// <inheritdoc />
            protected override void DeleteHandle(IntPtr handle)
            {
                TelvarenNativeMethods.DeleteBitmap(handle);
            }
        }

    }
}
