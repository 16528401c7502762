using System;
using System.Runtime.InteropServices;
using System.Threading;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging.Implementation;

namespace Cognex.Telvaren.Implementation
{
	#region Native Methods

	/// <summary>
	/// Native methods
	/// </summary>
	public static partial class TelvarenNativeMethods
	{
		public static void OnAllocatedBitmap(IntPtr h) { }

		public static void OnBitmapCached() { }

		public static void OnEdgeBitmapCached() { }

		/// <summary>
		/// The lock only guards reading the reference. The returned Statistics object is the shared
		/// instance, not a snapshot.
		/// </summary>
		public static Statistics GetStatistics()
		{
            try
            {
                Monitor.Enter(typeof(TelvarenNativeMethods));
                return _stats;
            }
            finally
            {
                Monitor.Exit(typeof(TelvarenNativeMethods));
            }
		}
		static Statistics _stats = new Statistics();

        /// <summary>
        /// Platform and pointer size are fixed for the process lifetime, so they are read once
        /// here. Every wrapper below branches on IsCE.
        /// </summary>
        static TelvarenNativeMethods()
        {
            IsCE = Environment.OSVersion.Platform == PlatformID.WinCE;

            Is64BitApp = IntPtr.Size == 8;

            // no native blit support on the PC build, so use managed pixel pusher
            if (!IsCE)
                ForceManaged();
        }

        /// <summary>
        /// Marks every native blit and stretch routine as failed, which makes each wrapper use its
        /// managed loop right away.
        /// </summary>
        private static void ForceManaged()
        {
            __TelvarenInternalFailed_BlitGrayToRGB565 = true;
            __TelvarenInternalFailed_BlitColorToRGB565 = true;
            __TelvarenInternalFailed_Blit24bppRgbToRGB565 = true;
            __TelvarenInternalFailed_BlitGrayTo24bppRgb = true;
            __TelvarenInternalFailed_BlitColorTo24bppRgb = true;
            __TelvarenInternalFailed_BlitRGB565To24bppRgb = true;
            __TelvarenInternalFailed_StretchGrayToGray = true;
            __TelvarenInternalFailed_StretchGrayToRGB565 = true;
            __TelvarenInternalFailed_StretchColorToRGB565 = true;
            __TelvarenInternalFailed_StretchRGB565ToRGB565 = true;
            __TelvarenInternalFailed_Stretch24bppRgbToRGB565 = true;
            __TelvarenInternalFailed_StretchGrayTo24bppRgb = true;
            __TelvarenInternalFailed_StretchColorTo24bppRgb = true;
            __TelvarenInternalFailed_StretchRGB565To24bppRgb = true;
            __TelvarenInternalFailed_Stretch24bppRgbTo24bppRgb = true;
        }

		/// <summary>
		/// Copies a block of memory from a source location to a destination location.
		/// </summary>
		/// <param name="destination">
		/// A pointer to the starting address of the copied block's destination.
		/// </param>
		/// <param name="source">A pointer to the starting address of the block of memory to copy.</param>
		/// <param name="length">The size of the block of memory to copy, in bytes.</param>
		public static void CopyMemory(
			IntPtr destination,
			IntPtr source,
			int length)
		{
			_Ce8CopyMemory(destination, source, length);
		}

		/// <summary>
		/// Retrieves information for the specified graphics object.
		/// </summary>
		/// <param name="hGdiObj">Handle to the graphics object of interest. 
		/// This can be a handle to one of the following: a logical 
		/// bitmap, a brush, a font, a palette, a pen, or a device 
		/// independent bitmap created by calling the CreateDIBSection function.</param>
		/// <param name="cbBuffer">Size of the buffer pointed to by the lpvObject parameter.</param>
		/// <param name="lpvObject">Pointer to a buffer that receives the information about 
		/// the specified graphics object. If 0 , the function returns the required buffer size.</param>
		/// <returns>
		/// If the function succeeds and lpvObject is a valid pointer, the return 
		/// value is the number of bytes stored into the buffer. If the function succeeds 
		/// and lpvObject is 0 , the return value is the number of bytes required to hold the information. 
		/// The return value from GetObject is zero if hgdiobj doesn't refer to a valid graphics object.
		/// </returns>
		public static int GetObject(IntPtr hGdiObj, int cbBuffer, IntPtr lpvObject)
		{
            if (IsCE)
                return _CeGetObject(hGdiObj, cbBuffer, lpvObject);
            else
                return _PcGetObject(hGdiObj, cbBuffer, lpvObject);
		}

		static double sTwipsPerPixelX = 0;
		static double sTwipsPerPixelY = 0;

		/// <summary>
		/// A logical inch is 1440 twips, so twips per pixel = 1440 / DPI. For example, 96 DPI gives
		/// 15 and 192 DPI gives 7.5.
		/// </summary>
		static void InitTwipsPerPixel()
		{
			try
			{
				IntPtr hdc = GetDC(IntPtr.Zero);

				sTwipsPerPixelX = 1440.0 / (double)GetDeviceCaps(hdc, DeviceCapsIndex.LOGPIXELSX);
				sTwipsPerPixelY = 1440.0 / (double)GetDeviceCaps(hdc, DeviceCapsIndex.LOGPIXELSY);

				ReleaseDC(IntPtr.Zero, hdc);
			}
			catch (Exception)
			{
				// If any call fails, this uses 15, the value for 96 DPI, so the getters never
				// divide by or return zero.
				sTwipsPerPixelX = sTwipsPerPixelY = 15;
			}
		}

