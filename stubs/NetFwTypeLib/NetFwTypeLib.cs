// Stands in for the interop assembly of the Windows firewall's type library (hnetcfg.dll): the manager, policy and
// profile interfaces, called through IDispatch with the type library's dispatch ids. Only the members that the
// callers use.
using System.Runtime.InteropServices;

namespace NetFwTypeLib
{
    /// <summary>The firewall manager (ProgID HNetCfg.FwMgr).</summary>
    [ComImport, Guid("F7898AF5-CAC4-4632-A2EC-DA06E5111AF2"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface INetFwMgr
    {
        [DispId(1)] INetFwPolicy LocalPolicy { get; }
    }

    /// <summary>The local firewall policy.</summary>
    [ComImport, Guid("D46D2478-9AC9-4008-9DC7-5563CE5536CC"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface INetFwPolicy
    {
        [DispId(1)] INetFwProfile CurrentProfile { get; }
    }

    /// <summary>A firewall profile.</summary>
    [ComImport, Guid("174A0DDA-E9F9-449D-993B-21AB667CA456"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface INetFwProfile
    {
        [DispId(2)] bool FirewallEnabled { get; set; }
    }
}
