#pragma warning disable 1591

using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Meta;

namespace MivaNix.Geometry
{
    //
    // Summary:
    //     The result of a fit line operation. This class also contains statistical information
    //     for each pixel processed during the fit.
    public sealed class FitLineResult : MivaNix.Geometry.Implementation.FitResultBase, IObject
    {
        /// <summary>
        /// This handle is the only link to the native fit result. Every member checks it for null
        /// first, so a cleared handle makes each call throw ObjectDisposedException instead of
        /// passing a dead pointer across.
        /// </summary>
        private InteropHandle _interopHandle;
        public override IInteropHandle Handle => _interopHandle;

        /// <summary>
        /// Only code in this assembly builds instances, from a handle the native library has
        /// already produced. The wrapper takes that handle as given and does not validate it.
        /// </summary>
        internal FitLineResult(InteropHandle handle)
        {
            _interopHandle = handle;
        }

        /// <summary>
        /// The entry point name, the StdCall convention and the parameter order must match the
        /// native export exactly. A mismatch shows up only at call time, as an
        /// EntryPointNotFoundException or a corrupted stack.
        /// </summary>
        [DllImport("MivaNix.Geometry.ffi.dll", CallingConvention = CallingConvention.StdCall)]
        internal extern static InstanceData MivaNix_Geometry_FitLineResult_Get_NumPoints(IntPtr instance, out Int32 _OutResult_);
        //
        // Summary:
        //     Returns the number of points used to fit the line.
        //
        // Returns:
        //     The number of points used to fit the line.
        public override Int32 NumPoints
        {
            get
            {
                // The check runs before ToHandle so that a disposed wrapper fails on the managed
                // side rather than inside the native library.
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // The native call returns a status object and delivers the count through the out
                // parameter.
                var InstanceData = MivaNix_Geometry_FitLineResult_Get_NumPoints((this).ToHandle(), out Int32 ret);
                // The status is turned into an exception before the out value is returned, so a
                // failed call never yields a stale or zero count.
                InstanceData.ThrowIfError();
                return ret;
            }
        }


