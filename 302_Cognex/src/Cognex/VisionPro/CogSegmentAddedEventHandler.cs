using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
	/// <summary>
	/// Represents the method that will handle the
	/// SegmentAdded event of a CogGeneralContour.  The method must have the same parameters as this delegate.
	/// </summary>
	/// <param name="sender">The source of the event.</param>
	/// <param name="e">An instance of CogSegmentAddedEventArgs containing the data for this event.</param>
	[CogDocSummary("Represents the method that will handle the SegmentAdded event of a CogGeneralContour.  The method must have the same parameters as this delegate.")]
	[CogDocParam("e", "An instance of CogSegmentAddedEventArgs containing the data for this event.")]
	[CogDocParam("sender", "The source of the event.")]
	public delegate void CogSegmentAddedEventHandler(object sender, CogSegmentAddedEventArgs e);
}
