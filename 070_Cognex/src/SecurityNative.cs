/*
 * Imports the Advapi32 functions that build a security descriptor, which can then be passed to
 * pipe creation.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

using System.Security;

[System.Security.SuppressUnmanagedCodeSecurity]
public class SecurityNative
{
    /// <summary>
    /// Works only on a descriptor that InitializeSecurityDescriptor has already prepared.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Advapi32.dll", SetLastError = true)]
    public static extern bool SetSecurityDescriptorDacl(ref SECURITY_DESCRIPTOR sd, bool bDaclPresent, IntPtr Dacl, bool bDaclDefaulted);

    [System.Runtime.InteropServices.DllImport("Advapi32.dll", SetLastError = true)]
    public static extern bool InitializeSecurityDescriptor(out SECURITY_DESCRIPTOR sd, int dwRevision);
}
