// Interop declarations that this type library's classes, events and callers name and that no file held: the coclass
// interfaces (each with its class's default interface and event source), the event interfaces that the event providers
// implement, and the interfaces and constants that the classes implement and use, with the members they implement explicitly.
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{

    [ComImport]
    [Guid("7D7D960C-0895-4EA3-8CD5-B8891EB8F089")]
    [CoClass(typeof(CogDisplayStatusBarClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogDisplayStatusBar : _CogDisplayStatusBar, __CogDisplayStatusBar_Event
    {
    }

    [ComImport]
    [Guid("FC8F01CF-9123-44F8-A631-07FE6CACC504")]
    [CoClass(typeof(CogDisplayToolbarClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogDisplayToolbar : _CogDisplayToolbar, __CogDisplayToolbar_Event
    {
    }

    public interface __CogDisplayStatusBar
    {
    }

    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface __CogDisplayStatusBar_Event
    {
    }

    public interface __CogDisplayToolbar
    {
    }

    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface __CogDisplayToolbar_Event
    {
    }
}
