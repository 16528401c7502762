// Interop declarations that this type library's classes, events and callers name and that no file held: the coclass
// interfaces (each with its class's default interface and event source), the event interfaces that the event providers
// implement, and the interfaces and constants that the classes implement and use, with the members they implement explicitly.
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{

    [ComImport]
    [Guid("0CEB5595-E246-423F-BA53-A0B6F7AB7F85")]
    [CoClass(typeof(CogFitLineToolClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogFitLineTool : ICogFitLineTool, ICogToolEvents_Event
    {
    }

    [ComEventInterface(typeof(__CogFitLineEdit), typeof(__CogFitLineEdit_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface __CogFitLineEdit_Event
    {
    }
}
