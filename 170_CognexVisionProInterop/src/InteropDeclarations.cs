// Interop declarations that this type library's classes, events and callers name and that no file held: the coclass
// interfaces (each with its class's default interface and event source), the event interfaces that the event providers
// implement, and the interfaces and constants that the classes implement and use, with the members they implement explicitly.
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{

    [ComImport]
    [Guid("B7E7503F-5441-4A68-8D05-4E63AC97C0CA")]
    [CoClass(typeof(CogDisplayClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogDisplay : ICogDisplay, ICogDisplayEvents_Event
    {
    }

    [ComImport]
    [Guid("1C91400C-B76A-46D8-9553-0F40AC1D43D0")]
    [CoClass(typeof(CogDisplayCoordinateSpaceDataClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogDisplayCoordinateSpaceData : ICogDisplayCoordinateSpaceData, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogDisplayNoImageReferenceClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogDisplayNoImageReference : ICogDisplayNoImageReference, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("34C96E6E-202B-4B04-AECA-D2B1442C78FA")]
    [CoClass(typeof(CogGraphicInteractiveCollectionClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogGraphicInteractiveCollection : ICogGraphicInteractiveCollection, ICogCollectionEvents_Event
    {
    }

    [CoClass(typeof(CogGraphicsFrameClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogGraphicsFrame : ICogGraphicsFrame
    {
    }

    [CoClass(typeof(CogInteractiveGraphicsContainerClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogInteractiveGraphicsContainer : ICogInteractiveGraphicsContainer
    {
    }

    [CoClass(typeof(CogStaticGraphicsContainerClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogStaticGraphicsContainer : ICogStaticGraphicsContainer
    {
    }

    [ComEventInterface(typeof(ICogDisplayEvents), typeof(ICogDisplayEvents_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface ICogDisplayEvents_Event
    {
    }

    public interface ICogDisplayNoImageReference
    {
    }

    public interface ICogGraphicsFrame
    {
    }

    public interface ICogGraphicsFrameEvents
    {
    }

    public interface ICogInteractiveGraphicsContainer
    {
    }

    public interface ICogStaticGraphicsContainer
    {
    }

    public interface IErrorLog
    {
    }

    public interface IPersistPropertyBag
    {
        void GetClassID(out Guid pClassID);
    }

    public interface IPropertyBag
    {
    }
}
