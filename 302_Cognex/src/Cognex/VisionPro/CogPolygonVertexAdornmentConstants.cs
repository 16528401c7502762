using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
    /// <include file='CognexCore.merged.xml' path='//enum[@name="CogPolygonVertexAdornmentConstants"]/CONTENT' />
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogPolygonVertexAdornmentConstants\"]/CONTENT' />")]
    [CogDocSummary("Enumeration of vertex adornments.")]
    public enum CogPolygonVertexAdornmentConstants
    {
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogPolygonVertexAdornmentConstants"]/constant[@name="cogPolygonVertexAdornmentNone"]/CONTENT' />
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogPolygonVertexAdornmentConstants\"]/constant[@name=\"cogPolygonVertexAdornmentNone\"]/CONTENT' />")]
		[CogDocSummary("Show no adornments at the vertices.")]
        None = 0,

        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogPolygonVertexAdornmentConstants"]/constant[@name="cogPolygonVertexAdornmentSolidSquare"]/CONTENT' />
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogPolygonVertexAdornmentConstants\"]/constant[@name=\"cogPolygonVertexAdornmentSolidSquare\"]/CONTENT' />")]
        [CogDocSummary("Show a solid (filled) square at each vertex.")]
        SolidSquare = 3,

        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogPolygonVertexAdornmentConstants"]/constant[@name="cogPolygonVertexAdornmentSolidCircle"]/CONTENT' />
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogPolygonVertexAdornmentConstants\"]/constant[@name=\"cogPolygonVertexAdornmentSolidCircle\"]/CONTENT' />")]
        [CogDocSummary("Show a solid (filled) circle at each vertex.")]
        SolidCircle = 4,
    }
}
