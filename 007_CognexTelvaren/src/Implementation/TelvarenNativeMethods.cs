using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using System.Net.Sockets;
using System.Collections;  // For ArrayList
using System.Drawing;

using Cognex.Telvaren.Geometry;


namespace Cognex.Telvaren.Implementation
{
  /// <summary>
  /// Provides interop with unmanaged Windows methods and structures
  /// </summary>
  /// <remarks>
  /// <para>
  /// Note that methods and properties declared in this class will prefer to call the
  /// corresponding PC version of the un-managed method if one exists.
  /// </para>
  /// <para>
  /// The Win32 API can't look into P/Invoke arrays.  Usually this is not a problem because
  /// this doesn't affect blittable types like byte, short, int, and float.  But we need
  /// to specifically allocate memory for the array members of arrays of structs so that
  /// the Win32 API call can stuff it's return values into these and our app can read them
  /// back out.  To do this, we first do a Marhsal.SizeOf(<paramref name="ArrayType"/>[]) to
  /// get the number of bytes to allocate, we then use Marhsal.AllocHGlobal to get a pointer
  /// to the allocated memory, we pass that pointer to the API function, then we use
  /// Marshal.Copy to copy the data from the allocated area to our C# array.  In the case of
  /// structs, we copy each struct individually just to be safe.
  /// </para>
  /// </remarks>
  [SuppressUnmanagedCodeSecurity()]
  public static partial class TelvarenNativeMethods
  {
    /// <summary>
    /// The unmanaged GDI DLL name.
    /// </summary>
    private const string GdiDllName = "Gdi32.dll";

    /// <summary>
    /// The unmanaged Kernel DLL name
    /// </summary>
    private const string KernelDllName = "Kernel32.dll";

    /// <summary>
    /// The unmanaged User DLL name.
    /// </summary>
    private const string UserDllName = "User32.dll";

    /// <summary>
    /// The unmanaged WinSock name.
    /// </summary>
    private const string WinSockDllName = "ws2_32.dll";

    /// <summary>
    /// The unmanaged Msimg32.dll DLL name.
    /// </summary>
    private const string MsimgDllName = "Msimg32.dll";

    /// <summary>
    /// The unmanaged CeCoreDll DLL name.
    /// </summary>
    private const string CoreDllName = "CoreDll.dll";

    /// <summary>
    /// The unmanaged msvcrt DLL name.
    /// </summary>
    private const string MsvcrtDllName = "msvcrt.dll";

    /// <summary>
    /// The CE specific WinSock DLL name
    /// </summary>
    private const string CeWinSockDllName = "ws2.dll";

    /// <summary>
    /// The unmanaged CE ToolHelp32 DLL name.
    /// </summary>
    private const string ToolHelpDllName = "toolhelp.dll";

    /// <summary>
    /// the unmanged Iphlpapi Dll name
    /// </summary>
    private const string IphlpapiDllName = "Iphlpapi.dll";

    /// <summary>
    /// The internal Cognex file name for this DLL.  We use this to grab pointers
    /// to our own exported functions.
    /// </summary>
    private const String INTERNAL_DLL_NAME = "Cognex.Telvaren.Internal.dll";

    #region Enumerations

    #region Face Recognition / Smooth Stretch constants

    /// <summary>
    /// The DIB color table contains literal RGB values
    /// </summary>
    public const int DIB_RGB_COLORS = 0;

    /// <summary>
    /// Various Bitmap Infomation constant
    /// </summary>
    public const int BI_RGB = 0;
    /// <summary>
    /// With BI_BITFIELDS, the colour masks follow the header in place of a palette. This is how a
    /// 16bpp RGB565 DIB describes its 5-6-5 layout.
    /// </summary>
    public const int BI_BITFIELDS = 3;

    /// <summary>
    /// Used for setting window style values in CE.  From CE's AxHost.
    /// </summary>
    public const int GWL_STYLE = -16;
    /// <summary>
    /// GetWindowLong and SetWindowLong take negative indexes for the system-defined window data.
    /// </summary>
    public const int GWL_EXSTYLE = -20;
    public const int GWL_HWNDPARENT = -8;
    public const int GWL_WNDPROC = -4;

    /// <summary>
    /// Setting WS_CLIPSIBLINGS in GWL_STYLE keeps a window from painting over sibling windows that
    /// overlap it.
    /// </summary>
    public const int WS_CLIPSIBLINGS = 0x4000000;

    /// <summary>
    /// Key related messages
    /// </summary>
    public const int WM_KEYDOWN = 0x0100;
    /// <summary>
    /// WM_CHAR carries the translated character. WM_KEYDOWN and WM_KEYUP carry the virtual key.
    /// </summary>
    public const int WM_KEYUP = 0x0101;
    public const int WM_CHAR = 0x0102;
    public const int VK_ESCAPE = 0x1B;

    /// <summary>
    /// STRETCH_DELETESCANS seemed to work better on the CE platforms during testing.
    /// </summary>
    public const int STRETCH_DELETESCANS = 3;

    /// <summary>
    /// STRETCH_HALFTONE is a fancier mode.  It's not as well supported by CE.
    /// </summary>
    public const int STRETCH_HALFTONE = 4;


    #endregion

    #region Defines

    /// <summary>
    /// The colour-setting calls return CLR_INVALID (-1) on failure instead of the previous colour.
    /// </summary>
    public const int CLR_INVALID = -1;

    #endregion

    #region WinSock Constants

    /// <summary>
    /// SOCKET_ERROR is the generic failure result of the int-returning Winsock calls. The specific
    /// code comes from WSAGetLastError.
    /// </summary>
    public const int SOCKET_ERROR = -1;
    /// <summary>
    /// WSA_IO_PENDING is not a failure. It signals that an overlapped operation has started and
    /// will complete later.
    /// </summary>
    public const int WSA_IO_PENDING = 997;
    /// <summary>
    /// This group lists the WSAWaitForMultipleEvents results and the WSASocket overlapped flag.
    /// WSA_WAIT_FAILED (-1) means failure, WSA_WAIT_TIMEOUT (258) means timeout, and
    /// WSA_WAIT_EVENT_0 (0) is the base added to the signalled event's index.
    /// </summary>
    public const int WSA_WAIT_FAILED = -1;
    public const int WSA_WAIT_TIMEOUT = 258;
    public const int WSA_WAIT_EVENT_0 = 0;
    public const int WSA_FLAG_OVERLAPPED = 1;
    #endregion

    #region Device driver and registry constants

    /// <summary>
    /// The control code is passed unchanged to DeviceIoControl.
    /// </summary>
    public static readonly int IOCTL_NDIS_REBIND_ADAPTER = 0x17002E;
    /// <summary>
    /// 0x80000000 does not fit in a signed int, so unchecked reinterprets the bit pattern and the
    /// value becomes int.MinValue. Only the bits matter to CreateFile.
    /// </summary>
    public static readonly int GENERIC_READ = unchecked((int)0x80000000);
    public static readonly int GENERIC_WRITE = 0x40000000;
    public static readonly int FILE_SHARE_READ = 0x00000001;
    public static readonly int FILE_SHARE_WRITE = 0x00000002;
    /// <summary>
    /// The value 4 is the CreateFile disposition that opens the file if it exists and creates it
    /// otherwise.
    /// </summary>
    public static readonly int ALWAYS_OPEN = 4;

    /// <summary>
    /// The predefined registry roots are sign-extended handle values. IntPtr(int) sign-extends, so
    /// on a 64-bit process these become 0xFFFFFFFF8000000x, which matches what the native headers
    /// produce. Build them from an unsigned or long value instead and a 64-bit process would pass
    /// the wrong handle.
    /// </summary>
    public static readonly IntPtr HKEY_CLASSES_ROOT = new IntPtr(unchecked((int)0x80000000));
    public static readonly IntPtr HKEY_CURRENT_USER = new IntPtr(unchecked((int)0x80000001));
    public static readonly IntPtr HKEY_LOCAL_MACHINE = new IntPtr(unchecked((int)0x80000002));
    public static readonly IntPtr HKEY_USERS = new IntPtr(unchecked((int)0x80000003));

    #endregion

    #endregion

    #region Statistics


    #endregion

    #region Public stuff

    #region CSX Globals

    /// <summary>
    /// Every _Ce/_Pc pair in this class is chosen by this flag. It is computed once per type load,
    /// so the platform cannot change during a run.
    /// </summary>
    public static readonly bool IsCE = (Environment.OSVersion.Platform == PlatformID.WinCE);
    /// <summary>
    /// Pointer-size test. IntPtr.Size is 8 only in a 64-bit process, whatever the OS bitness.
    /// </summary>
    public static readonly bool Is64BitApp = IntPtr.Size == 8;

    #endregion

    #region Multi-language Helpers

    /// <summary>
    /// Disables native assembly usage for blitting and stretch blitting
    /// </summary>
    static bool __TelvarenInternalFailed_BlitGrayToRGB565;
    /// <summary>
    /// These flags start false. Each one is meant to be set once its native routine is found
    /// unusable, so later calls can take the managed path instead of failing again. Nothing in this
    /// class clears them.
    /// </summary>
    static bool __TelvarenInternalFailed_BlitColorToRGB565;
    static bool __TelvarenInternalFailed_Blit24bppRgbToRGB565;
    static bool __TelvarenInternalFailed_BlitGrayTo24bppRgb;
    static bool __TelvarenInternalFailed_BlitColorTo24bppRgb;
    static bool __TelvarenInternalFailed_BlitRGB565To24bppRgb;
    static bool __TelvarenInternalFailed_StretchGrayToGray;
    static bool __TelvarenInternalFailed_StretchGrayToRGB565;
    static bool __TelvarenInternalFailed_StretchColorToRGB565;
    static bool __TelvarenInternalFailed_StretchRGB565ToRGB565;
    static bool __TelvarenInternalFailed_Stretch24bppRgbToRGB565;
    static bool __TelvarenInternalFailed_StretchGrayTo24bppRgb;
    static bool __TelvarenInternalFailed_StretchColorTo24bppRgb;
    static bool __TelvarenInternalFailed_StretchRGB565To24bppRgb;
    static bool __TelvarenInternalFailed_Stretch24bppRgbTo24bppRgb;
    static bool __TelvarenInternalFailed_ColorMapRGB565;
    static bool __TelvarenInternalFailed_ColorMap24bppRgb;


    //
    // _Ce8CopyMemory
    //
    //   This method uses the msvcrt.dll memcpy.
    //
    [DllImport(MsvcrtDllName, EntryPoint = "memcpy", CharSet = CharSet.Auto)]
    private static extern void _Ce8CopyMemory(IntPtr destination, IntPtr source, int length);

    //
    // _CeCopyMemory
    //
    //   This method wraps the native CoreDll memcpy used to copy native C or C++
    // data into the destination byte array.
    //
    [DllImport(CoreDllName, EntryPoint = "memcpy", CharSet = CharSet.Auto)]
    private static extern void _CeCopyMemory(IntPtr destination, IntPtr source, int length);

    //
    // _PcCopyMemory
    //
    //   This method wraps the native Kernel.dll RtlMoveMemory used to copy
    // native C or C++ data into the destination byte array.
    //
    [DllImport(KernelDllName, EntryPoint = "RtlMoveMemory", CharSet = CharSet.Auto)]
    private static extern void _PcCopyMemory(IntPtr destination, IntPtr source, int length);

    #endregion

    #region GetObject

    //we're only using it for bitmap now.


    [DllImport(CoreDllName, EntryPoint = "GetObject", CharSet = CharSet.Auto)]
    private static extern int _CeGetObject(IntPtr hGdiObj, int cbBuffer,
                                           IntPtr lpvObject);

    /// <summary>
    /// The PC GetObject lives in Gdi32 rather than the core DLL. cbBuffer must not exceed the
    /// memory at lpvObject.
    /// </summary>
    [DllImport(GdiDllName, EntryPoint = "GetObject", CharSet = CharSet.Auto)]
    private static extern int _PcGetObject(IntPtr hGdiObj, int cbBuffer,
                                           IntPtr lpvObject);

    #endregion

    #region Multimedia Timer

    //
    // QueryPerformanceCounter/Frequency
    //
    // These methods provide a high speed counter and its frequency.
    //
    [DllImport(CoreDllName, EntryPoint = "QueryPerformanceCounter", CharSet = CharSet.Auto)]
    private static extern bool _CeQueryPerformanceCounter(out long lpPerformanceCount);

    /// <summary>
    /// QueryPerformanceCounter returns a 64-bit count. Ticks divided by the frequency gives
    /// seconds; for example, 3,000,000 ticks at 1,000,000 Hz is 3 s.
    /// </summary>
    [DllImport(KernelDllName, EntryPoint = "QueryPerformanceCounter", CharSet = CharSet.Auto)]
    private static extern bool _PcQueryPerformanceCounter(out long lpPerformanceCount);

    /// <summary>
    /// The frequency is fixed while the system runs, so it can be read once and cached.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "QueryPerformanceFrequency", CharSet = CharSet.Auto)]
    private static extern bool _CeQueryPerformanceFrequency(out long lpPerformanceFrequency);

    [DllImport(KernelDllName, EntryPoint = "QueryPerformanceFrequency", CharSet = CharSet.Auto)]
    private static extern bool _PcQueryPerformanceFrequency(out long lpPerformanceFrequency);

    #endregion

    #region GetIdleTime

    //
    // GetIdleTime()
    //
    //   This entry only exists on Windows CE.
    //

    [DllImport(CoreDllName, EntryPoint = "GetIdleTime", CharSet = CharSet.Auto)]
    private static extern int _CeGetIdleTime();

    #endregion

    #region MemoryStatus

    /// <summary>
    /// MEMORYSTATUS is passed in/out and filled in place.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "GlobalMemoryStatus", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern void _CeGlobalMemoryStatus([In, Out] ref TelvarenNativeMethods.MEMORYSTATUS lpBuffer);