		/// <summary>
		/// Retrieves the horizontal number of Twips per pixel.
		/// </summary>
		public static double TwipsPerPixelX
		{
			get
			{
				// Zero means not yet computed, so the value is initialised lazily on first access.
				// Both axes are filled together.
				if (sTwipsPerPixelX == 0)
					InitTwipsPerPixel();

				return sTwipsPerPixelX;
			}
		}

		/// <summary>
		/// Retrieves the vertical number of Twips per pixel.
		/// </summary>
		public static double TwipsPerPixelY
		{
			get
			{
				if (sTwipsPerPixelY == 0)
					InitTwipsPerPixel();

				return sTwipsPerPixelY;
			}
		}

		/// <summary>
		/// Retrieves the current value of the high-resolution performance counter.
		/// </summary>
		/// <param name="lpPerformanceCount">On return, tcontains the Current performance-counter value.</param>
		/// <returns>If the installed hardware supports a high-resolution performance counter, QueryPerformanceCounter
		/// always succeeds and retrieves the current value of the counter. </returns>
		public static bool QueryPerformanceCounter(out long lpPerformanceCount)
		{
            if (IsCE)
                return _CeQueryPerformanceCounter(out lpPerformanceCount);
            else
                return _PcQueryPerformanceCounter(out lpPerformanceCount);
		}

		/// <summary>
		/// Retrieves the frequency of the high-resolution performance counter, if one exists.
		/// </summary>
		/// <param name="lpPerformanceFrequency">On return, the value per second at which 
		/// is the performance counter incremented, or zero if the installed hardware does not support 
		/// a high resolution performance counter.</param>
		/// <returns>If the installed hardware supports a high-resolution performance counter, 
		/// QueryPerformanceFrequency always succeeds and retrieves counter's frequency. </returns>
		public static bool QueryPerformanceFrequency(out long lpPerformanceFrequency)
		{
            if (IsCE)
                return _CeQueryPerformanceFrequency(out lpPerformanceFrequency);
            else
                return _PcQueryPerformanceFrequency(out lpPerformanceFrequency);
		}

		/// <summary>
		/// The GetIdleTime function retrieves the idle time since the last user activity.
		/// </summary>
		/// <returns>The time, in milliseconds, since the user was last active.</returns>
		public static int GetIdleTime()
		{
            // No idle time is reported on the desktop build, so this always returns 0 there.
            if (IsCE)
                return _CeGetIdleTime();
            else
                return 0;
		}

		/// <summary>
		/// The GlobalMemoryStatus function retrieves information about current available memory.
		/// </summary>
		/// <param name="lpBuffer">[out] Pointer to a MEMORYSTATUS structure. The 
		/// GlobalMemoryStatus specifies this structure.  The dwLength field of the 
		/// structure must be set as GlobalMemoryStatus determines the amount of memory in the 
		/// system by making Win32 calls, such as CeGetStoreInformation  and CeGetProcessInformation.</param>
		public static void GlobalMemoryStatus(ref MEMORYSTATUS lpBuffer)
		{
			// The structure length must be set before the call. The field is assigned here so that
			// callers never have to set it themselves.
			lpBuffer.dwLength = 32;

            if (IsCE)
                _CeGlobalMemoryStatus(ref lpBuffer);
            else
                _PcGlobalMemoryStatus(ref lpBuffer);
		}

		/// <summary>
		/// Takes a snapshot of the specified processes, as well as the heaps, modules, and threads
		/// used by these processes.
		/// </summary>
		/// <param name="dwFlags">Flags.</param>
		/// <param name="th32ProcessID">The process for which to retrieve the snapshot,
		/// or 0 to get the current process.</param>
		/// <returns>hSnapshot</returns>
		[CLSCompliant(false)]
		public static IntPtr CreateToolhelp32Snapshot(
			[In] int dwFlags,
			[In] uint th32ProcessID)
		{
            if (IsCE)
                return _CeCreateToolhelp32Snapshot(dwFlags, th32ProcessID);
            else
                return _PcCreateToolhelp32Snapshot(dwFlags, th32ProcessID);
        }

        public static IntPtr CloseToolhelp32Snapshot(
			[In] IntPtr hSnapshot)
		{
            // The desktop build does not close the snapshot here and returns zero.
            if (IsCE)
                return _CeCloseToolhelp32Snapshot(hSnapshot);
            else
                return IntPtr.Zero;
        }

		[CLSCompliant(false)]
		public static bool Process32First(
			[In] IntPtr hSnapshot,
			ref PROCESSENTRY32 lppe)
		{
			// The toolhelp API checks dwSize on every call, so it is reset before each First and
			// Next call even when the structure is reused.
			lppe.dwSize = (uint)Marshal.SizeOf(typeof(PROCESSENTRY32));
            if (IsCE)
                return _CeProcess32First(hSnapshot, ref lppe);
            else
                return _PcProcess32First(hSnapshot, ref lppe);
        }

