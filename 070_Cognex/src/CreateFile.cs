#region Using Directives

using System;

#endregion Using Directives
/// <summary>
/// These values are single choices, so pass exactly one. Combining them yields another member:
/// CREATE_NEW | CREATE_ALWAYS equals 3, which is OPEN_EXISTING.
/// </summary>
[Flags]
public enum FileCreationDisposition : uint
{
    CREATE_NEW = 1,
    CREATE_ALWAYS = 2,
    OPEN_EXISTING = 3,
    OPEN_ALWAYS = 4,
    TRUNCATE_EXISTING = 5
}
[Flags]
public enum FileDesiredAccess : uint
{
    /// <summary>
    /// Access rights are separate high bits and may be combined. For example, GENERIC_READ |
    /// GENERIC_WRITE is 0xC0000000.
    /// </summary>
    GENERIC_READ = 0x80000000,
    GENERIC_WRITE = 0x40000000,
    GENERIC_EXECUTE = 0x20000000,
    GENERIC_ALL = 0x10000000
}
[Flags]
public enum FileShareMode : uint
{
    /// <summary>
    /// Zero grants no sharing, so other opens of the same file fail while the handle stays open.
    /// </summary>
    Zero = 0x00000000,
    FILE_SHARE_DELETE = 0x00000004,
    FILE_SHARE_READ = 0x00000001,
    FILE_SHARE_WRITE = 0x00000002
}
/// <summary>
/// nLength must hold the marshalled size of this struct.
/// </summary>
public struct SECURITY_ATTRIBUTES
{
    public int nLength;
    public IntPtr lpSecurityDescriptor;
    public bool bInheritHandle;
}

[Flags]
public enum PipeOpenMode : uint
{
    PIPE_ACCESS_INBOUND = 0x00000001,

    PIPE_ACCESS_OUTBOUND = 0x00000002,

    /// <summary>
    /// Duplex is inbound | outbound, that is 1 | 2 = 3.
    /// </summary>
    PIPE_ACCESS_DUPLEX = 0x00000003,
}

/// <summary>
/// The following values are defined for the pipe's read and wait modes.
/// </summary>
public enum PipeMode : uint
{
    /// <summary>
    /// Data is written to the pipe as a stream of bytes. This mode cannot be used with PIPE_READMODE_MESSAGE.
    /// </summary>
    PIPE_TYPE_BYTE = 0x00000000,
    /// <summary>
    /// Data is written to the pipe as a stream of messages. This mode can only be used on a message pipe.
    /// </summary>
    PIPE_TYPE_MESSAGE = 0x00000004,
    /// <summary>
    /// Data is read from the pipe as a stream of bytes.
    /// </summary>
    PIPE_READMODE_BYTE = 0x00000000,
    /// <summary>
    /// Data is read from the pipe as a stream of messages. Can only be used if PIPE_TYPE_MESSAGE is also specified.
    /// </summary>
    PIPE_READMODE_MESSAGE = 0x00000002,
    /// <summary>
    /// Blocking wait mode.
    /// </summary>
    PIPE_WAIT = 0x00000000,
    /// <summary>
    /// Nonblocking wait mode - NOT RECOMMENDED.
    /// </summary>
    PIPE_NOWAIT = 0x00000001
}
