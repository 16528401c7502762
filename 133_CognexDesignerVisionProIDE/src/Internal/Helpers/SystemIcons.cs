using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Cognex.Designer.UI.Utils.Interop
{
    /// <summary>
    /// The shell's stock icons as WPF images (part 133's web server settings show the shield with it; no part held
    /// this class). The icon is asked of the shell (SHGetStockIconInfo); where the shell gives none, null.
    /// </summary>
    public static class SystemIcons
    {
        /// <summary>The shell's stock icon ids (the Windows SDK's SIID_ values).</summary>
        public enum SHSTOCKICONID : uint
        {
            SHIELD = 77
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct SHSTOCKICONINFO
        {
            public uint cbSize;
            public IntPtr hIcon;
            public int iSysImageIndex;
            public int iIcon;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szPath;
        }

        private const uint SHGSI_ICON = 0x100;
        private const uint SHGSI_SMALLICON = 0x1;

        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        private static extern int SHGetStockIconInfo(SHSTOCKICONID siid, uint uFlags, ref SHSTOCKICONINFO psii);

        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);

        /// <summary>The stock icon <paramref name="id"/>, small or large; null where the shell has none.</summary>
        public static ImageSource GetStockIcon(SHSTOCKICONID id, bool small)
        {
            var info = new SHSTOCKICONINFO { cbSize = (uint)Marshal.SizeOf(typeof(SHSTOCKICONINFO)) };
            try
            {
                if (SHGetStockIconInfo(id, SHGSI_ICON | (small ? SHGSI_SMALLICON : 0), ref info) != 0 || info.hIcon == IntPtr.Zero)
                    return null;
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                return null;
            }
            try
            {
                BitmapSource image = System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(info.hIcon, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                image.Freeze();
                return image;
            }
            finally
            {
                DestroyIcon(info.hIcon);
            }
        }
    }
}
