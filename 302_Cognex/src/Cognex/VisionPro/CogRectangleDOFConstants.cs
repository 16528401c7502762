using System;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
    /// <include file='CognexCore.merged.xml' path='//enum[@name="CogRectangleDOFConstants"]/CONTENT' />
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogRectangleDOFConstants\"]/CONTENT' />")]
    [CogDocSummary("Enumeration for the degree of freedom constants of an interactive rectangle shape.")]
    [Flags()]
    public enum CogRectangleDOFConstants
    {
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogRectangleDOFConstants"]/constant[@name="cogRectangleDOFNone"]/CONTENT' />
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogRectangleDOFConstants\"]/constant[@name=\"cogRectangleDOFNone\"]/CONTENT' />")]
        [CogDocSummary("Disables interactive manipulation of all degrees of freedom of the rectangle.")]
        None = 0,

        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogRectangleDOFConstants"]/constant[@name="cogRectangleDOFSize"]/CONTENT' />
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogRectangleDOFConstants\"]/constant[@name=\"cogRectangleDOFSize\"]/CONTENT' />")]
        [CogDocSummary("Enables interactive manipulation of size of the rectangle.")]
        Size = 0x01,

        /// <summary>The width, as the rectangle editor names it: the same bit as Size.</summary>
        Width = Size,

        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogRectangleDOFConstants"]/constant[@name="cogRectangleDOFScale"]/CONTENT' />
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogRectangleDOFConstants\"]/constant[@name=\"cogRectangleDOFScale\"]/CONTENT' />")]
        [CogDocSummary("Enables interactive manipulation of relative X,Y scale of the rectangle.")]
        Scale = 0x02,

        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogRectangleDOFConstants"]/constant[@name="cogRectangleDOFPosition"]/CONTENT' />
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogRectangleDOFConstants\"]/constant[@name=\"cogRectangleDOFPosition\"]/CONTENT' />")]
        [CogDocSummary("Enables interactive manipulation of X,Y position of the rectangle.")]
        Position = unchecked((int)0x80000000),

        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogRectangleDOFConstants"]/constant[@name="cogRectangleDOFAll"]/CONTENT' />
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogRectangleDOFConstants\"]/constant[@name=\"cogRectangleDOFAll\"]/CONTENT' />")]
        [CogDocSummary("Enables interactive manipulation of rotation of the rectangle.")]
        All = unchecked((int)0xffffffff),
    }
}
