/*
 * Wraps a two-component vector whose data and arithmetic live in a native library, exposing them
 * as a sealed managed class. Each instance holds an InteropHandle, and most instance members first
 * reject a null handle with ObjectDisposedException. They then convert the wrapper to an nint with
 * Rbbt.Interop.Conversion.ToHandle and call a matching extern in the nested InteropSupport class.
 * ThrowIfError is called on the returned status before the out result is read. Vector and
 * type-metadata results come back as InstanceData and are wrapped through Conversion.GetObject,
 * and strings come back as a native pointer turned into a managed string. Equals routes through
 * the overloaded ==, so equality, inequality and tolerance checks are decided natively, while
 * GetHashCode is built on the managed side from X and Y.
 */
using System;
using Rbbt = Cognex.Rbbt;
using Cognex.Rbbt.Interop;

namespace MivaNix
{
    /// <summary>
    /// A two-dimensional vector.
    /// </summary>
    public sealed class Vect2 : ShareableBase, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// Holds the link to the native vector and is the only state the wrapper keeps. It is set
        /// by the public constructor after a checked native construct, or by the internal
        /// constructor exactly as given. A null value is treated as disposed, so the members that
        /// check it throw ObjectDisposedException instead of calling native code.
        /// </summary>
        private InteropHandle _interopHandle;

        /// <summary>
        /// The handle representing the underlying object instance.
        /// </summary>
        public override IInteropHandle Handle
        {
            // Returns the stored handle unchanged, even when it is null; unlike most members this
            // getter performs no disposed check, which is why GetHashCode tests it for null
            // itself.
            get
            {
                return _interopHandle;
            }
        }

        /// <summary>
        /// Construct a vector with the specified x and y components.
        /// </summary>
        /// <param name="initialX">The x component of the initial vector value.</param>
        /// <param name="initialY">The y component of the initial vector value.</param>
        public Vect2(double initialX, double initialY)
        {
            // Receives the native instance description written by the construct call; it is only
            // used after the returned status has passed ThrowIfError.
            InstanceData instance;
            // The InstanceData returned by the call serves as a status value, while the newly
            // built native vector arrives through the out parameter.
            var errorStruct = InteropSupport.MivaNix_Vect2_Construct_0_double_1_double(
                initialX, initialY,
                out instance);
            // The status is checked before the InteropHandle is created, so a failed construction
            // does not leave a wrapper around an unset instance.
            errorStruct.ThrowIfError();
            _interopHandle = new InteropHandle(instance);
        }

        /// <summary>
        /// Wraps an already existing handle without any native call. A null argument is stored as
        /// given, which yields an object whose guarded members all throw ObjectDisposedException.
        /// </summary>
        internal Vect2(InteropHandle handle)
        {
            _interopHandle = handle;
        }

        /// <summary>
        /// The computed length of this instance.
        /// </summary>
        public double Length
        {
            get
            {
                // The disposed check comes before ToHandle, so a wrapper with no handle is stopped
                // here before any native call. The same guard opens X, Y, the three Compute
                // methods, ToString and GetTypeMeta.
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                double getRes;
                // Length is not cached: every read is a separate native call, and its status is
                // checked before the value is returned.
                var errorStruct = InteropSupport.MivaNix_Vect2_Get_Length(Rbbt.Interop.Conversion.ToHandle(this), out getRes);
                errorStruct.ThrowIfError();
                return getRes;
            }

        }

