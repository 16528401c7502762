#region Namespace Declarations

using System;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Diagnostics.CodeAnalysis;

using Cognex.Telvaren.Diagnostics;

#endregion Namespace Declarations

namespace Cognex.Telvaren.Implementation
{
    public static partial class TelvarenNativeMethods
    {
        #region Native StretchColor Wrapper Methods

        /// <summary>
        /// Every Stretch method walks the source in 16.16 fixed point: the upper 16 bits of an X16
        /// or Y16 value are the whole pixel index and the lower 16 bits are the fraction. For
        /// example, a sourceDX16 of 0x8000 (half a pixel) uses each source column twice, which
        /// enlarges the image two times. A sourceDX16 of 0x20000 skips every other column. The
        /// native routine is tried first. After it throws once, a static flag sends this call and
        /// every later call down the managed path below.
        /// </summary>
        [CLSCompliant(false)]
        public static unsafe int StretchColorToRGB565(byte* source, short* dest,
            int sourceType, int sourceStride, int destStep, int destStride,
            int destSizeX, int destSizeY, int sourceMaxY,
            int sourceDX16, int sourceDY16, ref int pSourceX16, ref int pSourceY16)
        {
            if (! __TelvarenInternalFailed_StretchColorToRGB565)
            {
                try
                {
                    return _StretchColorToRGB565(source, dest, sourceType, sourceStride, destStep, destStride, destSizeX, destSizeY, sourceMaxY, sourceDX16, sourceDY16, ref pSourceX16, ref pSourceY16);
                }
                catch
                {
                    // Once this flag is set it is never cleared in this class, so the native
                    // routine is not tried again for the rest of the process.
                    __TelvarenInternalFailed_StretchColorToRGB565 = true;
                }
            }

            // destStep and destStride arrive in bytes, but pDest is a short pointer, so both are
            // halved into 16-bit units. A packed 565 row of 320 pixels has a stride of 640 bytes,
            // which becomes 320.
            destStep = destStep / 2;
            destStride = destStride / 2;

            // The caller's X start is kept in pSourceX16 and is reloaded at the start of every
            // row. Only the Y position carries on from row to row.
            int sourceX16 = pSourceX16;
            int sourceY16 = pSourceY16;
            int destSizeY2 = destSizeY;

            // The loop stops early when the next source row would pass sourceMaxY, so no row
            // beyond the source is read. The return value is the count of rows actually written,
            // from 0 up to destSizeY.
            while (destSizeY2 > 0)
            {
                int sourceY = (sourceY16 >> 16);
                if (sourceY > sourceMaxY) break;
                byte* pSource = source + sourceY * sourceStride;
                short* pDest = dest;

                sourceX16 = pSourceX16;
                // sourceType picks the colour plane: 2 is red, 1 is green, and any other value is
                // blue. The red pass stores with plain assignment and clears the green and blue
                // bits, while the other two OR into what is already there. So for each destination
                // row, red must be written before green and blue, or they are wiped out.
                if (sourceType == 2)
                {
                    // The destStep == 1 branches only avoid the extra pointer add for packed rows.
                    // They write the same values as the general branch.
                    if (destStep == 1)
                    {
                        // --- RED
                        for (int j = destSizeX; j > 0; j--)
                        {
                            *pDest++ = (short) ((pSource[sourceX16 >> 16] & 0xF8) << 8);
                            sourceX16 += sourceDX16;
                        }
                    }
                    else
                    {
                        // Red keeps the top 5 bits in bits 11 to 15. A source value of 0xFF
                        // becomes 0xF8 << 8, which is 0xF800.
                        for (int j = destSizeX; j > 0; j--)
                        {
                            // --- RED
                            *pDest = (short) ((pSource[sourceX16 >> 16] & 0xF8) << 8);
                            sourceX16 += sourceDX16;
                            pDest += destStep;
                        }
                    }
                }
                else if (sourceType == 1)
                {
                    // Green keeps the top 6 bits in bits 5 to 10. A source value of 0xFF becomes
                    // 0xFC << 3, which is 0x07E0. This ORs into the existing pixel, so the red
                    // pass must already have written it.
                    if (destStep == 1)
                    {
                        for (int j = destSizeX; j > 0; j--)
                        {
                            // --- GREEN
                            *pDest++ |= (short) ((pSource[sourceX16 >> 16] & 0xFC) << 3);
                            sourceX16 += sourceDX16;
                        }
                    }
                    else
                    {
                        for (int j = destSizeX; j > 0; j--)
                        {
                            // --- GREEN
                            *pDest |= (short) ((pSource[sourceX16 >> 16] & 0xFC) << 3);
                            sourceX16 += sourceDX16;
                            pDest += destStep;
                        }
                    }
                }
                else
                {
                    // Blue keeps the top 5 bits in bits 0 to 4. A source value of 0xFF becomes
                    // 0x1F. This ORs into the existing pixel as well.
                    if (destStep == 1)
                    {
                        for (int j = destSizeX; j > 0; j--)
                        {
                            // --- BLUE
                            *pDest++ |= (short) (pSource[sourceX16 >> 16] >> 3);
                            sourceX16 += sourceDX16;
                        }
                    }
                    else
                    {
                        for (int j = destSizeX; j > 0; j--)
                        {
                            // --- BLUE
                            *pDest |= (short) (pSource[sourceX16 >> 16] >> 3);
                            sourceX16 += sourceDX16;
                            pDest += destStep;
                        }
                    }
                }
                // Advancing the row by sourceDY16 lets the same source row repeat or be skipped,
                // as with X. For example, 0x10000 means one source row for each destination row.
                sourceY16 += sourceDY16;
                dest += destStride;
                destSizeY2--;
            }
            // The final positions are written back through the ref parameters, so the caller can
            // see where the walk stopped. The X value is the position after the last pixel of the
            // last row written. If no row was written, it is the value passed in.
            pSourceX16 = sourceX16;
            pSourceY16 = sourceY16;
            // destSizeY2 is the number of rows not written because of the sourceMaxY limit. The
            // difference is the number of rows produced.
            return (destSizeY - destSizeY2);
        }

