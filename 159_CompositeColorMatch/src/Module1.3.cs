unsafe partial class Module1
{
    /// <summary>
    /// The four helpers here are bound by DllImport with the Cdecl convention, under which the
    /// caller clears the stack, and with SetLastError, so the thread's last error is captured after
    /// each call for Marshal.GetLastWin32Error.
    /// </summary>
    [System.Runtime.InteropServices.DllImportAttribute("", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
        EntryPoint = "",
        SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxQueryExceptionSize();
    /// <summary>
    /// The exception object goes in untyped, and the answer comes back as an int rather than a
    /// marshalled bool.
    /// </summary>
    [System.Runtime.InteropServices.DllImportAttribute("", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
        EntryPoint = "",
        SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int __CxxDetectRethrow(void* exceptionObject);
    /// <summary>
    /// Returns nothing, so this call gives the caller no status to check; frameOfCatch travels as a
    /// plain int beside the object.
    /// </summary>
    [System.Runtime.InteropServices.DllImportAttribute("", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
        EntryPoint = "",
        SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void __CxxUnregisterExceptionObject(void* exceptionObject, int frameOfCatch);
    /// <summary>
    /// All three pointer arguments are untyped, so no managed type check applies to what is passed;
    /// caughtTypeInformation is a plain int.
    /// </summary>
    [System.Runtime.InteropServices.DllImportAttribute("", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
        EntryPoint = "",
        SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int __CxxExceptionFilter(void* ppExcept, void* pType, int caughtTypeInformation, void* handlerMarker);
}
