// Interop declarations that this type library's classes, events and callers name and that no file held: the coclass
// interfaces (each with its class's default interface and event source), the event interfaces that the event providers
// implement, and the interfaces and constants that the classes implement and use, with the members they implement explicitly.
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{

    [CoClass(typeof(CogCaliperClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCaliper : ICogCaliper, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogCaliperEdgeClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCaliperEdge : ICogCaliperEdge
    {
    }

    [CoClass(typeof(CogCaliperEdgesClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCaliperEdges : ICogCaliperEdges
    {
    }

    [CoClass(typeof(CogCaliperInternalClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCaliperInternal : ICogCaliperInternal
    {
    }

    [CoClass(typeof(CogCaliperParamsClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCaliperParams : ICogCaliperParams, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogCaliperResultClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCaliperResult : ICogCaliperResult
    {
    }

    [CoClass(typeof(CogCaliperResultsClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCaliperResults : ICogCaliperResults
    {
    }

    [CoClass(typeof(CogCaliperScorerClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCaliperScorer : ICogCaliperScorer, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogCaliperScorerContrastClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCaliperScorerContrast : ICogCaliperScorerOneSided, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogCaliperScorerOneSidedClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCaliperScorerOneSided : ICogCaliperScorerOneSided, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogCaliperScorerPositionClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCaliperScorerPosition : ICogCaliperScorerOneSided, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogCaliperScorerPositionNegClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCaliperScorerPositionNeg : ICogCaliperScorerOneSided, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogCaliperScorerPositionNormClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCaliperScorerPositionNorm : ICogCaliperScorerOneSided, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogCaliperScorerPositionNormNegClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCaliperScorerPositionNormNeg : ICogCaliperScorerOneSided, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogCaliperScorerSizeDiffNormClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCaliperScorerSizeDiffNorm : ICogCaliperScorerOneSided, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("8D41D15E-35E5-4745-AD65-01C77E4C6058")]
    [CoClass(typeof(CogCaliperScorerSizeDiffNormAsymClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCaliperScorerSizeDiffNormAsym : ICogCaliperScorerTwoSided, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogCaliperScorerSizeNormClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCaliperScorerSizeNorm : ICogCaliperScorerOneSided, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogCaliperScorerStraddleClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCaliperScorerStraddle : ICogCaliperScorer, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("8D41D15E-35E5-4745-AD65-01C77E4C6058")]
    [CoClass(typeof(CogCaliperScorerTwoSidedClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCaliperScorerTwoSided : ICogCaliperScorerTwoSided, ICogChangeEvent_Event
    {
    }

    [ComImport]
    [Guid("0F17429A-FCB2-4D4C-936B-52173B0AB372")]
    [CoClass(typeof(CogCaliperScorersClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogCaliperScorers : ICogCaliperScorers, ICogCollectionEvents_Event
    {
    }

    [CoClass(typeof(CogFindCircleClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogFindCircle : ICogFindCircle, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogFindCircleParamsClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogFindCircleParams : ICogFindCircleParams, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogFindCircleResultClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogFindCircleResult : ICogFindCircleResult
    {
    }

    public enum CogFindCircleResultGraphicConstants
    {
    }

    public interface CogFindCircleResults
    {
    }

    [CoClass(typeof(CogFindLineClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogFindLine : ICogFindLine, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogFindLineParamsClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogFindLineParams : ICogFindLineParams, ICogChangeEvent_Event
    {
    }

    [CoClass(typeof(CogFindLineResultClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogFindLineResult : ICogFindLineResult
    {
    }

    [CoClass(typeof(CogFindLineResultsClass))]
    [SuppressUnmanagedCodeSecurity]
    public interface CogFindLineResults : ICogFindLineResults
    {
    }

    public interface ICogCaliper
    {
    }

    public interface ICogCaliperEdge
    {
    }

    public interface ICogCaliperEdges
    {
    }

    public interface ICogCaliperInternal
    {
    }

    public interface ICogCaliperParams
    {
    }

    public interface ICogCaliperResult
    {
    }

    public interface ICogCaliperResults
    {
    }

    public interface ICogCaliperScorer
    {
        bool Scores([In] int NumEdges);
    }

    public interface ICogCaliperScorerOneSided
    {
    }

    public interface ICogFindCircle
    {
    }

    public interface ICogFindCircleParams
    {
    }

    public interface ICogFindCircleResult
    {
    }

    public interface ICogFindLine
    {
    }

    public interface ICogFindLineParams
    {
    }

    public interface ICogFindLineResult
    {
    }

    public interface ICogFindLineResults
    {
    }
}
