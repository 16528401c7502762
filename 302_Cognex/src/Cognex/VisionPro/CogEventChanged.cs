using System.Xml.Serialization;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
/// <param name="sender">
/// The source of the event.
/// </param>
/// <param name="e">
/// An instance of CogBulkChangedEventArgs containing the data for this event.
/// </param>
[CogDocSummary("Represents the method that will handle the BulkChanged event of a CogPolygon.  The method must have the same parameters as this delegate.")]
[CogDocParam("sender", "The source of the event.")]
[CogDocParam("e", "An instance of CogBulkChangedEventArgs containing the data for this event.")]
public delegate void CogBulkChangedEventHandler(object sender, CogBulkChangedEventArgs e);

}