        /// <summary>
        /// This is a 565-to-565 copy with scaling. Each pixel is copied unchanged, and only its
        /// position changes.
        /// </summary>
        [CLSCompliant(false)]
        public static unsafe int StretchRGB565ToRGB565(short* source, short* dest,
            int sourceStride, int destStep, int destStride,
            int destSizeX, int destSizeY, int sourceMaxY,
            int sourceDX16, int sourceDY16, ref int pSourceX16, ref int pSourceY16)
        {
            if (! __TelvarenInternalFailed_StretchRGB565ToRGB565)
            {
                try
                {
                    return _StretchRGB565ToRGB565(source, dest, sourceStride, destStep, destStride, destSizeX, destSizeY, sourceMaxY, sourceDX16, sourceDY16, ref pSourceX16, ref pSourceY16);
                }
                catch
                {
                    __TelvarenInternalFailed_StretchRGB565ToRGB565 = true;
                }
            }

            // All three byte distances are halved here because both source and destination are
            // short pointers.
            sourceStride = sourceStride / 2;
            destStep = destStep / 2;
            destStride = destStride / 2;

            int sourceX16 = pSourceX16;
            int sourceY16 = pSourceY16;
            int destSizeY2 = destSizeY;
            while (destSizeY2 > 0)
            {
                int sourceY = (sourceY16 >> 16);
                if (sourceY > sourceMaxY) break;
                short* pSource = source + sourceY * sourceStride;
                short* pDest = dest;

                // --- RGB 565 Color
                sourceX16 = pSourceX16;
                if (destStep == 1)
                {
                    for (int j = destSizeX; j > 0; j--)
                    {
                        *pDest++ = pSource[sourceX16 >> 16];
                        sourceX16 += sourceDX16;
                    }
                }
                else
                {
                    for (int j = destSizeX; j > 0; j--)
                    {
                        *pDest = pSource[sourceX16 >> 16];
                        sourceX16 += sourceDX16;
                        pDest += destStep;
                    }
                }

                sourceY16 += sourceDY16;
                dest += destStride;
                destSizeY2 --;
            }
            pSourceX16 = sourceX16;
            pSourceY16 = sourceY16;
            return (destSizeY - destSizeY2);
        }

        /// <summary>
        /// The source is 3 bytes per pixel in blue, green, red order, as the byte offsets below
        /// read them. This branch always uses the general destStep path.
        /// </summary>
        [CLSCompliant(false)]
        public static unsafe int Stretch24bppRgbToRGB565(byte* source, short* dest,
            int sourceStride, int destStep, int destStride,
            int destSizeX, int destSizeY, int sourceMaxY,
            int sourceDX16, int sourceDY16, ref int pSourceX16, ref int pSourceY16)
        {
            if (! __TelvarenInternalFailed_Stretch24bppRgbToRGB565)
            {
                try
                {
                    return _Stretch24bppRgbToRGB565(source, dest, sourceStride, destStep, destStride, destSizeX, destSizeY, sourceMaxY, sourceDX16, sourceDY16, ref pSourceX16, ref pSourceY16);
                }
                catch
                {
                    __TelvarenInternalFailed_Stretch24bppRgbToRGB565 = true;

                    // This failure is logged once, because the flag keeps the native call from
                    // being tried again.
                    TelvarenTrace.TraceError("Internal function Stretch24bppRgbToRGB565 failed.");
                }
            }

            destStep = destStep / 2;
            destStride = destStride / 2;

            int sourceX16 = pSourceX16;
            int sourceY16 = pSourceY16;
            int destSizeY2 = destSizeY;
            while (destSizeY2 > 0)
            {
                int sourceY = (sourceY16 >> 16);
                if (sourceY > sourceMaxY) break;
                byte* pSource = source + sourceY * sourceStride;
                short* pDest = dest;

                // --- RGB 565 Color
                sourceX16 = pSourceX16;
                for (int j = destSizeX; j > 0; j--)
                {
                    // The byte offset of a source pixel is three times its column. Column 10
                    // starts at byte 30.
                    int pixel = 3 * (sourceX16 >> 16);
                    *pDest = (short)((pSource[pixel] >> 3 & 31) |
                            (pSource[pixel + 1] << 3 & 2016) |
                            (pSource[pixel + 2] << 8 & 63488));
                    sourceX16 += sourceDX16;
                    pDest += destStep;
                }

                sourceY16 += sourceDY16;
                dest += destStride;
                destSizeY2 --;
            }
            pSourceX16 = sourceX16;
            pSourceY16 = sourceY16;
            return (destSizeY - destSizeY2);
        }

        /// <summary>
        /// A grey byte is copied into all three colour bytes of the destination pixel. destStep is
        /// the byte distance between destination pixels, for example 3 for packed 24-bit or 4 for
        /// 32-bit.
        /// </summary>
        [CLSCompliant(false)]
        public static unsafe int StretchGrayTo24bppRgb(byte* source, byte* dest,
            int sourceStride, int destStep, int destStride,
            int destSizeX, int destSizeY, int sourceMaxY,
            int sourceDX16, int sourceDY16, ref int pSourceX16, ref int pSourceY16)
        {
            if (! __TelvarenInternalFailed_StretchGrayTo24bppRgb)
            {
                try
                {
                    return _StretchGrayTo24bppRgb(source, dest, sourceStride, destStep, destStride, destSizeX, destSizeY, sourceMaxY, sourceDX16, sourceDY16, ref pSourceX16, ref pSourceY16);
                }
                catch
                {
                    __TelvarenInternalFailed_StretchGrayTo24bppRgb = true;

                    TelvarenTrace.TraceError("Internal function StretchGrayTo24bppRgb failed.");
                }
            }

            int sourceX16 = pSourceX16;
            int sourceY16 = pSourceY16;
            int destSizeY2 = destSizeY;
            while (destSizeY2 > 0)
            {
                int sourceY = (sourceY16 >> 16);
                if (sourceY > sourceMaxY) break;
                byte* pSource = source + sourceY * sourceStride;
                byte* pDest = dest;
                // The pointer has already moved forward 2 bytes while writing the first two bytes
                // of a pixel. It therefore needs only destStep - 2 more to reach the next pixel.
                // With destStep 3 that is 1 byte.
                int destSize = destStep - 2;

                // --- RGB 24 Gray level
                sourceX16 = pSourceX16;
                for (int j = destSizeX; j > 0; j--)
                {
                    byte i = pSource[sourceX16 >> 16];
                    *pDest++ = i;
                    *pDest++ = i;
                    *pDest   = i;
                    pDest += destSize;
                    sourceX16 += sourceDX16;
                }

                sourceY16 += sourceDY16;
                dest += destStride;
                destSizeY2 --;
            }
            pSourceX16 = sourceX16;
            pSourceY16 = sourceY16;
            return (destSizeY - destSizeY2);
        }

