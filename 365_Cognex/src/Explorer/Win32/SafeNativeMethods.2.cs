using System; 
using System.Runtime.InteropServices; 
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Reflection;

namespace Cognex.Explorer.Win32
{
	/// <summary>
	/// Contains information about a file object.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto, Pack=1)]
	internal struct SHFILEINFO
	{
		/// <summary>
		/// Handle to the icon that represents the file.
		/// </summary>
		internal IntPtr hIcon; 

		/// <summary>
		/// Index of the icon image within the system image list.
		/// </summary>
		internal int iIcon; 

		/// <summary>
		/// Array of values that indicates the attributes of the file object.
		/// </summary>
		internal uint dwAttributes;

		/// <summary>
		/// A string that contains the name of the file as it appears in the Microsoft
		/// Windows Shell, or the path and file name of the file that contains the 
		/// icon representing the file.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=260)]
		internal string szDisplayName; 

		/// <summary>
		/// A string that describes the type of file.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=80)]
		internal string szTypeName; 
		
		internal void Dispose()
		{
		}
	}; 

	/// <summary>
	/// A structure that represents an icon.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct ICONINFO
	{
		/// <summary>
		/// If this structure defines an icon, this value is true.
		/// If this structure defines a cursor, this value is false.
		/// </summary> 
		internal bool  fIcon;

		/// <summary>
		/// The x-coordinate of a cursor's hot spot. If this structure defines an icon, 
		/// the hot spot is always in the center of the icon, and this member is ignored.
		/// </summary>
		internal Int32   xHotspot;

		/// <summary>
		/// The y-coordinate of the cursor's hot spot. If this structure defines an icon, 
		/// the hot spot is always in the center of the icon, and this member is ignored.
		/// </summary>
		internal Int32   yHotspot;

		/// <summary>
		/// The icon bit mask bitmap. If this structure defines a black and white icon, 
		/// this bitmask is formatted so that the upper half is the icon AND bitmask 
		/// and the lower half is the icon XOR bitmask. Under this condition, the height 
		/// should be an even multiple of two. If this structure defines a color icon, 
		/// this mask only defines the AND bitmask of the icon. 
		/// </summary>
		internal IntPtr hbmMask;

		/// <summary>
		/// The icon color bitmap. For black and white icons, the bitmask no has no value.
		/// </summary>
		internal IntPtr hbmColor;
	}

	/// <summary>
	/// Contains information about an image or colour format in a device-independent bitmap.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)] 
	internal struct BITMAPINFOHEADER
	{ 
		/// <summary>
		/// Specifies the number of bytes required by the structure.
		/// </summary>
		internal int  biSize; 

		/// <summary>
		/// Specifies the width of the bitmap, in pixels.
		/// </summary>
		internal int  biWidth; 

		/// <summary>
		/// Specifies the height of the bitmap, in pixels.
		/// </summary>
		internal int  biHeight; 

		/// <summary>
		/// Specifies the number of planes for the target device. This value must be 1.
		/// </summary>
		internal ushort biPlanes; 

		/// <summary>
		/// Specifies the number of bits per pixel.
		/// </summary>
		internal ushort biBitCount;

		/// <summary>
		/// Specifies the type of compression.
		/// </summary>
		internal int  biCompression; 

		/// <summary>
		/// Specifies the size, in bytes, of the image.
		/// </summary>
		internal int  biSizeImage; 

		/// <summary>
		/// Specifies the horizonral resolution, in pixels per meter, of the target device for the bitmap.
		/// </summary>
		internal int   biXPelsPerMeter; 

		/// <summary>
		/// Specifies the vertical resolution, in pixels per meter, of the target device for the bitmap.
		/// </summary>
		internal int   biYPelsPerMeter; 

		/// <summary>
		/// Specifies the number of color indices in the color table that are actually used by the bitmap.
		/// </summary>
		internal int  biClrUsed; 

		/// <summary>
		/// Specifies the number of color indices that are considered important for displaying the bitmap.
		/// </summary>
		internal int  biClrImportant; 
	} 

	/// <summary>
	/// Defines the red, green, and blue (RGB) vaues for a color.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct RGB 
	{ 
		/// <summary>
		/// Specifies the intensity of red in the color.
		/// </summary>
		internal byte rgbRed; 

		/// <summary>
		/// Specifies the intensity of green in the color.
		/// </summary>
		internal byte rgbGreen; 

		/// <summary>
		/// Specifies the intensity of blue in the color.
		/// </summary>
		internal byte rgbBlue; 

		/// <summary>
		/// Reserved; must be 0.
		/// </summary>
		internal byte rgbReserved; 
	} 

	/// <summary>
	/// Defines the dimensions and color information for a device-independent bitmap.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct BITMAPINFO 
	{
		/// <summary>
		/// Specifies the number of colors.
		/// </summary>
		internal int colors;

		/// <summary>
		/// Specifies the number of bytes required by the structure (BITMAPINFOHEADER).
		/// </summary>
		internal int  biSize; 

		/// <summary>
		/// Specifies the width of the bitmap, in pixels.
		/// </summary>
		internal int  biWidth; 

		/// <summary>
		/// Specifies the height of the bitmap, in pixels.
		/// </summary>
		internal int  biHeight; 

		/// <summary>
		/// Specifies the number of planes for the target device. This value must be 1.
		/// </summary>
		internal ushort biPlanes; 

		/// <summary>
		/// Specifies the number of bits per pixel.
		/// </summary>
		internal ushort biBitCount;

		/// <summary>
		/// Specifies the type of compression. Shoud be 0 for RGB.
		/// </summary>
		internal int  biCompression; 

		/// <summary>
		/// Not implemented.
		/// </summary>
		internal int  biSizeImage; 

		/// <summary>
		/// Not implemented.
		/// </summary>
		internal int  biXPelsPerMeter; 

		/// <summary>
		/// Not implemented.
		/// </summary>
		internal int  biYPelsPerMeter; 

		/// <summary>
		/// Not implemented.
		/// </summary>
		internal int  biClrUsed; 

		/// <summary>
		/// Not implemented.
		/// </summary>
		internal int  biClrImportant; 

		/// <summary>
		/// Not implemented.
		/// </summary>
		internal byte bmiColors_rgbBlue;

		/// <summary>
		/// Not implemented.
		/// </summary>
		internal byte bmiColors_rgbGreen; 

		/// <summary>
		/// Not implemented.
		/// </summary>
		internal byte bmiColors_rgbRed; 

		/// <summary>
		/// Not implemented.
		/// </summary>
		internal byte bmiColors_rgbReserved; 
	}

