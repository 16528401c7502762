// Interop declarations that this type library's classes, events and callers name and that no file held: the coclass
// interfaces (each with its class's default interface and event source), the event interfaces that the event providers
// implement, and the interfaces and constants that the classes implement and use, with the members they implement explicitly.
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{

    [ComImport]
    [Guid("B1359841-3FFE-4E32-96C1-4DF0912F9322")]
    [CoClass(typeof(CogCollectionClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCollection : ICogCollection, ICogCollectionEvents_Event
    {
    }

    public interface CogPMAlignResult
    {
    }

    public enum CogPMAlignResultGraphicConstants
    {
    }

    public interface ICogPMAlignResult
    {
    }
}