        /// <summary>
        /// This writes one source plane into a single byte of each destination pixel and leaves the
        /// other bytes untouched. A full colour image needs one call per plane into the same
        /// buffer.
        /// </summary>
        [CLSCompliant(false)]
        public static unsafe int StretchColorTo24bppRgb(byte* source, byte* dest,
            int sourceType, int sourceStride, int destStep, int destStride,
            int destSizeX, int destSizeY, int sourceMaxY,
            int sourceDX16, int sourceDY16, ref int pSourceX16, ref int pSourceY16)
        {
            if (! __TelvarenInternalFailed_StretchColorTo24bppRgb)
            {
                try
                {
                    return _StretchColorTo24bppRgb(source, dest, sourceType, sourceStride, destStep, destStride, destSizeX, destSizeY, sourceMaxY, sourceDX16, sourceDY16, ref pSourceX16, ref pSourceY16);
                }
                catch
                {
                    __TelvarenInternalFailed_StretchColorTo24bppRgb = true;
                }
            }

            int sourceX16 = pSourceX16;
            int sourceY16 = pSourceY16;
            int destSizeY2 = destSizeY;

            while (destSizeY2 > 0)
            {
                int sourceY = (sourceY16 >> 16);
                if (sourceY > sourceMaxY) break;
                byte* pSource = source + sourceY * sourceStride;
                // sourceType is used directly as the byte offset inside the pixel: 0 is the first
                // byte, 1 the second and 2 the third. In the blue, green, red order used by
                // ColorMap24bppRgb these are blue, green and red. Values outside 0 to 2 write past
                // the pixel.
                byte* pDest = dest + sourceType;

                sourceX16 = pSourceX16;
                for (int j = destSizeX; j > 0; j--)
                {
                    *pDest = pSource[sourceX16 >> 16];
                    sourceX16 += sourceDX16;
                    pDest += destStep;
                }

                sourceY16 += sourceDY16;
                dest += destStride;
                destSizeY2 --;
            }
            pSourceX16 = sourceX16;
            pSourceY16 = sourceY16;
            return (destSizeY - destSizeY2);
        }

        /// <summary>
        /// This expands 565 pixels to 3 bytes per pixel, written in blue, green, red order.
        /// </summary>
        [CLSCompliant(false)]
        public static unsafe int StretchRGB565To24bppRgb(short* source, byte* dest,
            int sourceStride, int destStep, int destStride,
            int destSizeX, int destSizeY, int sourceMaxY,
            int sourceDX16, int sourceDY16, ref int pSourceX16, ref int pSourceY16)
        {
            if (! __TelvarenInternalFailed_StretchRGB565To24bppRgb)
            {
                try
                {
                    return _StretchRGB565To24bppRgb(source, dest, sourceStride, destStep, destStride, destSizeX, destSizeY, sourceMaxY, sourceDX16, sourceDY16, ref pSourceX16, ref pSourceY16);
                }
                catch
                {
                    __TelvarenInternalFailed_StretchRGB565To24bppRgb = true;

                    TelvarenTrace.TraceError("Internal function StretchRGB565To24bppRgb failed.");
                }
            }

            // Only the source stride is halved, since the source is read as shorts while the
            // destination is written as bytes.
            sourceStride = sourceStride / 2;

            int sourceX16 = pSourceX16;
            int sourceY16 = pSourceY16;
            int destSizeY2 = destSizeY;
            while (destSizeY2 > 0)
            {
                int sourceY = (sourceY16 >> 16);
                if (sourceY > sourceMaxY) break;
                short* pSource = source + sourceY * sourceStride;
                byte* pDest = dest;
                int destSize = destStep - 2;

                // --- RGB 565 Color
                sourceX16 = pSourceX16;
                for (int j = destSizeX; j > 0; j--)
                {
                    // The short value is widened to int with its sign. The masks below keep only
                    // the 16 colour bits, so a pixel with the top bit set, such as 0xF800, still
                    // gives red 0xF8.
                    int i = pSource[sourceX16 >> 16];
                    // (* 33 > 5) == (* 32/31) 
                    *pDest++ = (byte) (((i & 0x1F) << 3) * 33 >> 5);
                    // (* 65 > 6) == (* 64/63) 
                    *pDest++ = (byte) (((i & 0x7E0) >> 3) * 65 >> 6);
                    // (* 33 > 5) == (* 32/31) 
                    *pDest = (byte) (((i & 0xF800) >> 8) * 33 >> 5);

                    sourceX16 += sourceDX16;
                    pDest += destSize;
                }

                sourceY16 += sourceDY16;
                dest += destStride;
                destSizeY2 --;
            }
            pSourceX16 = sourceX16;
            pSourceY16 = sourceY16;
            return (destSizeY - destSizeY2);
        }

        /// <summary>
        /// This is a scaled 24-bit copy. The three bytes of each pixel are copied in the same order
        /// they are read, so no channel is swapped.
        /// </summary>
        [CLSCompliant(false)]
        public static unsafe int Stretch24bppRgbTo24bppRgb(byte* source, byte* dest,
            int sourceStride, int destStep, int destStride,
            int destSizeX, int destSizeY, int sourceMaxY,
            int sourceDX16, int sourceDY16, ref int pSourceX16, ref int pSourceY16)
        {
            if (! __TelvarenInternalFailed_Stretch24bppRgbTo24bppRgb)
            {
                try
                {
                    return _Stretch24bppRgbTo24bppRgb(source, dest, sourceStride, destStep, destStride, destSizeX, destSizeY, sourceMaxY, sourceDX16, sourceDY16, ref pSourceX16, ref pSourceY16);
                }
                catch
                {
                    __TelvarenInternalFailed_Stretch24bppRgbTo24bppRgb = true;

                    TelvarenTrace.TraceError("Internal function Stretch24bppRgbTo24bppRgb failed.");
                }
            }

            int sourceX16 = pSourceX16;
            int sourceY16 = pSourceY16;
            int destSizeY2 = destSizeY;
            while (destSizeY2 > 0)
            {
                int sourceY = (sourceY16 >> 16);
                if (sourceY > sourceMaxY) break;
                byte* pSource = source + sourceY * sourceStride;
                byte* pDest = dest;
                int destSize = destStep - 2;

                // --- RGB 24 (BGR) Color
                sourceX16 = pSourceX16;
                for (int j = destSizeX; j > 0; j--)
                {
                    // The source pixel is 3 bytes wide, but the destination pixel width comes from
                    // destStep, so the destination may be padded to 4 bytes.
                    int pixel = 3 * (sourceX16 >> 16);
                    *pDest++ = pSource[pixel];
                    *pDest++ = pSource[pixel + 1];
                    *pDest = pSource[pixel + 2];
                    sourceX16 += sourceDX16;
                    pDest += destSize;
                }

                sourceY16 += sourceDY16;
                dest += destStride;
                destSizeY2 --;
            }
            pSourceX16 = sourceX16;
            pSourceY16 = sourceY16;
            return (destSizeY - destSizeY2);
        }
        #endregion

        #region Native ColorMap Wrapper Methods

