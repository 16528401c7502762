unsafe partial class Module1
{
    /// <summary>
    /// Does not return to its caller: it raises the exception described by pThrowInfo for
    /// pExceptionObject, so code after a call is reached only through a handler.
    /// </summary>
    [System.Runtime.InteropServices.DllImportAttribute("", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
        EntryPoint = "",
        SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void _CxxThrowException(void* pExceptionObject, _s__ThrowInfo* pThrowInfo);
}