		[CLSCompliant(false)]
		public static bool Process32Next(
			[In] IntPtr hSnapshot,
			ref PROCESSENTRY32 lppe)
		{
			lppe.dwSize = (uint)Marshal.SizeOf(typeof(PROCESSENTRY32));
            if (IsCE)
                return _CeProcess32Next(hSnapshot, ref lppe);
            else
                return _PcProcess32Next(hSnapshot, ref lppe);
        }

		[CLSCompliant(false)]
		public static bool Module32First(
			[In] IntPtr hSnapshot,
			ref MODULEENTRY32 lpme)
		{
			lpme.dwSize = (uint)Marshal.SizeOf(typeof(MODULEENTRY32));
            if (IsCE)
                return _CeModule32First(hSnapshot, ref lpme);
            else
                return _PcModule32First(hSnapshot, ref lpme);
        }

		[CLSCompliant(false)]
		public static bool Module32Next(
			[In] IntPtr hSnapshot,
			ref MODULEENTRY32 lpme)
		{
			lpme.dwSize = (uint)Marshal.SizeOf(typeof(MODULEENTRY32));
            if (IsCE)
                return _CeModule32Next(hSnapshot, ref lpme);
            else
                return _PcModule32Next(hSnapshot, ref lpme);
        }

		[CLSCompliant(false)]
		public static bool Thread32First(
			[In] IntPtr hSnapshot,
			ref THREADENTRY32 lpte)
		{
			lpte.dwSize = (uint)Marshal.SizeOf(typeof(THREADENTRY32));
            if (IsCE)
                return _CeThread32First(hSnapshot, ref lpte);
            else
                return _PcThread32First(hSnapshot, ref lpte);
        }

		[CLSCompliant(false)]
		public static bool Thread32Next(
			[In] IntPtr hSnapshot,
			ref THREADENTRY32 lpte)
		{
			lpte.dwSize = (uint)Marshal.SizeOf(typeof(THREADENTRY32));
            if (IsCE)
                return _CeThread32Next(hSnapshot, ref lpte);
            else
                return _PcThread32Next(hSnapshot, ref lpte);
        }

		[CLSCompliant(false)]
		public static bool HeapCompact(
			[In] uint th32HeapID)
		{
            // The second argument is always passed as 0 to both platform variants.
            if (IsCE)
                return _CeHeapCompact(th32HeapID, 0);
            else
                return _PcHeapCompact(th32HeapID, 0);
        }

		[CLSCompliant(false)]
		public static bool Heap32First(
			[In] IntPtr hSnapshot,
			ref HEAPENTRY32 lphe,
			uint th32ProcessID,
			uint th32HeapID)
		{
			lphe.dwSize = (uint)Marshal.SizeOf(typeof(HEAPENTRY32));
            if (IsCE)
                return _CeHeap32First(hSnapshot, ref lphe, th32ProcessID, th32HeapID);
            else
                return _PcHeap32First(hSnapshot, ref lphe, th32ProcessID, th32HeapID);
        }

		[CLSCompliant(false)]
		public static bool Heap32Next(
			[In] IntPtr hSnapshot,
			ref HEAPENTRY32 lphe)
		{
			lphe.dwSize = (uint)Marshal.SizeOf(typeof(HEAPENTRY32));
            if (IsCE)
                return _CeHeap32Next(hSnapshot, ref lphe);
            else
                return _PcHeap32Next(hSnapshot, ref lphe);
        }

		[CLSCompliant(false)]
		public static bool Heap32ListFirst(
			[In] IntPtr hSnapshot,
			ref HEAPLISTENTRY32 lphe)
		{
			lphe.dwSize = (uint)Marshal.SizeOf(typeof(HEAPLISTENTRY32));
            if (IsCE)
                return _CeHeap32ListFirst(hSnapshot, ref lphe);
            else
                return _PcHeap32ListFirst(hSnapshot, ref lphe);
        }

		[CLSCompliant(false)]
		public static bool Heap32ListNext(
			[In] IntPtr hSnapshot,
			ref HEAPLISTENTRY32 lphe)
		{
			lphe.dwSize = (uint)Marshal.SizeOf(typeof(HEAPLISTENTRY32));
            if (IsCE)
                return _CeHeap32ListNext(hSnapshot, ref lphe);
            else
                return _PcHeap32ListNext(hSnapshot, ref lphe);
        }

		public static IntPtr GetDesktopWindow()
		{
            if (IsCE)
                return _CeGetDesktopWindow();
            else
                return _PcGetDesktopWindow();
        }

		public static IntPtr GetFocus()
		{
            if (IsCE)
                return _CeGetFocus();
            else
                return _PcGetFocus();
        }

		public static bool GetWindowRect(IntPtr hWnd, out RECT rect)
		{
			// A null window handle is treated as the desktop window, so the result covers the
			// whole screen.
			if (hWnd == IntPtr.Zero)
				hWnd = GetDesktopWindow();

            if (IsCE)
                return _CeGetWindowRect(hWnd, out rect);
            else
                return _PcGetWindowRect(hWnd, out rect);
        }

		public static bool GetClientRect(IntPtr hWnd, out RECT rect)
		{
			// A null window handle is treated as the desktop window.
			if (hWnd == IntPtr.Zero)
				hWnd = GetDesktopWindow();

            if (IsCE)
                return _CeGetClientRect(hWnd, out rect);
            else
                return _PcGetClientRect(hWnd, out rect);
        }