	/// <summary>
	/// Controls transparenceny.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct BLENDFUNCTION
	{
		/// <summary>
		/// Specifies the source alpha value.
		/// </summary>
		internal byte SourceConstantAlpha;
		
		/// <summary>
		/// Specifies an alpha transparency value to be used on the entire source bitmap.
		/// </summary>
		internal byte AlphaFormat;

		/// <summary>
		/// This member must be zero.
		/// </summary>
		internal byte BlendFlags;

		/// <summary>
		/// Must be zero.
		/// </summary>
		internal byte BlendOp;
	}

	/// <summary>
	/// This structure is used in various shell interfaces to return a string in one 
	/// of several formats.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
	internal struct STRRET_WSTR 
	{
		/// <summary>
		/// ASTR
		/// </summary>
		internal uint uType;

		/// <summary>
		/// Union.
		/// </summary>
		internal IntPtr pOLEString;
	}

	/// <summary>
	/// This structure is used in various shell interfaces to return a string in one 
	/// of several formats.
	/// </summary>
	[StructLayout(LayoutKind.Explicit)]
	internal unsafe struct STRRET 
	{
		/// <summary>
		/// Union.
		/// </summary>
		[FieldOffset(0)]
		internal uint uType;

		/// <summary>
		/// Union.
		/// </summary>
		[FieldOffset(4)]
		internal IntPtr pUnicode;

		/// <summary>
		/// Union.
		/// </summary>
		[FieldOffset(4)]
		internal int uOffset;

		/// <summary>
		/// Union.
		/// </summary>
		[FieldOffset(4),MarshalAs(UnmanagedType.ByValArray, SizeConst=260)]
		internal fixed byte CString[260];
	}

