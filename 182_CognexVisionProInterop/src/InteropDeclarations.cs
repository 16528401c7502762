// Interop declarations that this type library's classes, events and callers name and that no file held: the coclass
// interfaces (each with its class's default interface and event source), the event interfaces that the event providers
// implement, and the interfaces and constants that the classes implement and use, with the members they implement explicitly.
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{

    [ComImport]
    [Guid("2192369F-04DF-43F6-9904-771C87D33D56")]
    [CoClass(typeof(CogFixtureNPointEditClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogFixtureNPointEdit : _CogFixtureNPointEdit, __CogFixtureNPointEdit_Event
    {
    }

    public interface CogFixtureNPointToNPointTool
    {
    }

    [ComEventInterface(typeof(__CogFixtureNPointEdit), typeof(__CogFixtureNPointEdit_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface __CogFixtureNPointEdit_Event
    {
    }
}
