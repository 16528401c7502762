using System;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation;
namespace Cognex.VisionPro {
    /// <summary>
    /// Represents the method that will handle the VertexRemoved event of a CogPolygon.  The method must have the same parameters as this delegate.
    /// </summary>
    /// <param name="e">
    ///   <para>
    /// An instance of CogVertexRemovedEventArgs containing the data for this event.
    ///   </para>
    /// </param>
    /// <param name="sender">
    ///   <para>
    /// The source of the event.
    ///   </para>
    /// </param>
    [CogDocSummary("Represents the method that will handle the VertexRemoved event of a CogPolygon.  The method must have the same parameters as this delegate.")]
    [CogDocParam("e", "An instance of CogVertexRemovedEventArgs containing the data for this event.")]
    [CogDocParam("sender", "The source of the event.")]
    public delegate void CogVertexRemovedEventHandler(Object sender, CogVertexRemovedEventArgs e);
}
