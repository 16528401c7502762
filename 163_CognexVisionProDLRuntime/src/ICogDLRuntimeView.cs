/*
 * Every member is getter-only, so callers can read a view's labeling, mask, pose, reference pose,
 * size, error kind and parent marking but cannot change them through this interface.
 */
using System;

namespace Cognex.VisionPro.DLRuntime
{
    /// <summary>
    /// ICogDLRuntimeView - Single view between VisionPro and ViDi
    /// </summary>
    public interface ICogDLRuntimeView
    {
        bool Bookmark { get;  }
        string Group { get; }
        bool HasMask { get; }
        string InvalidMessage { get;  }
        bool IsLabeled { get; }
        ICogImage Mask { get;  }
        string Memo { get; }
        CogDLRuntimeMarking Parent { get; }
        CogTransform2DLinear Pose { get; }
        CogDLRuntimeViewErrorConstants ProcessingError { get; }
        CogTransform2DLinear RefPose { get; }
        CogDLRuntimeSize Size { get; }
    }
}