        /// <summary>
        /// Every pixel that exactly equals fromColor is replaced by toColor in place. All other
        /// pixels are unchanged. A sizeX or sizeY of zero or less changes nothing.
        /// </summary>
        [CLSCompliant(false)]
        public static unsafe void ColorMapRGB565(short* image, int stride, int sizeX, int sizeY, short fromColor, short toColor)
        {
            if (! __TelvarenInternalFailed_ColorMapRGB565)
            {
                try
                {
                    _ColorMapRGB565(image, stride, sizeX, sizeY, fromColor, toColor);
                    return;
                }
                catch
                {
                    __TelvarenInternalFailed_ColorMapRGB565 = true;
                }
            }

            // stride is given in bytes and is halved for the short pointer. Any padding at the end
            // of a row is skipped by moving the row pointer rather than the pixel pointer.
            stride = stride / 2;
            int l = sizeY;
            while (l-- > 0)
            {
                short* pImage = image;
                for (int j = 0; j < sizeX; j++)
                {
                    if (*pImage == fromColor) *pImage = toColor;
                    pImage++;
                }
                image += stride;
            }
        }

        /// <summary>
        /// The colours are given as 0xRRGGBB integers, but pixels are stored blue, green, red in
        /// memory. For example, 0x00FF8000 is compared against the bytes 00, 80, FF.
        /// </summary>
        [CLSCompliant(false)]
        public static unsafe void ColorMap24bppRgb(byte* image, int stride, int sizeX, int sizeY, int fromColor, int toColor)
        {
            if (! __TelvarenInternalFailed_ColorMap24bppRgb)
            {
                try
                {
                    _ColorMap24bppRgb(image, stride, sizeX, sizeY, fromColor, toColor);
                    return;
                }
                catch
                {
                    __TelvarenInternalFailed_ColorMap24bppRgb = true;
                }
            }
            // Only the low 24 bits of each colour are used, and any upper byte is ignored.
            byte fromR = (byte)((fromColor & 0xFF0000) >> 16);
            byte fromG = (byte)((fromColor & 0xFF00) >> 8);
            byte fromB = (byte)((fromColor & 0xFF));

            byte toR = (byte)((toColor & 0xFF0000) >> 16);
            byte toG = (byte)((toColor & 0xFF00) >> 8);
            byte toB = (byte)((toColor & 0xFF));

            while (sizeY-- > 0)
            {
                byte* pImage = image;
                for (int j = 0; j < sizeX; j++)
                {
                    // All three bytes must match. A pixel that matches in one or two channels is
                    // left alone.
                    if (pImage[0] == fromB && pImage[1] == fromG && pImage[2] == fromR)
                    {
                        *pImage++ = toB;
                        *pImage++ = toG;
                        *pImage++ = toR;
                    }
                    else
                        pImage += 3;
                }

                // Rows are reached by stride and not by 3 * sizeX, so padded rows are handled.
                image += stride;
            }
        }
        #endregion

        #region Native DC Wrapper Methods

        // HDC CreateCompatibleDC(
        //    HDC hdc
        // );
        public static IntPtr CreateCompatibleDC(IntPtr hdc)
        {
            IntPtr result;

            // IsCE picks the device entry point. Every other wrapper here chooses between the
            // device and desktop imports the same way.
            if (IsCE)
            {
                result = _CeCreateCompatibleDC(hdc);
            }
            else
            {
                result = _PcCreateCompatibleDC(hdc);
            }

            return result;
        }


        // BOOL DeleteDC(
        //     HDC hdc
        // );
        public static bool DeleteDC(IntPtr hdc)
        {
            if (IsCE)
            {
                // The native call returns a nonzero int on success, and this is turned into a
                // bool.
                return (0 != _CeDeleteDC(hdc));
            }
            else
            {
                return (0 != _PcDeleteDC(hdc));
            }
        }

        // HDC GetDC(
        //    HWND hWnd    // handle of window
        // );
        public static IntPtr GetDC(IntPtr hwnd)
        {
            if (IsCE)
            {
                return _CeGetDC(hwnd);
            }
            else
            {
                return _PcGetDC(hwnd);
            }
        }

        // int ReleaseDC(
        //    HWND hWnd,  // handle of window
        //    HDC hDC     // handle of device context
        // );
        public static bool ReleaseDC(IntPtr hwnd, IntPtr hdc)
        {
            if (IsCE)
            {
                return (0 != _CeReleaseDC(hwnd, hdc));
            }
            else
            {
                return (0 != _PcReleaseDC(hwnd, hdc));
            }
        }

        // int SaveDC(
        //    HDC hdc        // device context handle
        // );
        public static bool SaveDC(IntPtr hdc)
        {
            if (IsCE)
            {
                return (0 != _CeSaveDC(hdc));
            }
            else
            {
                return (0 != _PcSaveDC(hdc));
            }
        }

        // BOOL RestoreDC(
        //    HDC hdc,       // device context handle
        //    int nSavedDC   // restored state
        // );
        public static bool RestoreDC(IntPtr hdc, int nSavedDC)
        {
            if (IsCE)
            {
                return (0 != _CeRestoreDC(hdc, nSavedDC));
            }
            else
            {
                return (0 != _PcRestoreDC(hdc, nSavedDC));
            }
        }

        // int GetDeviceCaps(
        //    HDC hdc,    // handle of device context
        //   int nIndex  // capability to return
        // );
        public static int GetDeviceCaps(IntPtr hdc, TelvarenNativeMethods.DeviceCapsIndex nIndex)
        {
            if (IsCE)
            {
                return TelvarenNativeMethods._CeGetDeviceCaps(hdc, nIndex);
            }
            else
            {
                return TelvarenNativeMethods._PcGetDeviceCaps(hdc, nIndex);
            }
        }

        // HBITMAP CreateCompatibleBitmap(
        //  HDC hdc,         // handle to DC
        //  int nWidth,      // width of bitmap, in pixels
        //  int nHeight      // height of bitmap, in pixels
        // );
        public static IntPtr CreateCompatibleBitmap(
            IntPtr hdc,
            int nWidth,
            int nHeight)
        {
            IntPtr result;

            if (IsCE)
            {
                result = _CeCreateCompatibleBitmap(hdc, nWidth, nHeight);
            }
            else
            {
                result = _PcCreateCompatibleBitmap(hdc, nWidth, nHeight);
            }
            // OnAllocatedBitmap is called on every path, including when the native call returned
            // IntPtr.Zero.
            OnAllocatedBitmap(result);
            return result;
        }

