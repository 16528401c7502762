// Interop declarations that this type library's classes, events and callers name and that no file held: the coclass
// interfaces (each with its class's default interface and event source), the event interfaces that the event providers
// implement, and the interfaces and constants that the classes implement and use, with the members they implement explicitly.
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{

    [ComImport]
    [Guid("C664E1B4-6AF4-4474-8B73-FE68643BF767")]
    [CoClass(typeof(CogHistogramEditClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogHistogramEdit : _CogHistogramEdit, __CogHistogramEdit_Event
    {
    }

    [ComEventInterface(typeof(__CogHistogramEdit), typeof(__CogHistogramEdit_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface __CogHistogramEdit_Event
    {
    }
}
