// Interop declarations that this type library's classes, events and callers name and that no file held: the coclass
// interfaces (each with its class's default interface and event source), the event interfaces that the event providers
// implement, and the interfaces and constants that the classes implement and use, with the members they implement explicitly.
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{

    public enum CogBlobAxisConstants
    {
        cogBlobAxisPrincipal,
    }

    public enum CogBlobLabelConstants
    {
    }

    public enum CogBlobMeasureConstants
    {
    }

    [CoClass(typeof(CogBlobMorphologyCollectionClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogBlobMorphologyCollection : ICogBlobMorphologyCollection, ICogCollectionEvents_Event
    {
    }

    [CoClass(typeof(CogBlobParamsClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogBlobParams : ICogBlobParams, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogBlobResultClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogBlobResult : ICogBlobResult
    {
    }

    [CoClass(typeof(CogBlobResultCollectionClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogBlobResultCollection : ICogBlobResultCollection
    {
    }

    [ComImport]
    [Guid("077229E4-7B6A-48D2-A541-6D18A0EDD599")]
    [CoClass(typeof(CogBlobResultsClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogBlobResults : ICogBlobResults
    {
    }

    [ComImport]
    [Guid("771951DC-62AA-4F2D-BCD2-2C32A7CB6B86")]
    [CoClass(typeof(CogBlobSegmentationParamsClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogBlobSegmentationParams : ICogBlobSegmentationParams, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("90A998B8-E25B-4FBB-B223-AE04483387DD")]
    [CoClass(typeof(CogCompositeShapeClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCompositeShape : ICogCompositeShape, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("8E108299-637E-4A22-BE46-EEAA8730F24C")]
    [CoClass(typeof(CogImage8GreyClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogImage8Grey : ICogImage8Grey, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("33E29E47-72C6-4311-9AD1-C91D266AF3EB")]
    [CoClass(typeof(CogPolygonClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogPolygon : ICogPolygon, ICogChangeEvent_Event
    {
    }

    public interface ICogBlobMorphologyCollection
    {
    }

    public interface ICogBlobParams
    {
    }

    public interface ICogBlobResult
    {
    }

    public interface ICogBlobResultCollection
    {
    }
}
