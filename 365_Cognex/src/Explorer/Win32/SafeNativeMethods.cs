/*
 * Wraps Win32 shell, GDI, user32, comctl32 and kernel32 calls that fetch shell icons, inspect icon
 * pixels, add bitmaps to image lists, and walk item ID lists (PIDLs) in unmanaged memory. Icons
 * are fetched three ways: by absolute PIDL or by file name through SHGetFileInfo, or by parent
 * folder plus relative PIDL through IExtractIcon. Each of these clones the native icon into a
 * managed Icon and then destroys the native handle, and the TryGetIcon overloads route through
 * TryMethod to turn any exception into a false result. GetIconFormat and GetBitmapFromIcon read
 * the bitmaps that GetIconInfo creates and delete them in finally blocks. The PIDL helpers return
 * CoTaskMem copies that the caller releases with PIDL.Free.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Cognex.Explorer.Win32
{
    /// <summary>
    /// SafeNativeMethods are considered OK to execute without the prompt on Browsers
    /// </summary>
    internal abstract class SafeNativeMethods
    {
        /// <summary>
        /// The class is abstract and its constructor protected, so it cannot be created directly;
        /// every member is static and used through the type name.
        /// </summary>
        protected SafeNativeMethods()
        {
        }

        /// <summary>
        /// Define an IID_IShellFolder so we can pass it in to SHBindToObject.
        /// Note that we could avoid explicitly specifying this and use typeof(IShellFolder).GUID,
        /// but it's a bit inefficient to call that everytime we actually need the GUID.
        /// </summary>
        public static Guid IID_IShellFolder = new Guid("000214E6-0000-0000-C000-000000000046");
        
        /// <summary>
        /// Same SHGetFileInfoW export as the next declaration; only the first parameter differs, a
        /// path string here and a PIDL pointer there, and the SHGetFileInfo overloads choose
        /// between them by argument type.
        /// </summary>
        [DllImport("shell32.dll", EntryPoint = "SHGetFileInfoW", CharSet = CharSet.Unicode)]
        private static extern int SHGetFileInfoFromPath(string pszPath, FILE_ATTR dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, SHGFI uFlags);

        [DllImport("shell32.dll", EntryPoint = "SHGetFileInfoW", CharSet = CharSet.Unicode)]
        private static extern int SHGetFileInfoFromPidl(IntPtr pidl, FILE_ATTR dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, SHGFI uFlags);

        [DllImport("shell32.dll", EntryPoint = "SHGetSpecialFolderLocation", CharSet = CharSet.Auto)]
        internal static extern uint SHGetSpecialFolderLocation(IntPtr hWnd, CSIDL nFolder, out IntPtr pidl);

        [DllImport("shell32.dll", EntryPoint = "SHGetDesktopFolder", CharSet = CharSet.Auto)]
        internal static extern uint SHGetDesktopFolder(out IShellFolder ishellFolder);

        [DllImport("shell32.dll", EntryPoint = "SHGetPathFromIDList")]
        internal static extern uint SHGetPathFromIDList(IntPtr pidl, System.Text.StringBuilder path);

        [DllImport("shell32.dll", EntryPoint = "SHBindToParent")]
        public static extern int SHBindToParent(IntPtr pidl, [MarshalAs(UnmanagedType.LPStruct)] Guid riid, out IShellFolder ppv, ref IntPtr ppidlLast);

        [DllImport("shlwapi.dll", EntryPoint = "StrRetToBSTR")]
        public static extern uint StrRetToBSTR(ref STRRET pstr, IntPtr pidl, [MarshalAs(UnmanagedType.BStr)] out string pbstr);

        [DllImport("shlwapi.dll", EntryPoint = "StrRetToBufW", CharSet = CharSet.Unicode)]
        public static extern uint StrRetToBuf(ref STRRET pstr, IntPtr pidl, System.Text.StringBuilder pszBuf, int cchBuf);

        [DllImport("User32.dll", EntryPoint = "DestroyIcon")]
        internal static extern int DestroyIcon(IntPtr hIcon);

        [DllImport("user32.dll", EntryPoint = "GetIconInfo", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int GetIconInfo(IntPtr hIcon, ref ICONINFO iconInfo);
    
        /// <summary>
        /// Two declarations of GetDIBits: this one passes a managed BITMAPINFO by reference so the
        /// call can fill it in; the IntPtr one passes an unmanaged pointer.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "GetDIBits", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int GetDIBits(IntPtr hdc, IntPtr hbmp, uint uStartScan, uint cScanLines, IntPtr lpvBits, ref BITMAPINFO lpbi, uint uUsage);

        [DllImport("gdi32.dll", EntryPoint = "GetDIBits", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int GetDIBits(IntPtr hdc, IntPtr hbmp, uint uStartScan, uint cScanLines, IntPtr lpvBits, IntPtr lpbi, uint uUsage);

        [DllImport("gdi32.dll", EntryPoint = "DeleteObject", CharSet = CharSet.Auto)]
        private static extern int DeleteObject(IntPtr hObject);
    
        [DllImport("gdi32.dll", EntryPoint = "MaskBlt", CharSet = CharSet.Auto)]
        internal static extern bool MaskBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, IntPtr hbmMask, int xMask, int yMask, int dwRop);

        [DllImport("gdi32.dll", EntryPoint = "AlphaBlend", CharSet = CharSet.Auto)]
        internal static extern bool AlphaBlend(IntPtr hdcDest, int nXOriginDest, int nYOriginDest, int nWidthDest, int nHeightDest, IntPtr hdcSrc, int nXOriginSrc, int nYOriginSrc, int nWidthSrc, int nHeightSrc, BLENDFUNCTION blendFunction);

        /// <summary>
        /// Binds kernel32 RtlMoveMemory under the name CopyMemory; AddBitmapToImageList uses it to
        /// copy one pixel row at a time.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "RtlMoveMemory")]
        private static extern int CopyMemory(IntPtr lpvDest, IntPtr lpvSrc, int cbCopy);
    
        [DllImport("gdi32.dll", EntryPoint = "CreateDIBSection")]
        private static extern IntPtr CreateDIBSection(IntPtr hdc, ref BITMAPINFO pbmi, uint iUsage, out IntPtr ppvBits, IntPtr hSection, uint dwOffset);
        
        [DllImport("comctl32.dll", EntryPoint = "ImageList_Add")]
        private static extern bool ImageList_Add(IntPtr hImageList, IntPtr hBitmap, IntPtr hMask);

        [DllImport("comctl32.dll", EntryPoint = "ImageList_SetOverlayImage")]
        public static extern bool ImageList_SetOverlayImage(IntPtr himl, int iImage, int iOverlay);

        [DllImport("User32.dll", EntryPoint = "LoadIcon", CharSet = CharSet.Auto)]
        internal static extern IntPtr LoadIcon(IntPtr instance, SystemIconIDs iconResource);

        internal static int SHGetFileInfo(string pszPath, FILE_ATTR dwFileAttributes, ref SHFILEINFO psfi, uint cbSizeFileInfo, SHGFI flags)
        {
            return SHGetFileInfoFromPath(pszPath, dwFileAttributes, ref psfi, cbSizeFileInfo, flags);
        }

        internal static int SHGetFileInfo(IntPtr pidl, FILE_ATTR dwFileAttributes, ref SHFILEINFO psfi, uint cbSizeFileInfo, SHGFI flags)
        {
            return SHGetFileInfoFromPidl(pidl, dwFileAttributes, ref psfi, cbSizeFileInfo, flags);
        }

        /// <summary>
        /// Runs the delegate and reports false on any exception, leaving icon null; the exception
        /// itself is discarded, so callers only see success or failure.
        /// </summary>
        private static bool TryMethod(Func<Icon> method, out Icon icon)
        {
            bool success = true;
            icon = null;
            try
            {
                icon = method();
            }
            catch (Exception)
            {
                success = false;
            }
            return success;
        }

        internal static bool TryGetIcon(IntPtr absolutePidl, bool large, out Icon icon)
        {
            return TryMethod(() => GetIcon(absolutePidl, large), out icon);
        }

        /// <summary>
        /// Expects an absolute PIDL; SHGFI_PIDL makes the shell read the pointer as an item ID list
        /// instead of a path string.
        /// </summary>
        internal static Icon GetIcon(IntPtr absolutePidl, bool large)
        {
            SHFILEINFO shfi = new SHFILEINFO();

            SHGFI flags = SHGFI.SHGFI_ICON | SHGFI.SHGFI_PIDL;
            if (large)
            {
                flags |= SHGFI.SHGFI_LARGEICON;
            }
            else
            {
                flags |= SHGFI.SHGFI_SMALLICON;
            }
            
            // The return value is not checked; if the call fails, hIcon stays zero and
            // Icon.FromHandle throws, which the TryGetIcon wrapper turns into false.
            SHGetFileInfoFromPidl(absolutePidl, FILE_ATTR.None, ref shfi, (uint)Marshal.SizeOf(shfi), flags);

            Icon returnIcon = null;
            // Icon.FromHandle does not take ownership of the native handle, so the clone is made
            // first and only then does shfi.Dispose call DestroyIcon. Reversing the two steps
            // would clone a destroyed handle.
            using (Icon ico = Icon.FromHandle(shfi.hIcon))
            {
                returnIcon = (Icon)ico.Clone();
                shfi.Dispose();
            }
            return returnIcon;

        }

        internal static bool TryGetIcon(string displayName, bool large, out Icon icon)
        {
            return TryMethod(() => GetIcon(displayName, large), out icon);
        }

        /// <summary>
        /// SHGFI_USEFILEATTRIBUTES makes the shell work from the name and the FILE_ATTRIBUTE_NORMAL
        /// attribute without touching the file system, so displayName can be a bare name or
        /// extension of a file that does not exist.
        /// </summary>
        internal static Icon GetIcon(string displayName, bool large)
        {
            SHFILEINFO shfi = new SHFILEINFO();

            SHGFI flags = SHGFI.SHGFI_ICON | SHGFI.SHGFI_SHELLICONSIZE | SHGFI.SHGFI_USEFILEATTRIBUTES;
            if (large)
            {
                flags |= SHGFI.SHGFI_LARGEICON;
            }
            else
            {
                flags |= SHGFI.SHGFI_SMALLICON;
            }

            SHGetFileInfo(displayName,
                          FILE_ATTR.FILE_ATTRIBUTE_NORMAL,
                          ref shfi,
                          (uint)Marshal.SizeOf(shfi),
                          flags);


            // Copy (clone) the returned icon to a new object, thus allowing us to clean-up properly
            Icon returnIcon = (Icon)Icon.FromHandle(shfi.hIcon).Clone();
            shfi.Dispose();
            return returnIcon;

        }

        /// <summary>
        /// Same contract as the GetIcon overload it wraps: the relative PIDL must hold one item and
        /// the folder must not be null.
        /// </summary>
        internal static bool TryGetIcon(IShellFolder parentShellFolder, IntPtr relativePidl, bool large, out Icon icon)
        {
            return TryMethod(() => GetIcon(parentShellFolder,relativePidl, large), out icon);
        }

        /// <summary>
        /// The relativePIDL must be a single ITEMIDLIST. Also, the parentShellFolder parameter must not be NullIntPtr. 
        /// </summary>
        internal static Icon GetIcon(IShellFolder parentShellFolder, IntPtr relativePidl, bool large)
        {
            Icon icon = null;
            uint res = 0;
            int iconIndx = 0;
            int iFlags = 0;
            // The interface ID is read from the GuidAttribute on IExtractIcon on every call,
            // unlike IID_IShellFolder, which is kept in a static field.
            GuidAttribute iidAttribute = (GuidAttribute)Attribute.GetCustomAttribute(
               typeof(IExtractIcon), typeof(GuidAttribute));
            Guid IID_IExtractIcon = new Guid(iidAttribute.Value);
            IntPtr extractIcon = IntPtr.Zero;
            // Asks the folder for an IExtractIcon on exactly one child item (count 1); extractIcon
            // receives a raw COM pointer that is released in the finally block below.
            parentShellFolder.GetUIObjectOf(IntPtr.Zero, 1, ref relativePidl, ref IID_IExtractIcon, ref res, ref extractIcon);//extractIcon points to an IExtractIcon object

            if (extractIcon.Equals(IntPtr.Zero))
            {
                // A zero pointer means the folder gave no extractor, so the method returns null
                // instead of throwing; TryGetIcon then reports true with a null icon.
                return null;
            }

            IExtractIcon itemIcon = (IExtractIcon)Marshal.GetObjectForIUnknown(extractIcon);
            
            StringBuilder szIconFile = new StringBuilder(256);
            IntPtr phIconLarge, phIconSmall, hIcon;
            
            // Fills szIconFile (capacity 256 characters) and iconIndx with the icon's source
            // location; Extract below uses those two values.
            IntPtr iconLocation = itemIcon.GetIconLocation(2 /*GIL_FORSHELL*/, szIconFile, 256, ref iconIndx, ref iFlags);

            phIconLarge = IntPtr.Zero;
            phIconSmall = IntPtr.Zero;

            // The size argument packs the small size in the high word and the large size in the
            // low word: (16 << 16) + 32 asks for a 16-pixel small icon and a 32-pixel large icon
            // in one call.
            var extractRes = itemIcon.Extract(szIconFile.ToString(), iconIndx, ref phIconLarge, ref phIconSmall, (16 << 16) + 32);

            if (large)
            {
                hIcon = phIconLarge;
            }
            else
            {
                hIcon = phIconSmall;
            }

            // Both handles from Extract are destroyed whichever one was chosen, so only the clone
            // survives; Marshal.Release balances the reference that GetUIObjectOf handed out.
            try
            {
                icon = (Icon)Icon.FromHandle(hIcon).Clone();
            }
            finally
            {
                DestroyIcon(phIconSmall);
                DestroyIcon(phIconLarge);

                Marshal.Release(extractIcon);
            }
            
            return icon;

        }

        /// <summary>
        /// Returns PixelFormat.Undefined when GetIconInfo fails or GetDIBits raises a
        /// Win32Exception; otherwise it returns the color bitmap's format.
        /// </summary>
        internal static PixelFormat GetIconFormat(Icon icon)
        {
            ICONINFO foo = new ICONINFO();
            // GetIconInfo creates new color and mask bitmaps that the caller owns, which is why
            // the outer finally deletes both.
            var fRes = GetIconInfo(icon.Handle, ref foo);
            if (fRes == 0)
            {
                return PixelFormat.Undefined;
            }

            try
            {
                BITMAPINFO bmi = new BITMAPINFO();
                bmi.colors = 0;
                bmi.biSize = 44;
                bmi.biWidth = 0;
                bmi.biHeight = 0;
                bmi.biPlanes = 1;
                bmi.biBitCount = 0;
                bmi.biCompression = 0; //BI_RGB

                // A screen device context from Graphics.FromHwnd(IntPtr.Zero) is used for
                // GetDIBits and is released in the inner finally, even when the call fails.
                using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
                {
                    IntPtr hDC = g.GetHdc();
                    try
                    {
                        // With a null bits pointer and biBitCount 0, GetDIBits copies no pixels
                        // and only fills in the header, including biBitCount, for hbmColor.
                        var ret = GetDIBits(hDC,
                         foo.hbmColor,
                         0,
                         0,
                         IntPtr.Zero,
                         ref bmi,
                         0 //DIB_RGB_COLORS
                       );
                        if (ret == 0)
                        {
                            throw new Win32Exception(Marshal.GetLastWin32Error());
                        }
                    }
                    finally
                    {
                        g.ReleaseHdc(hDC);
                    }
                }
                // A 32-bit color bitmap is reported as Format32bppArgb directly; any other depth
                // is read from a Bitmap built on the same handle.
                if (bmi.biBitCount == 32)
                {
                    return PixelFormat.Format32bppArgb;
                }
                using (Bitmap colorBitmap = System.Drawing.Image.FromHbitmap(foo.hbmColor))
                {
                    return colorBitmap.PixelFormat;
                }
            }
            catch (Win32Exception)
            {
                return PixelFormat.Undefined;
            }
            finally
            {
                // Deleting the bitmaps is wrapped in its own try so that a failure here cannot
                // replace the value or exception of the main block.
                try
                {
                    DeleteObject(foo.hbmColor);
                    DeleteObject(foo.hbmMask);
                }
                catch (Exception)
                {
                }
            }

        }

        /// <summary>
        /// Gets the icon's color bitmap and checks it for partial alpha. Icons with partial alpha
        /// are returned from a 32bpp ARGB view of those pixels; all others come from Icon.ToBitmap.
        /// </summary>
        public static Bitmap GetBitmapFromIcon(Icon ico)
        {
            ICONINFO foo = new ICONINFO();
            GetIconInfo(ico.Handle, ref foo);
            try
            {
                //supports 32bit icons
                using (Bitmap XorMask = System.Drawing.Image.FromHbitmap(foo.hbmColor))
                {
                    BitmapData txtData;
                    var rect = new Rectangle(0, 0, XorMask.Width, XorMask.Height);
                    // The locked data stays in the color bitmap's own pixel format, and the Bitmap
                    // built on Scan0 below reads that same memory as 32bpp ARGB without copying
                    // it.
                    txtData = XorMask.LockBits(rect, ImageLockMode.ReadOnly, XorMask.PixelFormat);
                    using (Bitmap bmp = new Bitmap(txtData.Width, txtData.Height, txtData.Stride, PixelFormat.Format32bppArgb, txtData.Scan0))
                    {
                        bool iconHasAlphaChannel = false;
                        for (int y = 0; y <= txtData.Height - 1; y++)
                        {
                            for (int x = 0; x <= txtData.Width - 1; x++)
                            {
                                // Each pixel is read at byte offset Stride * y + 4 * x, which
                                // assumes 4 bytes per pixel; for example, with Stride 128, pixel
                                // (3, 2) is read at 256 + 12 = 268.
                                Color pixelColor = Color.FromArgb(
                                  Marshal.ReadInt32(txtData.Scan0, (txtData.Stride * y) + (4 * x)));

                                // Only alpha strictly between 0 and 255 counts: a pixel with alpha
                                // 128 sets the flag, while an icon whose pixels all have alpha 0
                                // or 255 keeps it false. The break and the check after the inner
                                // loop leave both loops at the first such pixel.
                                if (pixelColor.A > 0 & pixelColor.A < 255)
                                {
                                    iconHasAlphaChannel = true;
                                    break;
                                }
                            }
                            if (iconHasAlphaChannel)
                            {
                                break;
                            }
                        }
                        XorMask.UnlockBits(txtData);

                        // With real partial alpha the ARGB view is copied into a new Bitmap;
                        // otherwise Icon.ToBitmap builds the image.
                        if (iconHasAlphaChannel)
                        {
                            return new Bitmap(bmp);
                        }
                        else
                        {
                            using (Bitmap icoBitmap = ico.ToBitmap())
                            {
                                return new Bitmap(icoBitmap);
                            }
                        }
                    }
                }

            }
            finally
            {
                DeleteObject(foo.hbmColor);
                DeleteObject(foo.hbmMask);
            }

        }

        /// <summary>
        /// Copies the bitmap into a new 32-bit DIB section and adds it to the image list with no
        /// mask; the DIB is deleted afterwards whether or not the add succeeds.
        /// </summary>
        internal static void AddBitmapToImageList(Bitmap bm, ImageList il)
        {
            IntPtr bmPointer;
            IntPtr pBits = IntPtr.Zero;
            BITMAPINFO bmi = new BITMAPINFO();
            bmi.biSize = 40; // sizeof this structure
            bmi.biBitCount = 32;
            bmi.biPlanes = 1;
            bmi.biWidth = bm.Width;
            // A positive biHeight makes the DIB bottom-up, so the row copy below writes the
            // bitmap's rows in reverse order.
            bmi.biHeight = bm.Height;

            // CreateDIBSection returns the bitmap handle and, through pBits, a pointer to its
            // pixel memory; the method throws if either one is zero.
            bmPointer = CreateDIBSection(IntPtr.Zero, ref bmi, 0, out pBits, IntPtr.Zero, 0);

            if (bmPointer == IntPtr.Zero || pBits == IntPtr.Zero)
            {
                throw new InvalidOperationException("Unable to create DIB section, " + bm.Size.ToString());
            }
            try
            {
                // Destination rows are packed at Width * 4 bytes, which already meets the DIB rule
                // that each row is a multiple of 4 bytes; source rows advance by the locked
                // Stride.
                int lineBytes = bm.Width * 4;
                BitmapData bmData = bm.LockBits(
                  new Rectangle(0, 0, bm.Width, bm.Height),
                  ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                try
                {
                    int bmStride = bmData.Stride;
                    for (int n = 0; n < bm.Height; n++)
                    {
                        // Source row n goes to DIB row Height - n - 1; with Height 3, row 0 goes
                        // to row 2 and row 2 goes to row 0.
                        CopyMemory(new IntPtr(pBits.ToInt64() + ((bm.Height - n - 1) * lineBytes)),
                          new IntPtr(bmData.Scan0.ToInt64() + (n * bmStride)), lineBytes);
                    }
                }
                finally
                {
                    bm.UnlockBits(bmData);
                }
                ImageList_Add(il.Handle, bmPointer, IntPtr.Zero);
            }
            finally
            {
                DeleteObject(bmPointer);
            }
        }
    }

    /// <summary>
    /// Sequential Unicode layout matching the shell's SHFILEINFOW; the two ByValTStr fields are
    /// fixed buffers of 260 and 80 characters inside the struct.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct SHFILEINFO : IDisposable
    {
        public IntPtr hIcon;
        public int iIcon;
        public uint dwAttributes;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string szDisplayName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        public string szTypeName;

        #region IDisposable Members

        /// <summary>
        /// Destroys hIcon only when it is non-zero. The GetIcon methods call this after cloning, so
        /// the managed clone is all that remains.
        /// </summary>
        public void Dispose()
        {
            if (this.hIcon != IntPtr.Zero)
                SafeNativeMethods.DestroyIcon(hIcon);

        }

        #endregion
    }

    public abstract class PIDL
    {
        /// <summary>
        /// An item ID list is a chain of items, each starting with a 2-byte size that counts
        /// itself, ending with a 2-byte zero. The result counts that terminator: items of 14 and 20
        /// bytes give 2 + 14 + 20 = 36. A null pointer gives 0.
        /// </summary>
        public static int GetSize(IntPtr pidl)
        {
            int cb = 0;
            if (pidl != IntPtr.Zero)
            {
                unsafe
                {
                    byte* pByte = (byte*)pidl.ToPointer();
                    // Start with sizeof (c.mkid.cb) ...
                    cb += 2;
                    // ... and walk the list until c.mkid.cb is null.
                    ushort moduleSize;
                    while ((moduleSize = *(ushort*)pByte) != 0)
                    {
                        cb += moduleSize;
                        pByte += moduleSize;
                    }
                }
            }
            return cb;
        }

        /// <summary>
        /// Allocates GetSize(pidl) bytes with CoTaskMem and copies them byte by byte, terminator
        /// included; the caller owns the copy and must release it with Free. A null input returns
        /// IntPtr.Zero and allocates nothing.
        /// </summary>
        public static IntPtr GetCopy(IntPtr pidl)
        {
            IntPtr target = IntPtr.Zero;
            if (pidl != IntPtr.Zero)
            {
                int cb = GetSize(pidl);
                target = Marshal.AllocCoTaskMem(cb);
                unsafe
                {
                    // Copy
                    byte* pSource = (byte*)pidl.ToPointer();
                    byte* pTarget = (byte*)target.ToPointer();
                    for (int i = 0; i < cb; i++)
                    {
                        *pTarget++ = *pSource++;
                    }
                }
            }
            return target;
        }

        /// <summary>
        /// Truncates a fresh copy by writing a zero size over the last item, so items A, B, C
        /// become A, B. A list with no items stays empty, and the caller frees the result.
        /// </summary>
        public static IntPtr GetParent(IntPtr pidl)
        {
            IntPtr target = IntPtr.Zero;
            IntPtr copy = GetCopy(pidl);
            if (copy != IntPtr.Zero)
            {
                unsafe
                {
                    byte* pByte = (byte*)copy.ToPointer();
                    byte* pTarget = pByte;
                    ushort moduleSize;
                    while ((moduleSize = *(ushort*)pByte) != 0)
                    {
                        pTarget = pByte;
                        pByte += moduleSize;
                    }
                    *(short*)pTarget = 0;
                    target = copy;
                }
            }
            return target;
        }

        /// <summary>
        /// Keeps the first index + 1 items of a copy. With index 0, the zero is written right after
        /// the first item; with index 1 on a two-item list, the write lands on the existing
        /// terminator and the whole list is returned.
        /// </summary>
        public static IntPtr GetAncestor(IntPtr pidl, int index)
        {
            IntPtr target = IntPtr.Zero;
            IntPtr copy = GetCopy(pidl);
            if (copy != IntPtr.Zero)
            {
                unsafe
                {
                    byte* pByte = (byte*)copy.ToPointer();
                    ushort moduleSize;
                    while ((moduleSize = *(ushort*)pByte) != 0)
                    {
                        pByte += moduleSize;
                        if (--index < 0)
                        {
                            *(short*)pByte = 0;
                            target = copy;
                            break;
                        }
                    }
                }
                // When the list has fewer than index + 1 items, the loop ends without truncating;
                // for example, index 2 on a two-item list. The copy is then freed and IntPtr.Zero
                // is returned.
                if (target == IntPtr.Zero)
                {
                    Free(copy);
                }
            }
            return target;
        }

        /// <summary>
        /// Frees memory allocated with CoTaskMem, such as the results of GetCopy, GetParent and
        /// GetAncestor; a zero pointer is ignored.
        /// </summary>
        public static void Free(IntPtr pidl)
        {
            if (pidl != IntPtr.Zero)
            {
                Marshal.FreeCoTaskMem(pidl);
            }

        }
    }
}
