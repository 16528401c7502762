// Interop declarations that this type library's classes, events and callers name and that no file held: the coclass
// interfaces (each with its class's default interface and event source), the event interfaces that the event providers
// implement, and the interfaces and constants that the classes implement and use, with the members they implement explicitly.
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{

    [ComImport]
    [Guid("2194352A-1A58-4ED7-84D1-49105D8B2B2E")]
    [CoClass(typeof(CogImageAverageEditClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogImageAverageEdit : _CogImageAverageEdit, __CogImageAverageEdit_Event
    {
    }

    [ComEventInterface(typeof(__CogImageAverageEdit), typeof(__CogImageAverageEdit_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface __CogImageAverageEdit_Event
    {
    }
}
