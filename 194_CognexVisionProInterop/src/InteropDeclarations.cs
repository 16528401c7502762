// Interop declarations that this type library's classes, events and callers name and that no file held: the coclass
// interfaces (each with its class's default interface and event source), the event interfaces that the event providers
// implement, and the interfaces and constants that the classes implement and use, with the members they implement explicitly.
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{

    [ComImport]
    [Guid("34DD147A-6514-491F-BE7C-9751015EE116")]
    [CoClass(typeof(CogCopyRegionEditClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCopyRegionEdit : _CogCopyRegionEdit, __CogCopyRegionEdit_Event
    {
    }

    [CoClass(typeof(CogCopyRegionToolClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCopyRegionTool : ICogCopyRegionTool, ICogToolEvents_Event
    {
    }

    [ComEventInterface(typeof(__CogCopyRegionEdit), typeof(__CogCopyRegionEdit_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface __CogCopyRegionEdit_Event
    {
    }
}
