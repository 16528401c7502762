using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Cognex.Explorer.Win32
{
    // The Windows shell declarations that SafeNativeMethods, the IShellFolder of Win32.cs, FileNode,
    // ActualFileNode and VirtualFileNode use (values and layouts of the Windows shell API).

    /// <summary>
    /// The shell's SFGAO attribute flags, asked of and returned by IShellFolder.GetAttributesOf.
    /// </summary>
    [Flags]
    internal enum SFGAO : uint
    {
        SFGAO_LINK = 0x00010000,
        SFGAO_REMOVABLE = 0x02000000,
        SFGAO_FILESYSANCESTOR = 0x10000000,
        SFGAO_FOLDER = 0x20000000,
        SFGAO_FILESYSTEM = 0x40000000,
        SFGAO_HASSUBFOLDER = 0x80000000,
    }

    /// <summary>
    /// The shell's SHGDN flags: which form of name IShellFolder.GetDisplayNameOf returns.
    /// </summary>
    [Flags]
    internal enum SHGNO : uint
    {
        SHGDN_NORMAL = 0x0000,
        SHGDN_FORADDRESSBAR = 0x4000,
        SHGDN_FORPARSING = 0x8000,
    }

    /// <summary>
    /// The file attributes SHGetFileInfo takes with SHGFI_USEFILEATTRIBUTES.
    /// </summary>
    [Flags]
    internal enum FILE_ATTR : uint
    {
        None = 0,
        FILE_ATTRIBUTE_NORMAL = 0x00000080,
    }

    /// <summary>
    /// The SHGFI flags of SHGetFileInfo: what to return and how the first argument is read.
    /// </summary>
    [Flags]
    internal enum SHGFI : uint
    {
        SHGFI_LARGEICON = 0x000000000,
        SHGFI_SMALLICON = 0x000000001,
        SHGFI_SHELLICONSIZE = 0x000000004,
        SHGFI_PIDL = 0x000000008,
        SHGFI_USEFILEATTRIBUTES = 0x000000010,
        SHGFI_ICON = 0x000000100,
        SHGFI_DISPLAYNAME = 0x000000200,
        SHGFI_TYPENAME = 0x000000400,
        SHGFI_ATTRIBUTES = 0x000000800,
    }

    /// <summary>
    /// The special folders SHGetSpecialFolderLocation finds.
    /// </summary>
    internal enum CSIDL : int
    {
        CSIDL_DESKTOP = 0x0000,
        CSIDL_PERSONAL = 0x0005,
        CSIDL_RECENT = 0x0008,
        CSIDL_DRIVES = 0x0011,
        CSIDL_NETWORK = 0x0012,
    }

    /// <summary>
    /// The system icons LoadIcon loads by ID.
    /// </summary>
    internal enum SystemIconIDs : int
    {
        IDI_WINLOGO = 32517
    }

    /// <summary>
    /// A string returned by the shell in one of several forms; StrRetToBuf reads it.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 264)]
    internal struct STRRET
    {
        [FieldOffset(0)]
        internal uint uType;

        [FieldOffset(4)]
        internal IntPtr pOleStr;

        [FieldOffset(4)]
        internal uint uOffset;
    }

    /// <summary>
    /// The enumerator IShellFolder.EnumObjects returns (its first vtable slot, Next).
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("000214F2-0000-0000-C000-000000000046")]
    internal interface IEnumIDList
    {
        [PreserveSig]
        uint Next(uint celt, out IntPtr rgelt, ref uint pceltFetched);
    }

    /// <summary>
    /// The flags of IShellLinkW.GetPath.
    /// </summary>
    [Flags]
    internal enum SLGP_FLAGS
    {
        SLGP_SHORTPATH = 0x1,
    }

    /// <summary>
    /// The file data IShellLinkW.GetPath fills in.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct WIN32_FIND_DATAW
    {
        internal uint dwFileAttributes;
        internal System.Runtime.InteropServices.ComTypes.FILETIME ftCreationTime;
        internal System.Runtime.InteropServices.ComTypes.FILETIME ftLastAccessTime;
        internal System.Runtime.InteropServices.ComTypes.FILETIME ftLastWriteTime;
        internal uint nFileSizeHigh;
        internal uint nFileSizeLow;
        internal uint dwReserved0;
        internal uint dwReserved1;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        internal string cFileName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 14)]
        internal string cAlternateFileName;
    }

    /// <summary>
    /// A shell link (shortcut); GetPath is its first vtable slot.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("000214F9-0000-0000-C000-000000000046")]
    internal interface IShellLinkW
    {
        void GetPath([Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszFile, int cchMaxPath, out WIN32_FIND_DATAW pfd, SLGP_FLAGS fFlags);
    }

    /// <summary>
    /// Loads a shell link from its file; the slots before Load keep the vtable order of IPersistFile.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("0000010B-0000-0000-C000-000000000046")]
    internal interface IPersistFile
    {
        void GetClassID(out Guid pClassID);

        [PreserveSig]
        int IsDirty();

        void Load([MarshalAs(UnmanagedType.LPWStr)] string pszFileName, uint dwMode);
    }

    /// <summary>
    /// The shell's shell-link object (CLSID_ShellLink).
    /// </summary>
    [ComImport]
    [Guid("00021401-0000-0000-C000-000000000046")]
    internal class ShellLink
    {
    }
}
