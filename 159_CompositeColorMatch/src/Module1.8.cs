unsafe partial class Module1
{
    /// <summary>
    /// Does not return; the process ends, so no caller code or pending finally block runs after it.
    /// </summary>
    [System.Runtime.InteropServices.DllImportAttribute("", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
        EntryPoint = "",
        SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void terminate();
}
