// Interop declarations that this type library's classes, events and callers name and that no file held: the coclass
// interfaces (each with its class's default interface and event source), the event interfaces that the event providers
// implement, and the interfaces and constants that the classes implement and use, with the members they implement explicitly.
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{

    public interface CogCalibCheckerboardRunParams
    {
    }

    [CoClass(typeof(CogCalibCheckerboardWarpParamsClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCalibCheckerboardWarpParams : ICogCalibCheckerboardWarpParams, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogCalibNPointToNPointClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCalibNPointToNPoint : ICogCalibNPointToNPoint, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogCalibNPointToNPointParamsClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCalibNPointToNPointParams : ICogCalibNPointToNPointParams, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogCalibNPointToNPointRunParamsClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCalibNPointToNPointRunParams : ICogCalibNPointToNPointRunParams, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("444CACD3-CF00-11D5-BD43-00104B1CAA62")]
    [CoClass(typeof(CogFixtureNPointToNPointClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogFixtureNPointToNPoint : ICogFixtureNPointToNPoint, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("498AD78E-1C6E-48EA-94D3-4CF41AD92AC4")]
    [CoClass(typeof(CogFixtureNPointToNPointParamsClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogFixtureNPointToNPointParams : ICogFixtureNPointToNPointParams, ICogChangeEvent_Event
    {
    }

    public interface CogFixtureNPointToNPointResult
    {
    }

    public enum CogFixtureSpaceToOutputConstants
    {
    }

    [ComImport]
    [Guid("770734A3-BD16-11D5-BD3D-00104B1CAA62")]
    [CoClass(typeof(CogNPointToNPointClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogNPointToNPoint : ICogNPointToNPoint, ICogChangeEvent_Event
    {
    }

    public interface ICogCalibCheckerboardParams
    {
    }

    public interface ICogCalibCheckerboardWarpParams
    {
    }

    public interface ICogCalibNPointToNPoint
    {
    }

    public interface ICogCalibNPointToNPointParams
    {
        void SetUncalibratedPoint([System.Runtime.InteropServices.In()] int Index, [System.Runtime.InteropServices.In()] double X, [System.Runtime.InteropServices.In()] double Y);
        void SetRawCalibratedPoint([System.Runtime.InteropServices.In()] int Index, [System.Runtime.InteropServices.In()] double X, [System.Runtime.InteropServices.In()] double Y);
        void GetUncalibratedPoint([System.Runtime.InteropServices.In()] int Index, out double X, out double Y);
        void GetRawCalibratedPoint([System.Runtime.InteropServices.In()] int Index, out double X, out double Y);
        void AddPointPair([System.Runtime.InteropServices.In()] double UncalibratedX, [System.Runtime.InteropServices.In()] double UncalibratedY, [System.Runtime.InteropServices.In()] double RawCalibratedX, [System.Runtime.InteropServices.In()] double RawCalibratedY);
        void DeletePointPair([System.Runtime.InteropServices.In()] int Index);
        ICogTransform2D GetComputedUncalibratedFromCalibratedTransform();
        ICogTransform2D GetComputedUncalibratedFromRawCalibratedTransform();
        CogStringCollection GetInfoStrings();
        void Calibrate();
        void Uncalibrate();
    }

    public interface ICogCalibNPointToNPointRunParams
    {
    }

    public interface ICogFixtureParams
    {
    }

    public interface ICogFixtureTool
    {
    }
}
