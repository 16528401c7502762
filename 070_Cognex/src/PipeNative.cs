/*
 * Gives .NET code direct access to the kernel32 named-pipe and file functions, plus the error
 * codes and wait constants used to read their results. A typical server creates a pipe, waits in
 * ConnectNamedPipe, reads and writes, then flushes, disconnects and closes the handle. Each import
 * sets the last Win32 error, which GetLastError reads.
 */
using System;
using System.Net.Sockets;

[System.Security.SuppressUnmanagedCodeSecurity]
public class PipeNative
{
    /// <summary>
    /// The maximum-instances value that lets the system allow as many pipe instances as resources
    /// permit.
    /// </summary>
    public const UInt32 PIPE_UNLIMITED_INSTANCES = 255;

    public const UInt64 ERROR_SUCCESS = 0;
    public const UInt64 ERROR_CANNOT_CONNECT_TO_PIPE = 2;
    public const UInt64 ERROR_PIPE_BUSY = 231;
    public const UInt64 ERROR_NO_DATA = 232;
    public const UInt64 ERROR_PIPE_NOT_CONNECTED = 233;
    /// <summary>
    /// In message-read mode, ReadFile fails with this code when a message is longer than the
    /// buffer, and the rest can be read next.
    /// </summary>
    public const UInt64 ERROR_MORE_DATA = 234;
    /// <summary>
    /// ConnectNamedPipe fails with this code when a client connected before the call; the pipe is
    /// then already usable.
    /// </summary>
    public const UInt64 ERROR_PIPE_CONNECTED = 535;
    public const UInt64 ERROR_PIPE_LISTENING = 536;

    /// <summary>
    /// Timeouts for WaitNamedPipe.
    /// </summary>
    public const UInt32 NMPWAIT_WAIT_FOREVER = 0xffffffff;
    public const UInt32 NMPWAIT_NOWAIT = 0x00000001;
    public const UInt32 NMPWAIT_USE_DEFAULT_WAIT = 0x00000000;

    /// <summary>
    /// CreateNamedPipe and CreateFile signal failure by returning this handle value, so compare the
    /// returned IntPtr with it.
    /// </summary>
    public const int INVALID_HANDLE_VALUE = -1;

    /// <summary>
    /// Must be called right after the failing import, before other interop calls can overwrite the
    /// stored error.
    /// </summary>
    public static UInt32 GetLastError()
    {
        return (UInt32)System.Runtime.InteropServices.Marshal.GetLastWin32Error();
    }

    [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true)]
    public static extern IntPtr CreateNamedPipe(
        string lpName,
        PipeOpenMode dwOpenMode,
        PipeMode dwPipeMode,
        uint nMaxInstances,
        uint nOutBufferSize,
        uint nInBufferSize,
        uint nDefaultTimeOut,
        IntPtr pipeSecurityAttributes);

    [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true)]
    public static extern bool ConnectNamedPipe(IntPtr hHandle, IntPtr lpOverlapped);

    [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true)]
    public static extern bool WaitNamedPipe(string name, int timeout);

    [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true)]
    public static extern bool SetNamedPipeHandleState(
        IntPtr hHandle,
        ref PipeMode lpMode,        /* [In][Optional] */
        IntPtr lpMaxCollectionCount,    /* [In][Optional] */
        IntPtr lpCollectDataTimeout);    /* [In][Optional] */

    [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true)]
    public static extern IntPtr CreateFile(
        string lpFileName,
        FileDesiredAccess dwDesiredAccess,
        FileShareMode dwShareMode,
        IntPtr fileSecurityAttributes,
        FileCreationDisposition dwCreationDisposition,
        uint dwFlagsAndAttributes,
        uint hTemplateFile);

    [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true)]
    public static extern bool ReadFile(
        IntPtr hHandle,
        byte[] lpBuffer,
        uint nNumberOfBytesToRead,
        out uint lpNumberOfBytesRead,
        IntPtr lpOverlapped);

    [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true)]
    public static extern bool WriteFile(
        IntPtr hHandle,
        byte[] lpBuffer,
        uint nNumberOfBytesToWrite,
        out uint lpNumberOfBytesWritten,
        IntPtr lpOverlapped);

    [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true)]
    public static extern bool CloseHandle(IntPtr hHandle);

    /// <summary>
    /// Blocks until the client has read all written data, so call it before DisconnectNamedPipe or
    /// the client may lose unread bytes.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true)]
    public static extern bool FlushFileBuffers(IntPtr hHandle);

    [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true)]
    public static extern bool DisconnectNamedPipe(IntPtr hHandle);
}