        // HBITMAP CreateDIBSection(
        //  HDC hdc,                 // handle to DC
        //  CONST BITMAPINFO *pbmi,  // bitmap data
        //  UINT iUsage,             // data type indicator
        //  VOID **ppvBits,          // bit values
        //  HANDLE hSection,         // handle to file mapping object
        //  DWORD dwOffset           // offset to bitmap bit values
        // );
        public static IntPtr CreateDIBSection(IntPtr hdc,
            ref BITMAPINFO pbmi,
            int iUsage,
            out IntPtr ppvBits,
            IntPtr hSection,
            int dwOffset)
        {
            // Sometimes when we are trying to allocate lots of bitmaps at once (e.g. loading lots of images in the UI)
            // we will run into memory fragmentation issues, and will fail to allocate even quite small bitmaps.
            // Forcing a garbage collection and retrying gives the runtime a chance to reclaim the space, and
            // forcing a lock around the allocation increases that likelihood that we can allocate the bitmap.

            IntPtr result = IntPtr.Zero;
            // This is set before the loop so that ppvBits has a defined value even if no attempt
            // assigns it.
            ppvBits = IntPtr.Zero;

            // This protects against multiple threads forcing garbage collection at a time
            // and then the second one not getting the memory it needs
            lock (typeof(TelvarenNativeMethods))
            {
                // There are up to ten attempts. After each failed attempt a full collection runs
                // and finalizers are drained, so that bitmaps still waiting on finalizers can
                // release their memory before the next try. A collection also follows the tenth
                // failure, and the method then returns IntPtr.Zero.
                for (int i = 0; i < 10; i++)
                {
                    if (IsCE)
                    {
                        result = _CeCreateDIBSection(hdc, ref pbmi, iUsage, out ppvBits, hSection, dwOffset);
                    }
                    else
                    {
                        result = _PcCreateDIBSection(hdc, ref pbmi, iUsage, out ppvBits, hSection, dwOffset);
                    }
                    if (result != IntPtr.Zero)
                    {
                        break;
                    }
                    // The time spent in each forced collection is recorded in a performance
                    // counter.
                    using (TelvarenPerformanceCounters.DibForcedGC.Timing())
                    {
                        GC.Collect();
                        GC.WaitForPendingFinalizers();
                    }
                }
            }
            // OnAllocatedBitmap is called with the result whether or not the allocation succeeded.
            // The same happens in CreateCompatibleBitmap.
            OnAllocatedBitmap(result);
            return result;
        }

        // int GetDIBColorTable(
        //  HDC hdc,           // handle to DC
        //  uint uStartIndex,  // first color table entry to retrieve
        //  uint cEntries,     // number of entries to retrieve
        //  RGBQUAD *pColors   // pointer to color table buffer
        // );
        public static int GetDIBColorTable(
            IntPtr hdc,
            int iStartIndex,
            int cEntries,
            int[] pRGBQuad)
        {
            if (IsCE)
            {
                return _CeGetDIBColorTable(hdc, iStartIndex, cEntries, pRGBQuad);
            }
            else
            {
                return _PcGetDIBColorTable(hdc, iStartIndex, cEntries, pRGBQuad);
            }
        }

        // uint SetDIBColorTable(
        //  HDC hdc,                // handle to DC
        //  uint uStartIndex,       // color table index
        //  uint cEntries,          // number of color table entries to set
        //  CONST RGBQUAD *pColors  // pointer to color table entries
        // );
        public static int SetDIBColorTable(IntPtr hdc,
            int iStartIndex,
            int cEntries,
            int[] pRGBQuad)
        {
            if (IsCE)
            {
                return _CeSetDIBColorTable(hdc, iStartIndex, cEntries, pRGBQuad);
            }
            else
            {
                return _PcSetDIBColorTable(hdc, iStartIndex, cEntries, pRGBQuad);
            }
        }

        #endregion

        #region Native Bitmap Wrapper Methods

        // COLORREF SetPixel(
        //   HDC hdc,        // device context
        //   int nXPos,     // x-coordinate of pixel
        //   int nYPos,     // y-coordinate of pixel
        //   COLORREF crColor   // pixel color
        // );
        public static Int32 SetPixel(IntPtr hdc, int X, int Y, int crColor)
        {
            if (IsCE)
            {
                return TelvarenNativeMethods._CeSetPixel(hdc, X, Y, crColor);
            }
            else
            {
                return TelvarenNativeMethods._PcSetPixel(hdc, X, Y, crColor);
            }
        }

        // COLORREF GetPixel(
        //   HDC hdc,        // device context
        //   int nXPos,     // x-coordinate of pixel
        //   int nYPos      // y-coordinate of pixel
        // );
        public static Int32 GetPixel(IntPtr hdc, int nXPos, int nYPos)
        {
            if (IsCE)
            {
                return TelvarenNativeMethods._CeGetPixel(hdc, nXPos, nYPos);
            }
            else
            {
                return TelvarenNativeMethods._PcGetPixel(hdc, nXPos, nYPos);
            }
        }

        // int SetDIBitsToDevice(
        //  HDC hdc,                  // handle to device context
        //  int XDest,                // x-coordinate of upper-left corner of 
        //  int YDest,                // y-coordinate of upper-left corner of  
        //  DWORD dwWidth,            // source rectangle width
        //  DWORD dwHeight,           // source rectangle height
        //  int XSrc,                 // x-coordinate of lower-left corner of  
        //  int YSrc,                 // y-coordinate of lower-left corner of  
        //  UINT uStartScan,          // first scan line in array
        //  UINT cScanLines,          // number of scan lines
        //  CONST VOID *lpvBits,      // array of DIB bits
        //  CONST BITMAPINFO *lpbmi,  // bitmap information
        //  UINT fuColorUse           // RGB or palette indexes
        // ); 
        public static int SetDIBitsToDevice(
            IntPtr hdc,
            int XDest,
            int YDest,
            int dwWidth,
            int dwHeight,
            int XSrc,
            int YSrc,
            int uStartScan,
            int cScanLines,
            IntPtr lpvBits,
            ref TelvarenNativeMethods.BITMAPINFO lpbmi,
            int fuColorUse)
        {
            if (IsCE)
            {
                return TelvarenNativeMethods._CeSetDIBitsToDevice(
                    hdc,
                    XDest, YDest,
                    dwWidth, dwHeight,
                    XSrc, YSrc,
                    uStartScan, cScanLines,
                    lpvBits, ref lpbmi,
                    fuColorUse);
            }
            else
            {
                return TelvarenNativeMethods._PcSetDIBitsToDevice(
                    hdc,
                    XDest, YDest,
                    dwWidth, dwHeight,
                    XSrc, YSrc,
                    uStartScan, cScanLines,
                    lpvBits, ref lpbmi,
                    fuColorUse);
            }
        }
        #endregion

        #region Native Draw Wrapper Methods

