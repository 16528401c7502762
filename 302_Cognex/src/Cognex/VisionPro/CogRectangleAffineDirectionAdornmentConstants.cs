using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
    /// <include file='CognexCore.merged.xml' path='//enum[@name="CogRectangleAffineDirectionAdornmentConstants"]/CONTENT' />
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogRectangleAffineDirectionAdornmentConstants\"]/CONTENT' />")]
    [CogDocSummary("Enumeration for affine rectangle direction adornments.")]
    public enum CogRectangleAffineDirectionAdornmentConstants
    {
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogRectangleAffineDirectionAdornmentConstants"]/constant[@name="cogRectangleAffineDirectionAdornmentNone"]/CONTENT' />
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogRectangleAffineDirectionAdornmentConstants\"]/constant[@name=\"cogRectangleAffineDirectionAdornmentNone\"]/CONTENT' />")]
        [CogDocSummary("Configures the affine rectangle to show no adornment in this direction.")]
        None = 0,

        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogRectangleAffineDirectionAdornmentConstants"]/constant[@name="cogRectangleAffineDirectionAdornmentArrow"]/CONTENT' />
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogRectangleAffineDirectionAdornmentConstants\"]/constant[@name=\"cogRectangleAffineDirectionAdornmentArrow\"]/CONTENT' />")]
        [CogDocSummary("Configures the affine rectangle to show an open arrow adornment in this direction.")]
        Arrow = 1,

        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogRectangleAffineDirectionAdornmentConstants"]/constant[@name="cogRectangleAffineDirectionAdornmentSolidArrow"]/CONTENT' />
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogRectangleAffineDirectionAdornmentConstants\"]/constant[@name=\"cogRectangleAffineDirectionAdornmentSolidArrow\"]/CONTENT' />")]
        [CogDocSummary("Configures the affine rectangle to show a solid arrow adornment in this direction.")]
        SolidArrow = 2,
    }
}