        /// <summary>
        /// The x component.
        /// </summary>
        public double X
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                double getRes;
                // X is read from the native object each time, because the wrapper stores only the
                // handle and no copy of the components.
                var errorStruct = InteropSupport.MivaNix_Vect2_Get_X(Rbbt.Interop.Conversion.ToHandle(this), out getRes);
                errorStruct.ThrowIfError();
                return getRes;
            }

        }

        /// <summary>
        /// The y component.
        /// </summary>
        public double Y
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                double getRes;
                // Same pattern as X; since GetHashCode reads both getters, hashing one vector
                // costs two native calls.
                var errorStruct = InteropSupport.MivaNix_Vect2_Get_Y(Rbbt.Interop.Conversion.ToHandle(this), out getRes);
                errorStruct.ThrowIfError();
                return getRes;
            }

        }

        /// <summary>
        /// Computes the cross product of this vector and the given vector.
        /// </summary>
        public double ComputeCrossProduct(MivaNix.Vect2 other)
        {
            // Only this instance is guarded; other goes to ToHandle without a managed null or
            // disposal check, so such an argument is left to ToHandle and the native status.
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");

            double computeCrossProductRes;
            // For two-dimensional vectors the cross product is a single number, which is why the
            // result is an out double and not a new Vect2.
            var errorStruct = InteropSupport.MivaNix_Vect2_ComputeCrossProduct_0_const_MivaNix_Vect2_ref_const_(Rbbt.Interop.Conversion.ToHandle(this), Rbbt.Interop.Conversion.ToHandle(other), out computeCrossProductRes);
            errorStruct.ThrowIfError();
            return computeCrossProductRes;
        }

        /// <summary>
        /// Computes the distance between this point and another point.
        /// </summary>
        public double ComputeDistance(MivaNix.Vect2 other)
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");

            double computeDistanceRes;
            // Both vectors are treated as points, and the distance is returned as the native side
            // computes it, after the status check.
            var errorStruct = InteropSupport.MivaNix_Vect2_ComputeDistance_0_const_MivaNix_Vect2_ref_const_(Rbbt.Interop.Conversion.ToHandle(this), Rbbt.Interop.Conversion.ToHandle(other), out computeDistanceRes);
            errorStruct.ThrowIfError();
            return computeDistanceRes;
        }

        /// <summary>
        /// Computes the dot product of this vector and the given vector.
        /// </summary>
        public double ComputeDotProduct(MivaNix.Vect2 other)
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");

            double computeDotProductRes;
            // The native result is returned unchanged after the status check; nothing is rounded
            // or clamped on the managed side.
            var errorStruct = InteropSupport.MivaNix_Vect2_ComputeDotProduct_0_const_MivaNix_Vect2_ref_const_(Rbbt.Interop.Conversion.ToHandle(this), Rbbt.Interop.Conversion.ToHandle(other), out computeDotProductRes);
            errorStruct.ThrowIfError();
            return computeDotProductRes;
        }

        /// <summary>
        /// String representation of this instance.
        /// </summary>
        public override string ToString()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");

            // Receives a pointer to native string data rather than a managed string.
            nint icmr_ValueOut;
            var errorStruct = InteropSupport.MivaNix_Vect2_ToString_(Rbbt.Interop.Conversion.ToHandle(this),
                out icmr_ValueOut);
            errorStruct.ThrowIfError();
            // GetString turns the native pointer into the returned managed string; it runs only
            // after ThrowIfError, so the pointer is read only after the status check.
            return Rbbt.Interop.Conversion.GetString(icmr_ValueOut);
        }

        /// <summary>
        /// Performs <code><paramref name="alpha"/> + <paramref name="beta"/></code>.
        /// </summary>
        public static MivaNix.Vect2 operator +(MivaNix.Vect2 alpha, MivaNix.Vect2 beta)
        {
            // The operators are static and check neither operand for disposal; both operands are
            // converted with ToHandle and passed straight to the native addition.
            InstanceData operator_PlusRes;
            var errorStruct = InteropSupport.MivaNix_Vect2_op_Addition_0_std_shared_ptr_MivaNix_Vect2__1_std_shared_ptr_MivaNix_Vect2_(
                Rbbt.Interop.Conversion.ToHandle(alpha), Rbbt.Interop.Conversion.ToHandle(beta),
                out operator_PlusRes);
            errorStruct.ThrowIfError();
            // The sum arrives as InstanceData and is wrapped as a Vect2 by GetObject before it is
            // returned.
            return Rbbt.Interop.Conversion.GetObject<MivaNix.Vect2>(operator_PlusRes);
        }
        /// <summary>
        /// Performs <code><paramref name="vect"/> / <paramref name="denom"/></code>.
        /// </summary>
        public static MivaNix.Vect2 operator /(MivaNix.Vect2 vect, double denom)
        {
            InstanceData operator_SlashRes;
            // denom is passed through without a managed check, so a zero denominator reaches the
            // native division, and the status checked by ThrowIfError decides the outcome.
            var errorStruct = InteropSupport.MivaNix_Vect2_op_Division_0_std_shared_ptr_MivaNix_Vect2__1_double(
                Rbbt.Interop.Conversion.ToHandle(vect), denom,
                out operator_SlashRes);
            errorStruct.ThrowIfError();
            return Rbbt.Interop.Conversion.GetObject<MivaNix.Vect2>(operator_SlashRes);
        }
        /// <summary>
        /// Performs <code><paramref name="alpha"/> == <paramref name="beta"/></code>.
        /// </summary>
        public static bool operator ==(MivaNix.Vect2 alpha, MivaNix.Vect2 beta)
        {
            // Equality is decided entirely by the native call, with no managed reference or null
            // shortcut; Equals depends on this operator.
            bool operator_EqualityRes;
            var errorStruct = InteropSupport.MivaNix_Vect2_op_Equality_0_std_shared_ptr_MivaNix_Vect2__1_std_shared_ptr_MivaNix_Vect2_(
                Rbbt.Interop.Conversion.ToHandle(alpha), Rbbt.Interop.Conversion.ToHandle(beta),
                out operator_EqualityRes);
            errorStruct.ThrowIfError();
            return operator_EqualityRes;
        }
        /// <summary>
        /// Performs <code><paramref name="alpha"/> != <paramref name="beta"/></code>.
        /// </summary>
        public static bool operator !=(MivaNix.Vect2 alpha, MivaNix.Vect2 beta)
        {
            bool operator_InequalityRes;
            // Inequality uses its own native entry point instead of negating ==, so the two
            // operators agree only if the native side keeps them consistent.
            var errorStruct = InteropSupport.MivaNix_Vect2_op_Inequality_0_std_shared_ptr_MivaNix_Vect2__1_std_shared_ptr_MivaNix_Vect2_(
                Rbbt.Interop.Conversion.ToHandle(alpha), Rbbt.Interop.Conversion.ToHandle(beta),
                out operator_InequalityRes);
            errorStruct.ThrowIfError();
            return operator_InequalityRes;
        }
        /// <summary>
        /// Performs <code><paramref name="vect"/> * <paramref name="mult"/></code>.
        /// </summary>
        public static MivaNix.Vect2 operator *(MivaNix.Vect2 vect, double mult)
        {
            InstanceData operator_StarRes;
            // Only vector times scalar is declared, and the class is not partial, so an expression
            // with the scalar first, such as 2.0 * v, finds no matching operator.
            var errorStruct = InteropSupport.MivaNix_Vect2_op_Multiply_0_std_shared_ptr_MivaNix_Vect2__1_double(
                Rbbt.Interop.Conversion.ToHandle(vect), mult,
                out operator_StarRes);
            errorStruct.ThrowIfError();
            return Rbbt.Interop.Conversion.GetObject<MivaNix.Vect2>(operator_StarRes);
        }
        /// <summary>
        /// Performs <code><paramref name="alpha"/> - <paramref name="beta"/></code>.
        /// </summary>
        public static MivaNix.Vect2 operator -(MivaNix.Vect2 alpha, MivaNix.Vect2 beta)
        {
            InstanceData operator_MinusRes;
            // The operands reach the native subtraction in the order given, alpha first and beta
            // second.
            var errorStruct = InteropSupport.MivaNix_Vect2_op_Subtraction_0_std_shared_ptr_MivaNix_Vect2__1_std_shared_ptr_MivaNix_Vect2_(
                Rbbt.Interop.Conversion.ToHandle(alpha), Rbbt.Interop.Conversion.ToHandle(beta),
                out operator_MinusRes);
            errorStruct.ThrowIfError();
            return Rbbt.Interop.Conversion.GetObject<MivaNix.Vect2>(operator_MinusRes);
        }

        /// <summary>
        /// Returns true if <code><paramref name="a"/></code> is "real" equal to <code><paramref name="b"/></code>
        /// to within the specified <code><paramref name="epsilon"/></code>.
        /// </summary>
        public static bool RealEqual(MivaNix.Vect2 a, MivaNix.Vect2 b, double epsilon)
        {
            // epsilon is forwarded unchanged, so how it is applied, including a zero or negative
            // value, is set by the native comparison.
            bool cNameRes;
            var errorStruct = InteropSupport.MivaNix_Vect2_RealEqual_0_std_shared_ptr_MivaNix_Vect2__1_std_shared_ptr_MivaNix_Vect2__2_double(
                Rbbt.Interop.Conversion.ToHandle(a), Rbbt.Interop.Conversion.ToHandle(b),
                epsilon, out cNameRes);
            errorStruct.ThrowIfError();
            return cNameRes;
        }
        /// <summary>
        /// Returns the TypeMeta object describing the polymorphic type of this instance.
        /// </summary>
        /// <returns>
        /// The most-derived type's TypeMeta object, describing the most-derived type.
        /// </returns>
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            // Guarded like the other instance members; the metadata arrives as InstanceData and is
            // wrapped as a TypeMeta through GetObject.
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");

            InstanceData getTypeMetaRes;
            var errorStruct = InteropSupport.MivaNix_Vect2_GetTypeMeta_const_(Rbbt.Interop.Conversion.ToHandle(this), out getTypeMetaRes);
            errorStruct.ThrowIfError();
            return Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(getTypeMetaRes);
        }

        // end of regular methods
        // begin Metametadata methods

        private class InteropSupport
        {
            /// <summary>
            /// Every entry point returns an InstanceData used as the status and writes its real
            /// result through an out parameter; object arguments travel as nint handles made by
            /// Conversion.ToHandle.
            /// </summary>
            [System.Runtime.InteropServices.DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Vect2_Construct_0_double_1_double")]
            public static extern InstanceData MivaNix_Vect2_Construct_0_double_1_double(
                double initialX, double initialY,
                out InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Vect2_Get_Length")]
            public static extern InstanceData MivaNix_Vect2_Get_Length(
                nint instance,
                out double _OutResult_);
            [System.Runtime.InteropServices.DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Vect2_Get_X")]
            public static extern InstanceData MivaNix_Vect2_Get_X(
                nint instance,
                out double _OutResult_);
            [System.Runtime.InteropServices.DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Vect2_Get_Y")]
            public static extern InstanceData MivaNix_Vect2_Get_Y(
                nint instance,
                out double _OutResult_);
            [System.Runtime.InteropServices.DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Vect2_ComputeCrossProduct_0_const_MivaNix_Vect2_ref_const_")]
            public static extern InstanceData MivaNix_Vect2_ComputeCrossProduct_0_const_MivaNix_Vect2_ref_const_(
                nint instance, nint other,
                out double _OutResult_);
            [System.Runtime.InteropServices.DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Vect2_ComputeDistance_0_const_MivaNix_Vect2_ref_const_")]
            public static extern InstanceData MivaNix_Vect2_ComputeDistance_0_const_MivaNix_Vect2_ref_const_(
                nint instance, nint other,
                out double _OutResult_);
            [System.Runtime.InteropServices.DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Vect2_ComputeDotProduct_0_const_MivaNix_Vect2_ref_const_")]
            public static extern InstanceData MivaNix_Vect2_ComputeDotProduct_0_const_MivaNix_Vect2_ref_const_(
                nint instance, nint other,
                out double _OutResult_);
            /// <summary>
            /// The string result is declared as a raw nint, so the caller must convert it with
            /// Conversion.GetString.
            /// </summary>
            [System.Runtime.InteropServices.DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Vect2_ToString_")]
            public static extern InstanceData MivaNix_Vect2_ToString_(
                nint instance,
                out nint _OutResult_);
            [System.Runtime.InteropServices.DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Vect2_op_Addition_0_std_shared_ptr_MivaNix_Vect2__1_std_shared_ptr_MivaNix_Vect2_")]
            public static extern InstanceData MivaNix_Vect2_op_Addition_0_std_shared_ptr_MivaNix_Vect2__1_std_shared_ptr_MivaNix_Vect2_(
                nint alpha, nint beta,
                out InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Vect2_op_Division_0_std_shared_ptr_MivaNix_Vect2__1_double")]
            public static extern InstanceData MivaNix_Vect2_op_Division_0_std_shared_ptr_MivaNix_Vect2__1_double(
                nint vect, double denom,
                out InstanceData _OutResult_);
            /// <summary>
            /// MarshalAs I1 marshals the out bool as a single byte instead of the default four-byte
            /// Win32 BOOL, so the marshaller reads one byte for the result.
            /// </summary>
            [System.Runtime.InteropServices.DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Vect2_op_Equality_0_std_shared_ptr_MivaNix_Vect2__1_std_shared_ptr_MivaNix_Vect2_")]
            public static extern InstanceData MivaNix_Vect2_op_Equality_0_std_shared_ptr_MivaNix_Vect2__1_std_shared_ptr_MivaNix_Vect2_(
                nint alpha, nint beta,
                [System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.I1 )] out bool _OutResult_);
            [System.Runtime.InteropServices.DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Vect2_op_Inequality_0_std_shared_ptr_MivaNix_Vect2__1_std_shared_ptr_MivaNix_Vect2_")]
            public static extern InstanceData MivaNix_Vect2_op_Inequality_0_std_shared_ptr_MivaNix_Vect2__1_std_shared_ptr_MivaNix_Vect2_(
                nint alpha, nint beta,
                [System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.I1 )] out bool _OutResult_);
            [System.Runtime.InteropServices.DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Vect2_op_Multiply_0_std_shared_ptr_MivaNix_Vect2__1_double")]
            public static extern InstanceData MivaNix_Vect2_op_Multiply_0_std_shared_ptr_MivaNix_Vect2__1_double(
                nint vect, double mult,
                out InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Vect2_op_Subtraction_0_std_shared_ptr_MivaNix_Vect2__1_std_shared_ptr_MivaNix_Vect2_")]
            public static extern InstanceData MivaNix_Vect2_op_Subtraction_0_std_shared_ptr_MivaNix_Vect2__1_std_shared_ptr_MivaNix_Vect2_(
                nint alpha, nint beta,
                out InstanceData _OutResult_);
            /// <summary>
            /// Uses the same one-byte bool marshalling as the equality operators, with epsilon
            /// passed by value ahead of the out result.
            /// </summary>
            [System.Runtime.InteropServices.DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Vect2_RealEqual_0_std_shared_ptr_MivaNix_Vect2__1_std_shared_ptr_MivaNix_Vect2__2_double")]
            public static extern InstanceData MivaNix_Vect2_RealEqual_0_std_shared_ptr_MivaNix_Vect2__1_std_shared_ptr_MivaNix_Vect2__2_double(
                nint a, nint b,
                double epsilon,
                [System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.I1 )] out bool _OutResult_);
            [System.Runtime.InteropServices.DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Vect2_GetTypeMeta_const_")]
            public static extern InstanceData MivaNix_Vect2_GetTypeMeta_const_(
                nint instance,
                out InstanceData _OutResult_);
        }

        /// <summary>
        /// Hash code for this instance.
        /// </summary>
        /// <returns>Hash code.</returns>
        public override int GetHashCode()
        {
            // Handle returns the same field, so this check throws before X and Y are read.
            // Multiplying X's hash by 397 before the XOR makes the hash depend on order, so (1, 2)
            // and (2, 1) usually differ, while a plain XOR would match them. unchecked lets the
            // product wrap past the int range instead of throwing in a checked context.
            if (Handle == null)
                throw new ObjectDisposedException("Handle");

            // The hash comes from the X and Y values, so vectors that compare equal hash alike.
            return unchecked((X.GetHashCode() * 397) ^ Y.GetHashCode());
        }

        /// <summary>
        /// Equals method.
        /// </summary>
        /// <param name="obj">Object to compare to.</param>
        /// <returns>True if the vectors are equal.</returns>
        public override bool Equals(object obj)
        {
            // obj is typed as object here, so this is a plain reference test and no overloaded
            // operator runs.
            if (obj == null)
                return false;

            // as yields null for any object that is not a Vect2, and the next check turns that
            // into false.
            MivaNix.Vect2 objPoint2 = obj as MivaNix.Vect2;
            // The cast to object forces a reference comparison; without it the overloaded == would
            // run and send objPoint2 to the native equality call.
            if ((object)objPoint2 == null)
                return false;

            // Delegating to the operator keeps Equals in line with ==; no disposed check on this
            // instance happens here, only what the native equality call does.
            return this == objPoint2;
        }
        // end Metametadata methods
    }
}
