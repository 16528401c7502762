using System;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
    /// <include file='CognexCore.merged.xml' path='//enum[@name="CogRectangleAffineDOFConstants"]/CONTENT' />
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogRectangleAffineDOFConstants\"]/CONTENT' />")]
    [CogDocSummary("Enumeration for the DOF constants of an interactive affine rectangle shape.")]
    [Flags()]
    public enum CogRectangleAffineDOFConstants
    {
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogRectangleAffineDOFConstants"]/constant[@name="cogRectangleAffineDOFNone"]/CONTENT' />
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogRectangleAffineDOFConstants\"]/constant[@name=\"cogRectangleAffineDOFNone\"]/CONTENT' />")]
        [CogDocSummary("Disables interactive manipulation of all degrees of freedom of the affine rectangle.")]
        None = 0,

        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogRectangleAffineDOFConstants"]/constant[@name="cogRectangleAffineDOFSize"]/CONTENT' />
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogRectangleAffineDOFConstants\"]/constant[@name=\"cogRectangleAffineDOFSize\"]/CONTENT' />")]
        [CogDocSummary("Enables interactive manipulation of size of the affine rectangle.")]
        Size = 0x01,

        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogRectangleAffineDOFConstants"]/constant[@name="cogRectangleAffineDOFRotation"]/CONTENT' />
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogRectangleAffineDOFConstants\"]/constant[@name=\"cogRectangleAffineDOFRotation\"]/CONTENT' />")]
        [CogDocSummary("Enables interactive manipulation of rotation of the affine rectangle.")]
        Rotation = 0x02,

        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogRectangleAffineDOFConstants"]/constant[@name="cogRectangleAffineDOFSkew"]/CONTENT' />
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogRectangleAffineDOFConstants\"]/constant[@name=\"cogRectangleAffineDOFSkew\"]/CONTENT' />")]
        [CogDocSummary("Enables interactive manipulation of skew of the affine rectangle.")]
        Skew = 0x04,

        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogRectangleAffineDOFConstants"]/constant[@name="cogRectangleAffineDOFScale"]/CONTENT' />
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogRectangleAffineDOFConstants\"]/constant[@name=\"cogRectangleAffineDOFScale\"]/CONTENT' />")]
        [CogDocSummary("Enables interactive manipulation of relative scale of the X length to the Y length of the affine rectangle.")]
        Scale = 0x08,

        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogRectangleAffineDOFConstants"]/constant[@name="cogRectangleAffineDOFPosition"]/CONTENT' />
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogRectangleAffineDOFConstants\"]/constant[@name=\"cogRectangleAffineDOFPosition\"]/CONTENT' />")]
        [CogDocSummary("Enables interactive manipulation of X,Y position of the affine rectangle.")]
        Position = unchecked((int)0x80000000),

        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogRectangleAffineDOFConstants"]/constant[@name="cogRectangleAffineDOFAll"]/CONTENT' />
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogRectangleAffineDOFConstants\"]/constant[@name=\"cogRectangleAffineDOFAll\"]/CONTENT' />")]
        [CogDocSummary("Enables interactive manipulation of all degrees of freedom of the affine rectangle.")]
        All = unchecked((int)0xffffffff),
    }
}