        // BOOL LineTo(
        //   HDC hdc,          // device context handle
        //  int nXEnd,   // x-coordinate of ending point
        //   int nYEnd    // y-coordinate of ending point
        // );

        public static bool LineTo(IntPtr hdc, int nXEnd, int nYEnd)
        {
            if (IsCE)
            {
                return (0 != _CeLineTo(hdc, nXEnd, nYEnd));
            }
            else
            {
                return (0 != _PcLineTo(hdc, nXEnd, nYEnd));
            }
        }

        // BOOL MoveToEx(
        //   HDC hdc,         // device context
        //   int X,     // x-coordinate of new current position
        //   int Y,     // y-coordinate of new current position
        //   LPPOINT lpPoint   // old current position (optional)
        // );
        public static bool MoveToEx(IntPtr hdc, int X, int Y, IntPtr lpPoint)
        {
            if (IsCE)
            {
                return (0 != _CeMoveToEx(hdc, X, Y, lpPoint));
            }
            else
            {
                return (0 != _PcMoveToEx(hdc, X, Y, lpPoint));
            }
        }

        // BOOL Ellipse(
        //   HDC hdc,         // device context
        //   int nLeftRect,   // x-coord of bounding rect's upper-left corner
        //   int nTopRect,    // y-coord of bounding rect's upper-left corner
        //   int nRightRect,  // x-coord of bounding rect's lower-right corner
        //   int nBottomRect  // y-coord of bounding rect's lower-right corner
        // );
        public static bool Ellipse(IntPtr hdc, int nLeftRect, int nTopRect, int nRightRect, int nBottomRect)
        {
            if (IsCE)
            {
                return (0 != _CeEllipse(hdc, nLeftRect, nTopRect, nRightRect, nBottomRect));
            }
            else
            {
                return (0 != _PcEllipse(hdc, nLeftRect, nTopRect, nRightRect, nBottomRect));
            }
        }

        // BOOL Arc(
        //   HDC hdc,         // device context
        //   int nLeftRect,   // x-coord of bounding rect's upper-left corner
        //   int nTopRect,    // y-coord of bounding rect's upper-left corner
        //   int nRightRect,  // x-coord of bounding rect's lower-right corner
        //   int nBottomRect, // y-coord of bounding rect's lower-right corner
        //   int nXStartArc,  // x-coord of arc's start point
        //   int nYStartArc,  // y-coord of arc's start point
        //   int nXEndArc,    // x-coord of arc's endpoint
        //   int nYEndArc     // y-coord of arc's endpoint
        // );
        public static bool Arc(IntPtr hdc, int nLeftRect, int nTopRect, int nRightRect, int nBottomRect,
            int nXStartArc, int nYStartArc, int nXEndArc, int nYEndArc)
        {
            if (IsCE)
            {
                // On the device this always throws NotSupportedException. Callers that may run
                // there must avoid it or catch the exception.
                throw new NotSupportedException();
            }
            else
            {
                return (0 != _PcArc(hdc, nLeftRect, nTopRect, nRightRect, nBottomRect, nXStartArc, nYStartArc, nXEndArc, nYEndArc));
            }
        }

        public static bool AngleArc(IntPtr hdc, int X, int Y, int dwRadius, float eStartAngle, float eSweepAngle)
        {
            if (IsCE)
            {
                // On the device this always throws NotSupportedException.
                throw new NotSupportedException();
            }
            else
            {
                return (0 != _PcAngleArc(hdc, X, Y, dwRadius, eStartAngle, eSweepAngle));
            }
        }

        // HPEN CreatePen(
        //   int fnPenStyle, // pen style
        //   int nWidth,      // pen width
        //   COLORREF crColor   // pen color
        // );
        public static IntPtr CreatePen(PS fnPenStyle, int nWidth, int crColor)
        {
            IntPtr result;
            if (IsCE)
            {
                result = TelvarenNativeMethods._CeCreatePen((PS)fnPenStyle, nWidth, crColor);
            }
            else
            {
                result = TelvarenNativeMethods._PcCreatePen((PS)fnPenStyle, nWidth, crColor);
            }
            return result;
        }

        // HPEN ExtCreatePen(
        //   int dwPenStyle,     // pen style
        //   int dwWidth,    // pen width
        //   CONST LOGBRUSH *lplb,   // brush attributes
        //   int dwStyleCount, // length of pattern for PS_USERSTYLE 
        //   CONST DWORD *lpStyle    // pattern for pens of type PS_USERSTYLE 
        // );
        public static IntPtr ExtCreatePen(PS dwPenStyle, int dwWidth, ref TelvarenNativeMethods.LOGBRUSH lplb, int dwStyleCount, int[] lpStyle)
        {
            if (IsCE)
            {
                // On the device this always throws NotSupportedException, so patterned and
                // user-styled pens are only available on the desktop.
                throw new NotSupportedException();
            }
            else
            {
                return TelvarenNativeMethods._PcExtCreatePen(dwPenStyle, dwWidth, ref lplb, dwStyleCount, lpStyle);
            }
        }

        // HBRUSH CreateSolidBrush(
        //  COLORREF crColor   // brush color value
        // );
        public static IntPtr CreateSolidBrush(int crColor)
        {
            IntPtr result;

            if (IsCE)
            {
                result = TelvarenNativeMethods._CeCreateSolidBrush(crColor);
            }
            else
            {
                result = TelvarenNativeMethods._PcCreateSolidBrush(crColor);
            }
            return result;
        }

        // HBRUSH CreatePatternBrush(
        //  HBITMAP hbmp   // bitmap handle
        // );
        public static IntPtr CreatePatternBrush(IntPtr hbmp)
        {
            IntPtr result;
            if (IsCE)
            {
                result = TelvarenNativeMethods._CeCreatePatternBrush(hbmp);
            }
            else
            {
                result = TelvarenNativeMethods._PcCreatePatternBrush(hbmp);
            }
            return result;
        }

        // int SetBrushOrgEx(
        //  HDC hdc,      // device context
        //   int nXOrg,   // new x-coordinate of brush origin
        //  int nYOrg,    // new y-coordinate of brush origin
        //  LPPOINT lppt  // original brush origin
        // );
        public static IntPtr SetBrushOrgEx(IntPtr hdc, int nXOrg, int nYOrg)
        {
            // The previous origin is never returned, because both calls pass IntPtr.Zero for it.
            if (IsCE)
            {
                return _CeSetBrushOrgEx(hdc, nXOrg, nYOrg, IntPtr.Zero);
            }
            else
            {
                return _PcSetBrushOrgEx(hdc, nXOrg, nYOrg, IntPtr.Zero);
            }
        }

        #endregion

        #region Native Font Wrapper Methods

