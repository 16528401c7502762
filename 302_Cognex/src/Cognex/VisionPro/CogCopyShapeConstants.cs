using System;
using System.Security.Permissions;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
    /// <summary>
    /// Enumeration of copy constants for duplicating shapes.
    /// </summary>
    /// <remarks>
    /// This is a bitwise enumeration.
    /// </remarks>
    [Flags]
    [CogDocSummary("Enumeration of copy constants for duplicating shapes.")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCopyShapeConstants\"]/CONTENT' />")]
    public enum CogCopyShapeConstants
    {
        /// <summary>
        /// Only the geometric properties that define the shape will be copied into the new shape.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogCopyShapeConstants"]/constant[@name="cogCopyShapeGeometryOnly"]/CONTENT' />
        /// </remarks>
        [CogDocSummary("Only the geometric properties that define the shape will be copied into the new shape.")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCopyShapeConstants\"]/constant[@name=\"cogCopyShapeGeometryOnly\"]/CONTENT' />")]
        GeometryOnly			= 0,
        /// <summary>
        /// Copy the ICogGraphic and ICogGraphicInteractive properties into the new shape. Does not copy the DOF Enables.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogCopyShapeConstants"]/constant[@name="cogCopyShapeBasicGraphics"]/CONTENT' />
        /// </remarks>
        [CogDocSummary("Copy the ICogGraphic and ICogGraphicInteractive properties into the new shape. Does not copy the DOF Enables.")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCopyShapeConstants\"]/constant[@name=\"cogCopyShapeBasicGraphics\"]/CONTENT' />")]
        BasicGraphics			= 1 << 0,
        /// <summary>
        /// Copy DOF Enables into the new shape.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogCopyShapeConstants"]/constant[@name="cogCopyShapeDOFs"]/CONTENT' />
        /// </remarks>
        [CogDocSummary("Copy DOF Enables into the new shape.")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCopyShapeConstants\"]/constant[@name=\"cogCopyShapeDOFs\"]/CONTENT' />")]
        DOFs					= 1 << 1,
        /// <summary>
        /// Copy any children of the current shape into the new shape.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogCopyShapeConstants"]/constant[@name="cogCopyShapeChildren"]/CONTENT' />
        /// </remarks>
        [CogDocSummary("Copy any children of the current shape into the new shape.")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCopyShapeConstants\"]/constant[@name=\"cogCopyShapeChildren\"]/CONTENT' />")]
        Children				= 1 << 2,
        /// <summary>
        /// Copy all properties including child shapes into the new shape.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogCopyShapeConstants"]/constant[@name="cogCopyShapeAll"]/CONTENT' />
        /// </remarks>
        [CogDocSummary("Copy all properties including child shapes into the new shape.")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCopyShapeConstants\"]/constant[@name=\"cogCopyShapeAll\"]/CONTENT' />")]
        All						= -1
    }
}
