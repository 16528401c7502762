using System;

namespace Cognex.VisionPro
{
    /// <summary>
    /// Enumeration for the graphic degree of freedom enable constants of an interactive
    /// text label.
    /// </summary>
    /// <remarks>
    /// <include file='CognexCore.merged.xml' path='//enum[@name="CogGraphicLabelDOFConstants"]/CONTENT' />
    /// </remarks>
	[Flags]
    public enum CogGraphicLabelDOFConstants
    {
        /// <summary>
        /// Disables interactive manipulation of all degrees of freedom of the Label.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogGraphicLabelDOFConstants"]/constant[@name="cogGraphicLabelDOFNone"]/CONTENT' />
        /// </remarks>
        None = 0,
        /// <summary>
        /// Enables interactive manipulation of the position of the label.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogGraphicLabelDOFConstants"]/constant[@name="cogGraphicLabelDOFPosition"]/CONTENT' />
        /// </remarks>
        Position = unchecked((int)0x80000000),
        /// <summary>
        /// Enables interactive manipulation of all degrees of freedom of the Label.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogGraphicLabelDOFConstants"]/constant[@name="cogGraphicLabelDOFAll"]/CONTENT' />
        /// </remarks>
        All = -1,
        /// <summary>The degrees of freedom a new label enables (all of them, as for the other graphics).</summary>
        Default = All
    }
}
