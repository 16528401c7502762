namespace Cognex.CameraConfig.NetCfg
{
    using System;
    using System.Runtime.InteropServices;

    // The network configuration interfaces of Windows (netcfgx.h) that GigEHelper calls, in their vtable order up to
    // the last method it uses; each returns the HRESULT (0 on success).

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("C0E8AE93-306E-11D1-AACF-00805FC1270E")]
    internal interface INetCfg
    {
        [PreserveSig] int Initialize(IntPtr pvReserved);
        [PreserveSig] int Uninitialize();
        [PreserveSig] int Apply();
        [PreserveSig] int Cancel();
        [PreserveSig] int EnumComponents(ref Guid pguidClass, [MarshalAs(UnmanagedType.IUnknown)] out object ppenumComponent);
        [PreserveSig] int FindComponent([MarshalAs(UnmanagedType.LPWStr)] string pszwInfId, [MarshalAs(UnmanagedType.IUnknown)] out object pComponent);
        [PreserveSig] int QueryNetCfgClass(ref Guid pguidClass, ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)] out object ppvObject);
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("C0E8AE9F-306E-11D1-AACF-00805FC1270E")]
    internal interface INetCfgLock
    {
        [PreserveSig] int AcquireWriteLock(int cmsTimeout, [MarshalAs(UnmanagedType.LPWStr)] string pszwClientDescription, [MarshalAs(UnmanagedType.LPWStr)] out string ppszwClientDescription);
        [PreserveSig] int ReleaseWriteLock();
        [PreserveSig] int IsWriteLocked([MarshalAs(UnmanagedType.LPWStr)] out string ppszwClientDescription);
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("C0E8AE97-306E-11D1-AACF-00805FC1270E")]
    internal interface INetCfgClass
    {
        [PreserveSig] int FindComponent([MarshalAs(UnmanagedType.LPWStr)] string pszwInfId, [MarshalAs(UnmanagedType.IUnknown)] out object ppnccItem);
        [PreserveSig] int EnumComponents([MarshalAs(UnmanagedType.IUnknown)] out object ppenumComponent);
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("C0E8AE92-306E-11D1-AACF-00805FC1270E")]
    internal interface IEnumNetCfgComponent
    {
        [PreserveSig] int Next(int celt, [MarshalAs(UnmanagedType.IUnknown)] out object rgelt, out int pceltFetched);
        [PreserveSig] int Skip(int celt);
        [PreserveSig] int Reset();
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("C0E8AE99-306E-11D1-AACF-00805FC1270E")]
    internal interface INetCfgComponent
    {
        [PreserveSig] int GetDisplayName([MarshalAs(UnmanagedType.LPWStr)] out string ppszwDisplayName);
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("C0E8AE9E-306E-11D1-AACF-00805FC1270E")]
    internal interface INetCfgComponentBindings
    {
        [PreserveSig] int BindTo([MarshalAs(UnmanagedType.IUnknown)] object pnccItem);
        [PreserveSig] int UnbindFrom([MarshalAs(UnmanagedType.IUnknown)] object pnccItem);
        [PreserveSig] int SupportsBindingInterface(int dwFlags, [MarshalAs(UnmanagedType.LPWStr)] string pszwInterfaceName);
        [PreserveSig] int IsBoundTo([MarshalAs(UnmanagedType.IUnknown)] object pnccItem);
        [PreserveSig] int IsBindableTo([MarshalAs(UnmanagedType.IUnknown)] object pnccItem);
        [PreserveSig] int EnumBindingPaths(int dwFlags, [MarshalAs(UnmanagedType.IUnknown)] out object ppIEnum);
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("C0E8AE91-306E-11D1-AACF-00805FC1270E")]
    internal interface IEnumNetCfgBindingPath
    {
        [PreserveSig] int Next(int celt, [MarshalAs(UnmanagedType.IUnknown)] out object rgelt, out int pceltFetched);
        [PreserveSig] int Skip(int celt);
        [PreserveSig] int Reset();
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("C0E8AE96-306E-11D1-AACF-00805FC1270E")]
    internal interface INetCfgBindingPath
    {
        [PreserveSig] int IsSamePathAs([MarshalAs(UnmanagedType.IUnknown)] object pPath);
        [PreserveSig] int IsSubPathOf([MarshalAs(UnmanagedType.IUnknown)] object pPath);
        [PreserveSig] int IsEnabled();
        [PreserveSig] int Enable([MarshalAs(UnmanagedType.Bool)] bool fEnable);
        [PreserveSig] int GetPathToken([MarshalAs(UnmanagedType.LPWStr)] out string ppszwPathToken);
        [PreserveSig] int GetOwner([MarshalAs(UnmanagedType.IUnknown)] out object ppComponent);
        [PreserveSig] int GetDepth(out int pcInterfaces);
        [PreserveSig] int EnumBindingInterfaces([MarshalAs(UnmanagedType.IUnknown)] out object ppenumInterface);
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("C0E8AE90-306E-11D1-AACF-00805FC1270E")]
    internal interface IEnumNetCfgBindingInterface
    {
        [PreserveSig] int Next(int celt, [MarshalAs(UnmanagedType.IUnknown)] out object rgelt, out int pceltFetched);
        [PreserveSig] int Skip(int celt);
        [PreserveSig] int Reset();
    }
}
