/*
 * Converts values between VisionPro's managed calibration types and the ccXxx native types, and
 * manages the GCHandle slot through which native code holds a managed image. The exception-pointer
 * adapters pass a reinterpreted pointer on to axg or awm. The string readers copy a native
 * string's characters into a managed string. The transform helpers build CogTransform2DLinear
 * objects from a native linear transform, a rigid transform or any ICogTransform2D that reports
 * itself as linear. The handle helpers must be called in a fixed order on the same slot: art, then
 * any mix of arr and arq, then ars once. The enum mappers translate one value at a time and throw
 * ArgumentException for any value that has no listed case.
 */
using Cognex.VisionPro.Core.Implementation;
using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation.Resources;
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.CalibFix.Implementation
{
    internal static partial class Module1
    {
        /// <summary>
        /// Only the static pointer type changes in the cast, so axg receives the same address that
        /// was passed in.
        /// </summary>
        internal static unsafe void apb(ccBadPointer* c)
        {
            axg((ccException*)c);
        }
        
        /// <summary>
        /// Same pattern as apb: the address is passed unchanged to awm, typed as ccArchive.Errors*.
        /// </summary>
        internal static unsafe void ape(ccArchive.UnknownVersion* c)
        {
            awm((ccArchive.Errors*)c);
        }
        
        /// <summary>
        /// Reads the native string's buffer as single-byte chars up to the first zero byte.
        /// </summary>
        internal static unsafe string arb(std.basic_string_char_std_char_traits_char_std_allocator_char_* norbelorStr)
        {
            // The string constructor copies the characters, so the buffer only has to stay valid
            // until this call returns.
            return new string((sbyte*)beo(norbelorStr));
        }

        
        /// <summary>
        /// Same body as arb: the pointer from beo goes to the string(sbyte*) constructor, which
        /// stops at the first zero byte and copies what it read.
        /// </summary>
        internal static unsafe string cag(std.basic_string_char_std_char_traits_char_std_allocator_char_* norbelorStr)
        {
            return new string((sbyte*)beo(norbelorStr));
        }

        /// <summary>
        /// This function, I'm guessing, is supposed to give you a linear
        /// transform no matter what but it can't for nonlinear transforms
        /// with no model set, so it throws CogTransformNotLinearException
        /// in just such a case.
        /// </summary>
        static internal CogTransform2DLinear arc(ICogTransform2D vpXform)
        {
            // When the input already is a CogTransform2DLinear, as returns that same reference, so
            // the caller gets its own object back rather than a copy, and any change to the result
            // also changes the input.
            CogTransform2DLinear linearOut = vpXform as CogTransform2DLinear;
            if (linearOut == null)
            {
                // A null vpXform reaches this line, because as gives null for null, and the Linear
                // property access then throws NullReferenceException.
                if (vpXform.Linear == true)
                {
                    // The linear form is requested at the point (0,0); only transforms whose
                    // Linear flag is true reach this call.
                    linearOut = vpXform.LinearTransform(0, 0);
                }
                else
                {
                    throw new CogTransformNotLinearException();
                }
            }
            return linearOut;
        }

        /// <summary>
        /// Same pattern as ape: the address is passed unchanged to awm, typed as ccArchive.Errors*.
        /// </summary>
        internal static unsafe void ark(ccArchive.BadType* c)
        {
            awm((ccArchive.Errors*)c);
        }

        /// <summary>
        /// Gets the CogImage8PixelMemory held by the handle
        /// </summary>
        [SecuritySafeCritical]
        internal static unsafe ICogImage8PixelMemory arq(el_Handle_t* c)
        {
            // The first 8 bytes at c are treated as the slot holding the GCHandle's IntPtr,
            // whatever the process pointer size. If the slot is zero, because art never ran or ars
            // already cleared it, the conversion to GCHandle throws InvalidOperationException.
            IntPtr gch = (System.IntPtr)(((long*)c)[0]);
            GCHandle t0 = ((GCHandle)gch);
            // Target stays null until arr stores an image, so this returns null in that case. A
            // non-null target of any other type throws InvalidCastException.
            return ((ICogImage8PixelMemory)(t0.Target));
        }

        /// <summary>
        /// Sets the CogImage8PixelMemory held by the handle
        /// </summary>
        [DebuggerStepThrough]
        [SecurityCritical]
        internal static unsafe el_Handle_t* arr(el_Handle_t* c, ICogImage8PixelMemory t)
        {

            // arr reads the slot exactly as arq does, so it has the same precondition: art must
            // have filled the slot and ars must not have cleared it yet.
            IntPtr gch = (System.IntPtr)(((long*)c)[0]);
            GCHandle t0 = ((GCHandle)gch);
            // GCHandle is a struct, but setting Target on this local copy updates the runtime
            // handle entry that the slot refers to, so the slot value itself does not change. c is
            // returned so the call can be chained.
            t0.Target = t;

            return c;
        }

        /// <summary>
        /// Ends the slot's lifetime; call it once per art, after the last arq or arr.
        /// </summary>
        [DebuggerStepThrough]
        [SecurityCritical]
        internal static unsafe void ars(el_Handle_t* c)
        {
            IntPtr gch = (System.IntPtr)(((long*)c)[0]);

            GCHandle t0 = ((GCHandle)gch);
            // Freeing the handle lets the garbage collector reclaim the target. Zeroing the slot
            // afterwards makes any later arq, arr or ars throw on the GCHandle conversion instead
            // of reaching a freed handle.
            t0.Free();
            ((long*)c)[0] = ((long)(System.IntPtr.Zero));
        }

        /// <summary>
        /// Starts the slot's lifetime: the slot at c must be written by this method before arq, arr
        /// or ars is used on it.
        /// </summary>
        [SecuritySafeCritical]
        [DebuggerStepThrough]
        internal static unsafe el_Handle_t* art(el_Handle_t* c)
        {
            // GCHandle.Alloc without a type argument creates a Normal handle, which keeps any
            // target set later by arr alive until ars frees it. Starting with a null target means
            // arq returns null until arr stores an image. Calling art again on the same slot
            // without ars overwrites the stored handle, and the old one is then never freed.
            IntPtr gch = (System.IntPtr)GCHandle.Alloc(null);
            ((long*)c)[0] = (long)gch;

            return c;
        }

        /// <summary>
        /// Builds a new managed transform on each call; the native transform is only read.
        /// </summary>
        internal static unsafe CogTransform2DLinear asc(cc2XformLinear* norbelorXform)
        {
            CogTransform2DLinear vproLinear = new CogTransform2DLinear();

            // The four values from bdp on ayc(norbelorXform) are taken in row-major order (0,0),
            // (0,1), (1,0), (1,1). They are followed by the two values axp and axq extract from
            // bdr(norbelorXform), which go into the translation slots.
            vproLinear.SetMatrixElementsTranslation
            (
                bdp(ayc(norbelorXform), 0, 0),
                bdp(ayc(norbelorXform), 0, 1),
                bdp(ayc(norbelorXform), 1, 0),
                bdp(ayc(norbelorXform), 1, 1),
                axp(bdr(norbelorXform)),
                axq(bdr(norbelorXform))
            );

            return vproLinear;
        }

        /// <summary>
        /// Converts a CogTransform2DRigid to a CogTransform2DLinear.
        /// </summary>
        /// <param name="vproRigid"></param>
        internal static CogTransform2DLinear asd(CogTransform2DRigid vproRigid)
        {
            // The output object is created before the null check, so a null argument throws
            // without using it. The exception carries no parameter name.
            CogTransform2DLinear vproOut = new CogTransform2DLinear();

            if (vproRigid == null)
            {
                throw new ArgumentNullException();
            }

            double x, y, theta;
            x = vproRigid.TranslationX;
            y = vproRigid.TranslationY;
            theta = vproRigid.Rotation;

            // A rigid transform is a rotation plus a translation, so scaling and aspect are fixed
            // at 1 and skew at 0, while rotation and translation are copied as they are. For
            // example, a rigid transform with rotation π/2 and translation (10, 5) maps (1, 0) to
            // (0, 1) + (10, 5) = (10, 6), and so does the linear result.
            vproOut.SetScalingAspectRotationSkewTranslation(1.0, 1.0, theta, 0.0, x, y);

            return vproOut;
        }

        ///////////////////////////////////////////////////////////////////////
        // Method Name:
        //     ConvertNorbelorFailureReasonToCogFailureType
        // Synopsis:
        //     Converts a ccMotionStageValidationDefs.FailureReason to a
        //          CogMotionStageValidationFailureTypeConstants.
        // Returns:
        //     CogMotionStageValidationFailureTypeConstants
        ///////////////////////////////////////////////////////////////////////

        internal static CogMotionStageValidationFailureTypeConstants asg(ccMotionStageValidationDefs.FailureReason eNorbelor)
        {
            // Only two failure reasons have a case. Every other FailureReason falls through to the
            // throw below.
            switch (eNorbelor)
            {
                case ccMotionStageValidationDefs.FailureReason.eCorrespondenceDataDegenerate:
                    {
                        return CogMotionStageValidationFailureTypeConstants.CorrespondenceDataDegenerate;

                    }
                case ccMotionStageValidationDefs.FailureReason.eCorrespondenceFeaturesOutsidePelRect:
                    {
                        return CogMotionStageValidationFailureTypeConstants.CorrespondenceFeaturesOutsidePelRect;

                    }
            }

            // nameof gives the text "CogMotionStageValidationFailureTypeConstants", and it is
            // passed as the exception message, not as a parameter name.
            throw new ArgumentException(nameof(CogMotionStageValidationFailureTypeConstants));

        }
        ///////////////////////////////////////////////////////////////////////
        // Method Name:
        //     ConvertCogMetricToNorbelorMetric
        // Synopsis:
        //     Converts a CogMotionStageValidationMetricConstants to a
        //          ccMotionStageValidationDefs.Metric.
        // Returns:
        //     ccMotionStageValidationDefs.Metric
        ///////////////////////////////////////////////////////////////////////

        internal static ccMotionStageValidationDefs.Metric ash(CogMotionStageValidationMetricConstants eVPro)
        {
            // Each VisionPro flag is tested on its own and mapped to its native counterpart, so
            // any combination carries over. For example, XScale|Skew becomes eXScale|eSkew. Input
            // bits outside these four flags are dropped, and an input with none of them returns
            // the zero Metric.
            ccMotionStageValidationDefs.Metric eNorbelorMetric = (ccMotionStageValidationDefs.Metric)0;
            if ((eVPro & CogMotionStageValidationMetricConstants.XScale) != 0)
            {
                // Plain assignment is fine here because eNorbelorMetric is still 0 at this point; later
                // flags must be ORed in.
                eNorbelorMetric = ccMotionStageValidationDefs.Metric.eXScale;
            }
            // From here on each match is ORed in so that earlier flags are kept.
            if ((eVPro & CogMotionStageValidationMetricConstants.YScale) != 0)
            {
                eNorbelorMetric |= ccMotionStageValidationDefs.Metric.eYScale;
            }
            if ((eVPro & CogMotionStageValidationMetricConstants.ThetaScale) != 0)
            {
                eNorbelorMetric |= ccMotionStageValidationDefs.Metric.eThetaScale;
            }
            if ((eVPro & CogMotionStageValidationMetricConstants.Skew) != 0)
            {
                eNorbelorMetric |= ccMotionStageValidationDefs.Metric.eSkew;
            }

            return eNorbelorMetric;
        }

        ///////////////////////////////////////////////////////////////////////
        // Method Name:
        //     ConvertToCogMetric
        // Synopsis:
        //     Converts a ccMotionStageValidationDefs.Metric to a
        //          CogMotionStageValidationMetricConstants.
        // Returns:
        //     CogMotionStageValidationMetricConstants
        ///////////////////////////////////////////////////////////////////////

        internal static CogMotionStageValidationMetricConstants asi(ccMotionStageValidationDefs.Metric eNorbelor)
        {
            // Reverse of ash: each of the four native flags is checked in turn and the matching
            // VisionPro flag is added. For example, eYScale|eThetaScale becomes YScale|ThetaScale.
            CogMotionStageValidationMetricConstants eCog = CogMotionStageValidationMetricConstants.None;
            if ((eNorbelor & ccMotionStageValidationDefs.Metric.eXScale) != 0)
            {
                // The first match overwrites None rather than ORing into it, so None is returned
                // only when none of the four native flags is set.
                eCog = CogMotionStageValidationMetricConstants.XScale;
            }
            if ((eNorbelor & ccMotionStageValidationDefs.Metric.eYScale) != 0)
            {
                eCog |= CogMotionStageValidationMetricConstants.YScale;
            }
            if ((eNorbelor & ccMotionStageValidationDefs.Metric.eThetaScale) != 0)
            {
                eCog |= CogMotionStageValidationMetricConstants.ThetaScale;
            }
            if ((eNorbelor & ccMotionStageValidationDefs.Metric.eSkew) != 0)
            {
                eCog |= CogMotionStageValidationMetricConstants.Skew;
            }

            return eCog;
        }

        ///////////////////////////////////////////////////////////////////////
        // Method Name:
        //     ConvertToNorbelorMotionCapability
        // Synopsis:
        //     Converts a CogHandEyeMotionCapabilityConstants to a
        //          ccMultiViewPlanarCalibDefs.MotionCapability.
        // Returns:
        //     ccMultiViewPlanarCalibDefs.MotionCapability
        ///////////////////////////////////////////////////////////////////////

        internal static ccMultiViewPlanarCalibDefs.MotionCapability asj(CogHandEyeMotionCapabilityConstants eVPro)
        {
            // Maps each of the five capability values to the native value with the same name. Any
            // other value, including one cast from an undefined integer, falls through to the
            // throw.
            switch (eVPro)
            {
                case CogHandEyeMotionCapabilityConstants.RotationAndTranslation2Axes:
                    {
                        return ccMultiViewPlanarCalibDefs.MotionCapability.eRotationAndTranslation2Axes;
                    }
                case CogHandEyeMotionCapabilityConstants.RotationOnly:
                    {
                        return ccMultiViewPlanarCalibDefs.MotionCapability.eRotationOnly;
                    }
                case CogHandEyeMotionCapabilityConstants.TranslationOnly1Axis:
                    {
                        return ccMultiViewPlanarCalibDefs.MotionCapability.eTranslationOnly1Axis;
                    }
                case CogHandEyeMotionCapabilityConstants.TranslationOnly2Axes:
                    {
                        return ccMultiViewPlanarCalibDefs.MotionCapability.eTranslationOnly2Axes;
                    }
                case CogHandEyeMotionCapabilityConstants.RotationAndTranslation1Axis:
                    {
                        return ccMultiViewPlanarCalibDefs.MotionCapability.eRotationAndTranslation1Axis;
                    }
            }

            // The message comes from the localized RkInvalidArgEnum_1 format string, filled in
            // with the name "MotionCapability".
            throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgEnum_1), "MotionCapability"));
        }

        ///////////////////////////////////////////////////////////////////////
        // Method Name:
        //     ConvertToNorbelorHome2DUnitLengthReference
        // Synopsis:
        //     Converts a CogHandEyeHome2DUnitLengthReferenceConstants to a
        //          ccMultiViewPlanarCalibDefs.Home2DUnitLengthReference.
        // Returns:
        //     ccMultiViewPlanarCalibDefs.Home2DUnitLengthReference
        ///////////////////////////////////////////////////////////////////////

        internal static ccMultiViewPlanarCalibDefs.Home2DUnitLengthReference ask(CogHandEyeHome2DUnitLengthReferenceConstants eVPro)
        {
            // Only the calibration-plate and motion-stage references are mapped. Anything else
            // throws with "Home2DUnitLengthReference" inserted into the localized message.
            switch (eVPro)
            {
                case CogHandEyeHome2DUnitLengthReferenceConstants.UseCalibrationPlate:
                    {
                        return ccMultiViewPlanarCalibDefs.Home2DUnitLengthReference.eUseCalibrationPlate;
                    }
                case CogHandEyeHome2DUnitLengthReferenceConstants.UseMotionStage:
                    {
                        return ccMultiViewPlanarCalibDefs.Home2DUnitLengthReference.eUseMotionStage;
                    }
            }

            throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgEnum_1), "Home2DUnitLengthReference"));
        }

        ///////////////////////////////////////////////////////////////////////
        // Method Name:
        //     ConvertToNorbelorDistortionModel
        // Synopsis:
        //     Converts a CogLensDistortionModelConstants to a
        //          cc2XformCalib2Defs.ccCalib2DistortionModel.
        // Returns:
        //     cc2XformCalib2Defs.ccCalib2DistortionModel
        ///////////////////////////////////////////////////////////////////////

        internal static cc2XformCalib2Defs.ccCalib2DistortionModel asl(CogLensDistortionModelConstants eVPro)
        {
            // Three distortion models map one to one to the native Calib2 models.
            switch (eVPro)
            {
                case CogLensDistortionModelConstants.Division:
                    {
                        return cc2XformCalib2Defs.ccCalib2DistortionModel.eCalib2DistortionModelDivision;
                    }
                case CogLensDistortionModelConstants.FourthOrderPolynomial:
                    {
                        return cc2XformCalib2Defs.ccCalib2DistortionModel.eCalib2DistortionModelFourthOrderPolynomial;
                    }
                case CogLensDistortionModelConstants.NinthOrderPolynomial:
                    {
                        return cc2XformCalib2Defs.ccCalib2DistortionModel.eCalib2DistortionModelNinthOrderPolynomial;
                    }
                // Any other model, such as an undefined integer cast to the enum, throws with
                // "DistortionModel" inserted into the localized message.
                default:
                    {
                        throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgEnum_1), "DistortionModel"));
                    }
            }
        }

        ///////////////////////////////////////////////////////////////////////
        // Method Name:
        //     ConvertToLabelMode
        // Synopsis:
        //     Converts a ccCalib2VertexFeatureDefs.CorrespondMethod to a
        //          CogCalibFeatureExtractorCheckerboardLabelModeConstants.
        // Returns:
        //     CogCalibFeatureExtractorCheckerboardLabelModeConstants
        ///////////////////////////////////////////////////////////////////////

        internal static CogCalibFeatureExtractorCheckerboardLabelModeConstants asn(ccCalib2VertexFeatureDefs.CorrespondMethod value)
        {
            // Native-to-VisionPro label mode for the five correspondence methods with matching
            // names. aso is the reverse, so aso(asn(x)) returns x for each of these five values.
            switch (value)
            {
                case ccCalib2VertexFeatureDefs.CorrespondMethod.eNone:
                    {
                        return CogCalibFeatureExtractorCheckerboardLabelModeConstants.None;
                    }
                case ccCalib2VertexFeatureDefs.CorrespondMethod.eUseOrigin:
                    {
                        return CogCalibFeatureExtractorCheckerboardLabelModeConstants.UseOrigin;
                    }
                case ccCalib2VertexFeatureDefs.CorrespondMethod.eUseFiducial:
                    {
                        return CogCalibFeatureExtractorCheckerboardLabelModeConstants.UseFiducial;
                    }
                case ccCalib2VertexFeatureDefs.CorrespondMethod.eUseDataMatrix:
                    {
                        return CogCalibFeatureExtractorCheckerboardLabelModeConstants.UseDataMatrix;
                    }
                case ccCalib2VertexFeatureDefs.CorrespondMethod.eUseDataMatrixWithGridPitch:
                    {
                        return CogCalibFeatureExtractorCheckerboardLabelModeConstants.UseDataMatrixWithGridPitch;
                    }
            }
            // Unlike aso, this message names the argument "value" rather than "LabelMode".
            throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgEnum_1), "value"));
        }

        ///////////////////////////////////////////////////////////////////////
        // Method Name:
        //     ConvertToNorbelorLabelMode
        // Synopsis:
        //     Converts a CogCalibFeatureExtractorCheckerboardLabelModeConstants to a
        //          ccCalib2VertexFeatureDefs.CorrespondMethod.
        // Returns:
        //     ccCalib2VertexFeatureDefs.CorrespondMethod
        ///////////////////////////////////////////////////////////////////////

        internal static ccCalib2VertexFeatureDefs.CorrespondMethod aso(CogCalibFeatureExtractorCheckerboardLabelModeConstants value)
        {
            // Reverse of asn for the same five label modes. Any other value throws with
            // "LabelMode" inserted into the localized message.
            switch (value)
            {
                case CogCalibFeatureExtractorCheckerboardLabelModeConstants.None:
                    {
                        return ccCalib2VertexFeatureDefs.CorrespondMethod.eNone;
                    }
                case CogCalibFeatureExtractorCheckerboardLabelModeConstants.UseOrigin:
                    {
                        return ccCalib2VertexFeatureDefs.CorrespondMethod.eUseOrigin;
                    }
                case CogCalibFeatureExtractorCheckerboardLabelModeConstants.UseFiducial:
                    {
                        return ccCalib2VertexFeatureDefs.CorrespondMethod.eUseFiducial;
                    }
                case CogCalibFeatureExtractorCheckerboardLabelModeConstants.UseDataMatrix:
                    {
                        return ccCalib2VertexFeatureDefs.CorrespondMethod.eUseDataMatrix;
                    }
                case CogCalibFeatureExtractorCheckerboardLabelModeConstants.UseDataMatrixWithGridPitch:
                    {
                        return ccCalib2VertexFeatureDefs.CorrespondMethod.eUseDataMatrixWithGridPitch;
                    }
            }
            throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgEnum_1), "LabelMode"));
        }

        ///////////////////////////////////////////////////////////////////////
        // Method Name:
        //     ConvertToCogAlgorithm
        // Synopsis:
        //     Converts a ccCalib2VertexFeatureDefs.Algorithm to a
        //          CogCalibFeatureExtractorCheckerboardAlgorithmConstants.
        // Returns:
        //     CogCalibFeatureExtractorCheckerboardAlgorithmConstants
        ///////////////////////////////////////////////////////////////////////

        internal static CogCalibFeatureExtractorCheckerboardAlgorithmConstants asp(ccCalib2VertexFeatureDefs.Algorithm value)
        {
            // Native-to-VisionPro checkerboard algorithm for the five values with matching names.
            // asq is the reverse, so asq(asp(x)) returns x for each of them.
            switch (value)
            {
                case ccCalib2VertexFeatureDefs.Algorithm.eStandard:
                    {
                        return CogCalibFeatureExtractorCheckerboardAlgorithmConstants.Standard;
                    }
                case ccCalib2VertexFeatureDefs.Algorithm.eExhaustive:
                    {
                        return CogCalibFeatureExtractorCheckerboardAlgorithmConstants.Exhaustive;
                    }
                case ccCalib2VertexFeatureDefs.Algorithm.eExhaustiveMultiRegion:
                    {
                        return CogCalibFeatureExtractorCheckerboardAlgorithmConstants.ExhaustiveMultiRegion;
                    }
                case ccCalib2VertexFeatureDefs.Algorithm.eEfficient:
                    {
                        return CogCalibFeatureExtractorCheckerboardAlgorithmConstants.Efficient;
                    }
                case ccCalib2VertexFeatureDefs.Algorithm.eEfficientMultiRegion:
                    {
                        return CogCalibFeatureExtractorCheckerboardAlgorithmConstants.EfficientMultiRegion;
                    }
            }
            // Like asn, this message names the argument "value"; asq uses "Algorithm" instead.
            throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgEnum_1), "value"));
        }

        ///////////////////////////////////////////////////////////////////////
        // Method Name:
        //     ConvertToNorbelorAlgorithm
        // Synopsis:
        //     Converts a CogCalibFeatureExtractorCheckerboardAlgorithmConstants to a
        //          ccCalib2VertexFeatureDefs.Algorithm.
        // Returns:
        //     ccCalib2VertexFeatureDefs.Algorithm
        ///////////////////////////////////////////////////////////////////////

        internal static ccCalib2VertexFeatureDefs.Algorithm asq(CogCalibFeatureExtractorCheckerboardAlgorithmConstants value)
        {
            // Reverse of asp: each of the five VisionPro algorithms maps to the native value with
            // the same name, and anything else throws below.
            switch (value)
            {
                case CogCalibFeatureExtractorCheckerboardAlgorithmConstants.Standard:
                    {
                        return ccCalib2VertexFeatureDefs.Algorithm.eStandard;
                    }
                case CogCalibFeatureExtractorCheckerboardAlgorithmConstants.Exhaustive:
                    {
                        return ccCalib2VertexFeatureDefs.Algorithm.eExhaustive;
                    }
                case CogCalibFeatureExtractorCheckerboardAlgorithmConstants.ExhaustiveMultiRegion:
                    {
                        return ccCalib2VertexFeatureDefs.Algorithm.eExhaustiveMultiRegion;
                    }
                case CogCalibFeatureExtractorCheckerboardAlgorithmConstants.Efficient:
                    {
                        return ccCalib2VertexFeatureDefs.Algorithm.eEfficient;
                    }
                case CogCalibFeatureExtractorCheckerboardAlgorithmConstants.EfficientMultiRegion:
                    {
                        return ccCalib2VertexFeatureDefs.Algorithm.eEfficientMultiRegion;
                    }
            }
            // The localized invalid-enum message is filled in with "Algorithm".
            throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgEnum_1), "Algorithm"));
        }
    } // End class Module1
} // End namespace Cognex.VisionPro.CalibFix.Implementation
