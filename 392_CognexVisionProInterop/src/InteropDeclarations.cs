// Interop declarations that this type library's classes, events and callers name and that no file held: the coclass
// interfaces (each with its class's default interface and event source), the event interfaces that the event providers
// implement, and the interfaces and constants that the classes implement and use, with the members they implement explicitly.
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{

    [ComImport]
    [Guid("F62A53AB-99C6-438F-B2F4-876584E62CC0")]
    [CoClass(typeof(CogPDF417EditClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogPDF417Edit : _CogPDF417Edit, __CogPDF417Edit_Event
    {
    }

    public interface CogPDF417Tool
    {
    }

    [ComEventInterface(typeof(__CogPDF417Edit), typeof(__CogPDF417Edit_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface __CogPDF417Edit_Event
    {
    }
}
