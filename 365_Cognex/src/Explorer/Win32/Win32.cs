/*
 * Declares Windows interop types for shell icon extraction and folder browsing. These are the GIL
 * flag values, the BLENDFUNCTION and ICONINFO structures, and the COM interfaces IExtractIcon and
 * IShellFolder, bound to their shell interface IDs. Their layouts and member order mirror the
 * native definitions.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Cognex.Explorer.Win32 {
	/// <summary>
	/// Holds two flag groups that reuse values. The first five are request flags passed in uFlags,
	/// and the rest are result flags returned through pwFlags, so GIL_SIMULATEDOC equals
	/// GIL_OPENICON. Test a value only against its own group.
	/// </summary>
	internal enum GIL {
		None = 0,
		GIL_OPENICON = 0x0001,
		GIL_FORSHELL = 0x0002,
		GIL_ASYNC = 0x0020,
		GIL_DEFAULTICON = 0x0040,
		GIL_FORSHORTCUT = 0x0080,
		GIL_SIMULATEDOC = 0x0001,
		GIL_PERINSTANCE = 0x0002,
		GIL_PERCLASS    = 0x0004,
		GIL_NOTFILENAME = 0x0008,
		GIL_DONTCACHE   = 0x0010
	}

  /// <summary>
  /// Structure for blending function
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  internal struct BLENDFUNCTION  {
    /// <summary>
    /// Sequential layout makes these four bytes match the native structure field for field.
    /// Reordering them changes what native code reads.
    /// </summary>
    internal byte BlendOp;
    internal byte BlendFlags;
    internal byte SourceConstantAlpha;
    internal byte AlphaFormat;
  }

	/// <summary>Contains information about an icon cursor</summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct ICONINFO {
		/// <summary>
		/// Field order and widths must match the native structure because the layout is sequential.
		/// </summary>
		internal int fIcon;
		internal int xHostspot;
		internal int yHostspot;
		internal IntPtr hbmMask;
		internal IntPtr hbmColor;
	}

	// IExtractIcon interface
	[ComImport, Guid("000214eb-0000-0000-c000-000000000046"),
		 InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	internal interface IExtractIcon {
		/// <summary>
		/// PreserveSig returns the HRESULT to the caller instead of turning failures into
		/// exceptions.
		/// </summary>
		[PreserveSig]
			IntPtr GetIconLocation(uint uFlags,
					[MarshalAs(UnmanagedType.LPStr)] StringBuilder szIconFile,
					int cchMax, ref int piIndex, ref int pwFlags);

		[PreserveSig]
			int Extract(
					[MarshalAs(UnmanagedType.LPStr)] string pszFile,
					int nIconIndex,
					ref IntPtr phiconLarge,
					ref IntPtr phiconSmall,
					uint nIconSize);
	}

	// IShellFolder interface
	[ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("000214E6-0000-0000-C000-000000000046")]
    internal interface IShellFolder {
        /// <summary>
        /// COM calls go by slot position, so these methods must stay in the native interface's
        /// order. Moving or removing one makes later calls hit the wrong slot.
        /// </summary>
        void ParseDisplayName(
					IntPtr hwnd,
					uint pbc,
					[MarshalAs(UnmanagedType.LPWStr)] string pszDisplayName,
					out uint pchEaten,
					out IntPtr ppidl,
					ref uint pdwAttributes);

        uint EnumObjects(
					IntPtr hwnd,
					SHCONTF grfFlags,
					out IEnumIDList ppenumIDList);

        void BindToObject(
					IntPtr pidl,
					uint pbc,
					ref Guid  riid,
					ref IShellFolder ppv);

        void BindToStorage(
					IntPtr pidl,
					IntPtr pbc,
					ref Guid  riid,
					ref IntPtr ppv);

				/// <summary>
				/// With PreserveSig, the comparison result arrives in the returned HRESULT rather
				/// than being turned into an exception.
				/// </summary>
				[PreserveSig]
        int CompareIDs(
					int lParam,
					IntPtr pidl1,
					IntPtr pidl2);

				[PreserveSig]
        int CreateViewObject (
					IntPtr hwndOwner,
					ref Guid riid,
					out IntPtr ppv);

        uint GetAttributesOf (
					uint cidl,
					ref IntPtr apidl,
					ref SFGAO rgfInOut);

        int GetUIObjectOf (
					IntPtr hwndOwner,
					uint cidl,
					ref IntPtr apidl,
					ref Guid riid,
					ref uint  rgfReserved,
					ref IntPtr ppv);

        uint GetDisplayNameOf (
					IntPtr pidl,
					SHGNO uFlags,
					out STRRET pName);

        void SetNameOf (
					IntPtr hwnd,
					IntPtr pidl,
					IntPtr pszName,
					uint uFlags,
					out IntPtr ppidlOut);
    }
}
