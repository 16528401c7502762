unsafe partial class Module1
{
    /// <summary>
    /// abort ends the process abnormally and does not return, so no finally block or later cleanup
    /// on the calling thread runs after it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.InteropServices.DllImportAttribute("", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
        EntryPoint = "",
        SetLastError = true)]
    internal extern static void abort();
    /// <summary>
    /// Has no DllImport; MethodImplOptions.Unmanaged with PreserveSig marks its body as native code
    /// called with this exact signature.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal extern static void __security_init_cookie();
    /// <summary>
    /// _cexit runs C runtime exit-time cleanup without ending the process; UninitializeNative calls
    /// it only while akj is set, then clears akj.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.InteropServices.DllImportAttribute("", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
        EntryPoint = "",
        SetLastError = true)]
    internal extern static void _cexit();
}
