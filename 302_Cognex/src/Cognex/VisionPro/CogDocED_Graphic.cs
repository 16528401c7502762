using Cognex.VisionPro.Implementation.Internal;

using System;

namespace Cognex.VisionPro
{
    // COGDOC:  Enum CogGraphicDOFConstants
    /// <include file='CognexCore.merged.xml' path='//enum[@name="CogGraphicDOFConstants"]/summary/node()' />
    /// <include file='CognexCore.merged.xml' path='//enum[@name="CogGraphicDOFConstants"]/CONTENT' />
    [CogDocSummary("Enumeration for the degree of freedom for any shape.")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogGraphicDOFConstants\"]/CONTENT' />")]
    [Flags()]
    public enum CogGraphicDOFConstants
    {
        // COGDOC:  Enum Value None
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogGraphicDOFConstants"]/constant[@name="cogGraphicDOFNone"]/summary/node()' />
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogGraphicDOFConstants"]/constant[@name="cogGraphicDOFNone"]/CONTENT' />
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogGraphicDOFConstants\"]/constant[@name=\"cogGraphicDOFNone\"]/CONTENT' />")]
        None = 0,
        // COGDOC:  Enum Value Position
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogGraphicDOFConstants"]/constant[@name="cogGraphicDOFPosition"]/summary/node()' />
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogGraphicDOFConstants"]/constant[@name="cogGraphicDOFPosition"]/CONTENT' />
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogGraphicDOFConstants\"]/constant[@name=\"cogGraphicDOFPosition\"]/CONTENT' />")]
        Position = unchecked((int)0x80000000),
        // COGDOC:  Enum Value All
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogGraphicDOFConstants"]/constant[@name="cogGraphicDOFAll"]/summary/node()' />
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogGraphicDOFConstants"]/constant[@name="cogGraphicDOFAll"]/CONTENT' />
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogGraphicDOFConstants\"]/constant[@name=\"cogGraphicDOFAll\"]/CONTENT' />")]
        All = -1,
    }

    // COGDOC:  Enum CogGraphicLineStyleConstants
    /// <include file='CognexCore.merged.xml' path='//enum[@name="CogGraphicLineStyleConstants"]/summary/node()' />
    /// <include file='CognexCore.merged.xml' path='//enum[@name="CogGraphicLineStyleConstants"]/CONTENT' />
    [CogDocSummary("Enumeration of line style constants for drawing graphics.")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogGraphicLineStyleConstants\"]/CONTENT' />")]
    public enum CogGraphicLineStyleConstants
    {
        // COGDOC:  Enum Value Solid
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogGraphicLineStyleConstants"]/constant[@name="cogGraphicLineStyleSolid"]/summary/node()' />
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogGraphicLineStyleConstants"]/constant[@name="cogGraphicLineStyleSolid"]/CONTENT' />
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogGraphicLineStyleConstants\"]/constant[@name=\"cogGraphicLineStyleSolid\"]/CONTENT' />")]
        Solid = 0,
        // COGDOC:  Enum Value Dash
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogGraphicLineStyleConstants"]/constant[@name="cogGraphicLineStyleDash"]/summary/node()' />
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogGraphicLineStyleConstants"]/constant[@name="cogGraphicLineStyleDash"]/CONTENT' />
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogGraphicLineStyleConstants\"]/constant[@name=\"cogGraphicLineStyleDash\"]/CONTENT' />")]
        Dash = 1,
        // COGDOC:  Enum Value Dot
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogGraphicLineStyleConstants"]/constant[@name="cogGraphicLineStyleDot"]/summary/node()' />
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogGraphicLineStyleConstants"]/constant[@name="cogGraphicLineStyleDot"]/CONTENT' />
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogGraphicLineStyleConstants\"]/constant[@name=\"cogGraphicLineStyleDot\"]/CONTENT' />")]
        Dot = 2,
        // COGDOC:  Enum Value DashDot
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogGraphicLineStyleConstants"]/constant[@name="cogGraphicLineStyleDashDot"]/summary/node()' />
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogGraphicLineStyleConstants"]/constant[@name="cogGraphicLineStyleDashDot"]/CONTENT' />
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogGraphicLineStyleConstants\"]/constant[@name=\"cogGraphicLineStyleDashDot\"]/CONTENT' />")]
        DashDot = 3,
        // COGDOC:  Enum Value DashDotDot
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogGraphicLineStyleConstants"]/constant[@name="cogGraphicLineStyleDashDotDot"]/summary/node()' />
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogGraphicLineStyleConstants"]/constant[@name="cogGraphicLineStyleDashDotDot"]/CONTENT' />
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogGraphicLineStyleConstants\"]/constant[@name=\"cogGraphicLineStyleDashDotDot\"]/CONTENT' />")]
        DashDotDot = 4,
    }
}
