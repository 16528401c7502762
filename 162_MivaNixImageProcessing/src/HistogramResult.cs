/*
 * Wraps a native histogram result object in a managed class that exposes its statistics, histogram
 * bins, thresholds, graphics, type metadata and text form. Each public member follows one path:
 * check that the interop handle is present, pass the native address to a P/Invoke entry in the
 * nested InteropSupport class, check the returned status with ThrowIfError, then return the out
 * value directly or turn it into a managed object or string through the interop conversion
 * helpers. The only state is the interop handle. Hashing and equality also rest on it, so two
 * wrappers around the same native address compare equal.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt.Interop;
namespace MivaNix.ImageProcessing
{
    /// <summary>
    /// The class is sealed, so no subclass can change the equality and hash rules below, which rest
    /// on the native address.
    /// </summary>
    public sealed class HistogramResult :
        ShareableBase
        ,Cognex.Rbbt.IObject
    {
        /// <summary>
        /// Interop layer support.
        /// </summary>
        private InteropHandle _interopHandle;
        /// <summary>
        /// Interop handle.
        /// </summary>
        public override Cognex.Rbbt.Interop.IInteropHandle Handle
        {
            // Returns the same handle stored in _interopHandle. GetHashCode and Equals read it
            // through this property, while the other members test the field directly. In this
            // class only the constructors set the field, and if it holds null, every member below
            // raises ObjectDisposedException.
            get { return _interopHandle; }
        }
        /// <summary>
        /// Interop layer support.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// Each entry returns an InstanceData status and hands back its real result through the
            /// trailing out parameter. In the instance entries, the first argument is the native
            /// address of this object, as produced by Conversion.ToHandle.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern
                InstanceData
                MivaNix_ImageProcessing_HistogramResult_Construct_(
                out InstanceData 
                 _OutResult_  );
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern
                InstanceData
                MivaNix_ImageProcessing_HistogramResult_Get_Maximum(
                System.IntPtr 
                instance  ,
                out System.Int32 
                 _OutResult_  );
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern
                InstanceData
                MivaNix_ImageProcessing_HistogramResult_Get_Mean(
                System.IntPtr 
                instance  ,
                out System.Double 
                 _OutResult_  );
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern
                InstanceData
                MivaNix_ImageProcessing_HistogramResult_Get_Median(
                System.IntPtr 
                instance  ,
                out System.Int32 
                 _OutResult_  );
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern
                InstanceData
                MivaNix_ImageProcessing_HistogramResult_Get_Minimum(
                System.IntPtr 
                instance  ,
                out System.Int32 
                 _OutResult_  );
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern
                InstanceData
                MivaNix_ImageProcessing_HistogramResult_Get_Mode(
                System.IntPtr 
                instance  ,
                out System.Int32 
                 _OutResult_  );
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern
                InstanceData
                MivaNix_ImageProcessing_HistogramResult_Get_NumSamples(
                System.IntPtr 
                instance  ,
                out System.Int32 
                 _OutResult_  );
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern
                InstanceData
                MivaNix_ImageProcessing_HistogramResult_Get_StandardDeviation(
                System.IntPtr 
                instance  ,
                out System.Double 
                 _OutResult_  );
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern
                InstanceData
                MivaNix_ImageProcessing_HistogramResult_Get_Variance(
                System.IntPtr 
                instance  ,
                out System.Double 
                 _OutResult_  );
            /// <summary>
            /// The graphic options enum is passed by value, so it crosses the boundary as its
            /// underlying integer value.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern
                InstanceData
                MivaNix_ImageProcessing_HistogramResult_CreateResultGraphics_0_MivaNix_ImageProcessing_HistogramResultGraphicConstantsconst_(
                System.IntPtr 
                instance  ,   MivaNix.ImageProcessing.HistogramResultGraphicConstants 
                graphicOptions  ,
                out InstanceData 
                 _OutResult_  );
            /// <summary>
            /// Returns the bins as an InstanceData, which GetHistogram then wraps as an
            /// Int32Collection.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern
                InstanceData
                MivaNix_ImageProcessing_HistogramResult_GetHistogram_const_(
                System.IntPtr 
                instance  ,
                out InstanceData 
                 _OutResult_  );
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern
                InstanceData
                MivaNix_ImageProcessing_HistogramResult_GetInverseCumulativeGreyLevel_0_int32_tconst_(
                System.IntPtr 
                instance  ,   System.Int32 
                percent  ,
                out System.Int32 
                 _OutResult_  );
            /// <summary>
            /// Takes two index bounds in and returns two values out: score through its own out
            /// parameter and the threshold through the trailing result.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern
                InstanceData
                MivaNix_ImageProcessing_HistogramResult_GetMinimumWGVThreshold_0_int32_t_1_int32_t_2_double_ref_const_(
                System.IntPtr 
                instance  ,   System.Int32 
                leftIndex  ,   System.Int32 
                rightIndex  ,
                out System.Double 
                score  ,
                out System.Int32 
                 _OutResult_  );
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern
                InstanceData
                MivaNix_ImageProcessing_HistogramResult_GetMinimumWGVThreshold_const_(
                System.IntPtr 
                instance  ,
                out System.Int32 
                 _OutResult_  );
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern
                InstanceData
                MivaNix_ImageProcessing_HistogramResult_GetTypeMeta_const_(
                System.IntPtr 
                instance  ,
                out InstanceData 
                 _OutResult_  );
            /// <summary>
            /// Unlike the other entries, this one returns the text as a raw pointer, which ToString
            /// converts with Conversion.GetString.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern
                InstanceData
                MivaNix_ImageProcessing_HistogramResult_ToString_(
                System.IntPtr 
                instance  ,
                out System.IntPtr
                 _OutResult_  );
        }
                        /// <summary>
        /// Initializes a new instance of the <see cref="HistogramResult" /> class.
        /// </summary>
        public HistogramResult( )
        {
           // The native side creates the object and reports it through the out value. The status
           // is checked before that value is wrapped, so if the check throws, construction stops
           // and no handle is stored.
           InstanceData __OutResult;
            var __result = InteropSupport.MivaNix_ImageProcessing_HistogramResult_Construct_(
                out __OutResult  );
            __result.ThrowIfError();
            _interopHandle = new InteropHandle( __OutResult );
        }
        /// <summary>
        /// Stores the given handle as it is, with no null check and no native call. A null handle
        /// therefore makes every later member raise ObjectDisposedException.
        /// </summary>
        internal HistogramResult( InteropHandle handle )
        {
            _interopHandle = handle;
        }
        public Int32
            Maximum
        {
            get
            {
                // A missing handle raises ObjectDisposedException with the object name Handle
                // instead of passing a null address to native code. Every member below repeats
                // this check first.
                if( _interopHandle == null )
                {
                    throw( new System.ObjectDisposedException( "Handle" ) );
                }
                // Only the native call fills this variable. ThrowIfError runs before the value is
                // returned, so an error status is handled before the value reaches the caller.
                Int32 __OutResult;
                var __result = InteropSupport.MivaNix_ImageProcessing_HistogramResult_Get_Maximum(
                    Cognex.Rbbt.Interop.Conversion.ToHandle( this ),
                    out __OutResult  );
                __result.ThrowIfError();
                return __OutResult;
            }
        }
        public Double
            Mean
        {
            get
            {
                // Mean is read as a Double, while Maximum, Median, Minimum and Mode are Int32, so
                // among these only Mean can be fractional.
                if( _interopHandle == null )
                {
                    throw( new System.ObjectDisposedException( "Handle" ) );
                }
                Double __OutResult;
                var __result = InteropSupport.MivaNix_ImageProcessing_HistogramResult_Get_Mean(
                    Cognex.Rbbt.Interop.Conversion.ToHandle( this ),
                    out __OutResult  );
                __result.ThrowIfError();
                return __OutResult;
            }
        }
        public Int32
            Median
        {
            get
            {
                if( _interopHandle == null )
                {
                    throw( new System.ObjectDisposedException( "Handle" ) );
                }
                Int32 __OutResult;
                // Follows the same handle check, native read and status check as Maximum; only the
                // entry point differs.
                var __result = InteropSupport.MivaNix_ImageProcessing_HistogramResult_Get_Median(
                    Cognex.Rbbt.Interop.Conversion.ToHandle( this ),
                    out __OutResult  );
                __result.ThrowIfError();
                return __OutResult;
            }
        }
        public Int32
            Minimum
        {
            get
            {
                if( _interopHandle == null )
                {
                    throw( new System.ObjectDisposedException( "Handle" ) );
                }
                Int32 __OutResult;
                var __result = InteropSupport.MivaNix_ImageProcessing_HistogramResult_Get_Minimum(
                    Cognex.Rbbt.Interop.Conversion.ToHandle( this ),
                    out __OutResult  );
                __result.ThrowIfError();
                return __OutResult;
            }
        }
        public Int32
            Mode
        {
            get
            {
                if( _interopHandle == null )
                {
                    throw( new System.ObjectDisposedException( "Handle" ) );
                }
                Int32 __OutResult;
                // Mode is read from its own native entry; no managed code here derives it from the
                // histogram bins.
                var __result = InteropSupport.MivaNix_ImageProcessing_HistogramResult_Get_Mode(
                    Cognex.Rbbt.Interop.Conversion.ToHandle( this ),
                    out __OutResult  );
                __result.ThrowIfError();
                return __OutResult;
            }
        }
        public Int32
            NumSamples
        {
            get
            {
                if( _interopHandle == null )
                {
                    throw( new System.ObjectDisposedException( "Handle" ) );
                }
                Int32 __OutResult;
                // NumSamples is an Int32, so any count it reports is limited to Int32.MaxValue.
                var __result = InteropSupport.MivaNix_ImageProcessing_HistogramResult_Get_NumSamples(
                    Cognex.Rbbt.Interop.Conversion.ToHandle( this ),
                    out __OutResult  );
                __result.ThrowIfError();
                return __OutResult;
            }
        }
        public Double
            StandardDeviation
        {
            get
            {
                if( _interopHandle == null )
                {
                    throw( new System.ObjectDisposedException( "Handle" ) );
                }
                Double __OutResult;
                // StandardDeviation is read through its own entry point rather than computed from
                // Variance, so the two values come from separate native calls.
                var __result = InteropSupport.MivaNix_ImageProcessing_HistogramResult_Get_StandardDeviation(
                    Cognex.Rbbt.Interop.Conversion.ToHandle( this ),
                    out __OutResult  );
                __result.ThrowIfError();
                return __OutResult;
            }
        }
        public Double
            Variance
        {
            get
            {
                if( _interopHandle == null )
                {
                    throw( new System.ObjectDisposedException( "Handle" ) );
                }
                Double __OutResult;
                // Variance is likewise a separate native read, so reading both properties costs
                // two native calls.
                var __result = InteropSupport.MivaNix_ImageProcessing_HistogramResult_Get_Variance(
                    Cognex.Rbbt.Interop.Conversion.ToHandle( this ),
                    out __OutResult  );
                __result.ThrowIfError();
                return __OutResult;
            }
        }

        /// <summary>
        /// The native side builds the shape according to graphicOptions, and Conversion.GetObject
        /// wraps the returned InstanceData as a CompositeShape once the status check has run.
        /// </summary>
        public CompositeShape CreateResultGraphics( MivaNix.ImageProcessing.HistogramResultGraphicConstants graphicOptions )
        {
            if( _interopHandle == null )
            {
                throw( new System.ObjectDisposedException( "Handle" ) );
            }
            InstanceData __OutResult;
            var __result = InteropSupport.MivaNix_ImageProcessing_HistogramResult_CreateResultGraphics_0_MivaNix_ImageProcessing_HistogramResultGraphicConstantsconst_(
                Cognex.Rbbt.Interop.Conversion.ToHandle( this ),
                 graphicOptions ,
                    out __OutResult
                );
            __result.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<CompositeShape>( __OutResult ); 
        }

        /// <summary>
        /// Conversion.GetObject produces the Int32Collection from native data. Each call makes a
        /// fresh native request rather than reusing an earlier collection.
        /// </summary>
        public Int32Collection GetHistogram( )
        {
            if( _interopHandle == null )
            {
                throw( new System.ObjectDisposedException( "Handle" ) );
            }
            InstanceData __OutResult;
            var __result = InteropSupport.MivaNix_ImageProcessing_HistogramResult_GetHistogram_const_(
                Cognex.Rbbt.Interop.Conversion.ToHandle( this ),
                    out __OutResult
                );
            __result.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<Int32Collection>( __OutResult ); 
        }

        /// <summary>
        /// Passes percent through unchanged. The managed side does no range check, so the only
        /// error path here is the status check after the call.
        /// </summary>
        public Int32 GetInverseCumulativeGreyLevel( 
            Int32 
            percent  )
        {
            if( _interopHandle == null )
            {
                throw( new System.ObjectDisposedException( "Handle" ) );
            }
            Int32 __OutResult;
            var __result = InteropSupport.MivaNix_ImageProcessing_HistogramResult_GetInverseCumulativeGreyLevel_0_int32_tconst_(
                Cognex.Rbbt.Interop.Conversion.ToHandle( this ),
                 percent ,
                    out __OutResult
                );
            __result.ThrowIfError();
            return __OutResult;
        }

        /// <summary>
        /// score is bound directly to the native out parameter, so the native call writes it. If
        /// the status check throws, the caller gets the exception instead of a threshold.
        /// </summary>
        public Int32 GetMinimumWGVThreshold( 
            Int32 
            leftIndex  ,   Int32 
            rightIndex  ,   out Double 
            score  )
        {
            if( _interopHandle == null )
            {
                throw( new System.ObjectDisposedException( "Handle" ) );
            }
            Int32 __OutResult;
            var __result = InteropSupport.MivaNix_ImageProcessing_HistogramResult_GetMinimumWGVThreshold_0_int32_t_1_int32_t_2_double_ref_const_(
                Cognex.Rbbt.Interop.Conversion.ToHandle( this ),
                 leftIndex ,  rightIndex ,
                    out score ,
                    out __OutResult
                );
            __result.ThrowIfError();
            return __OutResult;
        }

        /// <summary>
        /// This overload without indices calls its own native entry, not the two-index overload.
        /// </summary>
        public Int32 GetMinimumWGVThreshold( )
        {
            if( _interopHandle == null )
            {
                throw( new System.ObjectDisposedException( "Handle" ) );
            }
            Int32 __OutResult;
            var __result = InteropSupport.MivaNix_ImageProcessing_HistogramResult_GetMinimumWGVThreshold_const_(
                Cognex.Rbbt.Interop.Conversion.ToHandle( this ),
                    out __OutResult
                );
            __result.ThrowIfError();
            return __OutResult;
        }

        /// <summary>
        /// Overrides the base class hook. The type metadata comes from native code and is wrapped
        /// by Conversion.GetObject.
        /// </summary>
        public override MivaNix.Meta.TypeMeta GetTypeMeta( )
        {
            if( _interopHandle == null )
            {
                throw( new System.ObjectDisposedException( "Handle" ) );
            }
            InstanceData __OutResult;
            var __result = InteropSupport.MivaNix_ImageProcessing_HistogramResult_GetTypeMeta_const_(
                Cognex.Rbbt.Interop.Conversion.ToHandle( this ),
                    out __OutResult
                );
            __result.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>( __OutResult ); 
        }

        /// <summary>
        /// Returns a string representation.
        /// </summary>
        /// <return>A string representation.</return>
        /// 
        public override string ToString( )
        {
            if( _interopHandle == null )
            {
                throw( new System.ObjectDisposedException( "Handle" ) );
            }
            System.IntPtr __OutResult1;
            var __result = InteropSupport.MivaNix_ImageProcessing_HistogramResult_ToString_(
                Cognex.Rbbt.Interop.Conversion.ToHandle( this ),
                    out __OutResult1
                );
            __result.ThrowIfError();
            // Conversion.GetString turns the native pointer into a managed string, and only after
            // the status check has run.
            return Cognex.Rbbt.Interop.Conversion.GetString( __OutResult1 ); 
        }
        /// <summary>
        /// Returns the hash code.
        /// </summary>
        public override int GetHashCode()
        {
            // Unlike the other members, this reads the Handle property. That property returns the
            // same field, so a null handle still raises ObjectDisposedException.
            if( Handle == null )
            {
                throw( new System.ObjectDisposedException( "Handle" ) );
            }
            // The hash comes from the native address, so two wrappers around one native object
            // hash alike. A wrapper keeps the same hash as long as its handle's address stays the
            // same.
            return Handle.Address.GetHashCode();
        }
        /// <summary>
        /// Compares for equality.
        /// </summary>
        public override bool Equals( object obj )
        {
            // A null obj also fails the type pattern, so Equals(null) returns false without
            // touching any handle. Once obj matches, both GetHashCode calls run, so a null handle
            // on either side raises ObjectDisposedException rather than returning false.
            if( !(obj is HistogramResult other) )
            {
                return false;
            }
            // Equality here compares hash codes, which come from the native address, and the
            // addresses. An object of another type never counts as equal.
            return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
        }
        /// <summary>
        /// Returns if the first object equals the second.
        /// </summary>
        public static bool operator ==( HistogramResult a, HistogramResult b )
        {
            // Casting to object makes these comparisons reference checks and keeps them from
            // calling this operator again. Two null references are equal, and one null against a
            // wrapper is unequal.
            if( (object)a == null )
            {
                return (object)b == null;
            }
            // Here a is not null, so Equals decides. If b is null, the type pattern in Equals
            // fails and the result is false.
            return a.Equals( (object)b );
        }
        /// <summary>
        /// Returns if the first object does not equal the second.
        /// </summary>
        public static bool operator !=( HistogramResult a, HistogramResult b )
        {
            // Defined as the negation of ==, so both operators share the same null and address
            // rules.
            return !(a == b);
        }
    }
}