	/// <summary>
	///  Returns electronically stored directory listings.
	/// </summary>
	[Guid("000214E6-0000-0000-C000-000000000046")] 
	[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
	internal interface IShellFolder 
	{ 
		/// <summary>
		/// Translates a file object's or folder's display name into an item identifier 
		/// list. 
		/// </summary>
		/// <remarks>
		/// Not implemented.
		/// </remarks>

		void ParseDisplayName (
			/// <summary>
			/// Optional window handle.
			/// </summary>
			IntPtr hwnd, 

			/// <summary>
			/// Optional bind context that controls the parsing operation. This parameter 
			/// is the optional IBindCtx interface pointer. Normally the caller would 
			/// specify NULL. 
			/// </summary>
			IntPtr pbc, 

			/// <summary>
			/// A pointer to a zero-terminated wide string of the display name.
			/// </summary>
			[MarshalAs(UnmanagedType.LPArray)] 
			String [] pszDisplayName, 

			/// <summary>
			/// A pointer to a ULONG value that receives the number of characters of the 
			/// display name that was parsed. 
			/// </summary>
			IntPtr pchEaten,

			/// <summary>
			/// A pointer to an ITEMIDLIST pointer that receives the item identifier list 
			/// for the object if the function succeeds. 
			/// </summary>
			ref IntPtr ppidl,

			/// <summary>
			/// Optional parameter that can be used to query for file attributes. This can
			/// be values from the SFGAOF enumeration, or 0 to indicate that the caller is 
			/// not requesting any attributes. On exit, contains the attributes that were 
			/// successfully retrieved, if pdwAttributes was not NULL. 
			/// </summary>
			ref uint pdwAttributes ); 

		/// <summary>
		/// Allows a client to determine the contents of a folder by creating an item 
		/// identifier enumeration object and returning its IEnumIDList interface. 
		/// </summary>
		void EnumObjects(
			/// <summary>
			/// Window handle to the owner window for any dialog boxes that may be displayed 
			/// during the enumeration.
			/// </summary>
			IntPtr hwnd,

			/// <summary>
			/// A DWORD value in SHCONTF that indicates the type of items to include in the 
			/// enumeration.
			/// </summary>
			SHCONTF grfFlags,

			/// <summary>
			/// IEnumIDList interface to the item identifier enumeration object if successful.
			/// </summary>
			out object enumIDList
			); 

		/// <summary>
		/// Retrieves an IShellFolder object for a subfolder. 
		/// </summary>
		/// <param name="hwnd">Handle to the owner window.</param>
		/// <param name="grfFlags">Optional flags. This value should be zero.</param>
		/// <param name="pidl">PIDL that identifies the subfolder.</param>
		/// <param name="riid">Reference to the interface identifier (IID) to be returned in ppv.</param>
		/// <param name="ppv">When successful, pointer to the interface identifier in riid.</param>
		void BindToObject(
			IntPtr hwnd, 
			int grfFlags, 
			IntPtr pidl,
			[MarshalAs(UnmanagedType.LPStruct)] Guid riid, 
			out IShellFolder ppv); 

		/// <summary>
		/// Requests a pointer to an object's storage interface. 
		/// </summary>
		/// <remarks>
		/// Not implemented.
		/// </remarks>
		void BindToStorage ( 
			IntPtr pidl,
			IntPtr pbcReserved, 
			[MarshalAs(UnmanagedType.LPStruct)] Guid riid, 
			IntPtr ppv); 

		/// <summary>
		/// This method is a core part of the Shell's drag-and-drop operation. Given two 
		/// item identifiers that specify objects or parent folders, IShellFolder:: 
		/// CompareIDs returns the relative sort order of the objects or folders. 
		/// </summary>
		/// <remarks>
		/// Not implemented.
		/// </remarks>
		void CompareIDs (int lparam, IntPtr pidl1, IntPtr pidl2); 

		/// <summary>
		/// Requests an object that can be used to obtain information from or interact 
		/// with a folder object. 
		/// </summary>
		/// <param name="hwndOwner">Window handle to the owner window.</param>
		/// <param name="cidl">Number of file objects from which to retrieve UI information.</param>
		/// <param name="apidl">Pointer to an array of PIDLs that identify the file objects.</param>
		/// <param name="riid">Reference to the interface identifier (IID) of the requested 
		/// interface, such as IExtractIcon.</param>
		/// <param name="rgfReserved">Reserved.</param>
		/// <param name="ppv">Pointer to the requested interface.</param>
		void GetUIObjectOf ( 
			IntPtr hwndOwner, 
			uint cidl,
			ref IntPtr apidl, 
			ref Guid riid, 
			ref uint rgfReserved,
			ref IntPtr ppv); 

		/// <summary>
		/// Retrieves the display name for the specified file object or subfolder. 
		/// </summary>
		/// <remarks>
		/// Not implemented.
		/// </remarks>
		void GetDisplayNameOf (
			IntPtr pidl, 
			uint uFlags
			); 

		/// <summary>
		/// Used internally, not implemented.
		/// </summary>
		void SetNameOf ( 
			IntPtr hwnd, IntPtr pidl, 
			[MarshalAs(UnmanagedType.LPWStr)]string pszName, 
			uint uFlags, 
			IntPtr ppidlOut); 
	}

	/// <summary>
	/// Exposes methods that retrieve information about a shortcut (.lnk) file, such as 
	/// the path and its icon location.
	/// </summary>
	[ComImport(), Guid("000214F9-0000-0000-C000-000000000046"),  InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	internal interface IShellLink
	{
		/// <summary>
		/// Retrieves the path and file name of a Shell link object.
		/// </summary>
		/// <remarks>
		/// Not implemented.
		/// </remarks>
		void GetPath (
			[Out, MarshalAs(UnmanagedType.LPWStr, SizeParamIndex=1)] 
			StringBuilder pszFile, 
			int cchMaxPath, 
			out Win32FindData pfd, 
			uint fFlags
			);

		/// <summary>
		/// Retrieves the list of item identifiers for a Shell link object.
		/// </summary>
		/// <remarks>
		/// Not implemented.
		/// </remarks>
		void GetIDList (out IntPtr ppidl);

		/// <summary>
		/// Sets the pointer to an item identifier list for a Shell link object.
		/// </summary>
		/// <remarks>
		/// Not implemented.
		/// </remarks>
		void SetIDList (IntPtr pidl);

		/// <summary>
		/// Retrieves the description string for a Shell link object.
		/// </summary>
		/// <remarks>
		/// Not implemented.
		/// </remarks>
		void GetDescription (
			[Out, MarshalAs(UnmanagedType.LPWStr, SizeParamIndex=1)] 
			StringBuilder pszName, 
			int cchMaxName
			);

		/// <summary>
		/// Sets the description for a Shell link object. The description can be any 
		/// application-defined string.
		/// </summary>
		/// <remarks>
		/// Not implemented.
		/// </remarks>
		void SetDescription(
			[MarshalAs(UnmanagedType.LPWStr)]
			String pszName
			);

		/// <summary>
		/// Retrieves the name of the working directory for a Shell link object.
		/// </summary>
		/// <remarks>
		/// Not implemented.
		/// </remarks>
		void GetWorkingDirectory(
			[Out, MarshalAs(UnmanagedType.LPWStr, SizeParamIndex=1)] 
			StringBuilder pszDir, 
			int cchMaxPath
			);

		/// <summary>
		/// Retrieves the name of the working directory for a Shell link object.
		/// </summary>
		/// <remarks>
		/// Not implemented.
		/// </remarks>
		void SetWorkingDirectory(
			[MarshalAs(UnmanagedType.LPWStr)]
			String pszDir
			);

		/// <summary>
		/// Retrieves the command line arguments associated with a Shell link object.
		/// </summary>
		/// <remarks>
		/// Not implemented.
		/// </remarks>
		void GetArguments(
			[Out, MarshalAs(UnmanagedType.LPWStr, SizeParamIndex=1)] 
			StringBuilder pszArgs, 
			int cchMaxPath
			);

		/// <summary>
		/// Sets the command line arguments for a Shell link object.
		/// </summary>
		/// <remarks>
		/// Not implemented.
		/// </remarks>
		void SetArguments(
			[MarshalAs(UnmanagedType.LPWStr)]
			String pszArgs
			);

		/// <summary>
		/// Gets the hot key for a Shell link object obect.
		/// </summary>
		/// <remarks>
		/// Not implemented.
		/// </remarks>
		void GetHotkey(out short pwHotkey);

		/// <summary>
		/// Sets a hot key for a Shell link object.
		/// </summary>
		/// <remarks>
		/// Not implemented.
		/// </remarks>
		void SetHotKey(short wHotkey);

		/// <summary>
		/// Gets the show command for a Shell link object.
		/// </summary>
		/// <remarks>
		/// Not implemented.
		/// </remarks>
		void GetShowCmd(out uint piShowCmd);

		/// <summary>
		/// Sets the show command for a Shell link object. The show command sets the 
		/// initial show state of the window.
		/// </summary>
		/// <remarks>
		/// Not implemented.
		/// </remarks>
		void SetShowCmd(uint piShowCmd);

		/// <summary>
		/// Retrieves the location (path and index) of the icon for a Shell link object.
		/// </summary>
		/// <remarks>
		/// Not implemented.
		/// </remarks>
		void GetIconLocation(
			[Out(), MarshalAs(UnmanagedType.LPWStr, SizeParamIndex=1)] 
			StringBuilder pszIconPath,
			int cchIconPath, 
			out int iIcon
			);

		/// <summary>
		/// Sets the location (path and index) of the icon for a Shell link object.
		/// </summary>
		/// <remarks>
		/// Not implemented.
		/// </remarks>
		void SetIconLocation(
			[MarshalAs(UnmanagedType.LPWStr)]
			String pszIconPath, 
			int iIcon
			);

		/// <summary>
		/// Sets the relative path to the Shell link object.
		/// </summary>
		/// <remarks>
		/// Not implemented.
		/// </remarks>
		void SetRelativePath(
			[MarshalAs(UnmanagedType.LPWStr)]
			String pszPathRel,
			uint dwReserved
			);

		/// <summary>
		/// Attempts to find the target of a Shell link object, even if it has been moved 
		/// or renamed.
		/// </summary>
		/// <remarks>
		/// Not implemented.
		/// </remarks>
		void Resolve (
			IntPtr hwnd, 
			uint fFlags
			);

		/// <summary>
		/// Stores the object using the specified file name.
		/// </summary>
		/// <remarks>
		/// Not implemented.
		/// </remarks>
		void Save(
			[MarshalAs(UnmanagedType.LPWStr)]
			String pszFileName,
			bool fRemember
			);
	}

	/// <summary>
	/// Not implemented.
	/// </summary>
	/// <remarks>
	/// Not implemented.
	/// </remarks>
	[ComImport(), Guid("00000112-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	internal interface IShellLinkW
	{
		/// <summary>
		/// Not implemented.
		/// </summary>
		/// <remarks>
		/// Not implemented.
		/// </remarks>
		void GetPath (
			[Out(), MarshalAs(UnmanagedType.LPWStr, SizeParamIndex=1)] StringBuilder pszFile, 
			int cchMaxPath, 
			out Win32FindData pfd, 
			uint fFlags
			);
	}

	/// <summary>
	/// Contains basic and last-known other file information about a file that is 
	/// found by the FindFirstFile or FindNextFile  function.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)] 
	internal struct Win32FindData
	{ 
		/// <summary>
		/// Structure that describes the file attributes.
		/// </summary>
		[MarshalAs(UnmanagedType.U4)] 
		internal System.IO.FileAttributes dwFileAttributes; 

		/// <summary>
		/// Structure that specifies when a file or directory was created.
		/// </summary>
		internal FileTime ftCreationTime; 

		/// <summary>
		/// Structure that specifies when a file or directory was last accessed.
		/// </summary>
		internal FileTime ftLastAccessTime; 

		/// <summary>
		/// Structure that specifies when a file or directory was last written to.
		/// </summary>
		internal FileTime ftLastWriteTime; 

		/// <summary>
		/// High order word of the file size.
		/// </summary>
		internal int nFileSizeHigh; 

		/// <summary>
		/// Low-order word of file size, in bytes.
		/// </summary>
		internal int nFileSizeLow; 

		/// <summary>
		/// If the dwFileAttributes member includes the FILE_ATTRIBUTE_REPARSE_POINT 
		/// attribute, this member specifies the reparse point tag.
		/// </summary>
		internal int dwReserved0; 

		/// <summary>
		/// Not implemented.
		/// </summary>
		internal int dwReserved1; 

		/// <summary>
		/// File name.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=260)] 
		internal string cFileName; 

		/// <summary>
		/// Not implemented.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=14)] 
		internal string cAlternateFileName; 
	} 

	/// <summary>
	/// Specifies the number of 100-nanosecond ticks since midnight January 1, 1601.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)] 
	internal struct FileTime
	{ 
		/// <summary>
		/// The low-order part of the file time.
		/// </summary>
		internal uint dwLowDateTime; 

		/// <summary>
		/// The high-order part of the file time.
		/// </summary>
		internal uint dwHighDateTime; 
	}; 

	/// <summary>
	/// Returns NoError or an Error. 
	/// </summary>
	[Serializable()]
	internal enum SvcException
	{
		/// <summary>
		/// No error.
		/// </summary>
		NoError = 0,
		/// <summary>
		/// Error.
		/// </summary>
		Error = 1
	}

	/// <summary>
	/// Shell related File Attributes
	/// </summary>
	[Flags]	internal enum FILE_ATTR : uint
	{
		/// <summary>
		/// no attributes set
		/// </summary>
		None = 0,
		/// <summary>
		/// common Win32 attribute Read-only
		/// </summary>
		FILE_ATTRIBUTE_READONLY = 0x00000001, 
		/// <summary>
		/// common Win32 attribute Hidden
		/// </summary>
		FILE_ATTRIBUTE_HIDDEN = 0x00000002, 
		/// <summary>
		/// common Win32 attribute System
		/// </summary>
		FILE_ATTRIBUTE_SYSTEM = 0x00000004,
		/// <summary>
		/// common Win32 attribute Directory
		/// </summary>
		FILE_ATTRIBUTE_DIRECTORY = 0x00000010,
		/// <summary>
		/// common Win32 attribute Archive
		/// </summary>
		FILE_ATTRIBUTE_ARCHIVE = 0x00000020,
		/// <summary>
		/// common Win32 attribute Device
		/// </summary>
		FILE_ATTRIBUTE_DEVICE = 0x00000040,
		/// <summary>
		/// common Win32 attribute Normal
		/// </summary>
		FILE_ATTRIBUTE_NORMAL = 0x00000080,
		/// <summary>
		/// common Win32 attribute Temporary
		/// </summary>
		FILE_ATTRIBUTE_TEMPORARY = 0x00000100, 
		/// <summary>
		/// common Win32 attribute SparseFile
		/// </summary>
		FILE_ATTRIBUTE_SPARSE_FILE = 0x00000200,
		/// <summary>
		/// common Win32 attribute ReparsePoint
		/// </summary>
		FILE_ATTRIBUTE_REPARSE_POINT = 0x00000400,
		/// <summary>
		/// common Win32 attribute Compressed
		/// </summary>
		FILE_ATTRIBUTE_COMPRESSED = 0x00000800, 
		/// <summary>
		/// common Win32 attribute Offline
		/// </summary>
		FILE_ATTRIBUTE_OFFLINE = 0x00001000,
		/// <summary>
		/// common Win32 attribute NotContentIndexed
		/// </summary>
		FILE_ATTRIBUTE_NOT_CONTENT_INDEXED = 0x00002000,
		/// <summary>
		/// common Win32 attribute Encrypted
		/// </summary>
		FILE_ATTRIBUTE_ENCRYPTED = 0x00004000, 
		/// <summary>
		/// Aggregate value of all attributes.
		/// </summary>
		FILE_ATTRIBUTE_VALID_ATTRIBUTES = 0x00007FB7, 
		/// <summary>
		/// common Win32 attribute
		/// </summary>
		FILE_ATTRIBUTE_VALID_FLAGS = 0x00007FFF

	}

	/// <summary>
	/// System Icon IDs.
	/// </summary>
	internal enum SystemIconIDs : int
	{
		/// <summary>
		/// Default icon.
		/// </summary>
		IDI_WINLOGO = 32517
	}

	/// <summary>
	/// GetFileInfo constants for retrieving icons and attributes.
	/// </summary>
	[Flags]
	internal enum SHGFI : uint
	{ 
		/// <summary>
		/// get icon
		/// </summary>
		SHGFI_ICON              = 0x000000100,     
		/// <summary>
		/// get display name
		/// </summary>
		SHGFI_DISPLAYNAME       = 0x000000200,     
		/// <summary>
		/// get type name
		/// </summary>
		SHGFI_TYPENAME          = 0x000000400,     
		/// <summary>
		/// get attributes
		/// </summary>
		SHGFI_ATTRIBUTES        = 0x000000800,     
		/// <summary>
		/// get icon location
		/// </summary>
		SHGFI_ICONLOCATION      = 0x000001000,     
		/// <summary>
		/// return exe type
		/// </summary>
		SHGFI_EXETYPE           = 0x000002000,     
		/// <summary>
		/// get system icon index
		/// </summary>
		SHGFI_SYSICONINDEX      = 0x000004000,     
		/// <summary>
		/// put a link overlay on icon
		/// </summary>
		SHGFI_LINKOVERLAY       = 0x000008000,     
		/// <summary>
		/// show icon in selected state
		/// </summary>
		SHGFI_SELECTED          = 0x000010000,     
		/// <summary>
		/// get only specified attributes
		/// </summary>
		SHGFI_ATTR_SPECIFIED    = 0x000020000,     
		/// <summary>
		/// get large icon
		/// </summary>
		SHGFI_LARGEICON         = 0x000000000,     
		/// <summary>
		/// get small icon
		/// </summary>
		SHGFI_SMALLICON         = 0x000000001,     
		/// <summary>
		/// get open icon
		/// </summary>
		SHGFI_OPENICON          = 0x000000002,     
		/// <summary>
		/// get shell size icon
		/// </summary>
		SHGFI_SHELLICONSIZE     = 0x000000004,
		/// <summary>
		/// pszPath is a pidl 
		/// </summary>
		SHGFI_PIDL              = 0x000000008,     
		/// <summary>
		/// use passed dwFileAttribute 
		/// </summary>
		SHGFI_USEFILEATTRIBUTES = 0x000000010,
		/// <summary>
		/// apply the appropriate overlays
		/// </summary>
		SHGFI_ADDOVERLAYS       = 0x000000020,     
		/// <summary>
		/// Get the index of the overlay in the upper 8 bits of the iIcon
		/// </summary>
		SHGFI_OVERLAYINDEX      = 0x000000040
	}

	/// <summary>
	/// The CSIDL and CSIDL_FLAG values provide a unique system-independent way to 
	/// identify special folders used frequently by applications, but which may not 
	/// have the same name or location on any given system. For example, the system 
	/// folder may be "Winnt" on one computer and "Windows" on another.
	/// </summary>

	internal enum CSIDL : int
	{
		/// <summary>
		/// The virtual folder containing the objects in the user's Recycle Bin.
		/// </summary>
		CSIDL_BITBUCKET = 0x000a,
		/// <summary>
		/// The file system directory used to physically store file objects on the user's 
		/// desktop. 
		/// </summary>
		CSIDL_DESKTOPDIRECTORY = 0x0010,
		/// <summary>
		/// The virtual folder containing the user's choice of computers. 
		/// </summary>
		CSIDL_DRIVES = 0x0011,
		/// <summary>
		/// The virtual folder that represents the Microsoft Windows desktop, the root 
		/// of the namespace. 
		/// </summary>
		CSIDL_DESKTOP = 0x0000,
		/// <summary>
		/// The virtual folder containing the icons for fonts installed on the user's 
		/// Windows computer. 
		/// </summary>
		CSIDL_FONTS = 0x0014,
		/// <summary>
		/// The file system directory that contains the user's storage objects. 
		/// </summary>
		CSIDL_PERSONAL = 0x0005,
		/// <summary>
		/// The file system directory that contains the user's printer objects.
		/// </summary>
		CSIDL_PRINTERS = 0x0004,
		/// <summary>
		/// The file system directory that contains the programs and folders that appear 
		/// on the Start menu for all users. 
		/// </summary>
		CSIDL_COMMON_STARTMENU = 0x0016,
		/// <summary>
		/// The file system directory that corresponds to the user's name of the Startup 
		/// program group the on the Start menu for all users. Applications or shortcuts 
		/// that are placed in this folder are started automatically when the system is 
		/// started. This process occurs even if no user logs on after the system is 
		/// started. 
		/// </summary>
		CSIDL_COMMON_STARTUP = 0x0018
	}
	
	abstract class SafeNativeMethods
	{
		public static Guid IID_IShellFolder =  new Guid("000214E6-0000-0000-C000-000000000046");

		[DllImport("shell32.dll", EntryPoint="SHGetFileInfo")]
		internal extern static int SHGetFileInfo(string pszPath,
			FILE_ATTR dwFileAttributes,
			ref SHFILEINFO psfi,
			uint cbSizeFileInfo,
			SHGFI flags);

		/// <summary>
		/// Overloaded.  Takes a relative PIDL and gets the info.
		/// </summary>
		[DllImport("shell32.dll", EntryPoint="SHGetFileInfoA", CharSet=CharSet.Auto)]
		internal extern static int SHGetFileInfoA(IntPtr pidl,
			FILE_ATTR dwFileAttributes,
			ref SHFILEINFO psfi,
			uint cbSizeFileInfo,
			SHGFI flags);

		[DllImport("shell32.dll", EntryPoint="SHGetSpecialFolderLocation",
			 CharSet=CharSet.Auto)]
		internal extern static uint SHGetSpecialFolderLocation(IntPtr hWnd,
			CSIDL nFolder, out IntPtr Pidl);

		[DllImport("shell32.dll", EntryPoint="SHGetDesktopFolder",
			 CharSet=CharSet.Auto)]
		internal extern static uint SHGetDesktopFolder (out IShellFolder ishellFolder);

		[DllImport("shell32.dll", EntryPoint="SHGetPathFromIDList")]
		internal extern static uint SHGetPathFromIDList(IntPtr pidl,
			StringBuilder path);

		[DllImportAttribute("shell32.dll", EntryPoint="SHBindToParent")]
		public static extern int SHBindToParent(IntPtr pidl,
			[In, MarshalAs(UnmanagedType.LPStruct)]Guid riid, out IShellFolder ppv,
			ref IntPtr ppidlLast);

		[DllImport("shlwapi.dll", EntryPoint="StrRetToBSTR")]
		public static extern uint StrRetToBSTR(ref STRRET pstr, IntPtr pidl,
			[MarshalAs(UnmanagedType.BStr)] out String pbstr); 

		[DllImport("shlwapi.dll", EntryPoint="StrRetToBuf")]
		public static extern uint StrRetToBuf (
			ref STRRET pstr, 
			IntPtr pidl,
			StringBuilder pszBuf, 
			int cchBuf);

		[DllImport("User32.dll", EntryPoint="DestroyIcon")]
		internal extern static int DestroyIcon(IntPtr hIcon);

		[DllImport("user32.dll", EntryPoint="GetIconInfo",
			 CharSet=CharSet.Auto, SetLastError=true)]
		private static extern int GetIconInfo(IntPtr hIcon, ref ICONINFO iconInfo);

		/// <summary>
		/// We use this version for getting Win32 bitmap data.
		/// </summary>
		[DllImport("gdi32.dll", EntryPoint="GetDIBits",
			 CharSet=CharSet.Auto, SetLastError=true)]
		private static extern int GetDIBits(IntPtr hdc, IntPtr hbmp, uint uStartScan,
			uint cScanLines, IntPtr lpvBits, ref BITMAPINFO lpbi, uint uUsage);

		/// <summary>
		/// We use this version just to return the header of the pixel data.
		/// </summary>
		[DllImport("gdi32.dll", EntryPoint="GetDIBits",
			 CharSet=CharSet.Auto, SetLastError=true)]
		private static extern int GetDIBits(IntPtr hdc, IntPtr hbmp, uint uStartScan,
			uint cScanLines, IntPtr lpvBits, IntPtr lpbi, uint uUsage);

		[DllImport("gdi32.dll", EntryPoint="DeleteObject", CharSet=CharSet.Auto)]
		private static extern int DeleteObject(IntPtr hObject);

		[DllImport("gdi32.dll", EntryPoint="MaskBlt", CharSet=CharSet.Auto)]
		internal extern static bool MaskBlt(IntPtr hdcDest, int nXDest, int nYDest,
			int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, IntPtr hbmMask,
			int xMask, int yMask, int dwRop);

		[DllImport("gdi32.dll", EntryPoint="AlphaBlend", CharSet=CharSet.Auto)]
		internal extern static bool AlphaBlend(IntPtr hdcDest, int nXOriginDest, int nYOriginDest,
			int nWidthDest, int nHeightDest, 
			IntPtr hdcSrc, int nXOriginSrc, int nYOriginSrc, int nWidthSrc, int nHeightSrc,
			BLENDFUNCTION blendFunction);

		[DllImport("kernel32", EntryPoint="RtlMoveMemory")]
		private extern static int CopyMemory(IntPtr lpvDest, IntPtr lpvSrc, int cbCopy);

		[DllImport("gdi32.dll", EntryPoint="CreateDIBSection")]
		private extern static IntPtr  CreateDIBSection(IntPtr hdc, ref BITMAPINFO pbmi,
			uint iUsage, out IntPtr ppvBits, IntPtr hSection, uint dwOffset);

		[DllImport("comctl32.dll", EntryPoint="ImageList_Add")]
		private extern static bool ImageList_Add(IntPtr hImageList, IntPtr hBitmap, 
			IntPtr hMask);

		[DllImport("User32.dll", EntryPoint="LoadIcon", CharSet=CharSet.Auto)]
		internal extern static IntPtr LoadIcon(IntPtr instance, SystemIconIDs iconResource);

		#region Simple icon manipulation

		/// <summary>
		/// Gets an icon from a pIDL relative to the desktop folder
		/// </summary>
		/// <param name="absolutePIDL">Absolute PIDL</param>
		/// <param name="large">true to load the large icon, false for the small icon</param>
		/// <returns>the associated Win32 Icon</returns>
		internal static Icon GetIcon(IntPtr absolutePIDL, bool large)
		{
			SHFILEINFO fileInfo = new SHFILEINFO();
			SHGFI flags = 0;
			// we want an icon...
			flags = SHGFI.SHGFI_PIDL | SHGFI.SHGFI_ICON;
			// and I want Explorer Style icons
			if (large)
				flags |= SHGFI.SHGFI_LARGEICON;
			else
				flags |= SHGFI.SHGFI_SMALLICON;

			// Get Icon and Info using SHGetFileInfoA
			SHGetFileInfoA(absolutePIDL, FILE_ATTR.None, ref fileInfo, 
				(uint)Marshal.SizeOf (fileInfo), 	flags);
			Icon smallIcon = Icon.FromHandle(fileInfo.hIcon);
			Icon tempIcon=(Icon)smallIcon.Clone();
			DestroyIcon(fileInfo.hIcon);
			fileInfo.Dispose();
			return tempIcon;
		}

		/// <summary>
		/// Gets an icon from a Win32 file you know about.  For example, note that
		/// the display name can fall through to the extension search, so passing
		/// in ".TXT" will return the icon for a file of a text file, and
		/// "C:\boot.ini" will return the icon for a *particular* text file.
		/// 
		/// Overloaded.  If no path is found and the passed string has extension
		/// information only, you will get the generic icon for that extension.
		/// 
		/// </summary>
		/// <param name="displayName">Path and file name, or file name with extension.</param>
		/// <param name="large">true for loading the large icon, false for the small icon.</param>
		/// <returns>Associated Win32 Icon</returns>
		internal static Icon GetIcon(string displayName, bool large)
		{
			Icon ic=null;
			SHFILEINFO fileInfo = new SHFILEINFO();
			// Our flags are simple
			SHGFI flags = SHGFI.SHGFI_ICON | SHGFI.SHGFI_USEFILEATTRIBUTES | SHGFI.SHGFI_SHELLICONSIZE;
			// And we want either small or large icons
			if (large)
				flags |= SHGFI.SHGFI_LARGEICON;
			else
				flags |= SHGFI.SHGFI_SMALLICON;
			SHGetFileInfo(displayName,FILE_ATTR.FILE_ATTRIBUTE_NORMAL, 
				ref fileInfo, (uint)Marshal.SizeOf (fileInfo), flags);
			ic=(Icon)Icon.FromHandle(fileInfo.hIcon).Clone();
			DestroyIcon(fileInfo.hIcon);
			fileInfo.Dispose();
			return ic;
		}

		/// <summary>
		/// Gets the icon mapped to an object
		/// </summary>
		/// <param name="parentShellFolder">Parent Shellfolder</param>
		/// <param name="relativePIDL">Relative PIDL</param>
		/// <param name="large">true to load the large icon; false to load the small one</param>
		/// <returns>the associated Win32 Icon</returns>
		internal static Icon GetIcon(IShellFolder parentShellFolder,
			IntPtr relativePIDL, bool large)
		{
			Icon ic=null;
			uint attr = 0;
			int piIndex = 0;
			int piFlags = 0;
			// I tried just passing the IExtractIcon interface, but the ref vs. out or
			// in the function turned to pish and I couldn't get it to pass it right.
			GuidAttribute guidAtt=(GuidAttribute)Attribute.GetCustomAttribute(typeof(IExtractIcon), typeof(GuidAttribute));
			Guid riidIconClsid = new Guid(guidAtt.Value);
			IntPtr ptrIExtractIcon=IntPtr.Zero;
			// The relative PIDL is passed by reference, so the shell receives
			// a pointer to it.
			parentShellFolder.GetUIObjectOf((IntPtr)(0), 1, 
				ref relativePIDL, ref riidIconClsid, 
				ref attr, ref ptrIExtractIcon);
			IntPtr u=IntPtr.Zero;
			if (u.Equals(ptrIExtractIcon))
				return null;
			IExtractIcon extractIcon=(IExtractIcon) Marshal.GetObjectForIUnknown(ptrIExtractIcon);
			StringBuilder szIconFile = new StringBuilder(256);
			// Get the Icon File and Index
			extractIcon.GetIconLocation(2, szIconFile, 256, ref piIndex, ref piFlags);
			IntPtr smallIcon=IntPtr.Zero;
			IntPtr largeIcon=IntPtr.Zero;
			extractIcon.Extract(szIconFile.ToString(), piIndex, 
				ref largeIcon, ref smallIcon, 32 + 1048576);
			try
			{
				if (large)
					ic=(Icon)Icon.FromHandle(largeIcon).Clone();
				else
					ic=(Icon)Icon.FromHandle(smallIcon).Clone();
			}
			finally
			{
				DestroyIcon(smallIcon);
				DestroyIcon(largeIcon);
				Marshal.Release (ptrIExtractIcon);
			}
			return ic;
		}

		/// <summary>
		/// Determines the pixel format of an icon, so that icons with 256 colors
		/// or alpha layers can be saved correctly.
		/// </summary>
		internal static PixelFormat GetIconFormat(Icon icon)
		{
			var info = new ICONINFO();
			if (GetIconInfo(icon.Handle, ref info) == 0)
				return PixelFormat.Undefined;
			try
			{
				var bitmapInfo = new BITMAPINFO();
				bitmapInfo.colors = 0;
				bitmapInfo.biSize = 44;
				bitmapInfo.biWidth = 0;
				bitmapInfo.biHeight = 0;
				bitmapInfo.biPlanes = 1;
				bitmapInfo.biBitCount = 0;
				bitmapInfo.biCompression = 0;
				using (Graphics currentGraphics = Graphics.FromHwnd(IntPtr.Zero))
				{
					var dc = currentGraphics.GetHdc();
					try
					{
						if (GetDIBits(dc, info.hbmColor,
							0, 0, IntPtr.Zero, ref bitmapInfo, 0) == 0)
						{
							throw new Win32Exception (
								Marshal.GetLastWin32Error());
						}
					}
					finally
					{
						currentGraphics.ReleaseHdc(dc);
					}
				}
				if (bitmapInfo.biBitCount == 32)
					return PixelFormat.Format32bppArgb;
				using (var bmp = Image.FromHbitmap(info.hbmColor))
					return bmp.PixelFormat;
			}
			catch (Win32Exception)
			{
				return PixelFormat.Undefined;
			}
			finally
			{
				try
				{
					DeleteObject(info.hbmColor);
					DeleteObject(info.hbmMask);
				}
				catch (Exception)
				{}
			}
		}

		/// <summary>
		/// Converts an icon to a bitmap, keeping alpha transparency when the icon has it.
		/// </summary>
		public static Bitmap GetBitmapFromIcon(Icon ico)
		{
			ICONINFO ii = new ICONINFO();
			GetIconInfo(ico.Handle, ref ii);
			
			try
			{
				Bitmap icon_bmp = Image.FromHbitmap(ii.hbmColor); 
				// Retreive the icon color pixel values of the Icon colour bitmap if a pixel 
				// has an alpha > 0 then we assume we want it otherwise we have to look 
				// at the mask bitmap to get the transparency of the pixel.
				BitmapData icon_data;
				Rectangle r = new Rectangle (0, 0, icon_bmp.Width, icon_bmp.Height);
				icon_data = icon_bmp.LockBits(r,  
					ImageLockMode.ReadOnly, icon_bmp.PixelFormat);
				bool useImageColour = false;
				// Copy the icon data into a new bitmap if we have a true color icon
				Bitmap bWithAlpha = new Bitmap(icon_data.Width , icon_data.Height, 
					icon_data.Stride, PixelFormat.Format32bppArgb , icon_data.Scan0);
				for (int row = 0; row <= icon_data.Height - 1; row++)
				{
					for (int col = 0; col <= icon_data.Width - 1; col++)
					{
						Color iconPixel = Color.FromArgb (Marshal.ReadInt32 (
							icon_data.Scan0, icon_data.Stride * row + 4 * col));
						if (iconPixel.A > 0 &  iconPixel.A < 255)
						{
							useImageColour = true;
							break;
						}
					}
					if (useImageColour)
						break;
				}
				icon_bmp.UnlockBits(icon_data);
				
				// Conditionally return the bitmap we must return an exact Format32bppArgb
				// (false colour) bitmap for the alpha blended transparancy but we must
				// return the original 16 colour image if we have transparency set from
				// the icon mask bitmap.  Otherwise the alpha transparency will not work in
				// and old style icons that require transparency.
				if (useImageColour)
					return new Bitmap(bWithAlpha);
				else
					using (Bitmap icoBitmap = ico.ToBitmap())
						return new Bitmap(icoBitmap);
			}
			finally
			{
				DeleteObject (ii.hbmColor);
				DeleteObject(ii.hbmMask);
			}	
		}

		#endregion

		internal static void AddBitmapToImageList (Bitmap bm, ImageList il)
		{
			IntPtr pBmp=IntPtr.Zero;
			IntPtr hBmp;

			BITMAPINFO bi = new BITMAPINFO();
						
			//Fill the BITMAPINFO structure by using a 32 bit BGR format for the data so the 
			//transparency will work as expected.
			bi.biSize = 40;
			bi.biBitCount = 32;
			bi.biPlanes = 1;
			bi.biWidth = bm.Width;
			bi.biHeight = bm.Height;

			hBmp = CreateDIBSection (IntPtr.Zero , ref bi , 0 , out pBmp, IntPtr.Zero, 0);			
			if ((hBmp == IntPtr.Zero) || (pBmp == IntPtr.Zero))
				throw new InvalidOperationException ("Unable to create DIB section, " + bm.Size.ToString());
					
			//Fill the bitmap data with the source data
			try
			{
				int l=bm.Width * 4;
				BitmapData bmD = bm.LockBits(new Rectangle(0, 0, bm.Width, bm.Height),
					ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
				try
				{
					int sourceStride=bmD.Stride;
					//Image is flipped. Data has to be copied one row at a time
					for (int y = 0; y < bm.Height; y++)
					{
						// copy bytes down, scanline by scanline
						CopyMemory (new IntPtr(pBmp.ToInt64() + (bm.Height - y - 1) * l),
						new IntPtr(bmD.Scan0.ToInt64() + y * sourceStride), l);
					}
				}
				finally
				{
					//unlock the bitmap data
					bm.UnlockBits (bmD);
				}
				// and use the native interface to add it
				ImageList_Add (il.Handle , hBmp , IntPtr.Zero);
			}
			finally
			{
				//clean up
				DeleteObject (hBmp);
			}
		}

	}
}
