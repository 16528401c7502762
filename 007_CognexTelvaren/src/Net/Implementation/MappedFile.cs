using System;
using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;

namespace Cognex.Telvaren.Net.Implementation
{	 
	/// <summary>
    /// Specifies how the operating system should open a file.
    /// </summary>
    public enum TelvarenMappedFileMode
	{
		/// <summary>Specifies that the operating system should create a new file. This requires System.Security.Permissions.FileIOPermissionAccess.Write permission. If the file already exists, an System.IO.IOException exception is thrown.</summary>
        CreateNew = 1,
		/// <summary>Specifies that the operating system should create a new file. If the file already exists, it will be overwritten. This requires System.Security.Permissions.FileIOPermissionAccess.Write permission. FileMode.Create is equivalent to requesting ERROR_ALWAYS_CREATE_FILE Win32 API.</summary>
        Create = 2,
		/// <summary>Specifies that the operating system should open an existing Microsoft .NET Compact Framework file. Only read access is allowed, and it does not have to be a file. If the file does not exist, an System.IO.FileNotFoundException exception is thrown.This requires System.Security.Permissions.FileIOPermissionAccess.Read permission.FileMode.Open is equivalent to requesting ERROR_ALWAYS_OPEN_FILE Win32 API.</summary>
        Open = 3,
		/// <summary>Specifies that the operating system should open a file if it exists; otherwise, a new file should be created. If the file is opened with FileAccess.Read access, System.Security.Permissions.FileIOPermissionAccess.Read permission is required. If the file access is FileAccess.Write, System.Security.Permissions.FileIOPermissionAccess.Write permission is required. If the file is opened with FileAccess.ReadWrite, both System.Security.Permissions.FileIOPermissionAccess.Read and System.Security.Permissions.FileIOPermissionAccess.Write permissions are required. FileMode.OpenOrCreate is equivalent to requesting ERROR_OPEN_ALWAYS Win32 API.</summary>
        OpenOrCreate = 4,
		/// <summary>Specifies that the operating system should open an existing file. When the file is opened, it should be truncated so that its size is zero bytes. This requires System.Security.Permissions.FileIOPermissionAccess.Write permission. Attempts to read from a file opened with FileMode.Truncate cause an exception.FileMode.Truncate is equivalent to requesting ERROR_ALWAYS_CREATE_FILE Win32 API.</summary>
        Truncate = 5,
		/// <summary>Opens the file if it exists and seeks to the end of the file, or creates a new file. This requires System.Security.Permissions.FileIOPermissionAccess.Append permission.FileMode.Append can be used only in conjunction with FileAccess.Write. Trying to seek to a position before the end of the file throws an System.IO.IOException exception, and any attempt to read fails and throws a NotSupportedException.</summary>
        Append = 6
	};

	/// <summary>
    /// Defines constants for read, write, or read/write access to a mapped file.
    /// </summary>
    [Flags]
    public enum TelvarenMappedFileAccess
	{
		/// <summary>Read access to the file. Data can be read from the file. Combine with Write for read/write access.</summary>
        Read = 1,
		/// <summary>Write access to the file. Data can be written to the file. Combine with Read for read/write access.</summary>
        Write = 2,
		/// <summary>Read and write access to the file. Data can be written to and read from the file.</summary>
        ReadWrite = 3,
	}
}
