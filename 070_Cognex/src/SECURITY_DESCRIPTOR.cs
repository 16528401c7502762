using System;
using System.Runtime.InteropServices;

/// <summary>
/// The Win32 security descriptor that SecurityNative's calls fill in (written here: no part holds the declaration; the
/// fields are the Win32 layout of an absolute descriptor).
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct SECURITY_DESCRIPTOR
{
    public byte revision;
    public byte size;
    public short control;
    public IntPtr owner;
    public IntPtr group;
    public IntPtr sacl;
    public IntPtr dacl;
}