        [DllImport("MivaNix.Geometry.ffi.dll", CallingConvention = CallingConvention.StdCall)]
        internal extern static InstanceData MivaNix_Geometry_FitLineResult_Get_RMSError(IntPtr instance, out Double _OutResult_);
        //
        // Summary:
        //     Returns the RMS error of the fitted line.
        //
        // Returns:
        //     The RMS error of the fitted line.
        public override Double RMSError
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                var InstanceData = MivaNix_Geometry_FitLineResult_Get_RMSError((this).ToHandle(), out Double ret);
                // As with NumPoints, the error must be raised before the RMS value is trusted.
                InstanceData.ThrowIfError();
                return ret;
            }
        }


        [DllImport("MivaNix.Geometry.ffi.dll", CallingConvention = CallingConvention.StdCall)]
        internal extern static InstanceData MivaNix_Geometry_FitLineResult_CreateResultGraphics_0_MivaNix_Geometry_FitLineResultGraphicConstantsconst_(IntPtr instance, FitLineResultGraphicConstants graphicOptions, out InstanceData _OutResult_);
        //
        // Summary:
        //     Creates the graphics for this fit line result based on the specified fit line
        //     graphic flags.
        //
        // Parameters:
        //   graphicOptions:
        //     The flags to control the output of graphics.
        //
        // Returns:
        //     A new graphic collection containing the line graphics.
        public GraphicCollection CreateResultGraphics(FitLineResultGraphicConstants graphicOptions)
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            // The flags pass straight through to the native side, and the native code decides
            // which graphics to build from them.
            var InstanceData = MivaNix_Geometry_FitLineResult_CreateResultGraphics_0_MivaNix_Geometry_FitLineResultGraphicConstantsconst_((this).ToHandle(), graphicOptions, out InstanceData ret);
            InstanceData.ThrowIfError();
            // The native side hands back an object reference, which GetObject wraps as a
            // GraphicCollection. The caller gets a new collection on every call.
            return ret.GetObject<GraphicCollection>();
        }


        [DllImport("MivaNix.Geometry.ffi.dll", CallingConvention = CallingConvention.StdCall)]
        internal extern static InstanceData MivaNix_Geometry_FitLineResult_GetLine_const_(IntPtr instance, out InstanceData _OutResult_);
        //
        // Summary:
        //     Returns the fitted MivaNix.Line.
        //
        // Returns:
        //     A MivaNix.Line representing the best fit to the data points.
        public Line GetLine()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            var InstanceData = MivaNix_Geometry_FitLineResult_GetLine_const_((this).ToHandle(), out InstanceData ret);
            InstanceData.ThrowIfError();
            // Each call fetches the fitted line from the native result again and wraps it anew.
            return ret.GetObject<Line>();
        }


        [DllImport("MivaNix.Geometry.ffi.dll", CallingConvention = CallingConvention.StdCall)]
        internal extern static InstanceData MivaNix_Geometry_FitLineResult_GetX_0_int32_tconst_(IntPtr instance, Int32 index, out Double _OutResult_);
        //
        // Summary:
        //     Return one of the x coordinates used in fitting the line, specified by an index
        //     (between 0 and MivaNix.Geometry.Implementation.FitResultBase.NumPoints
        //     - 1).
        //
        // Parameters:
        //   index:
        //     Index of the x coordinate.
        //
        // Returns:
        //     The X coordinate.
        public override Double GetX(Int32 index)
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            // The index is passed through unchecked. An index outside 0 to NumPoints - 1 is
            // reported by the native library through the returned status, which ThrowIfError
            // raises.
            var InstanceData = MivaNix_Geometry_FitLineResult_GetX_0_int32_tconst_((this).ToHandle(), index, out Double ret);
            InstanceData.ThrowIfError();
            return ret;
        }


        [DllImport("MivaNix.Geometry.ffi.dll", CallingConvention = CallingConvention.StdCall)]
        internal extern static InstanceData MivaNix_Geometry_FitLineResult_GetY_0_int32_tconst_(IntPtr instance, Int32 index, out Double _OutResult_);
        //
        // Summary:
        //     Return one of the y coordinates used in fitting the line, specified by an index
        //     (between 0 and MivaNix.Geometry.Implementation.FitResultBase.NumPoints
        //     - 1).
        //
        // Parameters:
        //   index:
        //     Index of the y coordinate.
        //
        // Returns:
        //     The Y coordinate.
        public override Double GetY(Int32 index)
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            // The same index range as GetX applies, and out-of-range indices fail through the
            // native status.
            var InstanceData = MivaNix_Geometry_FitLineResult_GetY_0_int32_tconst_((this).ToHandle(), index, out Double ret);
            InstanceData.ThrowIfError();
            return ret;
        }


        /// <summary>
        /// The native side writes the flag as a single byte, so the out Boolean is marshalled as
        /// I1. Without it the default four-byte Win32 BOOL would read three bytes past the flag.
        /// </summary>
        [DllImport("MivaNix.Geometry.ffi.dll", CallingConvention = CallingConvention.StdCall)]
        internal extern static InstanceData MivaNix_Geometry_FitLineResult_GetUsed_0_int32_tconst_(IntPtr instance, Int32 index, [MarshalAs(UnmanagedType.I1)] out Boolean _OutResult_);
        //
        // Summary:
        //     Returns whether or not a point, specified by an index (between 0 and NumPoints
        //     - 1) was used to fit the line or not.
        //
        // Parameters:
        //   index:
        //     Index of the point.
        //
        // Returns:
        //     Returns True if the point was used in fitting the line, otherwise False.
        public override Boolean GetUsed(Int32 index)
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            // A point can be counted in NumPoints yet return false here when it took no part in
            // the final fit.
            var InstanceData = MivaNix_Geometry_FitLineResult_GetUsed_0_int32_tconst_((this).ToHandle(), index, out Boolean ret);
            InstanceData.ThrowIfError();
            return ret;
        }


        [DllImport("MivaNix.Geometry.ffi.dll", CallingConvention = CallingConvention.StdCall)]
        internal extern static InstanceData MivaNix_Geometry_FitLineResult_GetDistance_0_int32_tconst_(IntPtr instance, Int32 index, out Double _OutResult_);
        //
        // Summary:
        //     Returns the distance from the final line fit for a point, specified by an index
        //     (between 0 and MivaNix.Geometry.Implementation.FitResultBase.NumPoints
        //     - 1).
        //
        // Parameters:
        //   index:
        //     Index of the point.
        //
        // Returns:
        //     The distance from the final line fit.
        public override Double GetDistance(Int32 index)
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            // The distance is measured from the final fitted line, including for points that were
            // not used in the fit.
            var InstanceData = MivaNix_Geometry_FitLineResult_GetDistance_0_int32_tconst_((this).ToHandle(), index, out Double ret);
            InstanceData.ThrowIfError();
            return ret;
        }


        /// <summary>
        /// This marshals the bool out parameter as one byte for the same reason as GetUsed. The
        /// four out parameters must stay in the order the native export declares: x, y, used,
        /// distance.
        /// </summary>
        [DllImport("MivaNix.Geometry.ffi.dll", CallingConvention = CallingConvention.StdCall)]
        internal extern static InstanceData MivaNix_Geometry_FitLineResult_GetXYUsedDistance_0_int32_t_1_double_ref__2_double_ref__3_bool_ref__4_double_ref_const_(IntPtr instance, Int32 index, out Double x, out Double y, [MarshalAs(UnmanagedType.I1)] out Boolean used, out Double distance);
        //
        // Summary:
        //     Returns the x and y coordinates, whether or not the point was used to fit the
        //     line or not, and the distance from the final line fit for a point, specified
        //     by an index (between 0 and NumPoints - 1).
        //
        // Parameters:
        //   index:
        //     Index of the point.
        //
        //   x:
        //     The x coordinate.
        //
        //   y:
        //     The y coordinate.
        //
        //   used:
        //     Returns whether the point was used or not.
        //
        //   distance:
        //     The distance from the final line fit.
        public override void GetXYUsedDistance(Int32 index, out Double x, out Double y, out Boolean used, out Double distance)
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            // One native call fills all four values for the index, which saves a crossing per
            // field compared with calling GetX, GetY, GetUsed and GetDistance separately. If the
            // status reports an error, the out values must not be relied on.
            var InstanceData = MivaNix_Geometry_FitLineResult_GetXYUsedDistance_0_int32_t_1_double_ref__2_double_ref__3_bool_ref__4_double_ref_const_((this).ToHandle(), index, out x, out y, out used, out distance);
            InstanceData.ThrowIfError();
        }


        [DllImport("MivaNix.Geometry.ffi.dll", CallingConvention = CallingConvention.StdCall)]
        internal extern static InstanceData MivaNix_Geometry_FitLineResult_ConstructAnnotation_0_MivaNix_Record_ref__1_int32_t(IntPtr instance, IntPtr record, Int32 flags);
        //
        // Summary:
        //     Populates a MivaNix.Record with an annotation of this fit line result.
        //
        // Parameters:
        //   record:
        //     The MivaNix.Record to populate.
        //
        //   flags:
        //     The baseline flags to create an annotation.
        public override void ConstructAnnotation(Record record, Int32 flags)
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            // The status is checked straight away on the returned value, since there is no out
            // value to read. The record's handle is what gets populated on the native side.
            MivaNix_Geometry_FitLineResult_ConstructAnnotation_0_MivaNix_Record_ref__1_int32_t((this).ToHandle(), (record).ToHandle(), flags).ThrowIfError();
        }


        [DllImport("MivaNix.Geometry.ffi.dll", CallingConvention = CallingConvention.StdCall)]
        internal extern static InstanceData MivaNix_Geometry_FitLineResult_ConstructContent_0_MivaNix_Record_ref__1_int32_t(IntPtr instance, IntPtr record, Int32 flags);
        //
        // Summary:
        //     Populates a MivaNix.Record with the content of this fit line result.
        //
        // Parameters:
        //   record:
        //     The MivaNix.Record to populate.
        //
        //   flags:
        //     The baseline flags to create content.
        public override void ConstructContent(Record record, Int32 flags)
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            // The record is filled in place through its handle. The flags are passed on unchanged.
            MivaNix_Geometry_FitLineResult_ConstructContent_0_MivaNix_Record_ref__1_int32_t((this).ToHandle(), (record).ToHandle(), flags).ThrowIfError();
        }


        [DllImport("MivaNix.Geometry.ffi.dll", CallingConvention = CallingConvention.StdCall)]
        internal extern static InstanceData MivaNix_Geometry_FitLineResult_ConstructSubRecords_0_MivaNix_Record_ref__1_int32_t(IntPtr instance, IntPtr record, Int32 flags);
        //
        // Summary:
        //     Adds subrecords to a record based on this object
        //
        // Parameters:
        //   record:
        //     The MivaNix.Record to populate
        //
        //   flags:
        //     Flags for the construct operation
        public override void ConstructSubRecords(Record record, Int32 flags)
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            // Subrecords are added to the given record in place. The status is checked the same
            // way as in the other Construct methods.
            MivaNix_Geometry_FitLineResult_ConstructSubRecords_0_MivaNix_Record_ref__1_int32_t((this).ToHandle(), (record).ToHandle(), flags).ThrowIfError();
        }


        [DllImport("MivaNix.Geometry.ffi.dll", CallingConvention = CallingConvention.StdCall)]
        internal extern static InstanceData MivaNix_Geometry_FitLineResult_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);
        //
        // Summary:
        //     Retrieves the MivaNix.Meta.TypeMeta object for this class.
        //
        // Returns:
        //     MivaNix.Meta.TypeMeta for this class
        public override TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            var InstanceData = MivaNix_Geometry_FitLineResult_GetTypeMeta_const_((this).ToHandle(), out InstanceData ret);
            InstanceData.ThrowIfError();
            // The type metadata is wrapped from the native object reference on every call.
            return ret.GetObject<TypeMeta>();
        }


        [DllImport("MivaNix.Geometry.ffi.dll", CallingConvention = CallingConvention.StdCall)]
        internal extern static InstanceData MivaNix_Geometry_FitLineResult_ToString_(IntPtr instance, out IntPtr _OutResult_);
        ///
        /// <inheritdoc cref = "System.Object.ToString" />
        public override string ToString()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            var InstanceData = MivaNix_Geometry_FitLineResult_ToString_((this).ToHandle(), out IntPtr ret);
            InstanceData.ThrowIfError();
            // The native side returns a pointer to text, and GetString converts it into a managed
            // string before returning.
            return ret.GetString();
        }


        ///
        /// <inheritdoc cref="object.GetHashCode"/>
        public override int GetHashCode()
        {
            // This goes through the Handle property rather than the field, so a disposed wrapper
            // throws here as well. The hash follows the native address, so two wrappers over the
            // same native object hash alike.
            if (Handle == null)
                throw new ObjectDisposedException("Handle");
            return Handle.Address.GetHashCode();
        }

        ///
        /// <inheritdoc cref="object.Equals"/>
        public override bool Equals(object obj)
        {
            if (!(obj is FitLineResult other))
                return false;

            if (Handle == null || other.Handle == null)
                throw new ObjectDisposedException("Handle");
            return Handle.Address.Equals(other.Handle.Address);
        }

        ///
        /// <summary>
        /// Object equality: Returns true if the specified objects are equal.
        /// </summary>
        public static bool operator ==(FitLineResult a, FitLineResult b)
        {
            // The casts to object keep this comparison from calling the overloaded operator again,
            // which would recurse without end. Two null references compare equal, and a null
            // compared with a non-null compares unequal.
            if (((object)a) == null)
                return ((object)b) == null;

            return a.Equals(b);
        }

        ///
        /// <summary>
        /// Object inequality: Returns true if the specified objects are not equal.
        /// </summary>
        public static bool operator !=(FitLineResult a, FitLineResult b)
        {
            // Inequality is defined only through ==, so the null handling and the Equals path stay
            // in one place.
            return !(a == b);
        }
    }
}

#pragma warning restore