		public static int GetWindowLong(
			IntPtr hWnd,
			int nIndex)
		{
            if (IsCE)
                return _CeGetWindowLong(hWnd, nIndex);
            else
                return _PcGetWindowLong(hWnd, nIndex);
        }

		public static int SetWindowLong(
			IntPtr hWnd,
			int nIndex,
			int dwNewLong)
		{
            if (IsCE)
                return _CeSetWindowLong(hWnd, nIndex, dwNewLong);
            else
                return _PcSetWindowLong(hWnd, nIndex, dwNewLong);
        }

		public static IntPtr FindWindow(
			string className,
			string windowName)
		{
            if (IsCE)
                return _CeFindWindow(className, windowName);
            else
                return _PcFindWindow(className, windowName);
        }

		public static int GetWindowThreadProcessId(
			IntPtr hWnd,
			ref int lpdwProcessId)
		{
            if (IsCE)
                return _CeGetWindowThreadProcessId(hWnd, ref lpdwProcessId);
            else
                return _PcGetWindowThreadProcessId(hWnd, ref lpdwProcessId);
        }

		public static bool PostMessage(
			IntPtr hWnd,
			int Msg,
			int wParam,
			int lParam)
		{
            if (IsCE)
                return (_CePostMessage(hWnd, Msg, wParam, lParam) != 0);
            else
                return (_PcPostMessage(hWnd, Msg, wParam, lParam) != 0);
        }

		public static int SendMessage(
			IntPtr hWnd,
			int Msg,
			int wParam,
			int lParam)
		{
            if (IsCE)
                return _CeSendMessage(hWnd, Msg, wParam, lParam);
            else
                return _PcSendMessage(hWnd, Msg, wParam, lParam);
        }

		public static IntPtr CreateRectRgn(int nLeftRect, int nTopRect, int nRightRect, int nBottomRect)
		{
			IntPtr ret;
            if (IsCE)
                ret = _CeCreateRectRgn(nLeftRect, nTopRect, nRightRect, nBottomRect);
            else
                ret = _PcCreateRectRgn(nLeftRect, nTopRect, nRightRect, nBottomRect);
            return ret;
        }

		public static IntPtr CreatePolygonRgn(TelvarenVector2[] lppt, int cPoints, int fnPolyFillMode)
		{
			// Polygon regions are only available on the desktop build. On CE this call always
			// throws.
			if (IsCE)
				throw new NotSupportedException();

			IntPtr ret = _PcCreatePolygonRgn(lppt, cPoints, fnPolyFillMode);
			return ret;
		}

		public static int GetRgnBox(IntPtr hrgn, out RECT lprc)
		{
            if (IsCE)
                return _CeGetRgnBox(hrgn, out lprc);
            else
                return _PcGetRgnBox(hrgn, out lprc);
		}

        public static int CombineRgn(IntPtr hrgnDest, IntPtr hrgnSrc1, IntPtr hrgnSrc2, RGN fnCombineMode)
        {
            if (IsCE)
                return _CeCombineRgn(hrgnDest, hrgnSrc1, hrgnSrc2, fnCombineMode);
            else
                return _PcCombineRgn(hrgnDest, hrgnSrc1, hrgnSrc2, fnCombineMode);
        }

        public static int SetWindowRgn(IntPtr hWnd, IntPtr hRgn, int bRedraw)
        {
            if (IsCE)
                return _CeSetWindowRgn(hWnd, hRgn, bRedraw);
            else
                return _PcSetWindowRgn(hWnd, hRgn, bRedraw);
        }

		public static int SetStretchBltMode(IntPtr hdc, int iStretchMode)
		{
            if (IsCE)
                return _CeSetStretchBltMode(hdc, iStretchMode);
            else
                return _PcSetStretchBltMode(hdc, iStretchMode);
		}

		public static bool BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, RasterOp dwRop)
		{
            if (IsCE)
                return _CeBitBlt(hdcDest, nXDest, nYDest, nWidth, nHeight, hdcSrc, nXSrc, nYSrc, dwRop);
            else
                return _PcBitBlt(hdcDest, nXDest, nYDest, nWidth, nHeight, hdcSrc, nXSrc, nYSrc, dwRop);
		}

		public static bool TransparentBlt(IntPtr hdcDest, int nXOriginDest, int nYOriginDest, int nWidthDest, int hHeightDest,
			IntPtr hdcSrc, int nXOriginSrc, int nYOriginSrc, int nWidthSrc, int hHeightSrc, int crTransparent)
		{
			if (IsCE)
				return _CeTransparentBlt(hdcDest, nXOriginDest, nYOriginDest, nWidthDest, hHeightDest, hdcSrc, nXOriginSrc, nYOriginSrc, nWidthSrc, hHeightSrc, crTransparent);
			else
				return _PcTransparentBlt(hdcDest, nXOriginDest, nYOriginDest, nWidthDest, hHeightDest, hdcSrc, nXOriginSrc, nYOriginSrc, nWidthSrc, hHeightSrc, crTransparent);
		}

