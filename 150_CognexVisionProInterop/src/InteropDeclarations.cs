// Interop declarations that this type library's classes, events and callers name and that no file held: the coclass
// interfaces (each with its class's default interface and event source), the event interfaces that the event providers
// implement, and the interfaces and constants that the classes implement and use, with the members they implement explicitly.
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{

    [CoClass(typeof(Cog2DSymbolVerifyClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface Cog2DSymbolVerify : ICog2DSymbolVerify, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(Cog2DSymbolVerifyAIMResultClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface Cog2DSymbolVerifyAIMResult : ICog2DSymbolVerifyAIMResult
    {
    }

    [CoClass(typeof(Cog2DSymbolVerifyIAQGDotResultClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface Cog2DSymbolVerifyIAQGDotResult : ICog2DSymbolVerifyIAQGDotResult
    {
    }

    [CoClass(typeof(Cog2DSymbolVerifyIntrnlResultClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface Cog2DSymbolVerifyIntrnlResult : ICog2DSymbolVerifyIntrnlResult
    {
    }

    [CoClass(typeof(Cog2DSymbolVerifyParamsClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface Cog2DSymbolVerifyParams : ICog2DSymbolVerifyParams, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(Cog2DSymbolVerifyResultClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface Cog2DSymbolVerifyResult : ICog2DSymbolVerifyResult
    {
    }

    [CoClass(typeof(Cog2DSymbolVerifySupplementalResultClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface Cog2DSymbolVerifySupplementalResult : ICog2DSymbolVerifySupplementalResult
    {
    }

    [ComImport]
    [Guid("1773D679-F883-4412-A00B-80BCCF77D801")]
    [CoClass(typeof(CogGeneralContourClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogGeneralContour : ICogGeneralContour, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("233B74C2-311D-40D8-ABED-ED5DF2C502FB")]
    [CoClass(typeof(CogMaskGraphicClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogMaskGraphic : ICogMaskGraphic, ICogChangeEvent_Event
    {
    }

    public interface ICog2DSymbolVerify
    {
    }

    public interface ICog2DSymbolVerifyAIMResult
    {
    }

    public interface ICog2DSymbolVerifyIAQGDotResult
    {
    }

    public interface ICog2DSymbolVerifyIntrnlResult
    {
    }

    public interface ICog2DSymbolVerifyParams
    {
    }

    public interface ICog2DSymbolVerifyResult
    {
    }

    public interface ICog2DSymbolVerifySupplementalResult
    {
    }
}
