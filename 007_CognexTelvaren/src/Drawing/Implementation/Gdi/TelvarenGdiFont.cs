/*
 * Maps a font description to a cached native GDI font handle. Get reuses the wrapper stored in the
 * font's tag under this type, and builds a new one only when none is stored or the stored one is
 * disposed. The constructor fills a LOGFONT from family, size, style and antialiasing and calls
 * CreateFontIndirect. Handles that GDI refuses to delete are parked in a shared static list, and
 * each later font creation first retries deleting them under a lock.
 */
using System;
using Cognex.Telvaren.Implementation;

namespace Cognex.Telvaren.Drawing.Implementation.Gdi
{
    /// <summary>
    /// Provides a handle to a GDI font corresponding to a <see cref="TelvarenFont"/>.
    /// </summary>
    sealed class TelvarenGdiFont : TelvarenGdiObject
    {
        /// <summary>
        /// Shared by all instances, this list holds handles whose DeleteFont call failed until a
        /// retry succeeds, and access locks on the list itself.
        /// </summary>
        private readonly static System.Collections.Generic.List<IntPtr> __undeletedFontHandles = new System.Collections.Generic.List<IntPtr>();

        #region Static members

        /// <summary>
        /// Conversion factor between 1/72 inch (In typography is a "point") and 1/96 inch (the default GDI resolution) for creating fonts.
        /// </summary>
        static private float __pointsToLogicalUnits;

        /// <summary>
        /// Gets a native font handle that corresponds to the specified <see cref="ITelvarenFont"/>.
        /// </summary>
        /// <param name="font">The font to map to a native GDI font.</param>
        /// <returns>The native GDI handle.</returns>
        public static TelvarenGdiFont Get(ITelvarenFont font)
        {
            TelvarenGdiFont cachedHandle = (TelvarenGdiFont)((ITelvarenFont)font).GetTag(typeof(TelvarenGdiFont));
            // A disposed wrapper has a zero handle, so it is replaced and the tag is overwritten
            // with the fresh one.
            if (cachedHandle == null|| cachedHandle.IsDisposed)
            {
                cachedHandle = new TelvarenGdiFont(font);
                ((ITelvarenFont)font).SetTag(typeof(TelvarenGdiFont), cachedHandle);
            }
            return cachedHandle;
        }

        #endregion

        private TelvarenGdiFont(ITelvarenFont font)
        {
            // font dimmensions are coded in 1/96 inch, not 1/72 inch (72 is a point, for typographic uses)
            // convert from 1/72 inch
            if(__pointsToLogicalUnits == 0f) {
                __pointsToLogicalUnits = (96f / 72f);
            }

            Cognex.Telvaren.Implementation.TelvarenNativeMethods.LOGFONT lf = new Cognex.Telvaren.Implementation.TelvarenNativeMethods.LOGFONT();
            lf.lfFaceName = TelvarenFont.GetSystemFontName(font.Family);
            // A negative height asks GDI for the character height rather than the cell height.
            // Example: Size 12 becomes 12 × 96/72 = 16, so lfHeight is -16; Convert.ToInt32 rounds
            // halves to the even neighbour.
            lf.lfHeight = -Convert.ToInt32((float)font.Size * __pointsToLogicalUnits);
            // A font with the Bold flag gets weight 700 and every other font 400; no other weights
            // are produced.
            lf.lfWeight = ((TelvarenFontStyle.Bold == (font.Style & TelvarenFontStyle.Bold))) ? 700 : 400;
            lf.lfCharSet = 1;
            if (font.Antialiased)
            {
                lf.lfQuality = TelvarenNativeMethods.LogFontQuality.ANTIALIASED_QUALITY;
            }
            else
            {
                lf.lfQuality = TelvarenNativeMethods.LogFontQuality.NONANTIALIASED_QUALITY;
            }
            lf.lfStrikeOut = (byte)((TelvarenFontStyle.Strikeout == (font.Style & TelvarenFontStyle.Strikeout)) ? 1 : 0); ;
            lf.lfUnderline = (byte)((TelvarenFontStyle.Underline == (font.Style & TelvarenFontStyle.Underline)) ? 1 : 0); ;
            lf.lfItalic = (byte)((TelvarenFontStyle.Italic == (font.Style & TelvarenFontStyle.Italic)) ? 1 : 0); ;

            // Earlier failed deletions get another try before each new allocation.
            CleanUpUndeletedFontHandles();
            Handle = TelvarenNativeMethods.CreateFontIndirect(lf);

            if (Handle == IntPtr.Zero)
            {
                throw new InvalidOperationException("Unable to create GDI font " + font.ToString());
            }
        }

        /// <inheritdoc />
        protected override void DeleteHandle(IntPtr handle)
        {
            // A failed delete is logged and queued rather than dropped; the base Dispose still
            // zeroes its own field afterwards.
            if (!TelvarenNativeMethods.DeleteFont(handle))
            {
                Cognex.Telvaren.Diagnostics.TelvarenTrace.TraceWarning("Deletion of font handle " + handle + " failed.");
                lock (__undeletedFontHandles)
                    __undeletedFontHandles.Add(handle);
            }
        }

        private static void CleanUpUndeletedFontHandles()
        {
            lock (__undeletedFontHandles)
            if (__undeletedFontHandles.Count > 0)
            {
                // Iterates a snapshot because successful handles are removed from the list inside
                // the loop.
                IntPtr[] handles = __undeletedFontHandles.ToArray();
                foreach (IntPtr handle in handles)
                {
                    if (TelvarenNativeMethods.DeleteFont(handle))
                    {
                        __undeletedFontHandles.Remove(handle);
                        Cognex.Telvaren.Diagnostics.TelvarenTrace.TraceWarning(string.Format("Retry of the deletion of font handle {0} succeeded.", handle));
                    }
                    else
                    {
                        Cognex.Telvaren.Diagnostics.TelvarenTrace.TraceWarning(string.Format("Retry of the deletion of font handle {0} failed again.", handle));
                    }
                }
            }

        }
    }
}
