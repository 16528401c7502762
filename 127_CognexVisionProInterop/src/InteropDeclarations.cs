// Interop declarations that this type library's classes, events and callers name and that no file held: the coclass
// interfaces (each with its class's default interface and event source), the event interfaces that the event providers
// implement, and the interfaces and constants that the classes implement and use, with the members they implement explicitly.
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{

    [ComImport]
    [Guid("A78B7C12-F367-4199-A631-2B698CD18F03")]
    [CoClass(typeof(CogFitCircleEditClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogFitCircleEdit : _CogFitCircleEdit, __CogFitCircleEdit_Event
    {
    }

    [ComImport]
    [Guid("295e3a82-ee54-4c0d-90c4-f61d7803783a")]
    [CoClass(typeof(CogFitCircleToolClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogFitCircleTool : ICogFitCircleTool, ICogToolEvents_Event
    {
    }

    [ComEventInterface(typeof(__CogFitCircleEdit), typeof(__CogFitCircleEdit_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface __CogFitCircleEdit_Event
    {
    }
}
