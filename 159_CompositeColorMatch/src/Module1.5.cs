unsafe partial class Module1
{
    /// <summary>
    /// exceptionData is caller storage whose size __CxxQueryExceptionSize reports; a registered
    /// object is later handed to __CxxUnregisterExceptionObject.
    /// </summary>
    [System.Runtime.InteropServices.DllImportAttribute("", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
        EntryPoint = "",
        SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int __CxxRegisterExceptionObject(void* exceptionObject, void* exceptionData);
}
