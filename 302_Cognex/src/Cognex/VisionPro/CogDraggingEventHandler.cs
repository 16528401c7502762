#if !CORE_OPTIMIZE
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">An instance of CogDraggingEventArgs containing the data for this event.</param>
    /// <summary>
    /// Represents the method that will handle the Dragging event of a graphic shape.  The method must have the same parameters as this delegate.
    /// </summary>
	[CogDocParam("sender", "The source of the event.")]
	[CogDocParam("e", "An instance of CogDraggingEventArgs containing the data for this event.")]
	[CogDocSummary("Represents the method that will handle the Dragging event of a graphic shape.  The method must have the same parameters as this delegate.")]
    public delegate void CogDraggingEventHandler(object sender, CogDraggingEventArgs e);

    /// <param name="e">An instance of CogDraggingEventArgs containing the data for this event.</param>
    /// <param name="sender">The source of the event.</param>
    /// <summary>Represents the method that will handle the DraggingStopped event of a graphic shape.  The method must have the same parameters as this delegate.</summary>
	[CogDocParam("e", "An instance of CogDraggingEventArgs containing the data for this event.")]
	[CogDocParam("sender", "The source of the event.")]
    [CogDocSummary("Represents the method that will handle the DraggingStopped event of a graphic shape.  The method must have the same parameters as this delegate.")]
    public delegate void CogDraggingStoppedEventHandler(object sender, CogDraggingEventArgs e);
}
#endif // !CORE_OPTIMIZE
