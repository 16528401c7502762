using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
    /// <include file='CognexCore.merged.xml' path='//enum[@name="CogPolygonFillConstants"]/CONTENT' />
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogPolygonFillConstants\"]/CONTENT' />")]
    [CogDocSummary("Enumeration of selections for FillMode property in ICogPolygon.")]
    public enum CogPolygonFillConstants
    {
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogPolygonFillConstants"]/constant[@name="cogPolygonFillEvenOdd"]/CONTENT' />
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogPolygonFillConstants\"]/constant[@name=\"cogPolygonFillEvenOdd\"]/CONTENT' />")]
		[CogDocSummary("Use the even/odd algorithm to distinguish inside from outside for this polygon.")]
        EvenOdd = 0,

        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogPolygonFillConstants"]/constant[@name="cogPolygonFillWindingNumber"]/CONTENT' />
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogPolygonFillConstants\"]/constant[@name=\"cogPolygonFillWindingNumber\"]/CONTENT' />")]
        [CogDocSummary("Use the winding number algorithm to distinguish inside from outside for this polygon.")]
        WindingNumber = 1,
    }
}
