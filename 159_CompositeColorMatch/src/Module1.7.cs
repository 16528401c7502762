unsafe partial class Module1
{
    /// <summary>
    /// Receives the Windows exception record and context through _EXCEPTION_POINTERS and returns an
    /// int disposition, the form an exception filter takes.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.InteropServices.DllImportAttribute("", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
        EntryPoint = "",
        SetLastError = true)]
    internal unsafe extern static int __FrameUnwindFilter(_EXCEPTION_POINTERS* value);
}
