using System;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
    /// <include file='CognexCore.merged.xml' path='//enum[@name="CogPolygonDOFConstants"]/CONTENT' />
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogPolygonDOFConstants\"]/CONTENT' />")]
    [CogDocSummary("Enumeration for the degree of freedom constants of an interactive polygon shape.")]
    [Flags()]
    public enum CogPolygonDOFConstants
    {
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogPolygonDOFConstants"]/constant[@name="cogPolygonDOFNone"]/CONTENT' />
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogPolygonDOFConstants\"]/constant[@name=\"cogPolygonDOFNone\"]/CONTENT' />")]
        [CogDocSummary("Disables interactive manipulation of all degrees of freedom of the polygon.")]
        None = 0,

		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogPolygonDOFConstants"]/constant[@name="cogPolygonDOFVertexPositions"]/CONTENT' />
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogPolygonDOFConstants\"]/constant[@name=\"cogPolygonDOFVertexPositions\"]/CONTENT' />")]
		[CogDocSummary("Enables interactive manipulation of individual vertex positions.")]
        VertexPositions = 1,

        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogPolygonDOFConstants"]/constant[@name="cogPolygonDOFPosition"]/CONTENT' />
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogPolygonDOFConstants\"]/constant[@name=\"cogPolygonDOFPosition\"]/CONTENT' />")]
        [CogDocSummary("Enables interactive manipulation of the position of the entire polygon.")]
        Position = unchecked((int)0x80000000),

		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogPolygonDOFConstants"]/constant[@name="cogPolygonDOFAll"]/CONTENT' />
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogPolygonDOFConstants\"]/constant[@name=\"cogPolygonDOFAll\"]/CONTENT' />")]
		[CogDocSummary("Enables interactive manipulation of all degrees of freedom of the polygon.")]
        All = unchecked((int)0xffffffff),

    }
}
