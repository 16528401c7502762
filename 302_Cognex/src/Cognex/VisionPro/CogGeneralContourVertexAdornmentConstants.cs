using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
    #region Vertex adornment constants

    /// <summary>
    ///  Enumeration of vertex adornments.
    /// </summary>
    /// <remarks>
    /// <include file='CognexCore.merged.xml' path='//enum[@name="CogGeneralContourVertexAdornmentConstants"]/CONTENT' />
    /// </remarks>
    [CogDocSummary("Enumeration of vertex adornments.")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogGeneralContourVertexAdornmentConstants\"]/CONTENT' />")]
    public enum CogGeneralContourVertexAdornmentConstants
    {
        /// <summary>
        /// Show no adornments at the vertices.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogGeneralContourVertexAdornmentConstants"]/constant[@name="cogGeneralContourVertexAdornmentNone"]/CONTENT' />
        /// </remarks>
        [CogDocSummary("Show no adornments at the vertices.")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogGeneralContourVertexAdornmentConstants\"]/constant[@name=\"cogGeneralContourVertexAdornmentNone\"]/CONTENT' />")]
        None = 0,

        /// <summary>
        ///  Show a solid (filled) square at each vertex.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogGeneralContourVertexAdornmentConstants"]/constant[@name="cogGeneralContourVertexAdornmentSolidSquare"]/CONTENT' />
        /// </remarks>
        [CogDocSummary("Show a solid (filled) square at each vertex.")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogGeneralContourVertexAdornmentConstants\"]/constant[@name=\"cogGeneralContourVertexAdornmentSolidSquare\"]/CONTENT' />")]
        SolidSquare = 3,

        /// <summary>
        /// Show a solid (filled) circle at each vertex.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogGeneralContourVertexAdornmentConstants"]/constant[@name="cogGeneralContourVertexAdornmentSolidCircle"]/CONTENT' />
        /// </remarks>
        [CogDocSummary("Show a solid (filled) circle at each vertex.")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogGeneralContourVertexAdornmentConstants\"]/constant[@name=\"cogGeneralContourVertexAdornmentSolidCircle\"]/CONTENT' />")]
        SolidCircle = 4,
    }

    #endregion
}