    [DllImport( KernelDllName, EntryPoint = "GlobalMemoryStatus", CharSet = CharSet.Auto, SetLastError = true )]
    private static extern void _PcGlobalMemoryStatus( [In, Out] ref TelvarenNativeMethods.MEMORYSTATUS lpBuffer );

    #endregion

    #region ToolHelp32

    #region Toolhelp32 Native Method Imports

    [DllImport(KernelDllName, EntryPoint = "CreateToolhelp32Snapshot", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern IntPtr _PcCreateToolhelp32Snapshot( [In] int dwFlags, [In] uint th32ProcessID );

    /// <summary>
    /// On CE the toolhelp calls live in their own DLL rather than the core DLL.
    /// </summary>
    [DllImport(ToolHelpDllName, EntryPoint = "CreateToolhelp32Snapshot", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern IntPtr _CeCreateToolhelp32Snapshot( [In] int dwFlags, [In] uint th32ProcessID );

    /// <summary>
    /// CE snapshots must be closed with this call.
    /// </summary>
    [DllImport(ToolHelpDllName, EntryPoint = "CloseToolhelp32Snapshot", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern IntPtr _CeCloseToolhelp32Snapshot([In] IntPtr hSnapshot);

    //closing the handle to non-CE snapshots will need specifically closeHandle on the PC

    [DllImport(KernelDllName, EntryPoint = "Process32First", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern bool _PcProcess32First([In] IntPtr hSnapshot, ref PROCESSENTRY32 lppe);

    /// <summary>
    /// Process32First and Process32Next read the size field of the entry, so it must be set to the
    /// structure's size before the first call.
    /// </summary>
    [DllImport(ToolHelpDllName, EntryPoint = "Process32First", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern bool _CeProcess32First([In] IntPtr hSnapshot, ref PROCESSENTRY32 lppe);

    [DllImport(KernelDllName, EntryPoint = "Process32Next", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern bool _PcProcess32Next([In] IntPtr hSnapshot, ref PROCESSENTRY32 lppe);

    [DllImport(ToolHelpDllName, EntryPoint = "Process32Next", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern bool _CeProcess32Next([In] IntPtr hSnapshot, ref PROCESSENTRY32 lppe);

    [DllImport(KernelDllName, EntryPoint = "Module32First", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern bool _PcModule32First(IntPtr hSnapshot, ref MODULEENTRY32 lpme);

    [DllImport(ToolHelpDllName, EntryPoint = "Module32First", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern bool _CeModule32First(IntPtr hSnapshot, ref MODULEENTRY32 lpme);

    [DllImport(KernelDllName, EntryPoint = "Module32Next", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern bool _PcModule32Next(IntPtr hSnapshot, ref MODULEENTRY32 lpme);

    [DllImport(ToolHelpDllName, EntryPoint = "Module32Next", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern bool _CeModule32Next(IntPtr hSnapshot, ref MODULEENTRY32 lpme);

    [DllImport(KernelDllName, EntryPoint = "Thread32First", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern bool _PcThread32First(IntPtr hSnapshot, ref THREADENTRY32 lpte);

    [DllImport(ToolHelpDllName, EntryPoint = "Thread32First", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern bool _CeThread32First(IntPtr hSnapshot, ref THREADENTRY32 lpte);

    [DllImport(KernelDllName, EntryPoint = "Thread32Next", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern bool _PcThread32Next(IntPtr hSnapshot, ref THREADENTRY32 lpte);

    [DllImport(ToolHelpDllName, EntryPoint = "Thread32Next", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern bool _CeThread32Next(IntPtr hSnapshot, ref THREADENTRY32 lpte);

    [DllImport(KernelDllName, EntryPoint = "HeapCompact", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern bool _PcHeapCompact(uint th32HeapID, uint dwFlags);

    [DllImport(CoreDllName, EntryPoint = "HeapCompact", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern bool _CeHeapCompact(uint th32HeapID, uint dwFlags);

    [DllImport(KernelDllName, EntryPoint = "Heap32First", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern bool _PcHeap32FirstNative(ref HEAPENTRY32 lphe, uint th32ProcessID, UIntPtr th32HeapID);

    private static bool _PcHeap32First(IntPtr hSnapshot, ref HEAPENTRY32 lphe, uint th32ProcessID, uint th32HeapID)
    {
      return _PcHeap32FirstNative(ref lphe, th32ProcessID, new UIntPtr(th32HeapID));
    }

    [DllImport(ToolHelpDllName, EntryPoint = "Heap32First", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern bool _CeHeap32First(IntPtr hSnapshot, ref HEAPENTRY32 lphe, uint th32ProcessID, uint th32HeapID);

    [DllImport(KernelDllName, EntryPoint = "Heap32Next", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern bool _PcHeap32NextNative(ref HEAPENTRY32 lphe);

    private static bool _PcHeap32Next(IntPtr hSnapshot, ref HEAPENTRY32 lphe)
    {
      return _PcHeap32NextNative(ref lphe);
    }

    [DllImport(ToolHelpDllName, EntryPoint = "Heap32Next", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern bool _CeHeap32Next(IntPtr hSnapshot, ref HEAPENTRY32 lphe);

    [DllImport(KernelDllName, EntryPoint = "Heap32ListFirst", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern bool _PcHeap32ListFirst(IntPtr hSnapshot,
        ref HEAPLISTENTRY32 lphe);

    [DllImport(ToolHelpDllName, EntryPoint = "Heap32ListFirst", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern bool _CeHeap32ListFirst(IntPtr hSnapshot,
        ref HEAPLISTENTRY32 lphe);

    [DllImport(KernelDllName, EntryPoint = "Heap32ListNext", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern bool _PcHeap32ListNext(IntPtr hSnapshot,
        ref HEAPLISTENTRY32 lphe);

    [DllImport(ToolHelpDllName, EntryPoint = "Heap32ListNext", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern bool _CeHeap32ListNext(IntPtr hSnapshot,
        ref HEAPLISTENTRY32 lphe);

    #endregion
    #endregion

    #region Windows messages to schedule and control apps

    #region Functions

    /// <summary>
    /// This method gets a handle to the desktop window.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "GetDesktopWindow", CharSet = CharSet.Auto)]
    private static extern IntPtr _CeGetDesktopWindow();

    [DllImport(UserDllName, EntryPoint = "GetDesktopWindow", CharSet = CharSet.Auto)]
    private static extern IntPtr _PcGetDesktopWindow();


    /// <summary>
    /// This method retrieves the handle of the window that has the keyboard focus.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "GetFocus", CharSet = CharSet.Auto)]
    private static extern IntPtr _CeGetFocus();

    [DllImport(UserDllName, EntryPoint = "GetFocus", CharSet = CharSet.Auto)]
    private static extern IntPtr _PcGetFocus();


    /// <summary>
    /// This method gets the dimension of a window.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "GetWindowRect", CharSet = CharSet.Auto)]
    private static extern bool _CeGetWindowRect(IntPtr hWnd, out RECT rect);

    [DllImport(UserDllName, EntryPoint = "GetWindowRect", CharSet = CharSet.Auto)]
    private static extern bool _PcGetWindowRect(IntPtr hWnd, out RECT rect);


    /// <summary>
    /// This method gets the dimension of a window's client area.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "GetClientRect", CharSet = CharSet.Auto)]
    private static extern bool _CeGetClientRect(IntPtr hWnd, out RECT rect);

    [DllImport(UserDllName, EntryPoint = "GetClientRect", CharSet = CharSet.Auto)]
    private static extern bool _PcGetClientRect(IntPtr hWnd, out RECT rect);

    /// <summary>
    /// This method get's a window's extended style.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "GetWindowLong", CharSet = CharSet.Auto)]
    private static extern int _CeGetWindowLong(IntPtr hWnd, int nIndex);

    [DllImport(UserDllName, EntryPoint = "GetWindowLong", CharSet = CharSet.Auto)]
    private static extern int _PcGetWindowLong(IntPtr hWnd, int nIndex);

    /// <summary>
    /// This method sets a window's extended style.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "SetWindowLong", CharSet = CharSet.Auto)]
    private static extern int _CeSetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

    [DllImport(UserDllName, EntryPoint = "SetWindowLong", CharSet = CharSet.Auto)]
    private static extern int _PcSetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);


    /// <summary>
    /// This method searches through all top level windows for a specified window name.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "FindWindow", CharSet = CharSet.Auto)]
    private static extern IntPtr _CeFindWindow(
        String className, String windowName);

    [DllImport(UserDllName, EntryPoint = "FindWindow", CharSet = CharSet.Auto)]
    private static extern IntPtr _PcFindWindow(
        String className, String windowName);


    /// <summary>
    /// This method gets the thread and process ID of a window.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "GetWindowThreadProcessId", CharSet = CharSet.Auto)]
    private static extern int _CeGetWindowThreadProcessId(IntPtr hWnd, ref int lpdwProcessId);

    [DllImport(UserDllName, EntryPoint = "GetWindowThreadProcessId", CharSet = CharSet.Auto)]
    private static extern int _PcGetWindowThreadProcessId(IntPtr hWnd, ref int lpdwProcessId);


    /// <summary>
    /// This method shows or hides a window.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "ShowWindow", CharSet = CharSet.Auto)]
    public static extern bool ShowWindow(IntPtr hWnd, SW nCmdShow);


    /// <summary>
    /// This method sets the keyboard focus to the specified window.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "SetFocus", CharSet = CharSet.Auto)]
    public static extern IntPtr SetFocus(IntPtr hWnd);


    /// <summary>
    /// This method places a message in the message queue of the specified
    /// window and returns immediately.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "PostMessage", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern int _CePostMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

    [DllImport(UserDllName, EntryPoint = "PostMessage", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern int _PcPostMessage(IntPtr hWnd, int Msg, int wParam, int lParam);


    /// <summary>
    /// This method sends the specified message to a window or windows.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "SendMessage", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern int _CeSendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

    [DllImport(UserDllName, EntryPoint = "SendMessage", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern int _PcSendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);


    /// <summary>
    /// This method creates a rectangular region.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "CreateRectRgn", CharSet = CharSet.Auto)]
    private static extern IntPtr _CeCreateRectRgn(
        int nLeftRect,      // x-coord of upper-left corner of rectangle
        int nTopRect,       // y-coord of upper-left corner of rectangle
        int nRightRect,     // x-coord of lower-right corner of rectangle
        int nBottomRect     // y-coord of lower-right corner of rectangle
    );

    [DllImport(GdiDllName, EntryPoint = "CreateRectRgn", CharSet = CharSet.Auto)]
    private static extern IntPtr _PcCreateRectRgn(
        int nLeftRect,      // x-coord of upper-left corner of rectangle
        int nTopRect,       // y-coord of upper-left corner of rectangle
        int nRightRect,     // x-coord of lower-right corner of rectangle
        int nBottomRect     // y-coord of lower-right corner of rectangle
    );



    /// <summary>
    /// This is declared for the PC only. cPoints must not exceed the length of lppt, because the
    /// native side reads that many entries.
    /// </summary>
    [DllImport(GdiDllName, EntryPoint = "CreatePolygonRgn", CharSet = CharSet.Auto)]
    private static extern IntPtr _PcCreatePolygonRgn(
        TelvarenVector2[] lppt,    // pointer to array of points
        int cPoints,	    // number of points in the array
        int fnPolyFillMode	// polygon fill mode
    );


    /// <summary>
    /// This method obtains the coordinates of the bounding rectangle of a region.
    /// The bounding rectangle is in device coordinates.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "GetRgnBox", CharSet = CharSet.Auto)]
    private static extern int _CeGetRgnBox(
        IntPtr hrgn, out RECT lprc);

    [DllImport(GdiDllName, EntryPoint = "GetRgnBox", CharSet = CharSet.Auto)]
    private static extern int _PcGetRgnBox(
        IntPtr hrgn, out RECT lprc);


    /// <summary>
    /// This method combines two regions.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "CombineRgn", CharSet = CharSet.Auto)]
    private static extern int _CeCombineRgn(
        IntPtr hrgnDest, // handle to new region
        IntPtr hrgnSrc1, // handle to source region
        IntPtr hrgnSrc2, // handle to source region
        RGN fnCombineMode   // combining mode
    );

    /// <summary>
    /// The destination region must already exist, and the result reports the kind of region
    /// produced.
    /// </summary>
    [DllImport(GdiDllName, EntryPoint = "CombineRgn", CharSet = CharSet.Auto)]
    private static extern int _PcCombineRgn(
        IntPtr hrgnDest, // handle to new region
        IntPtr hrgnSrc1, // handle to source region
        IntPtr hrgnSrc2, // handle to source region
        RGN fnCombineMode   // combining mode
    );


    /// <summary>
    /// This method sets the window region of a window. The window region
    /// determines the area within the window where the operating system
    /// permits drawing. The operating system does not display any portion
    /// of a window that lies outside of the window region.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "SetWindowRgn", CharSet = CharSet.Auto)]
    private static extern int _CeSetWindowRgn(
        IntPtr hWnd,  // handle to a window whose window region is to be set
        IntPtr hRgn,  // handle to a region, window takes ownership of this
        int bRedraw                 // window redraws flag
    );

    /// <summary>
    /// On success the window owns hRgn, so the caller must not delete or reuse the region
    /// afterwards. If the call fails, ownership stays with the caller.
    /// </summary>
    [DllImport(UserDllName, EntryPoint = "SetWindowRgn", CharSet = CharSet.Auto)]
    private static extern int _PcSetWindowRgn(
        IntPtr hWnd,  // handle to a window whose window region is to be set
        IntPtr hRgn,  // handle to a region, window takes ownership of this
        int bRedraw                 // window redraws flag
    );
    #endregion
    #endregion

    #region DC and GDI APIs

    #region CE and PC methods

    // SetStretchBltMode
    //
    //   Controls how bitmaps are stretched.  GDI comprises three different
    // attempts to stretch bitmaps, STRETCH_DELETESCANS, which is faster, but
    // it may lose scans, STRETCH_ORSCANS, which may work to keep line art
    // unchanged, and STRETCH_HALTTONE, which was Microsoft's final word, but
    // was added in Windows NT only.
    //
    //
    [DllImport(CoreDllName, EntryPoint = "SetStretchBltMode", CharSet = CharSet.Auto)]
    private static extern int _CeSetStretchBltMode(
        IntPtr hdc, // handle to device context
        int iStretchMode        // bitmap stretching mode
    );

    /// <summary>
    /// The call returns the previous mode, or zero on failure.
    /// </summary>
    [DllImport(GdiDllName, EntryPoint = "SetStretchBltMode", CharSet = CharSet.Auto)]
    private static extern int _PcSetStretchBltMode(
        IntPtr hdc, // handle to device context
        int iStretchMode        // bitmap stretching mode
    );


    [DllImport(CoreDllName, EntryPoint = "BitBlt", CharSet = CharSet.Auto)]
    private static extern bool _CeBitBlt(
          IntPtr hdcDest, //Handle to destination device context
          int nXDest,                      //x-coordinate of destination rectangle's upper-left corner
          int nYDest,                      //y-coordinate of destination rectangle's upper-left corner
          int nWidth,                      //width of destination rectangle
          int nHeight,                     //height of destination rectangle
          IntPtr hdcSrc,  //Handle to source device context
          int nXSrc,                       //x-coordinate of source rectangle's upper-left corner
          int nYSrc,                       //y-coordinate of source rectangle's upper-left corner
          RasterOp dwRop                    //raster operation code
      );

    [DllImport(GdiDllName, EntryPoint = "BitBlt", CharSet = CharSet.Auto)]
    private static extern bool _PcBitBlt(
          IntPtr hdcDest, //Handle to destination device context
          int nXDest,                      //x-coordinate of destination rectangle's upper-left corner
          int nYDest,                      //y-coordinate of destination rectangle's upper-left corner
          int nWidth,                      //width of destination rectangle
          int nHeight,                     //height of destination rectangle
          IntPtr hdcSrc,  //Handle to source device context
          int nXSrc,                       //x-coordinate of source rectangle's upper-left corner
          int nYSrc,                       //y-coordinate of source rectangle's upper-left corner
          RasterOp dwRop                    //raster operation code
      );


    /// <summary>
    /// CE exports this operation as TransparentImage, while the PC uses GdiTransparentBlt. Both
    /// take the same arguments, and crTransparent is a COLORREF.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "TransparentImage", CharSet = CharSet.Auto)]
    private static extern bool _CeTransparentBlt(
        IntPtr hdcDest, //Handle to destination device context
        int nXOriginDest,                //x-coord destination rectangle's upper-left corner
        int nYOriginDest,                //y-coord destination rectangle's upper-left corner
        int nWidthDest,                  //width of destination rectangle
        int hHeightDest,                 //height of destination rectangle
        IntPtr hdcSrc,  //Handle to source device context
        int nXOriginSrc,                 //x-coordinate of source rectangle
        int nYOriginSrc,                 //y-coordinate of source rectangle
        int nWidthSrc,                   //source rectangle width of source rectangle
        int hHeightSrc,                  //height
        int crTransparent               //color to be used as transparent color

    );

    /// <summary>
    /// The PC counterpart of the CE TransparentImage call.
    /// </summary>
    [DllImport(GdiDllName, EntryPoint = "GdiTransparentBlt", CharSet = CharSet.Auto)]
    private static extern bool _PcTransparentBlt(
        IntPtr hdcDest, //Handle to destination device context
        int nXOriginDest,                //x-coord destination rectangle's upper-left corner
        int nYOriginDest,                //y-coord destination rectangle's upper-left corner
        int nWidthDest,                  //width of destination rectangle
        int hHeightDest,                 //height of destination rectangle
        IntPtr hdcSrc,  //Handle to source device context
        int nXOriginSrc,                 //x-coordinate of source rectangle
        int nYOriginSrc,                 //y-coordinate of source rectangle
        int nWidthSrc,                   //source rectangle width of source rectangle
        int hHeightSrc,                  //height
        int crTransparent               //color to be used as transparent color

    );



    [DllImport(CoreDllName, EntryPoint = "StretchBlt", CharSet = CharSet.Auto)]
    private static extern bool _CeStretchBlt(
            IntPtr hdcDest, // handle to destination device context
            int nXOriginDest,        // x-coordinate of destination rectangle's
                            //    upper-left corner
            int nYOriginDest,        // y-coordinate of destination rectangle's
                            //    upper-left corner
            int nWidthDest,          // width of destination rectangle
            int nHeightDest,         // height of destination rectangle
            IntPtr hdcSrc,  // handle to source device context
            int nXOriginSrc,     // x-coordinate of source rectangle's
                            //    upper-left corner
            int nYOriginSrc,        // y-coordinate of source rectangle's
                            //    upper-left corner
            int nWidthSrc,          // width of source rectangle
            int nHeightSrc,         // height of source rectangle
            RasterOp dwRop  // raster operation code
        );

    [DllImport(GdiDllName, EntryPoint = "StretchBlt", CharSet = CharSet.Auto)]
    private static extern bool _PcStretchBlt(
            IntPtr hdcDest, // handle to destination device context
            int nXOriginDest,        // x-coordinate of destination rectangle's
                            //    upper-left corner
            int nYOriginDest,        // y-coordinate of destination rectangle's
                            //    upper-left corner
            int nWidthDest,          // width of destination rectangle
            int nHeightDest,         // height of destination rectangle
            IntPtr hdcSrc,  // handle to source device context
            int nXOriginSrc,     // x-coordinate of source rectangle's
                            //    upper-left corner
            int nYOriginSrc,        // y-coordinate of source rectangle's
                            //    upper-left corner
            int nWidthSrc,          // width of source rectangle
            int nHeightSrc,         // height of source rectangle
            RasterOp dwRop  // raster operation code
        );

    /// <summary>
    /// This method combines the color data for the source and destination bitmaps using
    /// the specified mask and raster operation.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "MaskBlt", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern bool _CeMaskBlt(
        IntPtr hdcDest,	// handle to destination device context
        int nXDest,	        // x-coord of destination upper-left corner
        int nYDest,	        // y-coord of destination upper-left corner
        int nWidth,	        // source and destination width
        int nHeight,	    // source and destination height
        IntPtr hdcSrc,	// handle to source DC
        int nXSrc,	        // x-coord of source upper-left corner
        int nYSrc,	        // y-coord of source upper-left corner
        IntPtr hbmMask,	    // handle to monochrome bitmap for mask
        int xMask,	        // horizontal offset into the mask bitmap
        int yMask,	        // vertical offset into the mask bitmap
        int dwRop	        // raster operation code
        );

    [DllImport(GdiDllName, EntryPoint = "MaskBlt", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern bool _PcMaskBlt(
        IntPtr hdcDest,	// handle to destination device context
        int nXDest,	        // x-coord of destination upper-left corner
        int nYDest,	        // y-coord of destination upper-left corner
        int nWidth,	        // source and destination width
        int nHeight,	    // source and destination height
        IntPtr hdcSrc,	// handle to source DC
        int nXSrc,	        // x-coord of source upper-left corner
        int nYSrc,	        // y-coord of source upper-left corner
        IntPtr hbmMask,	    // handle to monochrome bitmap for mask
        int xMask,	        // horizontal offset into the mask bitmap
        int yMask,	        // vertical offset into the mask bitmap
        int dwRop	        // raster operation code
        );

    /// <summary>
    /// AlphaBlend is declared for the PC only. BLENDFUNCTION is passed by value as four packed
    /// bytes.
    /// </summary>
    [DllImport( MsimgDllName, EntryPoint = "AlphaBlend", CharSet = CharSet.Auto )]
    private static extern Boolean _PcAlphaBlend(
        IntPtr hdcDest,
        Int32 nXOriginDest,
        Int32 nYOriginDest,
        Int32 nWidthDest,
        Int32 nHeightDest,
        IntPtr hdcSrc,
        Int32 nXOriginSrc,
        Int32 nYOriginSrc,
        Int32 nWidthSrc,
        Int32 nHeightSrc,
        BLENDFUNCTION blendFunction 
    );

    #endregion


    #region Cognex TelvarenInternal Native Blitting Functions

    // -----------------------------------------------------------------------

    [DllImport("Cognex.Telvaren.Internal.dll", EntryPoint = "BlitGrayToRGB565")]
    unsafe private static extern void _BlitGrayToRGB565(
        byte* source,               // Source byte[] pointer
        short* dest,                // Destination short[] pointer
        int sourceStride,           // Source store length (multiples of 4)
        int destStep,               // Destination step amount (pixels)
        int destStride,             // Destination stride length (multiples of 4)
        int destSizeX,              // Destination size (pixels)
        int destSizeY);             // Destination size (pixels)

    /// <summary>
    /// sourceType selects the pixel layout of the source, so the stride in bytes must match that
    /// layout. For example, a 640-pixel 24bpp row is 1920 bytes, which is already a multiple of 4.
    /// A 641-pixel 24bpp row is 1923 bytes and pads to 1924.
    /// </summary>
    [DllImport("Cognex.Telvaren.Internal.dll", EntryPoint = "BlitColorToRGB565")]
    unsafe private static extern void _BlitColorToRGB565(
        byte* source,               // Source bytes* pointer
        short* dest,                // Destination short* pointer
        int sourceType,             // Type of color source must be one of the following:  
                                    // 24bpp RGB, 24bpp BGR, 32bpp RGB, 32bpp BGR or 32bpp ARGB

        int sourceStride,           // Source store length in bytes (multiples of 4)
        int destStep,               // Destination step amount (pixels)
        int destStride,             // Destination stride length (multiples of 4)
        int destSizeX,              // Destination size (pixels)
        int destSizeY);             // Destination size (pixels)

    [DllImport("Cognex.Telvaren.Internal.dll", EntryPoint = "Blit24bppRgbToRGB565")]
    unsafe private static extern void _Blit24bppRgbToRGB565(
        byte* source,               // Source (24bppRGB) bytes[] pointer
        short* dest,                // Destination short[] pointer
        int sourceStride,           // Source store length (multiples of 4)
        int destStep,               // Destination step amount (pixels)
        int destStride,             // Destination stride length (multiples of 4)
        int destSizeX,              // Destination size in pixels
        int destSizeY);             // Destination size in pixels

    [DllImport("Cognex.Telvaren.Internal.dll", EntryPoint = "BlitGrayTo24bppRgb")]
    unsafe private static extern void _BlitGrayTo24bppRgb(
        byte* source,               // Source byte[] pointer
        byte* dest,                 // Destination byte[] pointer
        int sourceStride,           // Source store length (multiples of 4)
        int destStep,               // Destination step amount (pixels)
        int destStride,             // Destination stride length (multiples of 4)
        int destSizeX,              // Destination size (pixels)
        int destSizeY);             // Destination size (pixels)

    [DllImport("Cognex.Telvaren.Internal.dll", EntryPoint = "BlitColorTo24bppRgb")]
    unsafe private static extern void _BlitColorTo24bppRgb(
        byte* source,               // Source bytes* pointer
        byte* dest,                 // Destination bytes* pointer
        int sourceType,             // Type of color source must be one of the following:
                                    // 24bpp RGB, 24bpp BGR, 32bpp RGB, 32bpp BGR or 32bpp ARGB

        int sourceStride,           // Source store length in bytes (multiples of 4)
        int destStep,               // Destination step amount (pixels)
        int destStride,             // Destination stride length (multiples of 4)
        int destSizeX,              // Destination size (pixels)
        int destSizeY);             // Destination size (pixels)

    [DllImport("Cognex.Telvaren.Internal.dll", EntryPoint = "BlitRGB565To24bppRgb")]
    unsafe private static extern void _BlitRGB565To24bppRgb(
        short* source,              // Source short* pointer
        byte* dest,                 // Destination (24bppRGB) bytes* pointer
        int sourceStride,           // Source store length (multiples of 4)
        int destStep,               // Destination step amount (pixels)
        int destStride,             // Destination stride length (multiples of 4)
        int destSizeX,              // Destination size in pixels
        int destSizeY);             // Destination size in pixels

    /// <summary>
    /// The stretch routines take a source step and position in fixed point. The position is passed
    /// by ref so the native code can write back where it stopped, and the caller reads it after the
    /// call. The int result comes from the native routine, and its meaning is not defined here.
    /// </summary>
    [DllImport("Cognex.Telvaren.Internal.dll", EntryPoint = "StretchGrayToGray")]
    unsafe private static extern int _StretchGrayToGray(
        byte* source,               // Image sourcePtr
        byte* dest,                 // Destination
        int sourceStride,           // Source store length (multiples of 4)
        int destStep,               // Destination step amount
        int destStride,             // Destination stride length
        int destSizeX,              // Destination size (pixels)
        int destSizeY,              // Destination size (pixels)
        int sourceMaxY,             // Source maximum address (pixels)
        int sourceDX16,             // Source X step size.
        int sourceDY16,             // Source Y step size.
        ref int pSourceX16,         // Source X location in (pixels * 65535)
        ref int pSourceY16          // Source Y location in (pixels * 65535)
    );

    [DllImport("Cognex.Telvaren.Internal.dll", EntryPoint = "StretchGrayToRGB565")]
    unsafe private static extern int _StretchGrayToRGB565(
        byte* source,               // Source byte* pointer
        short* dest,                // Destination short* pointer
        int sourceStride,           // Source store length (multiples of 4)
        int destStep,               // Stepping of destination (in pixels)
        int destStride,             // Destination stride length
        int destSizeX,              // Destination size (pixels)
        int destSizeY,              // Destination size (pixels)
        int sourceMaxY,             // Source maximum Y address (in pixels)
        int sourceDX16,             // Source X step size.
        int sourceDY16,             // Source Y step size.
        ref int pSourceX16,         // Source X location in (pixels * 65535)
        ref int pSourceY16          // Source Y location in (pixels * 65535)
    );

    [DllImport("Cognex.Telvaren.Internal.dll", EntryPoint = "StretchColorToRGB565")]
    unsafe private static extern int _StretchColorToRGB565(
        byte* source,               // Source bytes* pointer
        short* dest,                // Destination short* pointer
        int sourceType,             // Type of color source must be one of the following:
                                    // 24bpp RGB, 24bpp BGR, 32bpp RGB, 32bpp BGR or 32bpp ARGB

        int sourceStride,           // Source store length in bytes (multiples of 4)
        int destStep,               // Stepping of destination (in pixels)
        int destStride,             // Destination stride length
        int destSizeX,              // Destination size (pixels)
        int destSizeY,              // Destination size (pixels)
        int sourceMaxY,             // Source maximum Y address (in pixels)
        int sourceDX16,             // Source X step size.
        int sourceDY16,             // Source Y step size.
        ref int pSourceX16,         // Source X location in (pixels * 65535)
        ref int pSourceY16          // Source Y location in (pixels * 65535)
    );

    [DllImport("Cognex.Telvaren.Internal.dll", EntryPoint = "StretchRGB565ToRGB565")]
    unsafe private static extern int _StretchRGB565ToRGB565(
        short* source,              // Source short* pointer
        short* dest,                // Destination short* pointer
        int sourceStride,           // Source store length (multiples of 4)
        int destStep,               // Stepping of destination (in pixels)
        int destStride,             // Destination stride length
        int destSizeX,              // Destination size (pixels)
        int destSizeY,              // Destination size (pixels)
        int sourceMaxY,             // Source maximum Y address (in pixels)
        int sourceDX16,             // Source X step size.
        int sourceDY16,             // Source Y step size.
        ref int pSourceX16,         // Source X location in (pixels * 65535)
        ref int pSourceY16);        // Source Y location in (pixels * 65535)

    [DllImport("Cognex.Telvaren.Internal.dll", EntryPoint = "Stretch24bppRgbToRGB565")]
    unsafe private static extern int _Stretch24bppRgbToRGB565(
        byte* source,               // Source (24bppRGB) bytes* pointer
        short* dest,                // Destination short* pointer
        int sourceStride,           // Source store length (multiples of 4)
        int destStep,               // Stepping of destination (in pixels)
        int destStride,             // Destination stride length
        int destSizeX,              // Destination size (pixels)
        int destSizeY,              // Destination size (pixels)
        int sourceMaxY,             // Source maximum Y address (in pixels)
        int sourceDX16,             // Source X step size.
        int sourceDY16,             // Source Y step size.
        ref int pSourceX16,         // Source X location in (pixels * 65535)
        ref int pSourceY16          // Source Y location in (pixels * 65535)
    );

    [DllImport("Cognex.Telvaren.Internal.dll", EntryPoint = "StretchGrayTo24bppRgb")]
    unsafe private static extern int _StretchGrayTo24bppRgb(
        byte* source,               // Source byte[] pointer
        byte* dest,                 // Destination byte[] pointer
        int sourceStride,           // Source store length (multiples of 4)
        int destStep,               // Stepping of destination (in pixels)
        int destStride,             // Destination stride length
        int destSizeX,              // Destination size (pixels)
        int destSizeY,              // Destination size (pixels)
        int sourceMaxY,             // Source maximum Y address (in pixels)
        int sourceDX16,             // Source X step size.
        int sourceDY16,             // Source Y step size.
        ref int pSourceX16,         // Source X location in (pixels * 65535)
        ref int pSourceY16          // Source Y location in (pixels * 65535)
    );

    [DllImport("Cognex.Telvaren.Internal.dll", EntryPoint = "StretchColorTo24bppRgb")]
    unsafe private static extern int _StretchColorTo24bppRgb(
        byte* source,               // Source bytes* pointer
        byte* dest,                 // Destination bytes* pointer
        int sourceType,             // Type of color source must be one of the following:
                                    // 24bpp RGB, 24bpp BGR, 32bpp RGB, 32bpp BGR or 32bpp ARGB

        int sourceStride,           // Source store length in bytes (multiples of 4)
        int destStep,               // Stepping of destination (in pixels)
        int destStride,             // Destination stride length
        int destSizeX,              // Destination size (pixels)
        int destSizeY,              // Destination size (pixels)
        int sourceMaxY,             // Source maximum Y address (in pixels)
        int sourceDX16,             // Source X step size.
        int sourceDY16,             // Source Y step size.
        ref int pSourceX16,         // Source X location in (pixels * 65535)
        ref int pSourceY16          // Source Y location in (pixels * 65535)
    );

    [DllImport("Cognex.Telvaren.Internal.dll", EntryPoint = "StretchRGB565To24bppRgb")]
    unsafe private static extern int _StretchRGB565To24bppRgb(
        short* source,              // Source short* pointer
        byte* dest,                 // Destination (24bppRGB) bytes* pointer
        int sourceStride,           // Source store length (multiples of 4)
        int destStep,               // Stepping of destination (in pixels)
        int destStride,             // Destination stride length
        int destSizeX,              // Destination size (pixels)
        int destSizeY,              // Destination size (pixels)
        int sourceMaxY,             // Source maximum Y address (in pixels)
        int sourceDX16,             // Source X step size.
        int sourceDY16,             // Source Y step size.
        ref int pSourceX16,         // Source X location in (pixels * 65535)
        ref int pSourceY16);        // Source Y location in (pixels * 65535)

    [DllImport("Cognex.Telvaren.Internal.dll", EntryPoint = "Stretch24bppRgbTo24bppRgb")]
    unsafe private static extern int _Stretch24bppRgbTo24bppRgb(
        byte* source,               // Source byte[] pointer
        byte* dest,                 // Destination byte[] pointer
        int sourceStride,           // Source store length (multiples of 4)
        int destStep,               // Stepping of destination (in pixels)
        int destStride,             // Destination stride length
        int destSizeX,              // Destination size (pixels)
        int destSizeY,              // Destination size (pixels)
        int sourceMaxY,             // Source maximum Y address (in pixels)
        int sourceDX16,             // Source X step size.
        int sourceDY16,             // Source Y step size.
        ref int pSourceX16,         // Source X location in (pixels * 65535)
        ref int pSourceY16          // Source Y location in (pixels * 65535)  
    );

    /// <summary>
    /// Every pixel equal to fromColor becomes toColor. Colours are 16-bit here, while the 24bpp
    /// version packs them into an int.
    /// </summary>
    [DllImport("Cognex.Telvaren.Internal.dll", EntryPoint = "ColorMapRGB565")]
    unsafe private static extern void _ColorMapRGB565(
        short* image,               // Source short[] pointer
        int stride,                 // Stride length/skip length (multiples of 4)
        int sizeX,                  // Size (pixels)
        int sizeY,                  // Size (pixels)
        short fromColor,            // From color
        short toColor               // To color
    );

    /// <summary>
    /// A 24bpp pixel is 3 bytes, so a row of sizeX pixels uses 3·sizeX bytes before padding to the
    /// stride.
    /// </summary>
    [DllImport("Cognex.Telvaren.Internal.dll", EntryPoint = "ColorMap24bppRgb")]
    unsafe private static extern void _ColorMap24bppRgb(
        byte* image,                // Source byte[] pointer
        int stride,                 // Stride length/skip length (multiples of 4)
        int sizeX,                  // Size (pixels)
        int sizeY,                  // Size (pixels)
        int fromColor,              // From color
        int toColor                 // To color
    );

    // -----------------------------------------------------------------------

    #endregion


    #region CreateCompatibleDC

    /// <summary>
    /// This method creates a memory device context (DC) compatible with the specified device.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "CreateCompatibleDC", CharSet = CharSet.Auto)]
    private static extern IntPtr _CeCreateCompatibleDC(IntPtr hdc);

    /// <summary>
    /// A DC from CreateCompatibleDC is owned by the caller and must be freed with DeleteDC, not
    /// ReleaseDC.
    /// </summary>
    [DllImport(GdiDllName, EntryPoint = "CreateCompatibleDC", CharSet = CharSet.Auto)]
    private static extern IntPtr _PcCreateCompatibleDC(IntPtr hdc);

    #endregion

    #region GetDC

    /// <summary>
    /// The GetDC function retrieves a handle to a display device context (DC) for
    /// the client area of a specified window or for the entire screen.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "GetDC", CharSet = CharSet.Auto)]
    private static extern IntPtr _CeGetDC(IntPtr hwnd);

    /// <summary>
    /// A DC from GetDC must be returned with ReleaseDC, using the same window handle.
    /// </summary>
    [DllImport(UserDllName, EntryPoint = "GetDC", CharSet = CharSet.Auto)]
    private static extern IntPtr _PcGetDC(IntPtr hwnd);


    #endregion

    #region ReleaseDC

    /// <summary>
    /// This method releases a device context (DC), freeing it for use by other
    /// applications.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "ReleaseDC", CharSet = CharSet.Auto)]
    private static extern int _CeReleaseDC(
            IntPtr hwnd, // Handle to window whose DC is to be released
            IntPtr hdc  // Handle to DC to be released
        );

    [DllImport(UserDllName, EntryPoint = "ReleaseDC", CharSet = CharSet.Auto)]
    private static extern int _PcReleaseDC(
            IntPtr hwnd, // Handle to window whose DC is to be released
            IntPtr hdc  // Handle to DC to be released
        );


    #endregion

    #region DeleteDC

    /// <summary>
    /// This method deletes the specified device context (DC).
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "DeleteDC", CharSet = CharSet.Auto)]
    private static extern int _CeDeleteDC(
    IntPtr hdc  // Handle to DC
);

    [DllImport(GdiDllName, EntryPoint = "DeleteDC", CharSet = CharSet.Auto)]
    private static extern int _PcDeleteDC(
    IntPtr hdc  // Handle to DC
);
    #endregion

    #region SaveDC

    /// <summary>
    /// This method saves the current state of the specified device.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "SaveDC", CharSet = CharSet.Auto)]
    private static extern int _CeSaveDC(
            IntPtr hdc  // Handle to DC
        );

    /// <summary>
    /// SaveDC returns a nonzero level identifying the saved state, or zero on failure.
    /// </summary>
    [DllImport(GdiDllName, EntryPoint = "SaveDC", CharSet = CharSet.Auto)]
    private static extern int _PcSaveDC(
            IntPtr hdc  // Handle to DC
        );
    #endregion

    #region RestoreDC

    /// <summary>
    /// This method restores a device context (DC) to the specified state. The DC
    /// is restored by popping state information off a stack that was created in
    /// an earlier call to the SaveDC function.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "RestoreDC", CharSet = CharSet.Auto)]
    private static extern int _CeRestoreDC(
IntPtr hdc,  // Handle to DC
int nSavedDC        // Specifies saved instance to be restored
);

    /// <summary>
    /// A positive nSavedDC restores that exact level. A negative value counts back from the most
    /// recent save, so -1 restores the last SaveDC.
    /// </summary>
    [DllImport(GdiDllName, EntryPoint = "RestoreDC", CharSet = CharSet.Auto)]
    private static extern int _PcRestoreDC(
IntPtr hdc,  // Handle to DC
int nSavedDC        // Specifies saved instance to be restored
);
    #endregion

    #region GetDeviceCaps

    /// <summary>
    /// This method retrieves device-specific information about a specified device.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "GetDeviceCaps", CharSet = CharSet.Auto)]
    private static extern int _CeGetDeviceCaps(
        IntPtr hdc, // handle to DC
        DeviceCapsIndex nIndex        // index of capability
    );

    [DllImport(GdiDllName, EntryPoint = "GetDeviceCaps", CharSet = CharSet.Auto)]
    private static extern int _PcGetDeviceCaps(
        IntPtr hdc, // handle to DC
        DeviceCapsIndex nIndex        // index of capability
    );
    #endregion

    #region CreateCompatibleBitmap

    /// <summary>
    /// This method creates a bitmap (monochrome or color bitmap)
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "CreateCompatibleBitmap", CharSet = CharSet.Auto)]
    private static extern IntPtr _CeCreateCompatibleBitmap(
    IntPtr hdc,
    int nWidth,
    int nHeight
);

    [DllImport(GdiDllName, EntryPoint = "CreateCompatibleBitmap", CharSet = CharSet.Auto)]
    private static extern IntPtr _PcCreateCompatibleBitmap(
    IntPtr hdc,
    int nWidth,
    int nHeight
);
    #endregion

    #region CreateDIBSection

    /// <summary>
    /// This method creates a DIB that applications can write to directly.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "CreateDIBSection", CharSet = CharSet.Auto)]
    private static extern IntPtr _CeCreateDIBSection(
IntPtr hdc,               // handle to DC
[In] ref BITMAPINFO pbmi,     // bitmap data
int iUsage,                // data type indicator
out IntPtr ppvBits,      // bit values pointer
IntPtr hSection,   // handle to file mapping object
int dwOffset               // offset to bitmap bit values
);

    /// <summary>
    /// The pixel memory returned in ppvBits belongs to the bitmap and is freed when the bitmap
    /// handle is deleted. Do not read it after DeleteObject. The BITMAPINFO only needs to be valid
    /// for the duration of the call.
    /// </summary>
    [DllImport(GdiDllName, EntryPoint = "CreateDIBSection", CharSet = CharSet.Auto)]
    private static extern IntPtr _PcCreateDIBSection(
IntPtr hdc,               // handle to DC
[In] ref BITMAPINFO pbmi, // bitmap data
int iUsage,                // data type indicator
out IntPtr ppvBits,      // bit values pointer
IntPtr hSection,   // handle to file mapping object
int dwOffset               // offset to bitmap bit values
);
    #endregion

    #region GetDIBColorTable

    /// <summary>
    /// This method retrieves RGB color value (red, green, blue, reserved) from the DIB color
    /// table of the currently selected DIB. Used only with DIBs that have a <= 8bpp 
    /// color depth.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "GetDIBColorTable", CharSet = CharSet.Auto)]
    private static extern int _CeGetDIBColorTable(
        IntPtr hdc,	        // handle to device context
        int iStartIndex,	// first color table entry
        int cEntries,	    // number of color table entries
        [Out]int[] pRGBQuad	// array of RGB values
    );

    /// <summary>
    /// This call only works when a DIB of 8bpp or less is selected into hdc. Each int holds one
    /// RGBQUAD, so the array needs at least cEntries elements. For example, a full 8bpp table needs
    /// 256.
    /// </summary>
    [DllImport(GdiDllName, EntryPoint = "GetDIBColorTable", CharSet = CharSet.Auto)]
    private static extern int _PcGetDIBColorTable(
        IntPtr hdc,	        // handle to device context
        int iStartIndex,	// first color table entry
        int cEntries,	    // number of color table entries
        [Out]int[] pRGBQuad	// array of RGB values
    );


    #endregion

    #region SetDIBColorTable

    /// <summary>
    /// This method sets the RGB (red, green, blue, reserved) color values in the
    /// range of the DIB color table of the currently selected DIB. Used only with
    /// DIB with a <= 8bpp color depth.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "SetDIBColorTable", CharSet = CharSet.Auto)]
    private static extern int _CeSetDIBColorTable(
        IntPtr hdc,	// handle to device context
        int iStartIndex,	// first color table entry to set
        int cEntries,	// number of color table entries to set
        [In]int[] pRGBQuad	// pointer to color table entry values
    );

    /// <summary>
    /// The same selection rule applies as for GetDIBColorTable. The return value is the number of
    /// entries actually set.
    /// </summary>
    [DllImport(GdiDllName, EntryPoint = "SetDIBColorTable", CharSet = CharSet.Auto)]
    private static extern int _PcSetDIBColorTable(
        IntPtr hdc,	// handle to device context
        int iStartIndex,	// first color table entry to set
        int cEntries,	// number of color table entries to set
        [In]int[] pRGBQuad	// pointer to color table entry values
    );


    #endregion

    #region SetPixel

    /// <summary>
    /// This method sets the pixel at the specified coordinates to the specified color.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "SetPixel", CharSet = CharSet.Auto)]
    private static extern int _CeSetPixel(
        IntPtr hdc, // handle to DC
        int X,          // x-coordinate of pixel
        int Y,          // y-coordinate of pixel
        int crColor         // new pixel color
    );

    [DllImport(GdiDllName, EntryPoint = "SetPixel", CharSet = CharSet.Auto)]
    private static extern int _PcSetPixel(
        IntPtr hdc, // handle to DC
        int X,          // x-coordinate of pixel
        int Y,          // y-coordinate of pixel
        int crColor         // new pixel color
    );


    /// <summary> 
    /// This method returns a color value representing the color of the pixel
    /// that is closest to the specified point.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "GetPixel", CharSet = CharSet.Auto)]
    private static extern int _CeGetPixel(IntPtr hdc, int nXPos, int nYPos);

    [DllImport(GdiDllName, EntryPoint = "GetPixel", CharSet = CharSet.Auto)]
    private static extern int _PcGetPixel(IntPtr hdc, int nXPos, int nYPos);


    #endregion

    #region SetDIBitsToDevice

    /// <summary>
    /// This method sets the pixels in a specified rectangle on the specified
    /// device to the color values in a DIB.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "SetDIBitsToDevice", CharSet = CharSet.Auto)]
    private static extern int _CeSetDIBitsToDevice(
      IntPtr hdc,           // Device context  
      int XDest,                    // x-coordinate of destination rectangle  
      int YDest,                    // y-coordinate of destination rectangle  
      int dwWidth,                  // width of destination rectangle  
      int dwHeight,                 // height of destination rectangle  
      int XSrc,                     // x-coordinate of source raster  
      int YSrc,                     // y-coordinate of source raster  
      int uStartScan,               // first scan line in array  
      int cScanLines,               // number of scan lines  
     IntPtr lpvBits,  // Pointer to DIB bits 
     [In] ref BITMAPINFO lpbmi,// Pointer to structure with bitmap data  
      int fuColorUse);              // RGB or palette index

    [DllImport(GdiDllName, EntryPoint = "SetDIBitsToDevice", CharSet = CharSet.Auto)]
    private static extern int _PcSetDIBitsToDevice(
IntPtr hdc,           // Device context  
int XDest,                    // x-coordinate of destination rectangle  
int YDest,                    // y-coordinate of destination rectangle  
int dwWidth,                  // width of destination rectangle  
int dwHeight,                 // height of destination rectangle  
int XSrc,                     // x-coordinate of source raster  
int YSrc,                     // y-coordinate of source raster  
int uStartScan,               // first scan line in array  
int cScanLines,               // number of scan lines  
IntPtr lpvBits,  // Pointer to DIB bits 
[In] ref BITMAPINFO lpbmi,// Pointer to structure with bitmap data  
int fuColorUse);              // RGB or palette index
    #endregion

    #region Line drawing methods

    #region LineTo, MoveToEx

    /// <summary>
    /// This method draws a line from the current position up to, but not including,
    /// the specified point.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "LineTo", CharSet = CharSet.Auto)]
    private static extern int _CeLineTo(
        IntPtr hdc,
        int nXEnd,
        int nYEnd
    );
    /// <summary>
    /// The end point is not drawn, so the next segment can start there without double-plotting.
    /// </summary>
    [DllImport(GdiDllName, EntryPoint = "LineTo", CharSet = CharSet.Auto)]
    private static extern int _PcLineTo(
        IntPtr hdc,
        int nXEnd,
        int nYEnd
    );



    /// <summary>
    /// This method updates the current position to the specified point
    /// and optionally returns the previous position
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "MoveToEx", CharSet = CharSet.Auto)]
    private static extern int _CeMoveToEx(
            IntPtr hdc,	    // handle to device context.
            int X,	// x-coordinate of new current position
            int Y,	// y-coordinate of new current position
            IntPtr lpPoint)	// not using. should be old position
    ;

    /// <summary>
    /// IntPtr.Zero skips returning the old position.
    /// </summary>
    [DllImport(GdiDllName, EntryPoint = "MoveToEx", CharSet = CharSet.Auto)]
    private static extern int _PcMoveToEx(
        IntPtr hdc,	    // handle to device context.
        int X,	// x-coordinate of new current position
        int Y,	// y-coordinate of new current position
        IntPtr lpPoint)	// not using. should be old position
    ;
    #endregion

    #region Curves


    /// <summary>
    /// This method draws an ellipse. The center of the ellipse is the center
    /// of the specified bounding rectangle. The width of the rectangle is the
    /// width of the ellipse. The height of the rectangle is the height of the
    /// ellipse. The current position is not used or updated by this function.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "Ellipse", CharSet = CharSet.Auto)]
    private static extern int _CeEllipse(
            IntPtr hdc,	        // handle to device context.
            int nLeftRect,      // x-coordinate of upper-left corner of rectangle.
            int nTopRect,       // y-coordinate of upper-left corner of rectangle.
            int nRightRect,     // x-coordinate of lower-right corner of rectangle.
            int nBottomRect     // y-coordinate of lower-right corner of rectangle.
        );

    [DllImport(GdiDllName, EntryPoint = "Ellipse", CharSet = CharSet.Auto)]
    private static extern int _PcEllipse(
        IntPtr hdc,	        // handle to device context.
        int nLeftRect,      // x-coordinate of upper-left corner of rectangle.
        int nTopRect,       // y-coordinate of upper-left corner of rectangle.
        int nRightRect,     // x-coordinate of lower-right corner of rectangle.
        int nBottomRect     // y-coordinate of lower-right corner of rectangle.
    );


    /// <summary>
    /// This method draws an elliptical arc.
    /// </summary>
    [DllImport(GdiDllName, EntryPoint = "Arc", CharSet = CharSet.Auto)]
    private static extern int _PcArc(
            IntPtr hdc,	            // handle to device context.
            int nLeftRect,      // x-coordinate of bounding rectangle upper-left corner
            int nTopRect,       // y-coordinate of bounding rectangle upper-left corner
            int nRightRect,     // x-coordinate of bounding rectangle lower-right corner
            int nBottomRect,    // y-coordinate of bounding rectangle lower-right corner
            int nXStartArc,     // x-coordinate of start of arc
            int nYStartArc,     // y-coordinate of start of arc
            int nXEndArc,	    // x-coordinate of end of arc
            int nYEndArc	    // y-coordinate of end of arc  
        );

    [DllImport(GdiDllName, EntryPoint = "AngleArc", CharSet = CharSet.Auto)]
    private static extern int _PcAngleArc(
IntPtr hdc,	// handle to device context.
int X,	    // x-coordinate of the starting point of the arc
int Y,	    // y-coordinate of the starting point of the arc
int dwRadius,	    // radius of the arc
float eStartAngle,	// starting angle (in degrees), measured counterclockwise from the x-axis
float eSweepAngle 	// sweep angle (in degrees)

);


    #endregion
    #endregion

    #region Pen and Brush

    #region CreatePen, ExtCreatePen

    /// <summary>
    /// This method creates a logical pen that has the specified style, width, and color.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "CreatePen", CharSet = CharSet.Auto)]
    private static extern IntPtr _CeCreatePen(PS fnPenStyle,    // pen style
                 int nWidth,       // pen width
                 int crColor       // pen color);
                 );

    /// <summary>
    /// The pen is owned by the caller and must be released with DeleteObject once it is no longer
    /// selected.
    /// </summary>
    [DllImport(GdiDllName, EntryPoint = "CreatePen", CharSet = CharSet.Auto)]
    private static extern IntPtr _PcCreatePen(PS fnPenStyle,    // pen style
     int nWidth,       // pen width
     int crColor       // pen color);
     );

    /// <summary>
    /// With a user-defined pen style, lpStyle supplies dwStyleCount dash lengths. It is available
    /// on the PC only.
    /// </summary>
    [DllImport(GdiDllName, EntryPoint = "ExtCreatePen", CharSet = CharSet.Auto)]
    private static extern IntPtr _PcExtCreatePen(
        PS dwPenStyle,		// pen style
        int dwWidth,		// pen width
        ref LOGBRUSH lplb,	// logical brush attributes
        int dwStyleCount,	// length, in 32-bit units, of the pen's style array
        int[] lpStyle	    // address of array of key lengths
    );
    #endregion

    #region CreateSolidBrush

    /// <summary>
    /// This method creates a brush that has the specified solid color.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "CreateSolidBrush", CharSet = CharSet.Auto)]
    private static extern IntPtr _CeCreateSolidBrush(int crColor);

    /// <summary>
    /// Brushes follow the same ownership rule as pens.
    /// </summary>
    [DllImport(GdiDllName, EntryPoint = "CreateSolidBrush", CharSet = CharSet.Auto)]
    private static extern IntPtr _PcCreateSolidBrush(int crColor);

    #endregion


    #region CreatePatternBrush

    /// <summary>
    /// This method creates a logical brush that has the specified bitmap as its pattern.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "CreatePatternBrush", CharSet = CharSet.Auto)]
    private static extern IntPtr _CeCreatePatternBrush(IntPtr hbmp);

    /// <summary>
    /// The bitmap is not consumed by the brush, so it still needs its own DeleteObject.
    /// </summary>
    [DllImport(GdiDllName, EntryPoint = "CreatePatternBrush", CharSet = CharSet.Auto)]
    private static extern IntPtr _PcCreatePatternBrush(IntPtr hbmp);

    #endregion

    #region SetBrushOrgEx

    //This method sets the brush origin that GDI assigns to the next brush 
    //an application selects into the specified device context.
    [DllImport(CoreDllName, EntryPoint = "SetBrushOrgEx", CharSet = CharSet.Auto)]
    private static extern IntPtr _CeSetBrushOrgEx(IntPtr hdc,
                                                 int nXOrg,
                                                 int nYOrg,
                                                 IntPtr lppt);

    /// <summary>
    /// The previous origin is written through lppt only when it is not IntPtr.Zero.
    /// </summary>
    [DllImport(GdiDllName, EntryPoint = "SetBrushOrgEx", CharSet = CharSet.Auto)]
    private static extern IntPtr _PcSetBrushOrgEx(IntPtr hdc,
                                                  int nXOrg,
                                                  int nYOrg,
                                                  IntPtr lppt);
    #endregion
    #endregion

    #region Fonts

    #region CreateFontIndirect

    /// <summary>
    /// This method creates a logical font that has the specified characteristics. The font
    /// can subsequently be selected as the current font for any device context
    /// </summary>
    /// <param name="lf"></param>
    /// <returns></returns>
    [DllImport(CoreDllName, EntryPoint = "CreateFontIndirect", CharSet = CharSet.Auto)]
    private static extern IntPtr _CeCreateFontIndirect(
        [In] LOGFONT lf);

    [DllImport(GdiDllName, EntryPoint = "CreateFontIndirect", CharSet = CharSet.Auto)]
    private static extern IntPtr _PcCreateFontIndirect(
        [In] LOGFONT lf);

    /// <summary>
    /// pcFonts receives the number of fonts added. The memory at pbFont must hold cbFont bytes.
    /// This call is PC only.
    /// </summary>
    [DllImport(GdiDllName, EntryPoint = "AddFontMemResourceEx", CharSet = CharSet.Auto)]
    private static extern IntPtr _PcAddFontMemResourceEx(
        IntPtr pbFont,
        Int32 cbFont,
        IntPtr pdv,
        ref Int32 pcFonts
    );

    [DllImport(CoreDllName, EntryPoint = "FillRect", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern bool _CeFillRect(IntPtr hDC, [In] ref RECT lprc, IntPtr hbr);

    [DllImport(UserDllName, EntryPoint = "FillRect", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern bool _PcFillRect(IntPtr hDC, [In] ref RECT lprc, IntPtr hbr);

    /// <summary>
    /// nWidth and nHeight size the ellipse used to round the corners, not the rectangle itself.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "RoundRect", CharSet = CharSet.Auto, SetLastError = true)]
    static extern bool _CeRoundRect(IntPtr hDC, 
        [In] int nLeftRect, 
        [In] int nTopRect, 
        [In] int nRightRect, 
        [In] int nBottomRect, 
        [In] int nWidth, 
        [In] int nHeight);

    [DllImport(GdiDllName, EntryPoint = "RoundRect", CharSet = CharSet.Auto, SetLastError = true)]
    static extern bool _PcRoundRect(IntPtr hDC,
        [In] int nLeftRect,
        [In] int nTopRect,
        [In] int nRightRect,
        [In] int nBottomRect,
        [In] int nWidth,
        [In] int nHeight);

    #endregion


    #region GetStockObject

    /// <summary>
    /// This method retrieves a handle to a predefined stock pen, brush, or font.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "GetStockObject", CharSet = CharSet.Auto)]
    private static extern IntPtr _CeGetStockObject(int fnObject);

    [DllImport(GdiDllName, EntryPoint = "GetStockObject", CharSet = CharSet.Auto)]
    private static extern IntPtr _PcGetStockObject(int fnObject);

    #endregion
    #endregion

    #region SelectObject

    /// <summary>
    /// This method selects an object into the specified device context (DC). 
    /// The new object replaces the previous object of the same type.
    /// </summary> - implemented here for GDI object (pen, brush, clip, or font)
    [DllImport(CoreDllName, EntryPoint = "SelectObject", CharSet = CharSet.Auto)]
    private static extern IntPtr _CeSelectObject(
            IntPtr hdc,	    // handle to DC
            IntPtr hgdiobj	// handle to object
        );

    /// <summary>
    /// SelectObject returns the object previously selected. Select that object back before deleting
    /// the new one, because a GDI object still selected into a DC cannot be freed.
    /// </summary>
    [DllImport(GdiDllName, EntryPoint = "SelectObject", CharSet = CharSet.Auto)]
    private static extern IntPtr _PcSelectObject(
        IntPtr hdc,	    // handle to DC
        IntPtr hgdiobj	// handle to object
    );
    #endregion

    #region SelectClipRgn

    /// <summary>
    /// This method selects a region as the current clipping region for the specified device context.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "SelectClipRgn", CharSet = CharSet.Auto)]
    private static extern int _CeSelectClipRgn(
            IntPtr hdc, // handle to DC
            IntPtr hrgn	// handle to clipping region
        );

    /// <summary>
    /// A null region removes clipping from the DC.
    /// </summary>
    [DllImport(GdiDllName, EntryPoint = "SelectClipRgn", CharSet = CharSet.Auto)]
    private static extern int _PcSelectClipRgn(
        IntPtr hdc, // handle to DC
        IntPtr hrgn	// handle to clipping region
    );

    #endregion

    #region DeleteObject

    /// <summary>
    /// This method frees  the system resources associated with a GDI object. The
    /// function frees the specified object using the corresponding GDI object function.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "DeleteObject", CharSet = CharSet.Auto)]
    private static extern int _CeDeleteObject(
            IntPtr hObject	    // handle to graphic object
        );
    /// <summary>
    /// DeleteObject fails on an object that is still selected into a DC. Stock objects need no
    /// deletion.
    /// </summary>
    [DllImport(GdiDllName, EntryPoint = "DeleteObject", CharSet = CharSet.Auto)]
    private static extern int _PcDeleteObject(
            IntPtr hObject	    // handle to graphic object
        );
    #endregion

    #region Text functions


    #region GetTextMetrics

    /// <summary>
    /// This method fills the specified buffer with the metrics for the currently
    /// selected font.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "GetTextMetrics", CharSet = CharSet.Auto)]
    private static extern bool _CeGetTextMetrics(
            IntPtr hdc,		    // device context to examine
            out TEXTMETRIC lptm	// text metrics 
        );

    [DllImport(GdiDllName, EntryPoint = "GetTextMetrics", CharSet = CharSet.Auto)]
    private static extern bool _PcGetTextMetrics(
        IntPtr hdc,		    // device context to examine
        out TEXTMETRIC lptm	// text metrics 
    );

    #endregion

    #region GetCharABCWidths

    /// <summary>
    /// This method retrieves the widths, in logical units, of consecutive characters in
    /// the specified range from the current TrueType font.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "GetCharABCWidths", CharSet = CharSet.Auto)]
    private static extern bool _CeGetCharABCWidths(
            IntPtr hdc,	            // DC for metafile.
            int uFirstChar,		    // First character in range to query.
            int uLastChar,		    // Last character in range to query.  
            [Out] ABC[] lpabc	    // Address of character-width structure.
        );

    /// <summary>
    /// The array must hold one ABC for every character from uFirstChar to uLastChar inclusive. For
    /// example, 32..126 needs 95 entries.
    /// </summary>
    [DllImport(GdiDllName, EntryPoint = "GetCharABCWidths", CharSet = CharSet.Auto)]
    private static extern bool _PcGetCharABCWidths(
        IntPtr hdc,	            // DC for metafile.
        int uFirstChar,		    // First character in range to query.
        int uLastChar,		    // Last character in range to query.  
        [Out] ABC[] lpabc	    // Address of character-width structure.
    );

    #endregion



    #region GetTextExtentPoint32, GetTextExtentExPoint

    /// <summary>
    /// This method computes the width and height of the specified string of text. 
    /// </summary>
    [DllImport(GdiDllName, EntryPoint = "GetTextExtentPoint32", CharSet = CharSet.Auto)]
    private static extern int _PcGetTextExtentPoint32(IntPtr hdc,	    // handle to DC
                                            String lpString,	// text string
                                            int cbString,	    // characters in string
                                            out SIZE lpSize);	// string size

    /// <summary>
    /// The GetTextExtentExPoint function retrieves the number of characters in a 
    /// specified string that will fit within a specified space and returns into 
    /// an array the text extent for each of those characters.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "GetTextExtentExPoint", CharSet = CharSet.Auto)]
    private static extern int _CeGetTextExtentExPoint(
IntPtr hdc,	    // handle to DC
String lpString,	// pointer to string to check
int cbString,	    // number of characters in lpString
int nMaxExtent,	    // maximum allowable width of string, in logical units
IntPtr lpnFit,	//fit calculations not needed, just pass null
IntPtr alpDx,	    //entries for calculation of each substring, not needed
out SIZE lpSize 	// string size
);

    [DllImport(GdiDllName, EntryPoint = "GetTextExtentExPoint", CharSet = CharSet.Auto)]
    private static extern int _PcGetTextExtentExPoint(
IntPtr hdc,	    // handle to DC
String lpString,	// pointer to string to check
int cbString,	    // number of characters in lpString
int nMaxExtent,	    // maximum allowable width of string, in logical units
IntPtr lpnFit,	//fit calculations not needed, just pass null
IntPtr alpDx,	    //entries for calculation of each substring, not needed
out SIZE lpSize 	// string size
);
    #endregion

    #region DrawText, ExtTextOut

    /// <summary>
    /// This method draws formatted text in the specified rectangle. It formats 
    /// the text according to the specified method (expanding tabs, justifying, 
    /// breaking lines, and so forth).
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "DrawText", CharSet = CharSet.Auto)]
    private static extern int _CeDrawText(
        IntPtr hDC,
        String lpString,
        int nCount,
        [In] ref RECT lpRect,
        TextFormat uFormat);

    [DllImport(UserDllName, EntryPoint = "DrawText", CharSet = CharSet.Auto)]
    private static extern int _PcDrawText(
IntPtr hDC,
String lpString,
int nCount,
[In] ref RECT lpRect,
TextFormat uFormat);



    /// <summary>
    /// The ExtTextOut function draws text using the currently selected font,
    /// background and text colors. You can optionally define a rectangle for 
    /// clipping, opaquing, or both.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "ExtTextOut", CharSet = CharSet.Auto)]
    private static extern bool _CeExtTextOut(
    IntPtr hdc,         // handle to device context
     int X,             // x-coordinate of reference point
     int Y,             // y-coordinate of reference point
     ETO fuOptions,    // text-output options
    [In] ref RECT lprc,   // optional clipping and/or opaquing rectangle
     string lpString,   // points to string
     int cbCount,       // number of characters in string
     IntPtr lpDx        // pointer to array of intercharacter spacing values (must be in pnt coords)
    );

    /// <summary>
    /// The two ExtTextOut overloads differ in the options enum and in passing lpDx as either a raw
    /// pointer or an int array. When an array is passed, it needs one spacing value per character
    /// of cbCount.
    /// </summary>
    [DllImport(GdiDllName, EntryPoint = "ExtTextOut", CharSet = CharSet.Auto)]
    private static extern bool _PcExtTextOut(
IntPtr hdc,         // handle to device context
 int X,             // x-coordinate of reference point
 int Y,             // y-coordinate of reference point
 ETO fuOptions,    // text-output options
[In] ref RECT lprc,   // optional clipping and/or opaquing rectangle
 string lpString,   // points to string
 int cbCount,       // number of characters in string
 IntPtr lpDx        // pointer to array of intercharacter spacing values (must be in pnt coords)
);

    /// <summary>
    /// The ExtTextOut function draws text using the currently selected font,
    /// background and text colors. You can optionally define a rectangle for 
    /// clipping and opaquing.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "ExtTextOut", CharSet = CharSet.Auto)]
    private static extern bool _CeExtTextOut(
IntPtr hdc,         // handle to device context
int X,             // x-coordinate of reference point
int Y,             // y-coordinate of reference point
TextOutFormat fuOptions,    // text-output options
[In] ref RECT lprc,   // optional clipping and/or opaquing rectangle
string lpString,   // points to string
int cbCount,       // number of characters in string
[In] int[] lpDx        // pointer to array of intercharacter spacing values (must be in pnt coords)
);

    /// <summary>
    /// lpDx, when supplied, must have at least cbCount elements.
    /// </summary>
    [DllImport(GdiDllName, EntryPoint = "ExtTextOut", CharSet = CharSet.Auto)]
    private static extern bool _PcExtTextOut(
        IntPtr hdc,         // handle to device context
     int X,             // x-coordinate of reference point
     int Y,             // y-coordinate of reference point
     TextOutFormat fuOptions,    // text-output options
    [In] ref RECT lprc,   // optional clipping and/or opaquing rectangle
     string lpString,   // points to string
     int cbCount,       // number of characters in string
     [In] int[] lpDx        // pointer to array of intercharacter spacing values (must be in pnt coords)
    );

    #endregion

    #region SetTextAlign

    /// <summary>
    /// The SetTextAlign function sets the text-alignment flags for the specified device context (DC).
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "SetTextAlign", CharSet = CharSet.Auto)]
    private static extern int _CeSetTextAlign(
            IntPtr hdc,	    // handle to DC
            TextAlign fMode	    // text alignment option
        );

    [DllImport(GdiDllName, EntryPoint = "SetTextAlign", CharSet = CharSet.Auto)]
    private static extern int _PcSetTextAlign(
        IntPtr hdc,	    // handle to DC
        TextAlign fMode	    // text alignment option
    );

    #endregion

    #region GetTextAlign

    /// <summary>
    /// The GetTextAlign function retrieves the text-alignment setting for the specified
    /// device context.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "GetTextAlign", CharSet = CharSet.Auto)]
    private static extern TextAlign _CeGetTextAlign(
            IntPtr hdc 	// handle to DC
        );

    [DllImport(GdiDllName, EntryPoint = "GetTextAlign", CharSet = CharSet.Auto)]
    private static extern TextAlign _PcGetTextAlign(
        IntPtr hdc 	// handle to DC
    );
    #endregion

    #region SetTextColor
    /// <summary>
    /// This method sets the text color for the specified device context to
    /// the specified color.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "SetTextColor", CharSet = CharSet.Auto)]
    private static extern int _CeSetTextColor(
            IntPtr hdc,	    // handle to DC
            int crColor 	// text color
        );

    [DllImport(GdiDllName, EntryPoint = "SetTextColor", CharSet = CharSet.Auto)]
    private static extern int _PcSetTextColor(
        IntPtr hdc,	    // handle to DC
        int crColor 	// text color
    );
    #endregion

    #region SetBkColor
    /// <summary>
    /// This method sets the background color to the specified color value, 
    /// or to the nearest physical color if the device cannot represent the 
    /// specified color value.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "SetBkColor", CharSet = CharSet.Auto)]
    private static extern int _CeSetBkColor(
            IntPtr hdc, 	// handle to DC
            int crColor	    // background color value
        );

    [DllImport(GdiDllName, EntryPoint = "SetBkColor", CharSet = CharSet.Auto)]
    private static extern int _PcSetBkColor(
        IntPtr hdc, 	// handle to DC
        int crColor	    // background color value
    );

    #endregion
    #endregion

    #region Raster ops (Drawing/rendering modes)

    #region SetROP2

    /// <summary>
    /// This method sets the current foreground mix mode. GDI uses the foreground
    /// mix mode to combine pens and interiors of filled objects with the colors
    /// already on the screen.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "SetROP2", CharSet = CharSet.Auto)]
    private static extern int _CeSetROP2(
            IntPtr hdc, 	// handle to DC
            R2 fnDrawMode	// raster operation constant
        );

    [DllImport(GdiDllName, EntryPoint = "SetROP2", CharSet = CharSet.Auto)]
    private static extern int _PcSetROP2(
        IntPtr hdc, 	// handle to DC
        R2 fnDrawMode	// raster operation constant
    );

    #endregion

    #region SetBkMode

    /// <summary>
    /// This method sets the background mix mode of the specified device context. 
    /// The background mix mode is used with text, hatched brushes, and pens 
    /// that are not solid lines.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "SetBkMode", CharSet = CharSet.Auto)]
    private static extern int _CeSetBkMode(
        IntPtr hdc, 	// handle to DC
        BkMode iBkMode	// background mode
    );

    [DllImport(GdiDllName, EntryPoint = "SetBkMode", CharSet = CharSet.Auto)]
    private static extern int _PcSetBkMode(
        IntPtr hdc, 	// handle to DC
        BkMode iBkMode	// background mode
    );
    #endregion

    #endregion

    #region Transformation Methods

    /// <summary>
    /// The previous origin would be written through lpPoint. Passing IntPtr.Zero skips that.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "SetViewportOrgEx", CharSet = CharSet.Auto)]
    private static extern int _CeSetViewportOrgEx(
        IntPtr hdc,	// handle to device context
        int x,	// new x-coordinate of viewport origin
        int y,	// new y-coordinate of viewport origin
        IntPtr lpPoint  	
        );

    [DllImport(GdiDllName, EntryPoint = "SetViewportOrgEx", CharSet = CharSet.Auto)]
    private static extern int _PcSetViewportOrgEx(
        IntPtr hdc,	// handle to device context
        int x,	// new x-coordinate of viewport origin
        int y,	// new y-coordinate of viewport origin
        IntPtr lpPoint  
        );
    /// <summary>
    /// SetWorldTransform has an effect only after SetGraphicsMode has put the DC into advanced
    /// mode, so call the mode change first. It is available on the PC only.
    /// </summary>
    [DllImport(GdiDllName, EntryPoint = "SetWorldTransform", CharSet = CharSet.Auto)]
    private static extern int _PcSetWorldTransform(
IntPtr hdc,	// handle to device context
ref XFORM lpXform 	// transformation data
);
    [DllImport(GdiDllName, EntryPoint = "GetWorldTransform", CharSet = CharSet.Auto)]
    private static extern int _PcGetWorldTransform(
IntPtr hdc,	// handle to device context
out XFORM lpXform 	// transformation data
);

    /// <summary>
    /// This is PC-only. World transforms are not available through the CE entry points declared
    /// here.
    /// </summary>
    [DllImport(GdiDllName, EntryPoint = "SetGraphicsMode", CharSet = CharSet.Auto)]
    private static extern int _PcSetGraphicsMode(
IntPtr hdc,	// handle to device context
GraphicsMode Mode 	// graphics mode
);


    #endregion
    #region Curves


    /// <summary>
    /// This method draws a series of line segments by connecting the 
    /// points in the specified array.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "Polyline", CharSet = CharSet.Auto)]
    private static extern bool _CePolyline(
        IntPtr hdc,		    // handle to a device context
        [In] TelvarenVector2[] lppt,    // array of endpoints
        int cPoints 	    // number of points in the array
    );


    /// <summary>
    /// This method draws a series of line segments by connecting the 
    /// points in the specified array.
    /// </summary>
    [DllImport( GdiDllName, EntryPoint = "Polyline", CharSet = CharSet.Auto )]
    private static extern Boolean _PcPolyline( 
        IntPtr hdc,     // handle to a device context
        [In] TelvarenVector2[] lppt, // array of endpoints
        Int32 cPoints   // number of points in the array
    );

    /// <summary>
    /// This method draws a series of line segments by connecting the 
    /// points in the specified array.
    /// </summary>
    [DllImport( CoreDllName, EntryPoint = "Polyline", CharSet = CharSet.Auto )]
    private static extern Boolean _CePolyline(
        IntPtr hdc,     // handle to a device context
        [In] Point[] lppt, // array of endpoints
        Int32 cPoints   // number of points in the array
    );


    /// <summary>
    /// This method draws a series of line segments by connecting the 
    /// points in the specified array.
    /// </summary>
    [DllImport( GdiDllName, EntryPoint = "Polyline", CharSet = CharSet.Auto )]
    private static extern Boolean _PcPolyline( 
        IntPtr hdc,     // handle to a device context
        [In] Point[] lppt, // array of endpoints
        Int32 cPoints   // number of points in the array
    );


    /// <summary>
    /// The Polygon function draws a polygon consisting of two or more 
    /// vertices connected by straight lines.
    /// </summary>
    [DllImport( CoreDllName, EntryPoint = "Polygon", CharSet = CharSet.Auto )]
    private static extern Boolean _CePolygon( 
        IntPtr hdc,    // handle to a device context
        [In] TelvarenVector2[] lppt, // array of polygon vertices
        Int32 cPoints   // count of points in the array
    );


    /// <summary>
    /// The Polygon function draws a polygon consisting of two or more 
    /// vertices connected by straight lines.
    /// </summary>
    [DllImport( GdiDllName, EntryPoint = "Polygon", CharSet = CharSet.Auto )]
    private static extern Boolean _PcPolygon(
        IntPtr hdc,    // handle to a device context
        [In] TelvarenVector2[] lppt, // array of polygon vertices
        Int32 cPoints   // count of points in the array
    );

    #endregion


    #region WinSockImport

    /// <summary>
    /// The socket handle is returned as IntPtr, so it is pointer-sized on both 32-bit and 64-bit
    /// processes.
    /// </summary>
    [DllImport(CeWinSockDllName, EntryPoint = "socket")]
    private static extern IntPtr _CeSocket(AddressFamily addressFamily, SocketType socketType, ProtocolType protocolType);

    [DllImport(WinSockDllName, EntryPoint = "socket")]
    private static extern IntPtr _PcSocket(AddressFamily addressFamily, SocketType socketType, ProtocolType protocolType);

    [DllImport(CeWinSockDllName, EntryPoint = "bind")]
    private static extern int _CeBind(IntPtr socketHandle, IntPtr addr, int addrLength);

    [DllImport(WinSockDllName, EntryPoint = "bind")]
    private static extern int _PcBind(IntPtr socketHandle, IntPtr addr, int addrLength);
	
	[DllImport(CeWinSockDllName, EntryPoint = "listen")]
	private static extern int _CeListen(IntPtr socketHandle, int backlog);

    [DllImport(WinSockDllName, EntryPoint = "listen")]
    private static extern int _PcListen(IntPtr socketHandle, int backlog);

    /// <summary>
    /// addrLength goes in as the size of the buffer at addr and comes back as the bytes actually
    /// written.
    /// </summary>
    [DllImport(CeWinSockDllName, EntryPoint = "accept")]
    private static extern IntPtr _CeAccept(IntPtr socketHandle, IntPtr addr, ref int addrLength);

    [DllImport(WinSockDllName, EntryPoint = "accept")]
    private static extern IntPtr _PcAccept(IntPtr socketHandle, IntPtr addr, ref int addrLength);

	[DllImport(CeWinSockDllName, EntryPoint = "getsockname")]
	private static extern int _CeGetSockName(IntPtr socketHandle, IntPtr addr, ref int addrLength);

    [DllImport(WinSockDllName, EntryPoint = "getsockname")]
    private static extern int _PcGetSockName(IntPtr socketHandle, IntPtr addr, ref int addrLength);

    [DllImport(CeWinSockDllName, EntryPoint = "WSAConnect")]
    private static extern int _CeWSAConnect(IntPtr socketHandle,
        IntPtr name,
        int namelen,
        IntPtr lpCallerData,
        IntPtr lpCalleeData,
        IntPtr lpSQOS,
        IntPtr lpGQOS);

    [DllImport(WinSockDllName, EntryPoint = "WSAConnect")]
    private static extern int _PcWSAConnect(IntPtr socketHandle,
        IntPtr name,
        int namelen,
        IntPtr lpCallerData,
        IntPtr lpCalleeData,
        IntPtr lpSQOS,
        IntPtr lpGQOS);

    [DllImport(CeWinSockDllName, EntryPoint = "closesocket")]
    private static extern int _CeCloseSocket(IntPtr socketHandle);

    [DllImport(WinSockDllName, EntryPoint = "closesocket")]
    private static extern int _PcCloseSocket(IntPtr socketHandle);

    [DllImport(CeWinSockDllName, EntryPoint = "shutdown")]
    private static extern int _CeShutdownSocket(IntPtr socketHandle, SocketShutdown how);

    [DllImport(WinSockDllName, EntryPoint = "shutdown")]
    private static extern int _PcShutdownSocket(IntPtr socketHandle, SocketShutdown how);

    [DllImport(CeWinSockDllName, EntryPoint = "send")]
    private static extern int _CeSend([In] IntPtr socketHandle, [In] IntPtr buffer, [In] int count, [In] SocketFlags socketFlags);

    [DllImport(WinSockDllName, EntryPoint = "send")]
    private static extern int _PcSend([In] IntPtr socketHandle, [In] IntPtr buffer, [In] int count, [In] SocketFlags socketFlags);

    [DllImport(CeWinSockDllName, EntryPoint = "recv")]
    private static extern int _CeRecv([In] IntPtr socketHandle, [In] IntPtr buffer, [In] int count, [In] SocketFlags socketFlags);
    
    [DllImport(WinSockDllName, EntryPoint = "recv")]
    private static extern int _PcRecv([In] IntPtr socketHandle, [In] IntPtr buffer, [In] int count, [In] SocketFlags socketFlags);

    /// <summary>
    /// For sendto, count must not exceed buffer.Length, because the native side trusts count.
    /// </summary>
    [DllImport(CeWinSockDllName, EntryPoint = "sendto")]
    private static extern int _CeSendTo([In] IntPtr socketHandle, [In] byte[] buffer, [In] int count, [In] SocketFlags socketFlags, [In] IntPtr to, [In] int tolen);

    [DllImport(WinSockDllName, EntryPoint = "sendto")]
    private static extern int _PcSendTo([In] IntPtr socketHandle, [In] byte[] buffer, [In] int count, [In] SocketFlags socketFlags, [In] IntPtr to, [In] int tolen);

    /// <summary>
    /// For recvfrom, fromlen goes in as the size of the buffer at from and comes back as the
    /// address length actually filled.
    /// </summary>
    [DllImport(CeWinSockDllName, EntryPoint = "recvfrom")]
    private static extern int _CeRecvFrom([In] IntPtr socketHandle, [In] byte[] buffer, [In] int count, [In] SocketFlags socketFlags, [In] IntPtr from, [In,Out] ref int fromlen);

    [DllImport(WinSockDllName, EntryPoint = "recvfrom")]
    private static extern int _PcRecvFrom([In] IntPtr socketHandle, [In] byte[] buffer, [In] int count, [In] SocketFlags socketFlags, [In] IntPtr from, [In,Out] ref int fromlen);


    /// <summary>
    /// Winsock ignores the first argument. timeout is read as a timeval of two ints, seconds then
    /// microseconds; for example {0, 500000} waits half a second. A null array blocks until a
    /// socket is ready.
    /// </summary>
    [DllImport(CeWinSockDllName, EntryPoint = "select")]
    private static extern int _CeSelect(int nfdsIgnored,
        FD_SET readfds, FD_SET writefds,
        FD_SET exceptfds, int[] timeout);

    [DllImport(WinSockDllName, EntryPoint = "select")]
    private static extern int _PcSelect(int nfdsIgnored,
        FD_SET readfds, FD_SET writefds,
        FD_SET exceptfds, int[] timeout);

    /// <summary>
    /// ioctlsocket takes argp by ref, so the driver can both read and write it. For a set command,
    /// a nonzero value means "enable".
    /// </summary>
    [DllImport(CeWinSockDllName, EntryPoint = "ioctlsocket")]
    private static extern int _CeIoctlSocket(IntPtr socket, IOCTL_SOCKET_CMD cmd, ref int argp);

    [DllImport(WinSockDllName, EntryPoint = "ioctlsocket")]
    private static extern int _PcIoctlSocket(IntPtr socket, IOCTL_SOCKET_CMD cmd, ref int argp);

    /// <summary>
    /// optlen is in/out in the same way as accept's addrLength. optval must point to at least
    /// optlen bytes.
    /// </summary>
    [DllImport(CeWinSockDllName, EntryPoint = "getsockopt")]
    private static extern int _CeGetSockOpt([In]IntPtr socketHandle, [In]SocketOptionLevel level, [In]SocketOptionName optname, [In]IntPtr optval, [In, Out] ref int optlen);

    [DllImport(WinSockDllName, EntryPoint = "getsockopt")]
    private static extern int _PcGetSockOpt([In]IntPtr socketHandle, [In]SocketOptionLevel level, [In]SocketOptionName optname, [In]IntPtr optval, [In, Out] ref int optlen);

    [DllImport(CeWinSockDllName, EntryPoint = "setsockopt")]
    private static extern int _CeSetSockOpt([In]IntPtr socketHandle, [In]SocketOptionLevel level, [In]SocketOptionName optname, [In]IntPtr optval, [In]int optlen);

    [DllImport(WinSockDllName, EntryPoint = "setsockopt")]
    private static extern int _PcSetSockOpt([In]IntPtr socketHandle, [In]SocketOptionLevel level, [In]SocketOptionName optname, [In]IntPtr optval, [In]int optlen);

    /// <summary>
    /// Overlapped WSARecv requires a socket created with WSA_FLAG_OVERLAPPED (1) in dwFlags.
    /// </summary>
    [DllImport(CeWinSockDllName, EntryPoint = "WSASocket")]
    private static extern IntPtr _CeWSASocket(int af, int type, int protocolFamily, IntPtr lpProtocolInfo, int g, int dwFlags);

    [DllImport(WinSockDllName, EntryPoint = "WSASocket")]
    private static extern IntPtr _PcWSASocket(int af, int type, int protocolFamily, IntPtr lpProtocolInfo, int g, int dwFlags);

    /// <summary>
    /// Winsock's last error is per thread and is overwritten by the next Winsock call, so read it
    /// immediately after the failing call.
    /// </summary>
    [DllImport(CeWinSockDllName, EntryPoint = "WSAGetLastError")]
    private static extern int _CeWSAGetLastError();

    [DllImport(WinSockDllName, EntryPoint = "WSAGetLastError")]
    private static extern int _PcWSAGetLastError();

    [DllImport(CeWinSockDllName, EntryPoint = "WSACreateEvent")]
    private static extern IntPtr _CeWSACreateEvent();

    [DllImport(WinSockDllName, EntryPoint = "WSACreateEvent")]
    private static extern IntPtr _PcWSACreateEvent();

    [DllImport(CeWinSockDllName, EntryPoint = "WSACloseEvent")]
    private static extern int _CeWSACloseEvent(IntPtr hEvent);

    [DllImport(WinSockDllName, EntryPoint = "WSACloseEvent")]
    private static extern int _PcWSACloseEvent(IntPtr hEvent);

    [DllImport(CeWinSockDllName, EntryPoint = "WSAResetEvent")]
    private static extern int _CeWSAResetEvent(IntPtr hEvent);

    [DllImport(WinSockDllName, EntryPoint = "WSAResetEvent")]
    private static extern int _PcWSAResetEvent(IntPtr hEvent);

    /// <summary>
    /// lpOverlapped is a raw pointer, so the WSAOVERLAPPED must sit in unmoving memory from the
    /// WSARecv that started the operation until this call reports completion.
    /// </summary>
    [DllImport(CeWinSockDllName, EntryPoint = "WSAGetOverlappedResult")]
    private static extern unsafe int _CeWSAGetOverlappedResult(IntPtr s, [In]WSAOVERLAPPED* lpOverlapped, out int lpcbTransfer, int fWait, out int lpdwFlags);

    [DllImport(WinSockDllName, EntryPoint = "WSAGetOverlappedResult")]
    private static extern unsafe int _PcWSAGetOverlappedResult(IntPtr s, [In]WSAOVERLAPPED* lpOverlapped, out int lpcbTransfer, int fWait, out int lpdwFlags);

    /// <summary>
    /// The result is WSA_WAIT_EVENT_0 (0) plus the index of the signalled event. WSA_WAIT_TIMEOUT
    /// (258) means timeout, and WSA_WAIT_FAILED (-1) means failure. For example, a result of 2
    /// means lphEvents[2] fired.
    /// </summary>
    [DllImport(CeWinSockDllName, EntryPoint = "WSAWaitForMultipleEvents")]
    private static extern unsafe int _CeWSAWaitForMultipleEvents(int cEvents, IntPtr* lphEvents, int fWaitAll, int dwTimeout, int fAlertable);

    [DllImport(WinSockDllName, EntryPoint = "WSAWaitForMultipleEvents")]
    private static extern unsafe int _PcWSAWaitForMultipleEvents(int cEvents, IntPtr* lphEvents, int fWaitAll, int dwTimeout, int fAlertable);

    /// <summary>
    /// An overlapped WSARecv that has not finished returns SOCKET_ERROR, and WSAGetLastError then
    /// reports WSA_IO_PENDING (997). The WSABUF array and the buffers it points to must stay fixed
    /// until the operation completes.
    /// </summary>
    [DllImport(CeWinSockDllName, EntryPoint = "WSARecv")]
    private static extern unsafe int _CeWSARecv(IntPtr s, WSABUF* lpBuffers, int dwBufferCount, out int lpNumberOfBytesRecvd, ref int lpFlags, WSAOVERLAPPED* lpOverlapped, IntPtr lpCompletionRoutine);

    [DllImport(WinSockDllName, EntryPoint = "WSARecv")]
    private static extern unsafe int _PcWSARecv(IntPtr s, WSABUF* lpBuffers, int dwBufferCount, out int lpNumberOfBytesRecvd, ref int lpFlags, WSAOVERLAPPED* lpOverlapped, IntPtr lpCompletionRoutine);

    #endregion
    #region Mouse/Keyboard Functions

    /// <summary>
    /// This method synthesizes mouse motion and button clicks by emulating
    /// the action of turning on one of the mouse buttons.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "mouse_event", CharSet = CharSet.Auto)]
    private static extern int _CeMouseEvent(
            int dwFlags,	// motion/button (button press) flags
            int dx,	// horizontal mouse motion (in absolute coords)
            int dy,	// vertical mouse motion (in absolute coords)
            int dwData,	// amount of wheel movement
            int dwExtraInfo	// application-defined information
        );

    /// <summary>
    /// dx and dy are treated as absolute coordinates only when the absolute flag is present in
    /// dwFlags. Otherwise they are relative motion.
    /// </summary>
    [DllImport(UserDllName, EntryPoint = "mouse_event", CharSet = CharSet.Auto)]
    private static extern int _PcMouseEvent(
        int dwFlags,	// motion/button (button press) flags
        int dx,	// horizontal mouse motion (in absolute coords)
        int dy,	// vertical mouse motion (in absolute coords)
        int dwData,	// amount of wheel movement
        int dwExtraInfo	// application-defined information
    );

    [DllImport(CoreDllName, EntryPoint = "keybd_event", CharSet = CharSet.Auto)]
    private static extern void _CeKeybdEvent(
            byte bVk,	//virtual-key code
            byte bScan,	//hardware scan code
            int dwFlags,	//flags specifying various function options 
            IntPtr dwExtraInfo	//additional data associated with keystroke message
        );

    /// <summary>
    /// bVk is a virtual-key code. A key press needs a matching key-up event, or the key stays down.
    /// </summary>
    [DllImport(UserDllName, EntryPoint = "keybd_event", CharSet = CharSet.Auto)]
    private static extern void _PcKeybdEvent(
        byte bVk,	//virtual-key code
        byte bScan,	//hardware scan code
        int dwFlags,	//flags specifying various function options
        IntPtr dwExtraInfo	//additional data associated with keystroke message
    );

    /// <summary>
    /// Determines the state of the key at the time it is called.
    /// </summary>
    /// <param name="vKey">Virtual keycode of key to be checked.</param>
    /// <returns>Key state; on return, >=0 if key is UP, else key is down.</returns>
    [DllImport(CoreDllName, EntryPoint = "GetAsyncKeyState", CharSet = CharSet.Auto)]
    private static extern short _CeGetAsyncKeyState(int vKey);

    /// <summary>
    /// The high bit of the result, which makes the short negative, means the key is down now.
    /// </summary>
    [DllImport(UserDllName, EntryPoint = "GetAsyncKeyState", CharSet = CharSet.Auto)]
    private static extern short _PcGetAsyncKeyState(int vKey);

    [DllImport(CoreDllName, EntryPoint = "GetKeyState", CharSet = CharSet.Auto)]
    private static extern short _CeGetKeyState(int nVirtKey);

    /// <summary>
    /// The low bit of the result reports the toggle state, for example of Caps Lock.
    /// </summary>
    [DllImport(UserDllName, EntryPoint = "GetKeyState", CharSet = CharSet.Auto)]
    private static extern short _PcGetKeyState(int nVirtKey);

    #endregion
    #region Kernel methods

    #region DeviceIoControl

    /// <summary>
    /// This method sends a control code to a device driver.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "DeviceIoControl", SetLastError = true)]
    private static extern bool _CeDeviceIoControl(
        int hDevice,			// Handle to a device
        int IoControlCode,	// Device Control Code (use IOCTL_xxx constants above)
        string inBuffer,		// Pointer to buffer to supply input data
        int InBufferSize,		// Size of input buffer
        string outBuffer,		// Pointer to buffer to receive output data
        int nOutBufferSize,		// Size of output buffer
        ref int lpBytesReturned,	// Pointer to variable to receive output byte count
        IntPtr lpOverlapped		// Pointer to overlapped structure
        );

    [DllImport(KernelDllName, EntryPoint = "DeviceIoControl", SetLastError = true)]
    private static extern bool _PcDeviceIoControl(
        int hDevice,			// Handle to a device
        int IoControlCode,	// Device Control Code (use IOCTL_xxx constants above)
        string inBuffer,		// Pointer to buffer to supply input data
        int InBufferSize,		// Size of input buffer
        string outBuffer,		// Pointer to buffer to receive output data
        int nOutBufferSize,		// Size of output buffer
        ref int lpBytesReturned,	// Pointer to variable to receive output byte count
        IntPtr lpOverlapped		// Pointer to overlapped structure
        );

    #endregion

    #region DeviceDriver (Native wrapper)

    /// <summary>
    /// This method creates or opens an object, and returns a handle that can be used
    /// to access that object.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "CreateFile", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern int _CeCreateFile(
        string fileName,			// Driver name
        int desiredAccess,		// Read/write Access
        int sharedMode,		// Driver Sharing
        IntPtr securityAttributes,	// Pointer to security structure
        int creationDisposition,	// New File Creation Mode
        int flagsAndAttributes,	// File attributes
        IntPtr templateFile		// Handle to file with extended attributes to copy
        );

    /// <summary>
    /// The handle is returned as int. INVALID_HANDLE_VALUE arrives as -1, and the Win32 error is
    /// available because SetLastError is true.
    /// </summary>
    [DllImport(KernelDllName, EntryPoint = "CreateFile", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern int _PcCreateFile(
        string fileName,			// Driver name
        int desiredAccess,		// Read/write Access
        int sharedMode,		// Driver Sharing
        IntPtr securityAttributes,	// Pointer to security structure
        int creationDisposition,	// New File Creation Mode
        int flagsAndAttributes,	// File attributes
        IntPtr templateFile		// Handle to file with extended attributes to copy
        );

    /// <summary>
    /// This method closes an open handle.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "CloseHandle", SetLastError = true)]
    private static extern int _CeCloseHandle(int handle);

    /// <summary>
    /// This closes handles from CreateFile. On the PC it is also what closes a toolhelp snapshot.
    /// </summary>
    [DllImport(KernelDllName, EntryPoint = "CloseHandle", SetLastError = true)]
    private static extern int _PcCloseHandle(int handle);

    #endregion


    #region FormatMessage
    /// <summary>
    /// This method formats an error message.
    /// </summary>
    [DllImport(CoreDllName, EntryPoint = "FormatMessage", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern int _CeFormatError(
        int flags,
        IntPtr src,
        int msgId,
        int langId,
        ref IntPtr buffer,
        int bufferSize,
        IntPtr arguments);  /* va_list * */

    [DllImport(KernelDllName, EntryPoint = "FormatMessage", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern int _PcFormatError(
        int flags,
        IntPtr src,
        int msgId,
        int langId,
        ref IntPtr buffer,
        int bufferSize,
        IntPtr arguments);  /* va_list * */
    #endregion

    #region TouchScreen stuff
    /// <summary>
    /// Calibrates the touch screen for CE
    /// </summary>
    /// <returns>true if successful.</returns>
    [DllImport(CoreDllName,
        EntryPoint = "TouchCalibrate",
        SetLastError = true)]
    private static extern bool _CeTouchCalibrate();
    #endregion

    #region Registry manipulation

    /// <summary>
    /// Writes all the attributes of the specified open registry key into the registry.
    /// </summary>
    /// <returns>Zero if successful.</returns>
    [DllImport(CoreDllName,
        EntryPoint = "RegFlushKey")]
    private static extern int _CeRegFlushKey(IntPtr hKey);

    #endregion
    #endregion

    #region Smooth Stretch

    /// <summary>
    /// Holds the decoder selection as a plain int.
    /// </summary>
    static int sForceNativeJobDecoder;

    // -----------------------------------------------------------------------
    // JEN_ methods
    //
    //   These methods wrap a native JPEG decompressor.
    //
    // JEN_DecodeInit
    //
    //    Creates a decompressor object.
    //
    // AvailIn, AvailOut
    //    JEN_AvailIn() will return the total number of input bytes available to
    // supply to the decompressor.  This initial value is the size of the data
    // given to JEN_ResetInput().  JEN_AvailOut() will return the size of the
    // output buffer that was passed to JEN_ResetOutput() -- the total number of
    // bytes that may be decompressed before the buffer would be overflowed.
    //
    // ResetInputBuffer, ResetOutputBuffer
    //    Because we will reuse the decompressor object for the entire application
    // then these methods will be called to point the library at a newly decompressed
    // and output image buffer.  Each method takes a pointer to a properly allocated
    // C (char *)[], and the length of the buffer.
    //
    // Decode
    //
    //    JEN_Decode() invokes the decompressor.  You must tell it if this is the
    // last buffer of data to give the decompressor (even if it isn't complete),
    // and the method will return whether or not there is input left to consume.
    // While a decompressor exists, be sure to always call your Reset...() methods
    // before doing another image decompress.
    //
    // Free
    //
    //    JEN_Free() frees a decompressor object.  This also frees intervening
    // resources.
    //
    //---------------------------------------------------------------------

    //DECODER
    [DllImport("Cognex.Telvaren.Internal.dll", EntryPoint = "JEN_DecodeInit")]
    unsafe static extern IntPtr _Native_JEN_DecodeInit();

    /// <summary>
    /// The JEN handle is created by JEN_DecodeInit and must be released only through JEN_Free.
    /// Passing IntPtr.Zero to these calls is not guarded here.
    /// </summary>
    [DllImport("Cognex.Telvaren.Internal.dll", EntryPoint = "JEN_AvailIn")]
    unsafe static extern int _Native_JEN_AvailIn(IntPtr jen);

    [DllImport("Cognex.Telvaren.Internal.dll", EntryPoint = "JEN_AvailOut")]
    unsafe static extern int _Native_JEN_AvailOut(IntPtr jen);

    /// <summary>
    /// last is a C-style flag: nonzero tells the decoder that no more input follows, even if the
    /// stream is incomplete.
    /// </summary>
    [DllImport("Cognex.Telvaren.Internal.dll", EntryPoint = "JEN_Decode")]
    unsafe static extern int _Native_JEN_Decode(IntPtr jen,
                                       int last);

    /// <summary>
    /// The decompressor keeps this pointer after the call returns, so the buffer must stay pinned
    /// until decoding is finished or ResetInput is called again. A fixed block that ends before
    /// then leaves it pointing at memory the GC may move.
    /// </summary>
    [DllImport("Cognex.Telvaren.Internal.dll", EntryPoint = "JEN_ResetInput")]
    unsafe static extern void _Native_JEN_ResetInput(IntPtr jen,
                                          byte* inbuf,
                                       int size);

    /// <summary>
    /// The same lifetime rule applies to the output buffer. size is the byte count the decoder may
    /// write, and JEN_AvailOut starts from it.
    /// </summary>
    [DllImport("Cognex.Telvaren.Internal.dll", EntryPoint = "JEN_ResetOutput")]
    unsafe static extern void _Native_JEN_ResetOutput(IntPtr jen,
                                           byte* outbuf,
                                         int size);

    /// <summary>
    /// After JEN_Free the handle is dangling and must not be passed to any other JEN_ call.
    /// </summary>
    [DllImport("Cognex.Telvaren.Internal.dll", EntryPoint = "JEN_Free")]
    static extern void _Native_JEN_Free(IntPtr jen);
    #endregion
    #endregion
    #endregion
  }
}
