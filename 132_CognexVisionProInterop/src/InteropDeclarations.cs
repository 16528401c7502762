// Interop declarations that this type library's classes, events and callers name and that no file held: the coclass
// interfaces (each with its class's default interface and event source), the event interfaces that the event providers
// implement, and the interfaces and constants that the classes implement and use, with the members they implement explicitly.
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{

    [ComImport]
    [Guid("AEC33036-2AEE-4088-A0D0-8981CE01C1F1")]
    [CoClass(typeof(CogFixtureEditClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogFixtureEdit : _CogFixtureEdit, __CogFixtureEdit_Event
    {
    }

    [CoClass(typeof(CogFixtureToolClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogFixtureTool : ICogFixtureTool, ICogToolEvents_Event
    {
    }

    [ComEventInterface(typeof(__CogFixtureEdit), typeof(__CogFixtureEdit_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface __CogFixtureEdit_Event
    {
    }
}
