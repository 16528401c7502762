// Interop declarations that this type library's classes, events and callers name and that no file held: the coclass
// interfaces (each with its class's default interface and event source), the event interfaces that the event providers
// implement, and the interfaces and constants that the classes implement and use, with the members they implement explicitly.
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{

    [ComImport]
    [Guid("EC4F09F1-860F-48BF-B84F-AEFB88C9C0D9")]
    [CoClass(typeof(CogIPOneImageEditClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogIPOneImageEdit : _CogIPOneImageEdit
    {
    }
}
