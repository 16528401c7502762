/*
 * Wraps a native circle-fit result in a managed class. Each property and method forwards to one
 * P/Invoke entry point in the nested InteropSupport class, passing this instance's native handle.
 * Every native call returns an InstanceData status, and ThrowIfError turns a failure into an
 * exception before any out value is used. Results that are native objects come back as
 * InstanceData and are wrapped by Conversion.GetObject. Per-point coordinates, used flags and
 * distances are read by index, one value per call or all four at once, while hashing and equality
 * rest on the handle's native address.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using InstanceData = global::Cognex.Rbbt.Interop.InstanceData;
using MivaNix.Geometry.Implementation;
using MivaNix.Meta;

namespace MivaNix.Geometry
{
    /// <summary>
    /// Sealed, so these overrides are final; instances are created only inside the assembly through
    /// the internal constructor.
    /// </summary>
    public sealed class FitCircleResult : MivaNix.Geometry.Implementation.FitResultBase, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// The only state of the wrapper; every guard below treats a null value as a disposed
        /// object.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

        /// <summary>
        /// Returns the same field the guards test, so GetHashCode and Equals, which read this
        /// property, see the same null-or-not state as the other members.
        /// </summary>
        public override Cognex.Rbbt.Interop.IInteropHandle Handle
        {
            get
            {
                return _interopHandle;
            }
        }

        /// <summary>
        /// Stores the handle without any check; passing null yields an object whose guarded members
        /// all throw ObjectDisposedException on first use.
        /// </summary>
        internal FitCircleResult(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            _interopHandle = handle;
        }


        public override int NumPoints
        {
            get
            {
                // Checked first so that no native call is made once the handle is gone.
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                InstanceData id = default(InstanceData);
                // Starts at default; the value means something only after ThrowIfError has passed.
                Int32 _local__OutResult_ = default(Int32);
                // Conversion.ToHandle(this) supplies the native pointer, and the returned
                // InstanceData carries the call status rather than the result.
                id = MivaNix.Geometry.FitCircleResult.InteropSupport.MivaNix_Geometry_FitCircleResult_Get_NumPoints(Conversion.ToHandle(this), out _local__OutResult_);
                // Throws for a failed native call, so the default 0 is never handed back as a real
                // count.
                id.ThrowIfError();
                return _local__OutResult_;
            }
        }

        /// <summary>
        /// Same status-then-value pattern as NumPoints, with a double out value.
        /// </summary>
        public override double RMSError
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                InstanceData id = default(InstanceData);
                Double _local__OutResult_ = default(Double);
                id = MivaNix.Geometry.FitCircleResult.InteropSupport.MivaNix_Geometry_FitCircleResult_Get_RMSError(Conversion.ToHandle(this), out _local__OutResult_);
                id.ThrowIfError();
                return _local__OutResult_;
            }
        }

        /// <summary>
        /// graphicOptions is an enum passed by value to native code; the new graphics collection
        /// comes back as an InstanceData that Conversion.GetObject wraps as a GraphicCollection.
        /// </summary>
        public GraphicCollection CreateResultGraphics(FitCircleResultGraphicConstants graphicOptions)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData id;
            // InstanceData plays two roles here: id is the call status and this local holds the
            // returned object.
            InstanceData _local__OutResult_ = default(InstanceData);
            id = MivaNix.Geometry.FitCircleResult.InteropSupport.MivaNix_Geometry_FitCircleResult_CreateResultGraphics_0_MivaNix_Geometry_FitCircleResultGraphicConstantsconst_(

            Conversion.ToHandle(this),

            graphicOptions,
            out _local__OutResult_);
            id.ThrowIfError();
            return Conversion.GetObject<GraphicCollection>(_local__OutResult_);
        }

        /// <summary>
        /// Returns the fitted circle as a managed wrapper built from the native object in the out
        /// InstanceData, after the status has been checked.
        /// </summary>
        public Circle GetCircle()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData id;
            InstanceData _local__OutResult_ = default(InstanceData);
            id = MivaNix.Geometry.FitCircleResult.InteropSupport.MivaNix_Geometry_FitCircleResult_GetCircle_const_(

            Conversion.ToHandle(this),
            out _local__OutResult_);
            id.ThrowIfError();
            return Conversion.GetObject<Circle>(_local__OutResult_);
        }

        /// <summary>
        /// index is forwarded unchanged. Managed code does no bounds check against NumPoints, so
        /// handling of an out-of-range index is left to the native call and its status.
        /// </summary>
        public override double GetX(Int32 index)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData id = default(InstanceData);
            Double _local__OutResult_ = default(Double);
            id = MivaNix.Geometry.FitCircleResult.InteropSupport.MivaNix_Geometry_FitCircleResult_GetX_0_int32_tconst_(

            Conversion.ToHandle(this), index,
            out _local__OutResult_);
            id.ThrowIfError();
            return _local__OutResult_;
        }

        /// <summary>
        /// Same as GetX, for the y coordinate of the point at index.
        /// </summary>
        public override double GetY(Int32 index)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData id = default(InstanceData);
            Double _local__OutResult_ = default(Double);
            id = MivaNix.Geometry.FitCircleResult.InteropSupport.MivaNix_Geometry_FitCircleResult_GetY_0_int32_tconst_(

            Conversion.ToHandle(this), index,
            out _local__OutResult_);
            id.ThrowIfError();
            return _local__OutResult_;
        }

        /// <summary>
        /// The bool crosses the boundary as a single byte; see the MarshalAs on the matching
        /// extern.
        /// </summary>
        public override bool GetUsed(Int32 index)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData id = default(InstanceData);
            Boolean _local__OutResult_ = default(Boolean);
            id = MivaNix.Geometry.FitCircleResult.InteropSupport.MivaNix_Geometry_FitCircleResult_GetUsed_0_int32_tconst_(

            Conversion.ToHandle(this), index,
            out _local__OutResult_);
            id.ThrowIfError();
            return _local__OutResult_;
        }

        /// <summary>
        /// Reads the per-point distance value held by the native result for the point at index,
        /// with the same unchecked index as GetX.
        /// </summary>
        public override double GetDistance(Int32 index)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData id = default(InstanceData);
            Double _local__OutResult_ = default(Double);
            id = MivaNix.Geometry.FitCircleResult.InteropSupport.MivaNix_Geometry_FitCircleResult_GetDistance_0_int32_tconst_(

            Conversion.ToHandle(this), index,
            out _local__OutResult_);
            id.ThrowIfError();
            return _local__OutResult_;
        }

        /// <summary>
        /// Fetches all four per-point values in one native call instead of four separate ones, for
        /// callers that need everything about one point.
        /// </summary>
        public override void GetXYUsedDistance(Int32 index, out double x, out double y, out bool used, out double distance)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            // ThrowIfError is chained directly onto the returned status because there is no
            // separate out result to return afterwards.
            MivaNix.Geometry.FitCircleResult.InteropSupport.MivaNix_Geometry_FitCircleResult_GetXYUsedDistance_0_int32_t_1_double_ref__2_double_ref__3_bool_ref__4_double_ref_const_(

            Conversion.ToHandle(this), index,
            out x,
            out y,
            out used,
            out distance).ThrowIfError();
        }

        /// <summary>
        /// Passes this handle, the record's handle and the flags. The record goes by handle, so the
        /// native code works on that same record object.
        /// </summary>
        public override void ConstructAnnotation(Record record, Int32 flags)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            MivaNix.Geometry.FitCircleResult.InteropSupport.MivaNix_Geometry_FitCircleResult_ConstructAnnotation_0_MivaNix_Record_ref__1_int32_t(

            Conversion.ToHandle(this),
             Conversion.ToHandle(record)
            , flags).ThrowIfError();
        }

        /// <summary>
        /// Same call shape as ConstructAnnotation, through its own entry point.
        /// </summary>
        public override void ConstructContent(Record record, Int32 flags)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            MivaNix.Geometry.FitCircleResult.InteropSupport.MivaNix_Geometry_FitCircleResult_ConstructContent_0_MivaNix_Record_ref__1_int32_t(

            Conversion.ToHandle(this),
             Conversion.ToHandle(record)
            , flags).ThrowIfError();
        }

        /// <summary>
        /// Same call shape as ConstructAnnotation, through its own entry point.
        /// </summary>
        public override void ConstructSubRecords(Record record, Int32 flags)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            MivaNix.Geometry.FitCircleResult.InteropSupport.MivaNix_Geometry_FitCircleResult_ConstructSubRecords_0_MivaNix_Record_ref__1_int32_t(

            Conversion.ToHandle(this),
             Conversion.ToHandle(record)
            , flags).ThrowIfError();
        }

        /// <summary>
        /// The type metadata object is returned through InstanceData and wrapped as TypeMeta.
        /// </summary>
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData id;
            InstanceData _local__OutResult_ = default(InstanceData);
            id = MivaNix.Geometry.FitCircleResult.InteropSupport.MivaNix_Geometry_FitCircleResult_GetTypeMeta_const_(

            Conversion.ToHandle(this),
            out _local__OutResult_);
            id.ThrowIfError();
            return Conversion.GetObject<TypeMeta>(_local__OutResult_);
        }


        /// <summary>
        /// Native code returns a string pointer that Conversion.GetString turns into a managed
        /// string. On a disposed instance this throws rather than returning any text.
        /// </summary>
        public override string ToString()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData id;
            IntPtr _local__OutResult_ = default(IntPtr);
            id = MivaNix.Geometry.FitCircleResult.InteropSupport.MivaNix_Geometry_FitCircleResult_ToString_(

            Conversion.ToHandle(this),
            out _local__OutResult_);
            id.ThrowIfError();
            return Conversion.GetString(_local__OutResult_);
        }


        /// <summary>
        /// Returns a hash code for this object.
        /// </summary>
        /// <returns>The hash code for this object.</returns>
        public override int GetHashCode()
        {
            // Hashing the address ties the hash to native identity, matching the address
            // comparison in Equals.
            if (Handle == null) throw new ObjectDisposedException("Handle");
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <returns>True when the specified object is equal to the current object.</returns>
        public override bool Equals(object obj)
        {
            FitCircleResult other = obj as FitCircleResult;
            // Null and objects of other types are unequal without touching any handle, so
            // comparing with null never throws, even when this instance is disposed.
            if ((object)other == null) return false;
            // Equality compares native addresses. It therefore means "same native object" and not
            // equal fitted values. A disposed argument or this instance throws via GetHashCode.
            if (other.GetHashCode() != GetHashCode()) return false;
            // Equal hashes do not prove equality, since distinct addresses can share a hash, so
            // the addresses themselves are compared.
            return Handle.Address.Equals(other.Handle.Address);
        }

        /// <summary>
        /// Equality operator.
        /// </summary>
        public static bool operator ==(FitCircleResult a, FitCircleResult b)
        {
            // Two nulls are equal, and a null left side equals only a null right side. A non-null
            // left side defers to Equals, which can throw when either side is disposed.
            if ((object)a == null) return ((object)b == null);
            return a.Equals(b);
        }

        /// <summary>
        /// Inequality operator.
        /// </summary>
        public static bool operator !=(FitCircleResult a, FitCircleResult b)
        {
            // Defined through == so the two operators always agree.
            return !(a == b);
        }
        /// <summary> Interop support. Do not use this class directly. </summary>
        private class InteropSupport
        {

            /// <summary>
            /// Each extern returns InstanceData as the call status and delivers results through out
            /// parameters. The entry point names encode the parameter list and must match the
            /// native exports exactly.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleResult_Get_NumPoints")]
            public static extern InstanceData MivaNix_Geometry_FitCircleResult_Get_NumPoints(IntPtr instance, out Int32 _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleResult_Get_RMSError")]
            public static extern InstanceData MivaNix_Geometry_FitCircleResult_Get_RMSError(IntPtr instance, out Double _OutResult_);

            /// <summary>
            /// The enum parameter is marshalled as its underlying integer value.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleResult_CreateResultGraphics_0_MivaNix_Geometry_FitCircleResultGraphicConstantsconst_")]
            public static extern InstanceData MivaNix_Geometry_FitCircleResult_CreateResultGraphics_0_MivaNix_Geometry_FitCircleResultGraphicConstantsconst_(IntPtr instance, MivaNix.Geometry.FitCircleResultGraphicConstants graphicOptions, out InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleResult_GetCircle_const_")]
            public static extern InstanceData MivaNix_Geometry_FitCircleResult_GetCircle_const_(IntPtr instance, out InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleResult_GetX_0_int32_tconst_")]
            public static extern InstanceData MivaNix_Geometry_FitCircleResult_GetX_0_int32_tconst_(IntPtr instance, Int32 index, out Double _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleResult_GetY_0_int32_tconst_")]
            public static extern InstanceData MivaNix_Geometry_FitCircleResult_GetY_0_int32_tconst_(IntPtr instance, Int32 index, out Double _OutResult_);

            /// <summary>
            /// MarshalAs I1 makes the out bool a single byte. Default Boolean marshaling uses a
            /// four-byte value, which would read the wrong width.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleResult_GetUsed_0_int32_tconst_")]
            public static extern InstanceData MivaNix_Geometry_FitCircleResult_GetUsed_0_int32_tconst_(IntPtr instance, Int32 index, 
            [MarshalAs(UnmanagedType.I1)] out Boolean _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleResult_GetDistance_0_int32_tconst_")]
            public static extern InstanceData MivaNix_Geometry_FitCircleResult_GetDistance_0_int32_tconst_(IntPtr instance, Int32 index, out Double _OutResult_);

            /// <summary>
            /// The used flag carries the same one-byte marshaling as GetUsed; the other three
            /// outputs are plain doubles.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleResult_GetXYUsedDistance_0_int32_t_1_double_ref__2_double_ref__3_bool_ref__4_double_ref_const_")]
            public static extern InstanceData MivaNix_Geometry_FitCircleResult_GetXYUsedDistance_0_int32_t_1_double_ref__2_double_ref__3_bool_ref__4_double_ref_const_(IntPtr instance, Int32 index, out Double x, out Double y,
            [MarshalAs(UnmanagedType.I1)] out Boolean used, out Double distance);

            /// <summary>
            /// The record arrives as a raw pointer obtained by Conversion.ToHandle at the call
            /// site.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleResult_ConstructAnnotation_0_MivaNix_Record_ref__1_int32_t")]
            public static extern InstanceData MivaNix_Geometry_FitCircleResult_ConstructAnnotation_0_MivaNix_Record_ref__1_int32_t(IntPtr instance, IntPtr record 
            , Int32 flags);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleResult_ConstructContent_0_MivaNix_Record_ref__1_int32_t")]
            public static extern InstanceData MivaNix_Geometry_FitCircleResult_ConstructContent_0_MivaNix_Record_ref__1_int32_t(IntPtr instance, IntPtr record 
            , Int32 flags);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleResult_ConstructSubRecords_0_MivaNix_Record_ref__1_int32_t")]
            public static extern InstanceData MivaNix_Geometry_FitCircleResult_ConstructSubRecords_0_MivaNix_Record_ref__1_int32_t(IntPtr instance, IntPtr record 
            , Int32 flags);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleResult_GetTypeMeta_const_")]
            public static extern InstanceData MivaNix_Geometry_FitCircleResult_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);


            /// <summary>
            /// The string arrives as an IntPtr rather than a marshalled string, leaving the
            /// conversion to Conversion.GetString on the managed side.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitCircleResult_ToString_")]
            public static extern InstanceData MivaNix_Geometry_FitCircleResult_ToString_(IntPtr instance, out IntPtr _OutResult_);

        }
    }
}
