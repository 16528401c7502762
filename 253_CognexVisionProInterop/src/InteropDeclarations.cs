// Interop declarations that this type library's classes, events and callers name and that no file held: the coclass
// interfaces (each with its class's default interface and event source), the event interfaces that the event providers
// implement, and the interfaces and constants that the classes implement and use, with the members they implement explicitly.
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{

    [ComImport]
    [Guid("7F45EEE7-0A76-4443-8B56-8BFC0291A1B4")]
    [CoClass(typeof(CogDataAnalysisEditClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogDataAnalysisEdit : _CogDataAnalysisEdit, __CogDataAnalysisEdit_Event
    {
    }

    [ComEventInterface(typeof(__CogDataAnalysisEdit), typeof(__CogDataAnalysisEdit_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface __CogDataAnalysisEdit_Event
    {
    }
}
