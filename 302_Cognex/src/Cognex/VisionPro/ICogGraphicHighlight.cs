using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro;

/// <summary>
/// Interface of a highlight capable graphic.
/// </summary>
[CogDocSummary("Interface of a highlight capable graphic.")]
public interface ICogGraphicHighlight
{

    /// <summary>
    /// If greater than zero, highlighting is enabled.
    /// </summary>
    [CogDocSummary("If greater than zero, highlighting is enabled.")]
    [CogDocValue("The number of outstanding requests for highlighting.")]
    int HighlightRequested { get; }

    /// <summary>
    /// Get or set the index of the feature to be highlighted. If set to -1, no highlighting will occur.
    /// </summary>
    [CogDocSummary("Get or set the index of the feature to be highlighted. If set to -1, no highlighting will occur.")]
    [CogDocValue("The index of the feature to be highlighted.")]
    [CogDocException("T:System.ArgumentOutOfRangeException", "If you attempt to set HighlightIndex to a value less than -1.")]
    [CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes.")]
    int HighlightIndex { get; set; }

    /// <summary>
    /// Get or set the color of the highlighted feature.
    /// </summary>
    [CogDocSummary("Get or set the color of the highlighted feature.")]
    [CogDocValue("The color of the highlighted feature. If set to CogColorConstants.None, no highlighting will occur.")]
    [CogDocException("T:System.ArgumentException", "If you attempt to set HighlightColor to a an unknown value.")]
    [CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes.")]
    CogColorConstants HighlightColor { get; set; }

    /// <summary>
    /// Enables highlighting by incrementing HighlightRequested.
    /// </summary>
    [CogDocSummary("Enables highlighting by incrementing HighlightRequested.")]
    [CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires to indicate that HighlightRequested has changed.")]
    void HighlightRequest();

    /// <summary>
    /// Decrement the HighlightRequested reference count, unless it is
    /// already zero. If HighlightRequested reaches zero, highlighting is disabled.
    /// </summary>
    [CogDocSummary("Decrement the HighlightRequested reference count, unless it is already zero. If HighlightRequested reaches zero, highlighting is disabled.")]
    [CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires to indicate that HighlightRequested has changed.")]
    void HighlightRelinquish();

}
