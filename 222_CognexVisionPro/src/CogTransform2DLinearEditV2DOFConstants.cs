using System;

namespace Cognex.VisionPro
{
    /// <summary>
    /// Flags naming the degrees of freedom that a linear transform's edit control (V2) shows or lets change; the
    /// values of the older CogTransform2DLinearEditDOFConstants, which points to this one. The short names are the
    /// ones part 201 gives.
    /// </summary>
    [Flags]
    public enum CogTransform2DLinearEditV2DOFConstants
    {
        DOFAll = -1,
        DOFNone = 0,
        DOFScale = 1,
        DOFAspect = 2,
        DOFRotation = 4,
        DOFSkew = 8,
        DOFTranslationX = 16,
        DOFTranslationY = 32,
        Rotation = DOFRotation,
        TranslationX = DOFTranslationX,
        TranslationY = DOFTranslationY,
    }
}
