/*
 * Binds serialized type names to runtime types during deserialization. For a fixed list of type
 * names recorded under an assembly whose name contains "Cognex.VisionPro3D" but not
 * "Cognex.VisionPro3D.Core", it rewrites the assembly name to the Core one and resolves through
 * CogTypeResolveUtils. Every other type name is looked up in the assembly that contains this
 * binder, whatever assembly the stream recorded.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro3D.Implementation.Internal
{
    /// <summary>
    /// This is used to intercept de-serialization that was serialized by Cognex.VisionPro3D
    /// so that the new type is replaced by the compatible Cognex.VisionPro3D.Core version
    /// when serialized types exist in the AssemblyName Cognex.VisionPro3D and TypeName includes
    /// one of our 3D compatible types.
    /// </summary>
    internal sealed class PellaRioPro3DTypeRedirect: SerializationBinder
    {
        [return: MarshalAs(UnmanagedType.U1)]
        private bool IsATypeInNewAssembly(string assemblyName, string typeName)
        {
            // Substring tests on the full assembly name. Any name containing "Cognex.VisionPro3D"
            // qualifies unless it also contains "Cognex.VisionPro3D.Core", so names already
            // pointing at Core are never redirected again.
            if (!assemblyName.Contains("Cognex.VisionPro3D") || assemblyName.Contains("Cognex.VisionPro3D.Core"))
            {
                return false;
            }

            // Type names are compared exactly and case-sensitively against fully qualified names,
            // so a generic, nested or differently cased name falls through to the default lookup.
            if (!typeName.Equals("Cognex.VisionPro3D.Cog3DTransformRigid") &&
                !typeName.Equals("Cognex.VisionPro3D.Cog3DTransformLinear") &&
                !typeName.Equals("Cognex.VisionPro3D.ICog3DTransform") &&
                !typeName.Equals("Cognex.VisionPro3D.Cog3DTransformComposed") &&
                !typeName.Equals("Cognex.VisionPro3D.Cog3DCircle") &&
                !typeName.Equals("Cognex.VisionPro3D.Cog3DAlignedBox") &&
                !typeName.Equals("Cognex.VisionPro3D.Cog3DAxisAngle") &&
                !typeName.Equals("Cognex.VisionPro3D.Cog3DVect2") &&
                !typeName.Equals("Cognex.VisionPro3D.Cog3DVect3") &&
                !typeName.Equals("Cognex.VisionPro3D.Cog3DVect2Collection") &&
                !typeName.Equals("Cognex.VisionPro3D.Cog3DVect3Collection") &&
                !typeName.Equals("Cognex.VisionPro3D.Cog3DMatrix3x3") &&
                !typeName.Equals("Cognex.VisionPro3D.Cog3DBox") &&
                !typeName.Equals("Cognex.VisionPro3D.Cog3DCylinder") &&
                !typeName.Equals("Cognex.VisionPro3D.Cog3DLine") &&
                !typeName.Equals("Cognex.VisionPro3D.Cog3DLineSeg") &&
                !typeName.Equals("Cognex.VisionPro3D.Cog3DPlane") &&
                !typeName.Equals("Cognex.VisionPro3D.Cog3DQuaternion") &&
                !typeName.Equals("Cognex.VisionPro3D.Cog3DRay") &&
                !typeName.Equals("Cognex.VisionPro3D.Cog3DRectangle") &&
                !typeName.Equals("Cognex.VisionPro3D.Cog3DSphere") &&
                !typeName.Equals("Cognex.VisionPro3D.Cog3DTransformRotation") &&
                !typeName.Equals("Cognex.VisionPro3D.Cog3DEulerPELVILIAMovingAxes") &&
                !typeName.Equals("Cognex.VisionPro3D.Cog3DEulerZYXMovingAxes") &&
                !typeName.Equals("Cognex.VisionPro3D.Cog3DEulerZYZMovingAxes") &&
                !typeName.Equals("Cognex.VisionPro3D.Cog3DEulerPELVILIA") &&
                !typeName.Equals("Cognex.VisionPro3D.Cog3DEulerZYX") &&
                !typeName.Equals("Cognex.VisionPro3D.Cog3DEulerZYZ") &&
                !typeName.Equals("Cognex.VisionPro3D.Cog3DTransformRigid") &&
                !typeName.Equals("Cognex.VisionPro3D.Cog3DScalarCollection") &&
                !typeName.Equals("Cognex.VisionPro3D.Cog3DVect2Collection") &&
                !typeName.Equals("Cognex.VisionPro3D.Cog3DVect3Collection") &&
                !typeName.Equals("Cognex.VisionPro3D.Cog3DRange") &&
                !typeName.Equals("Cognex.VisionPro3D.Cog3DRangeTypeConstants") &&
                !typeName.Equals("Cognex.VisionPro3D.Cog3DCameraCalibrationValidationResult") &&
                !typeName.Equals("Cognex.VisionPro3D.Cog3DAngleRange") &&
                !typeName.Equals("Cognex.VisionPro3D.Cog3DResiduals") &&
                !typeName.Equals("Cognex.VisionPro3D.Cog3DCameraCalibration") &&
                !typeName.Equals("Cognex.VisionPro3D.Cog3DCameraCalibrationDistortionModelConstants") &&
                !typeName.Equals("Cognex.VisionPro3D.Cog3DCameraCalibrationResult") &&
                !typeName.Equals("Cognex.VisionPro3D.Cog3DCameraCalibrationIntrinsics") &&
                !typeName.Equals("Cognex.VisionPro3D.Cog3DHandEyeCalibrationResult") &&
                !typeName.Equals("Cognex.VisionPro3D.Cog3DPositionResiduals") &&
                !typeName.Equals("Cognex.VisionPro3D.Cog3DHandEyeCalibrationValidationResult") &&
                !typeName.Equals("Cognex.VisionPro3D.Cog3DCameraCalibrationValidationResult"))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Called by the formatter for each serialized type. The returned Type is what gets
        /// instantiated.
        /// </summary>
        public sealed override Type BindToType(string assemblyName, string typeName)
        {
            if (IsATypeInNewAssembly(assemblyName, typeName))
            {
                // Replace rewrites every occurrence. For example, "Cognex.VisionPro3D,
                // Culture=neutral" becomes "Cognex.VisionPro3D.Core, Culture=neutral", and the
                // other parts of the recorded assembly name carry over unchanged.
                string newAssemblyName = assemblyName.Replace("VisionPro3D", "VisionPro3D.Core");
                // The resolver receives an assembly-qualified name of the form "TypeName,
                // AssemblyName".
                return CogTypeResolveUtils.ResolveType(typeName
                    + ", "
                    + newAssemblyName);
            }
            // The recorded assembly name is ignored and the executing assembly's full name is used
            // instead. Type.GetType(string) returns null when the type is not found there.
            return Type.GetType(string.Format("{0}, {1}", typeName, Assembly.GetExecutingAssembly().FullName));
        }
    }
}
