using System;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation;
namespace Cognex.VisionPro {
    /// <summary>
    /// Represents the method that will handle the SegmentsRemoved event of a CogGeneralContour.  The method must have the same parameters as this delegate.
    /// </summary>
    /// <param name="sender">
    ///   <para>
    /// The source of the event.
    ///   </para>
    /// </param>
    /// <param name="e">
    ///   <para>
    /// An instance of CogSegmentsRemovedEventArgs containing the data for this event.
    ///   </para>
    /// </param>
    [CogDocSummary("Represents the method that will handle the SegmentsRemoved event of a CogGeneralContour.  The method must have the same parameters as this delegate.")]
    [CogDocParam("sender", "The source of the event.")]
    [CogDocParam("e", "An instance of CogSegmentsRemovedEventArgs containing the data for this event.")]
    public delegate void CogSegmentsRemovedEventHandler(Object sender, CogSegmentsRemovedEventArgs e);
}