        // HFONT CreateFontIndirect(
        //  CONST LOGFONT *lplf        // characteristics
        // );
        public static IntPtr CreateFontIndirect(LOGFONT lf)
        {
            IntPtr result;
            if (IsCE)
            {
                result = TelvarenNativeMethods._CeCreateFontIndirect(lf);
            }
            else
            {
                result = TelvarenNativeMethods._PcCreateFontIndirect(lf);
            }
            return result;
        }

        // DeleteFont added as typed method for .NET runtime protection

        // HANDLE AddFontMemResourceEx(
        //   PVOID pbFont,      // font resource
        //   int cbFont,        // number of bytes in font resource 
        //   PVOID pdv,         // Reserved. Must be 0.
        //   int pcFonts        // number of fonts installed 
        // );
        public static IntPtr AddFontMemResourceEx(IntPtr pbFont, int cbFont, IntPtr pdv, ref int pcFonts)
        {
            if (IsCE)
            {
                // On the device this always throws NotSupportedException, so fonts cannot be
                // loaded from memory there.
                throw new NotSupportedException();
            }
            else
            {
                return TelvarenNativeMethods._PcAddFontMemResourceEx(pbFont, cbFont, pdv, ref pcFonts);
            }
        }

        #endregion

        #region Native Rectangle Wrapper Methods

        // int FillRect(
        //  HDC hDC,          // handle to device context
        //  LPRECT lprc,      // pointer to structure with rectangle
        //  HBRUSH hbr        // handle to brush
        // )
        public static bool FillRect(IntPtr hDC, TelvarenNativeMethods.RECT lprc, IntPtr hbr)
        {
            if (IsCE)
            {
                // The rectangle is passed by value to this wrapper and then by ref to the native
                // call, so the caller's RECT is never changed.
                return TelvarenNativeMethods._CeFillRect(hDC, ref lprc, hbr);
            }
            else
            {
                return TelvarenNativeMethods._PcFillRect(hDC, ref lprc, hbr);
            }
        }

        // BOOL RoundRect(
        //  HDC hDC,           // handle to device context
        //  int nLeftRect,     // x-coordinate of upper-left corner of rectangle
        //  int nTopRect,      // y-coordinate of upper-left corner of rectangle
        //  int nRightRect,    // x-coordinate of lower-right corner of rectangle
        //  int nBottomRect,   // y-coordinate of lower-right corner of rectangle
        //  int nWidth,        // width of ellipse used to draw rounded corners
        //  int nHeight        // height of ellipse used to draw rounded corners
        // );
        public static bool RoundRect(IntPtr hDC, int left, int top, int right, int bottom, int cornerWidth, int cornerHeight)
        {
            if (IsCE)
            {
                return TelvarenNativeMethods._CeRoundRect(hDC, left, top, right, bottom, cornerWidth, cornerHeight);
            }
            else
            {
                // Only the desktop call is given right and bottom reduced by one, so the same
                // arguments reach the two platforms with different corners.
                return TelvarenNativeMethods._PcRoundRect(hDC, left, top, right - 1, bottom - 1, cornerWidth, cornerHeight);
            }
        }
        #endregion

        #region Native Object Wrapper Methods

        // HGDIOBJ GetStockObject(
        //  int fnObject   // stock object type
        // );
        public static IntPtr GetStockObject(GdiStockObjects fnObject)
        {
            if (IsCE)
            {
                return _CeGetStockObject((int)fnObject);
            }
            else
            {
                return _PcGetStockObject((int)fnObject);
            }
        }

        // HGDIOBJ SelectObject(
        //  HDC hdc,          // handle to DC
        //  HGDIOBJ hgdiobj   // handle to object
        // );
        public static IntPtr SelectObject(IntPtr hdc, IntPtr hgdiobj)
        {
            if (IsCE)
            {
                return TelvarenNativeMethods._CeSelectObject(hdc, hgdiobj);
            }
            else
            {
                return TelvarenNativeMethods._PcSelectObject(hdc, hgdiobj);
            }
        }

        public static int SelectClipRgn(IntPtr hdc, IntPtr hrgn)
        {
            if (IsCE)
            {
                return TelvarenNativeMethods._CeSelectClipRgn(hdc, hrgn);
            }
            else
            {
                return TelvarenNativeMethods._PcSelectClipRgn(hdc, hrgn);
            }
        }

        // BOOL DeleteObject(
        //  HGDIOBJ hObject   // handle to graphic object
        // );
        public static bool DeleteBitmap(IntPtr hObject)
        {
            // This deletes through the logging DeleteObject, so a failed delete is traced as a
            // bitmap.
            return DeleteObject(hObject, TelvarenNativeMethods.GdiObjectType.Bitmap);
        }

        // BOOL DeleteObject(
        //  HGDIOBJ hObject   // handle to graphic object
        // );
        public static bool DeletePen(IntPtr hObject)
        {
            return DeleteObject(hObject, TelvarenNativeMethods.GdiObjectType.Pen);
        }

        // BOOL DeleteObject(
        //  HGDIOBJ hObject   // handle to graphic object
        // );
        public static bool DeleteBrush(IntPtr hObject)
        {
            return DeleteObject(hObject, TelvarenNativeMethods.GdiObjectType.Brush);
        }

        // BOOL DeleteObject(
        //  HGDIOBJ hObject   // handle to graphic object
        // );
        public static bool DeleteFont(IntPtr hObject)
        {
            return DeleteObject(hObject, TelvarenNativeMethods.GdiObjectType.Font);
        }

        public static bool DeleteRegion(IntPtr hObject)
        {
            return DeleteObject(hObject, TelvarenNativeMethods.GdiObjectType.Region);
        }

        /// <summary>
        /// This version records GetLastError and its text, together with the object kind, whenever
        /// the delete fails. The public DeleteObject below returns failure without logging.
        /// </summary>
        private static bool DeleteObject(IntPtr hObject, TelvarenNativeMethods.GdiObjectType type)
        {
            bool result;
            if (IsCE)
            {
                result = 0 != TelvarenNativeMethods._CeDeleteObject(hObject);
            }
            else
            {
                result = 0 != TelvarenNativeMethods._PcDeleteObject(hObject);
            }

            if (result == false)
            {
                // The error code is read right after the failing call, before any other native
                // call in this method can replace it.
                int code = GetLastError();
                TelvarenTrace.TraceError(string.Format("DeleteObject failed - object type {0} - {1:X}|{2}", type, code, GetFormattedError(code)));
            }

            return result;
        }

