// Interop declarations that this type library's classes, events and callers name and that no file held: the coclass
// interfaces (each with its class's default interface and event source), the event interfaces that the event providers
// implement, and the interfaces and constants that the classes implement and use, with the members they implement explicitly.
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{

    [CoClass(typeof(CogPatInspectPatternClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogPatInspectPattern : ICogPatInspectPattern, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogPatInspectResultClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogPatInspectResult : ICogPatInspectResult
    {
    }

    [CoClass(typeof(CogPatInspectRunParamsClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogPatInspectRunParams : ICogPatInspectRunParams, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogPatInspectToolClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogPatInspectTool : ICogPatInspectTool, ICogToolEvents_Event
    {
    }

    public interface ICogPatInspectPattern
    {
    }

    public interface ICogPatInspectResult
    {
    }

    public interface ICogPatInspectRunParams
    {
    }

    public interface ICogPatInspectTool
    {
    }
}