		public static bool StretchBlt(IntPtr hdcDest, int nXOriginDest, int nYOriginDest, int nWidthDest, int nHeightDest,
			IntPtr hdcSrc, int nXOriginSrc, int nYOriginSrc, int nWidthSrc, int nHeightSrc, RasterOp dwRop)
		{
            if (IsCE)
				return _CeStretchBlt(hdcDest, nXOriginDest, nYOriginDest, nWidthDest, nHeightDest, hdcSrc, nXOriginSrc, nYOriginSrc, nWidthSrc, nHeightSrc, dwRop);
            else
				return _PcStretchBlt(hdcDest, nXOriginDest, nYOriginDest, nWidthDest, nHeightDest, hdcSrc, nXOriginSrc, nYOriginSrc, nWidthSrc, nHeightSrc, dwRop);
		}

		public static bool MaskBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight,
			IntPtr hdcSrc, int nXSrc, int nYSrc, IntPtr hbmMask, int xMask, int yMask, int dwRop)
		{
            if (IsCE)
				return _CeMaskBlt(hdcDest, nXDest, nYDest, nWidth, nHeight, hdcSrc, nXSrc, nYSrc, hbmMask, xMask, yMask, dwRop);
            else
				return _PcMaskBlt(hdcDest, nXDest, nYDest, nWidth, nHeight, hdcSrc, nXSrc, nYSrc, hbmMask, xMask, yMask, dwRop);
		}

		public static int MAKEROP4(RasterOp fore, RasterOp back)
		{
			// The background op goes into the high byte and the foreground op stays in the low
			// bits. For example, a back value of 0x00CC0020 shifted left by 8 gives 0xCC002000,
			// and the mask keeps 0xCC000000. ORing in the fore value then yields the four-operand
			// code that MaskBlt takes as dwRop.
			return ((((int)back) << 8) & unchecked((int)0xFF000000)) | (int)fore;
		}

		public static bool AlphaBlend(IntPtr hdcDest, int nXOriginDest, int nYOriginDest, int nWidthDest, int nHeightDest,
			IntPtr hdcSrc, int nXOriginSrc, int nYOriginSrc, int nWidthSrc, int nHeightSrc, BLENDFUNCTION blendFunction)
		{
			// Alpha blending is only available on the desktop build. On CE this call always
			// throws.
			if (IsCE)
				throw new NotSupportedException();

			return _PcAlphaBlend(hdcDest, nXOriginDest, nYOriginDest, nWidthDest, nHeightDest, hdcSrc, nXOriginSrc, nYOriginSrc, nWidthSrc, nHeightSrc, blendFunction);
		}

		#region Unsafe Generic Functions

		/// <summary>
		/// blits a grayscale bitmmap to a RGB565 bitmap
		/// </summary>
		/// <param name="source">grayscale bitmap</param>
		/// <param name="dest">RGB565 bitmap</param>
		/// <param name="sourceStride">source stride</param>
		/// <param name="destStep">destination step</param>
		/// <param name="destStride">destination stride</param>
		/// <param name="destSizeX">destination size x</param>
		/// <param name="destSizeY">destination size y</param>
		[CLSCompliant(false)]
		public unsafe static void BlitGrayToRGB565(
			byte* source,
			short* dest,
			int sourceStride,
			int destStep,
			int destStride,
			int destSizeX,
			int destSizeY)
		{
			// If the native routine has thrown once, its flag stays set, and every later call goes
			// straight to the managed loop below. The flag is never reset. It also starts set on
			// non-CE platforms.
			if (!__TelvarenInternalFailed_BlitGrayToRGB565)
			{
				try
				{
					_BlitGrayToRGB565(source, dest, sourceStride, destStep, destStride, destSizeX, destSizeY);
					return;
				}
				catch
				{
					// Records the failure so the native path is not retried, then falls through to
					// the managed conversion of the same pixels.
					TelvarenNativeMethods.__TelvarenInternalFailed_BlitGrayToRGB565 = true;
					TelvarenTrace.TraceError("Internal function BlitGrayToRGB565 failed.");
				}
			}

			// The stride is given in bytes, but dest is a short*, so it is halved to count 16-bit
			// elements.
			destStride /= 2;
			// Each gray byte indexes a 256-entry lookup table of precomputed 565 values.
			short* grayscaleTo565Table = TelvarenColorConversion.GrayscaleTo565Table;
			for (int iY = destSizeY; iY-- > 0;)
			{
				short* pDest = dest;
				for (int iX = 0; iX < destSizeX; iX++, pDest++)
					*pDest = grayscaleTo565Table[source[iX]];
				source += sourceStride;
				dest += destStride;
			}
		}

		/// <summary>
		/// blits a RGB bitmap to a RGB565 bitmap
		/// </summary>
		/// <param name="source">RGB bitmap</param>
		/// <param name="dest">RGB565 bitmap</param>
		/// <param name="sourceType">0=blue, 1=green, 2=red</param>
		/// <param name="sourceStride">source stride</param>
		/// <param name="destStep">destination step</param>
		/// <param name="destStride">destination stride</param>
		/// <param name="destSizeX">destination size x</param>
		/// <param name="destSizeY">destination size y</param>
		[CLSCompliant(false)]
		public unsafe static void BlitColorToRGB565(
			byte* source,
			short* dest,
			int sourceType,
			int sourceStride,
			int destStep,
			int destStride,
			int destSizeX,
			int destSizeY)
		{
			if (!__TelvarenInternalFailed_BlitColorToRGB565)
			{
				try
				{
					_BlitColorToRGB565(source, dest, sourceType, sourceStride, destStep, destStride, destSizeX, destSizeY);
					return;
				}
				catch
				{
					TelvarenNativeMethods.__TelvarenInternalFailed_BlitColorToRGB565 = true;
					TelvarenTrace.TraceError("Internal function BlitColorToRGB565 failed.");
				}
			}

			destStride /= 2;

			for (int iY = destSizeY; iY-- > 0;)
			{
				short* pDest = dest;
				if (sourceType == 2)
				{
					// Only the red pass assigns, so it clears the other bits of each destination
					// pixel. The green and blue passes OR into that result. This means the planes
					// must be blitted red first, and each plane is a separate call with its own
					// sourceType.
					for (int iX = 0; iX < destSizeX; iX++, pDest++)
						*pDest = (short)((source[iX] & 0xF8) << 8);
				}
				else if (sourceType == 1)
				{
					for (int iX = 0; iX < destSizeX; iX++, pDest++)
						*pDest |= (short)((source[iX] & 0xFC) << 3);
				}
				else
				{
					for (int iX = 0; iX < destSizeX; iX++, pDest++)
						*pDest |= (short)(source[iX] >> 3);
				}

				source += sourceStride;
				dest += destStride;
			}
		}

		/// <summary>
		/// blits a 24bit bitmap to a RGB565 bitmap
		/// </summary>
		/// <param name="source">24bit bitmap</param>
		/// <param name="dest">RGB565 bitmap</param>
		/// <param name="sourceStride">source stride</param>
		/// <param name="destStep">destination step</param>
		/// <param name="destStride">destination stride</param>
		/// <param name="destSizeX">destination size x</param>
		/// <param name="destSizeY">destination size y</param>
		[CLSCompliant(false)]
		public unsafe static void Blit24bppRgbToRGB565(
			byte* source,
			short* dest,
			int sourceStride,
			int destStep,
			int destStride,
			int destSizeX,
			int destSizeY)
		{
			if (!__TelvarenInternalFailed_Blit24bppRgbToRGB565)
			{
				try
				{
					_Blit24bppRgbToRGB565(source, dest, sourceStride, destStep, destStride, destSizeX, destSizeY);
					return;
				}
				catch
				{
					TelvarenNativeMethods.__TelvarenInternalFailed_Blit24bppRgbToRGB565 = true;
					TelvarenTrace.TraceError("Internal function Blit24bppRgbToRGB565 failed.");
				}
			}

			// The strides are given in bytes, but the pointer is a short*, so they are halved to
			// count 16-bit elements. This assumes the byte values are even.
			destStride /= 2;
			destStep /= 2;

			for (int iY = destSizeY; iY-- > 0;)
			{
				byte* pSource = source;
				short* pDest = dest;
				for (int iX = 0; iX < destSizeX; iX++, pDest += destStep)
					*pDest = (short)((*pSource++ >> 3) | ((*pSource++ << 3) & 0x7E0) | ((*pSource++ << 8) & 0xF800));

				source += sourceStride;
				dest += destStride;
			}
		}

		/// <summary>
		/// blits a grayscale bitmmap to a 32bit bitmap
		/// </summary>
		/// <param name="source">grayscale bitmap</param>
		/// <param name="dest">32bit bitmap</param>
		/// <param name="sourceStride">source stride</param>
		/// <param name="destStep">destination step</param>
		/// <param name="destStride">destination stride</param>
		/// <param name="destSizeX">destination size x</param>
		/// <param name="destSizeY">destination size y</param>
		[CLSCompliant(false)]
		public unsafe static void BlitGrayTo24bppRgb(
			byte* source,
			byte* dest,
			int sourceStride,
			int destStep,
			int destStride,
			int destSizeX,
			int destSizeY)
		{
			if (!__TelvarenInternalFailed_BlitGrayTo24bppRgb)
			{
				try
				{
					_BlitGrayTo24bppRgb(source, dest, sourceStride, destStep, destStride, destSizeX, destSizeY);
					return;
				}
				catch
				{
					TelvarenNativeMethods.__TelvarenInternalFailed_BlitGrayTo24bppRgb = true;
					TelvarenTrace.TraceError("Internal function BlitGrayTo24bppRgb failed.");
				}
			}

			int iY = destSizeY;

			// The inner loop advances pDest by two bytes while writing the three channels. Adding
			// destStep-2 per pixel therefore moves a total of destStep bytes. A gray byte is
			// copied into all three channels.
			int destStep2 = destStep - 2;

			while (iY-- > 0)
			{
				byte* pSource = source;
				byte* pDest = dest;

				for (int iX = 0; iX < destSizeX; iX++, pDest += destStep2)
				{
					byte pix = *(pSource++);
					*(pDest++) = pix;
					*(pDest++) = pix;
					*pDest = pix;
				}

				source += sourceStride;
				dest += destStride;
			}
		}

		/// <summary>
		/// blits a RGB bitmap to a 32bit bitmap
		/// </summary>
		/// <param name="source">RGB bitmap</param>
		/// <param name="dest">32bit bitmap</param>
		/// <param name="sourceType">0=blue, 1=green, 2=red</param>
		/// <param name="sourceStride">source stride</param>
		/// <param name="destStep">destination step</param>
		/// <param name="destStride">destination stride</param>
		/// <param name="destSizeX">destination size x</param>
		/// <param name="destSizeY">destination size y</param>
		[CLSCompliant(false)]
		public unsafe static void BlitColorTo24bppRgb(
			byte* source,
			byte* dest,
			int sourceType,
			int sourceStride,
			int destStep,
			int destStride,
			int destSizeX,
			int destSizeY)
		{
			if (!__TelvarenInternalFailed_BlitColorTo24bppRgb)
			{
				try
				{
					_BlitColorTo24bppRgb(source, dest, sourceType, sourceStride, destStep, destStride, destSizeX, destSizeY);
					return;
				}
				catch
				{
					TelvarenNativeMethods.__TelvarenInternalFailed_BlitColorTo24bppRgb = true;
					TelvarenTrace.TraceError("Internal function BlitColorTo24bppRgb failed.");
				}
			}

			for (int iY = destSizeY; iY-- > 0;)
			{
				// The sourceType offset selects the channel byte inside each 3-byte destination
				// pixel. Here 0 is blue, 1 is green and 2 is red. Only that byte is written, and
				// the other two keep their values.
				byte* pDest = dest + sourceType;
				for (int iX = 0; iX < destSizeX; iX++, pDest += 3)
					*pDest = source[iX];

				source += sourceStride;
				dest += destStride;
			}
		}

		/// <summary>
		/// blits a RGB565 bitmap to a 32bit bitmap
		/// </summary>
		/// <param name="source">RGB565 bitmap</param>
		/// <param name="dest">32bit bitmap</param>
		/// <param name="sourceStride">source stride</param>
		/// <param name="destStep">destination step</param>
		/// <param name="destStride">destination stride</param>
		/// <param name="destSizeX">destination size x</param>
		/// <param name="destSizeY">destination size y</param>
		[CLSCompliant(false)]
		public unsafe static void BlitRGB565To24bppRgb(
			short* source,
			byte* dest,
			int sourceStride,
			int destStep,
			int destStride,
			int destSizeX,
			int destSizeY)
		{
			if (!__TelvarenInternalFailed_BlitRGB565To24bppRgb)
			{
				try
				{
					_BlitRGB565To24bppRgb(source, dest, sourceStride, destStep, destStride, destSizeX, destSizeY);
					return;
				}
				catch
				{
					// Marks the native routine as failed so that this call and every later one use
					// the managed conversion. No trace message is written here.
					TelvarenNativeMethods.__TelvarenInternalFailed_BlitRGB565To24bppRgb = true;
				}
			}

			// The source stride is given in bytes, but source is a short*, so it is halved to
			// count 16-bit pixels.
			sourceStride /= 2;
			int iY = destSizeY;

			// The inner loop already advances pDest by two bytes while writing the three channels.
			// Adding destStep-2 per pixel therefore moves a total of destStep bytes from one pixel
			// to the next. With destStep 3 the step is 1.
			int destStep2 = destStep - 2;

			while (iY-- > 0)
			{
				short* pSource = source;
				byte* pDest = dest;

				for (int iX = 0; iX < destSizeX; iX++, pDest += destStep2)
				{
					int tmp = *pSource++;

					*pDest++ = (byte)((((tmp & 0x001F) << 3) * 33) >> 5);
					*pDest++ = (byte)((((tmp & 0x07E0) >> 3) * 65) >> 6);
					*pDest = (byte)((((tmp & 0xF800) >> 8) * 33) >> 5);
				}

				source += sourceStride;
				dest += destStride;
			}
		}

		/// <summary>
		/// stretch blits a grayscale bitmap to a grayscale bitmap
		/// </summary>
		/// <param name="source">source</param>
		/// <param name="dest">destination</param>
		/// <param name="sourceStride">source stride</param>
		/// <param name="destStep">destination step</param>
		/// <param name="destStride">destination stride</param>
		/// <param name="destSizeX">destination size x</param>
		/// <param name="destSizeY">destination size y</param>
		/// <param name="sourceMaxY">maximum sourceY</param>
		/// <param name="sourceDX16">X incrementor</param>
		/// <param name="sourceDY16">Y incrementor</param>
		/// <param name="pSourceX16">start sourceX</param>
		/// <param name="pSourceY16">start sourceY</param>
		/// <returns>number of lines written</returns>
		[CLSCompliant(false)]
		public unsafe static int StretchGrayToGray(
			byte* source,
			byte* dest,
			int sourceStride,
			int destStep,
			int destStride,
			int destSizeX,
			int destSizeY,
			int sourceMaxY,
			int sourceDX16,
			int sourceDY16,
			ref int pSourceX16,
			ref int pSourceY16)
		{
			if (!__TelvarenInternalFailed_StretchGrayToGray)
			{
				try
				{
					return _StretchGrayToGray(source, dest, sourceStride, destStep, destStride, destSizeX, destSizeY, sourceMaxY, sourceDX16, sourceDY16, ref pSourceX16, ref pSourceY16);
				}
				catch
				{
					// Marks the native routine as failed and falls back to the managed scaler
					// below for this and all later calls.
					TelvarenNativeMethods.__TelvarenInternalFailed_StretchGrayToGray = true;
				}
			}

			// The X and Y positions are 16.16 fixed point, with the integer source coordinate in
			// the upper 16 bits. For example, a sourceDX16 of 0x8000 (a half step) repeats each
			// source pixel twice, and 0x20000 skips every other pixel.
			int tmpX16 = pSourceX16;
			int tmpY16 = pSourceY16;

			int destLineCountDown = destSizeY;
			for (; destLineCountDown > 0; destLineCountDown--)
			{
				int sourceY = tmpY16 >> 16;
				// Stops early once the mapped source row passes sourceMaxY. The return value then
				// counts only the rows actually written, so the caller can resume.
				if (sourceY > sourceMaxY)
					break;

				byte* pSource = source + sourceY * sourceStride;
				byte* pDest = dest;
				// Every destination row restarts at the caller's X origin, so the row-to-row state
				// is carried in Y alone.
				tmpX16 = pSourceX16;
				if (destStep == 1)
				{
					for (int destPixelCountDown = destSizeX; destPixelCountDown > 0; destPixelCountDown--)
					{
						*(pDest++) = *(pSource + (tmpX16 >> 16));
						tmpX16 += sourceDX16;
					}
				}
				else
				{
					for (int destPixelCountDown = destSizeX; destPixelCountDown > 0; destPixelCountDown--)
					{
						*pDest = *(pSource + (tmpX16 >> 16));
						tmpX16 += sourceDX16;
						pDest += destStep;
					}
				}

				tmpY16 += sourceDY16;
				dest += destStride;
			}

			// The updated positions are written back so that a later call can continue where this
			// one stopped. Y points at the next unwritten row. X holds the position after the last
			// row's final pixel, or stays unchanged if no row was written.
			pSourceX16 = tmpX16;
			pSourceY16 = tmpY16;
			// This returns the number of rows written. For example, with destSizeY 100 and a break
			// after 60 rows, 100-40 = 60.
			return destSizeY - destLineCountDown;
		}

		/// <summary>
		/// stretch blits a grayscale bitmap to a RGB565 bitmap
		/// </summary>
		/// <param name="source">source</param>
		/// <param name="dest">destination</param>
		/// <param name="sourceStride">source stride</param>
		/// <param name="destStep">destination step</param>
		/// <param name="destStride">destination stride</param>
		/// <param name="destSizeX">destination size x</param>
		/// <param name="destSizeY">destination size y</param>
		/// <param name="sourceMaxY">maximum sourceY</param>
		/// <param name="sourceDX16">X incrementor</param>
		/// <param name="sourceDY16">Y incrementor</param>
		/// <param name="pSourceX16">start sourceX</param>
		/// <param name="pSourceY16">start sourceY</param>
		/// <returns>number of lines written</returns>
		[CLSCompliant(false)]
		public unsafe static int StretchGrayToRGB565(
			byte* source,
			short* dest,
			int sourceStride,
			int destStep,
			int destStride,
			int destSizeX,
			int destSizeY,
			int sourceMaxY,
			int sourceDX16,
			int sourceDY16,
			ref int pSourceX16,
			ref int pSourceY16)
		{
			if (!__TelvarenInternalFailed_StretchGrayToRGB565)
			{
				try
				{
					return _StretchGrayToRGB565(source, dest, sourceStride, destStep, destStride, destSizeX, destSizeY, sourceMaxY, sourceDX16, sourceDY16, ref pSourceX16, ref pSourceY16);
				}
				catch
				{
					// Marks the native routine as failed and falls back to the managed scaler
					// below for this and all later calls.
					TelvarenNativeMethods.__TelvarenInternalFailed_StretchGrayToRGB565 = true;
				}
			}

			// The step and stride are given in bytes, but the destination is a short*, so both are
			// halved to count 16-bit elements. The destStep==1 test below therefore means pixels
			// are packed with no gap.
			destStep /= 2;
			destStride /= 2;
			short* grayscaleTo565Table = TelvarenColorConversion.GrayscaleTo565Table;

			int tmpX16 = pSourceX16;
			int tmpY16 = pSourceY16;
			int destLineCountDown = destSizeY;
			for (; destLineCountDown > 0; destLineCountDown--)
			{
				// The same 16.16 fixed-point rules as StretchGrayToGray apply here. Rows past
				// sourceMaxY end the call early, and the returned count reflects this.
				int sourceY = tmpY16 >> 16;
				if (sourceY > sourceMaxY)
					break;

				byte* pSource = source + sourceY * sourceStride;
				short* pDest = dest;
				tmpX16 = pSourceX16;
				if (destStep == 1)
				{
					for (int destPixelCountDown = destSizeX; destPixelCountDown > 0; destPixelCountDown--)
					{
						*(pDest++) = grayscaleTo565Table[*(pSource + (tmpX16 >> 16))];
						tmpX16 += sourceDX16;
					}
				}
				else
				{
					for (int destPixelCountDown = destSizeX; destPixelCountDown > 0; destPixelCountDown--)
					{
						*pDest = grayscaleTo565Table[*(pSource + (tmpX16 >> 16))];
						tmpX16 += sourceDX16;
						pDest += destStep;
					}
				}

				tmpY16 += sourceDY16;
				dest += destStride;
			}

			pSourceX16 = tmpX16;
			pSourceY16 = tmpY16;
			return destSizeY - destLineCountDown;
		}
		#endregion
	}
	#endregion
}