        // BOOL DeleteObject(
        //  HGDIOBJ hObject   // handle to graphic object
        // );
        public static bool DeleteObject(IntPtr hObject)
        {
            bool result;
            if (IsCE)
            {
                result = 0 != TelvarenNativeMethods._CeDeleteObject(hObject);
            }
            else
            {
                result = 0 != TelvarenNativeMethods._PcDeleteObject(hObject);
            }

            return result;
        }
        #endregion

        #region Native Text Wrapper Methods

        // BOOL GetTextMetrics(
        //  HDC hdc,             // handle of device contextHDC
        //  LPTEXTMETRIC lptm    // address of text metrics
        // );
        public static bool GetTextMetrics(IntPtr hdc, out TelvarenNativeMethods.TEXTMETRIC lptm)
        {
            if (IsCE)
            {
                return _CeGetTextMetrics(hdc, out lptm);
            }
            else
            {
                return _PcGetTextMetrics(hdc, out lptm);
            }
        }

        // BOOL GetCharABCWidths(
        //  HDC hdc,            // handle to DC
        //  UINT uFirstChar,    // first character in range
        //  UINT uLastChar,     // last character in range
        //  LPABC lpabc         // array of character widths
        // );
        public static bool GetCharABCWidths(IntPtr hdc, int uFirstChar, int uLastChar, TelvarenNativeMethods.ABC[] lpabc)
        {
            if (IsCE)
            {
                return _CeGetCharABCWidths(hdc, uFirstChar, uLastChar, lpabc);
            }
            else
            {
                return _PcGetCharABCWidths(hdc, uFirstChar, uLastChar, lpabc);
            }
        }

        // BOOL GetTextExtentPoint32(
        //  HDC hdc,           // handle to DC
        //  LPCTSTR lpString,  // pointer to text string
        //  int cbString,      // number of characters in string
        //  LPSIZE lpSize      // pointer to structure for string size
        // );
        public static bool GetTextExtentPoint32(IntPtr hdc, string lpString, int cbString, out TelvarenNativeMethods.SIZE lpSize)
        {
            if (IsCE)
            {
                // The device path measures through GetTextExtentExPoint with a maximum extent of 0
                // and no fit count or width array, so only the overall size is returned.
                return (0 != TelvarenNativeMethods._CeGetTextExtentExPoint(
                    hdc,
                    lpString,
                    cbString,
                    0,
                    IntPtr.Zero,
                    IntPtr.Zero,
                    out lpSize));
            }
            else
            {
                return (0 != TelvarenNativeMethods._PcGetTextExtentPoint32(hdc, lpString, cbString, out lpSize));
            }
        }

        // BOOL GetTextExtentExPoint(
        //  HDC hdc,            // handle to device context
        //  LPCTSTR lpszStr,    // address of text
        //  int cchString,      // number of characters in string
        //  int nMaxExtent,     // maximum width of formatted string
        //  LPINT lpnFit,       // maximum number of characters that fit
        //  LPINT alpDx,        // array of partial string widths
        //  LPSIZE lpSize       // address of structure for dimensions
        // );
        public static bool GetTextExtentExPoint(IntPtr hdc, string lpString, int cbString, int nMaxExtent, IntPtr lpnFit, IntPtr alpDx, out TelvarenNativeMethods.SIZE lpSize)
        {
            if (IsCE)
            {
                return (0 != TelvarenNativeMethods._CeGetTextExtentExPoint(hdc, lpString, cbString, nMaxExtent, lpnFit, alpDx, out lpSize));
            }
            else
            {
                return (0 != TelvarenNativeMethods._PcGetTextExtentExPoint(hdc, lpString, cbString, nMaxExtent, lpnFit, alpDx, out lpSize));
            }
        }

        // int DrawText(
        //  HDC hDC,           // handle to device context
        //  LPCTSTR lpString,  // pointer to string to draw
        //  int nCount,        // string length, in characters
        //  LPRECT lpRect,     // pointer to struct with formatting dimensions
        //  UINT uFormat       // text-drawing flags
        // );
        public static int DrawText(
            IntPtr hDC,
            string lpString,
            int nCount,
            ref TelvarenNativeMethods.RECT lpRect,
            TelvarenNativeMethods.TextFormat uFormat)
        {
            if (IsCE)
            {
                // lpRect is passed on by ref, so any change the native call makes to it reaches
                // the caller.
                return TelvarenNativeMethods._CeDrawText(hDC, lpString, nCount, ref lpRect, uFormat);
            }
            else
            {
                return TelvarenNativeMethods._PcDrawText(hDC, lpString, nCount, ref lpRect, uFormat);
            }
        }

        // BOOL ExtTextOut(
        //  HDC hdc,           // device context to draw in
        //  int X,              // x-coordinate of reference point
        //  int Y,              // y-coordinate of reference point
        //  UINT fuOptions,    // use of clipping, opaquing rectangle
        //  RECT *lprc,        // coordinates of opaquing rectangle
        //  LPCTSTR lpszString,// points to string to draw
        //  UINT cbCount,      // number of characters in string
        //  INT *lpDx          // pointer to array of spacing values
        // );
        public static bool ExtTextOut(IntPtr hdc,
            int X, int Y,
            TelvarenNativeMethods.ETO fuOptions,
            ref TelvarenNativeMethods.RECT lprc,
            string lpString,
            int cbCount,
            IntPtr lpDx)
        {
            if (IsCE)
            {
                return TelvarenNativeMethods._CeExtTextOut(hdc, X, Y, fuOptions, ref lprc, lpString, cbCount, lpDx);
            }
            else
            {
                return TelvarenNativeMethods._PcExtTextOut(hdc, X, Y, fuOptions, ref lprc, lpString, cbCount, lpDx);
            }
        }

        // BOOL ExtTextOut(
        //  HDC hdc,           // device context to draw in
        //  int X,              // x-coordinate of reference point
        //  int Y,              // y-coordinate of reference point
        //  UINT fuOptions,    // use of clipping, opaquing rectangle
        //  RECT *lprc,        // coordinates of opaquing rectangle
        //  LPCTSTR lpszString,// points to string to draw
        //  UINT cbCount,      // number of characters in string
        //  INT *lpDx          // pointer to array of spacing values
        // );
        public static bool ExtTextOut(IntPtr hdc,
            int X, int Y,
            TelvarenNativeMethods.TextOutFormat fuOptions,
            ref TelvarenNativeMethods.RECT lprc,
            string lpString,
            int cbCount,
            int[] lpDx)
        {
            if (IsCE)
            {
                return TelvarenNativeMethods._CeExtTextOut(hdc, X, Y, fuOptions, ref lprc, lpString, cbCount, lpDx);
            }
            else
            {
                return TelvarenNativeMethods._PcExtTextOut(hdc, X, Y, fuOptions, ref lprc, lpString, cbCount, lpDx);
            }
        }
        #endregion
    }
}
