// Interop declarations that this type library's classes, events and callers name and that no file held: the coclass
// interfaces (each with its class's default interface and event source), the event interfaces that the event providers
// implement, and the interfaces and constants that the classes implement and use, with the members they implement explicitly.
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{

    public interface CogArchive
    {
    }

    [ComImport]
    [Guid("A136FDEB-2569-4BDF-9D81-B7D7C51C88F1")]
    [CoClass(typeof(CogImageFileClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogImageFile : ICogImageFile, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("960D9120-0AA7-4F1F-AFC6-D61EE5B24885")]
    [CoClass(typeof(CogImageFileCDBClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogImageFileCDB : ICogImageFileCDB, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("8983C1DE-51BB-4A5C-8880-70C548D9ACE5")]
    [CoClass(typeof(CogImageFileEnumeratorClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogImageFileEnumerator : ICogImageFileEnumerator
    {
    }

    [ComImport]
    [Guid("36551D06-CC7D-4185-82F0-29F2EBF25EB1")]
    [CoClass(typeof(CogImageFileJPEGClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogImageFileJPEG : ICogImageFileJPEG, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("FE20CD5F-1925-43A8-BAF2-BCFE4F8A553C")]
    [CoClass(typeof(CogImageFilePNGClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogImageFilePNG : ICogImageFilePNG, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("7ED6B616-8E69-4B2A-B004-2C21B0CB76FA")]
    [CoClass(typeof(CogImageFileProviderClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogImageFileProvider : ICogImageFileProvider, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("7A8FA7B2-1623-4D92-A164-79CD8C353E92")]
    [CoClass(typeof(CogImageFileTIFFClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogImageFileTIFF : ICogImageFileTIFF, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("A85EAA06-6009-484B-8E66-EA81545938C7")]
    [CoClass(typeof(CogImageFileToolClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogImageFileTool : ICogImageFileTool, ICogToolEvents_Event
    {
    }

    [ComImport]
    [Guid("97BAE640-7026-4703-9844-9B48F72587C2")]
    [CoClass(typeof(CogStringCollectionClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogStringCollection : ICogStringCollection, ICogCollectionEvents_Event
    {
    }

    [ComEventInterface(typeof(ICogChangeEvent), typeof(ICogChangeEvent_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface ICogChangeEvent_Event
    {
    }

    [ComEventInterface(typeof(ICogToolEvents), typeof(ICogToolEvents_EventProvider))]
    [ComVisible(false)]
    [TypeLibType((short)16)]
    public interface ICogToolEvents_Event
    {
    }
}
