using System;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
    /// <summary> Enumeration of bit flags indicating special conditions at a vertex in a general contour. </summary>
    /// <remarks>
    /// <include file='CognexCore.merged.xml' path='//enum[@name="CogGeneralContourVertexConstants"]/CONTENT' />
    /// </remarks>
    [Flags]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogGeneralContourVertexConstants\"]/CONTENT' />")]
    [CogDocSummary("Enumeration of bit flags indicating special conditions at a vertex in a general contour.")]
    public enum CogGeneralContourVertexConstants
    {
        /// <summary>
        /// Indicates that the vertex is not connecting two neighboring segments, is not closing
        /// a chain of connected segments, and has no other special properties.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogGeneralContourVertexConstants"]/constant[@name="cogGeneralContourVertexFlagNone"]/CONTENT' />
        /// </remarks>
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogGeneralContourVertexConstants\"]/constant[@name=\"cogGeneralContourVertexFlagNone\"]/CONTENT' />")]
        [CogDocSummary("Indicates that the vertex is not connecting two neighboring segments, is not closing a chain of connected segments, and has no other special properties.")]
        FlagNone = 0,

        /// <summary>
        /// Indicates that the vertex is connecting two neighboring segments.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogGeneralContourVertexConstants"]/constant[@name="cogGeneralContourVertexConnected"]/CONTENT' />
        /// </remarks>
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogGeneralContourVertexConstants\"]/constant[@name=\"cogGeneralContourVertexConnected\"]/CONTENT' />")]
        [CogDocSummary("Indicates that the vertex is connecting two neighboring segments.")]
        Connected = 0x01,

        /// <summary>
        /// Indicates that the vertex is closing a chain of connected segments.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogGeneralContourVertexConstants"]/constant[@name="cogGeneralContourVertexClosed"]/CONTENT' />
        /// </remarks>
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogGeneralContourVertexConstants\"]/constant[@name=\"cogGeneralContourVertexClosed\"]/CONTENT' />")]
        [CogDocSummary("Indicates that the vertex is closing a chain of connected segments.")]
        Closed = 0x02,

        // Names 267's height calculator tool builds its histogram curve with (no source gives them): None is no flag;
        // a Line start vertex continues the line from the segment before it, i.e. is connected to it.
        None = FlagNone,
        Line = Connected,
        // 267's cross-section area operator opens its reference contour with a Start vertex (no source gives it):
        // a vertex that begins a chain is not connected to the segment before it.
        Start = FlagNone,
    }
}
