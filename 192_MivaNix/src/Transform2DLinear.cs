/*
 * Wraps a native two-dimensional linear transform in a managed class. Each property and method
 * first checks that the interop handle is present, then calls one imported native function with
 * the handle's pointer. The returned status is checked with ThrowIfError before any out value is
 * returned or any result is wrapped by Conversion.GetObject. Methods that build a transform (Copy,
 * Compose, Invert, BestFitLinearTransform, LinearTransform and operator *) return new wrappers,
 * while the setters and the Set methods change the native object in place. Changed notifications
 * come from native code through the nested InteropSupport.ChangedEvent callback to the handlers
 * registered with EventManager. Equality and hashing depend only on the native handle address.
 */
using System;
using Cognex.Rbbt.Interop;

namespace MivaNix
{
    /// <summary>
    /// The class is sealed and has a single handle field, so each wrapper holds exactly one native
    /// object. ComposeBase, CopyBase and InvertBase take or return the ITransform2D interface type.
    /// Their counterparts without the Base suffix return the concrete Transform2DLinear type, so
    /// callers who need the concrete members can skip a cast.
    /// </summary>
    public sealed class Transform2DLinear : ChangedEventShareableBase, ITransform2D
    {
        /// <summary>
        /// This is the only managed state the class keeps. Each value a member returns is read from
        /// the native object at call time, so nothing here can go stale. Members test this field
        /// for null before any native call and throw ObjectDisposedException instead of passing a
        /// null pointer across.
        /// </summary>
        InteropHandle _interopHandle;
        /// <summary>
        /// The thirteen Sf constants are the powers of two from 1 to 4096, so each one occupies its
        /// own bit and they can be combined with bitwise OR. For example, SfRotation | SfScaling is
        /// 2 + 8 = 10, and (10 &amp; SfSkew) is 0, which shows the skew bit is not set. They are
        /// const fields, so their values are compiled into any assembly that uses them.
        /// </summary>
        public const long SfLinear = 1;
        public const long SfRotation = 2;
        public const long SfSkew = 4;
        public const long SfScaling = 8;
        public const long SfAspect = 16;
        public const long SfGetMatrixElement = 32;
        public const long SfMatrixDeterminant = 64;
        /// <summary>
        /// SfRotationX through SfTranslationY continue the doubling sequence from 128 to 4096,
        /// which keeps every flag on a distinct bit. Any new flag added to the set would need the
        /// next power of two, 8192, to avoid overlapping an existing one.
        /// </summary>
        public const long SfRotationX = 128;
        public const long SfRotationY = 256;
        public const long SfScalingX = 512;
        public const long SfScalingY = 1024;
        public const long SfTranslationX = 2048;
        public const long SfTranslationY = 4096;

        /// <summary>
        /// The handle is exposed through the IInteropHandle interface so that the base class and
        /// EventManager can reach it. The property returns null when the field is null, and
        /// GetHashCode and Equals below rely on that.
        /// </summary>
        public override IInteropHandle Handle { get { return _interopHandle; } }
        /// <summary>
        /// Creates a new native object with whatever initial values the native constructor gives
        /// it.
        /// </summary>
        public Transform2DLinear()
        {
            InstanceData _OutResult_;
            // The native constructor reports its result in two parts: the status comes back as the
            // return value and the new object comes back through the out argument. The handle is
            // created only after the status check passes, so a failed construction throws out of
            // the constructor and no half-built wrapper reaches the caller.
            var _ret__ = InteropSupport.MivaNix_Transform2DLinear_Construct_(out _OutResult_);
            _ret__.ThrowIfError();
            _interopHandle = new InteropHandle(_OutResult_);
        }

        /// <summary>
        /// Adopts a handle that was created elsewhere, without calling native code. The handle is
        /// not checked for null here, so passing null produces an instance whose checked members
        /// all throw ObjectDisposedException.
        /// </summary>
        internal Transform2DLinear(InteropHandle handle)
        {
            _interopHandle = handle;
        }

        /// <summary>
        /// Create and return a copy of this transform 
        /// </summary>
        ///
        /// <returns>a copy of this Transform2DLinear</returns>
        public Transform2DLinear Copy()
        {
            // This null test opens every instance member below. It runs on the managed side before
            // the handle is converted, so a wrapper without a native object never passes a pointer
            // to native code.
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            InstanceData _ret__;
            // Conversion.ToHandle(this) supplies the native pointer that the imports take as nint.
            // The copy comes back as new instance data with its own address, so
            // original.Equals(copy) is false even though the two hold the same values.
            var _ret___ = InteropSupport.MivaNix_Transform2DLinear_Copy_const_(Conversion.ToHandle(this), out _ret__);
            _ret___.ThrowIfError();
            // Conversion.GetObject turns the returned instance data into a managed wrapper of the
            // requested type. This only happens after the status check, so a failed copy never
            // produces a wrapper.
            return Conversion.GetObject<Transform2DLinear>(_ret__);
        }

        /// <summary>
        /// The event uses custom add and remove accessors, and no delegate field stores the
        /// handlers. Each handler is registered with EventManager under this object's handle and
        /// event index 0, and InteropSupport.ChangedEvent is the type that connects the
        /// subscription to native code.
        /// </summary>
        public override event EventHandler<ChangedEventArgs> Changed
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // Index 0 identifies the Changed event of this object. Subscribe and Unsubscribe
                // must pass the same handle, the same index and the same delegate, or the handler
                // is not matched when it is removed.
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // Removal also requires a live handle, so removing a handler from an object whose
                // handle is null throws instead of being silently ignored.
                EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
            }
        }
        /// <summary>
        /// Aspect is one of six read-write properties, along with Rotation, Scaling, Skew,
        /// TranslationX and TranslationY. Each get or set is a separate native round trip. Reading
        /// several related values at once is better done with one of the Get methods below.
        /// </summary>
        public double Aspect
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
          
                // The native call writes into this local. The value is returned only after the
                // status on the next line has been checked, so a failed read never returns a
                // leftover value.
                double _OutResult_;
                var _ret__ = InteropSupport.MivaNix_Transform2DLinear_Get_Aspect(Conversion.ToHandle(this), out _OutResult_);
                _ret__.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
          
                // The new value is passed unchanged: there is no managed range check, even for a
                // value outside the documented aspect range of [0,1]. Any rejection can only come
                // back through the status checked on the next line.
                var _ret__ = InteropSupport.MivaNix_Transform2DLinear_Set_Aspect(Conversion.ToHandle(this), value);
                _ret__.ThrowIfError();
            }
        }
        /// <summary>
        /// Linear is read-only. Its import marshals the result as a single byte, so the managed
        /// bool matches a one-byte native boolean.
        /// </summary>
        public bool Linear
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
          
                bool _OutResult_;
                var _ret__ = InteropSupport.MivaNix_Transform2DLinear_Get_Linear(Conversion.ToHandle(this), out _OutResult_);
                _ret__.ThrowIfError();
                return _OutResult_;
            }
        }
        /// <summary>
        /// MatrixDeterminant is read-only, so it can only be changed indirectly, through the matrix
        /// setters or the decomposition setters. Each read asks native code for the current value.
        /// </summary>
        public double MatrixDeterminant
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
          
                double _OutResult_;
                var _ret__ = InteropSupport.MivaNix_Transform2DLinear_Get_MatrixDeterminant(Conversion.ToHandle(this), out _OutResult_);
                _ret__.ThrowIfError();
                return _OutResult_;
            }
        }
        /// <summary>
        /// Rotation can be set directly, while RotationX and RotationY are read-only. The per-axis
        /// rotations can only be written through SetScalingsRotationsTranslation.
        /// </summary>
        public double Rotation
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
          
                double _OutResult_;
                var _ret__ = InteropSupport.MivaNix_Transform2DLinear_Get_Rotation(Conversion.ToHandle(this), out _OutResult_);
                _ret__.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
          
                // Setting Rotation changes native state in place, and the other getters read that
                // state on their next call. A read of RotationX afterwards therefore reflects any
                // change the native side derives from it.
                var _ret__ = InteropSupport.MivaNix_Transform2DLinear_Set_Rotation(Conversion.ToHandle(this), value);
                _ret__.ThrowIfError();
            }
        }
        /// <summary>
        /// RotationX and RotationY come from the same decomposition that
        /// GetScalingsRotationsTranslation returns in a single call, but here each one costs its
        /// own native round trip.
        /// </summary>
        public double RotationX
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
          
                double _OutResult_;
                var _ret__ = InteropSupport.MivaNix_Transform2DLinear_Get_RotationX(Conversion.ToHandle(this), out _OutResult_);
                _ret__.ThrowIfError();
                return _OutResult_;
            }
        }
        public double RotationY
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
          
                double _OutResult_;
                var _ret__ = InteropSupport.MivaNix_Transform2DLinear_Get_RotationY(Conversion.ToHandle(this), out _OutResult_);
                _ret__.ThrowIfError();
                return _OutResult_;
            }
        }
        /// <summary>
        /// Scaling is the overall scale and can be set. ScalingX and ScalingY are read-only and,
        /// like the per-axis rotations, can only be written through
        /// SetScalingsRotationsTranslation.
        /// </summary>
        public double Scaling
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
          
                double _OutResult_;
                var _ret__ = InteropSupport.MivaNix_Transform2DLinear_Get_Scaling(Conversion.ToHandle(this), out _OutResult_);
                _ret__.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
          
                var _ret__ = InteropSupport.MivaNix_Transform2DLinear_Set_Scaling(Conversion.ToHandle(this), value);
                _ret__.ThrowIfError();
            }
        }
        /// <summary>
        /// ScalingX is a separate native read from ScalingY. A caller who needs both in one
        /// consistent snapshot can use GetScalingsRotationsTranslation, which fills both out
        /// arguments in a single call.
        /// </summary>
        public double ScalingX
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
          
                double _OutResult_;
                var _ret__ = InteropSupport.MivaNix_Transform2DLinear_Get_ScalingX(Conversion.ToHandle(this), out _OutResult_);
                _ret__.ThrowIfError();
                return _OutResult_;
            }
        }
        public double ScalingY
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
          
                double _OutResult_;
                var _ret__ = InteropSupport.MivaNix_Transform2DLinear_Get_ScalingY(Conversion.ToHandle(this), out _OutResult_);
                _ret__.ThrowIfError();
                return _OutResult_;
            }
        }
        /// <summary>
        /// Skew is settable and uses the same skew value that
        /// GetScalingAspectRotationSkewTranslation reports. By the formula in that method's
        /// comment, a facet angle of zero gives a skew of -pi/4.
        /// </summary>
        public double Skew
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
          
                double _OutResult_;
                var _ret__ = InteropSupport.MivaNix_Transform2DLinear_Get_Skew(Conversion.ToHandle(this), out _OutResult_);
                _ret__.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
          
                var _ret__ = InteropSupport.MivaNix_Transform2DLinear_Set_Skew(Conversion.ToHandle(this), value);
                _ret__.ThrowIfError();
            }
        }
        /// <summary>
        /// TranslationX and TranslationY are the only translation accessors that can be set one
        /// component at a time. SetMatrixElementsTranslation and the two decomposition setters also
        /// overwrite both components together with the rest of the transform.
        /// </summary>
        public double TranslationX
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
          
                double _OutResult_;
                var _ret__ = InteropSupport.MivaNix_Transform2DLinear_Get_TranslationX(Conversion.ToHandle(this), out _OutResult_);
                _ret__.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
          
                var _ret__ = InteropSupport.MivaNix_Transform2DLinear_Set_TranslationX(Conversion.ToHandle(this), value);
                _ret__.ThrowIfError();
            }
        }
        public double TranslationY
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
          
                double _OutResult_;
                var _ret__ = InteropSupport.MivaNix_Transform2DLinear_Get_TranslationY(Conversion.ToHandle(this), out _OutResult_);
                _ret__.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
          
                var _ret__ = InteropSupport.MivaNix_Transform2DLinear_Set_TranslationY(Conversion.ToHandle(this), value);
                _ret__.ThrowIfError();
            }
        }

        /// <summary>
        /// The reverse linear transform of two points (used for direct transforms for which we can afford a matrix inversion)
        /// </summary>
        ///
        /// <param name="fromPoints">-
        /// source points (must contain atleast 2 points)</param>
        /// <param name="rmsError">-
        /// error response: rms distance from transformed points and given points</param>
        public Transform2DLinear BestFitLinearTransform(Vect2Collection fromPoints, out double rmsError)
        {
            // Fits a transform to fromPoints and returns it as a new wrapper. The rmsError out
            // argument is passed straight to native code, which fills it.
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            InstanceData _ret__;
            // fromPoints is converted to its native pointer as given. If the status check on the
            // next line throws, C# out semantics mean the caller never sees rmsError, because the
            // method does not return normally.
            var _ret___ = InteropSupport.MivaNix_Transform2DLinear_BestFitLinearTransform_0_const_MivaNix_Vect2Collection_ptr__1_double_ref_const_(Conversion.ToHandle(this), Conversion.ToHandle(fromPoints), out rmsError, out _ret__);
            _ret___.ThrowIfError();
            return Conversion.GetObject<Transform2DLinear>(_ret__);
        }
        /// <summary>
        /// Creates a new transformation that is a concatenation of this transformation with the given
        /// transformation
        /// </summary>
        ///
        /// <param name="rightSide">-
        /// The transformation to be concatenated</param>
        /// fromThis*fromRightSide = newTransformed
        public Transform2DLinear Compose(Transform2DLinear rightSide)
        {
            // Compose and operator * both combine two Transform2DLinear objects, but they call
            // different native entry points. Compose first requires this object to have a live
            // handle.
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            InstanceData _ret__;
            // The right-hand transform goes through Conversion.ToHandle as given, and the
            // composite comes back as new instance data wrapped as the concrete type.
            var _ret___ = InteropSupport.MivaNix_Transform2DLinear_Compose_0_const_MivaNix_Transform2DLinear_ref_const_(Conversion.ToHandle(this), Conversion.ToHandle(rightSide), out _ret__);
            _ret___.ThrowIfError();
            return Conversion.GetObject<Transform2DLinear>(_ret__);
        }
        /// <summary>
        /// Creates a new transformation that is a concatenation of this transformation with the given
        /// transformation
        /// </summary>
        ///
        /// <param name="rightSide">-
        /// The transformation to be concatenated</param>
        /// fromThis*fromRightSide = newTransformed
        public ITransform2D ComposeBase(ITransform2D rightSide)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            InstanceData _ret__;
            // ComposeBase accepts any ITransform2D, so the concrete type of the result depends on
            // what native code returns. GetObject<ITransform2D> wraps that result, and a caller
            // must test the runtime type before casting it to Transform2DLinear.
            var _ret___ = InteropSupport.MivaNix_Transform2DLinear_ComposeBase_0_const_MivaNix_ITransform2D_ref_const_(Conversion.ToHandle(this), Conversion.ToHandle(rightSide), out _ret__);
            _ret___.ThrowIfError();
            return Conversion.GetObject<ITransform2D>(_ret__);
        }

        /// <summary>
        /// Create and return a copy of this transform as an ITransform2D object
        /// </summary>
        ///
        /// <returns>an ITransform2D pointer</returns>
        public ITransform2D CopyBase()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            InstanceData _ret__;
            // CopyBase uses a native entry point separate from Copy's and returns the copy through
            // the ITransform2D interface type rather than the concrete class.
            var _ret___ = InteropSupport.MivaNix_Transform2DLinear_CopyBase_const_(Conversion.ToHandle(this), out _ret__);
            _ret___.ThrowIfError();
            return Conversion.GetObject<ITransform2D>(_ret__);
        }

        /// <summary>
        /// Gets a specific matrix element.
        /// </summary>
        ///
        /// <param name="row">-
        /// the row of the matrix (0 or 1); a value of 2 is not allowed.</param>
        /// <param name="column">-
        /// the column of the matrix (0 or 1); a value of 2 is not allowed to get a
        /// translation value directly, use GetMatrixElementsTranslation instead.</param>
        public double GetMatrixElement(int row, int column)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            double _OutResult_;
            // row and column are passed unchecked. According to the comment above, only 0 and 1
            // are valid, and index 2 refers to the translation, which must be read with
            // GetMatrixElementsTranslation instead. By that comment's naming, GetMatrixElement(0,
            // 1) returns the same element that GetMatrixElementsTranslation reports as elem01.
            var _ret__ = InteropSupport.MivaNix_Transform2DLinear_GetMatrixElement_0_int32_t_1_int32_tconst_(Conversion.ToHandle(this), row, column, out _OutResult_);
            _ret__.ThrowIfError();
            return _OutResult_;
        }

        /// <summary>
        /// Gets the matrix elements. The elements can also be gotten individually using GetMatrixElement and
        /// the translation values can be gotten using GetTranslation.
        /// </summary>
        ///
        /// <param name="elem00"></param>
        /// <param name="elem01"></param>
        /// <param name="elem10"></param>
        /// <param name="elem11"></param>
        /// <param name="translationX"></param>
        /// <param name="translationY"></param>
        public void GetMatrixElementsTranslation(out double elem00, out double elem01, out double elem10, out double elem11, out double translationX, out double translationY)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // A single native call fills all six out arguments, so the four matrix elements and
            // the translation all come from the same state. Reading them one element at a time
            // would take six separate native calls.
            var _ret__ = InteropSupport.MivaNix_Transform2DLinear_GetMatrixElementsTranslation_0_double_ref__1_double_ref__2_double_ref__3_double_ref__4_double_ref__5_double_ref_const_(Conversion.ToHandle(this), out elem00, out elem01, out elem10, out elem11, out translationX, out translationY);
            _ret__.ThrowIfError();
        }

        /// <summary>
        /// Decompose this linear transformation into its scaling, aspect ratio, rotation, and skew value.
        /// </summary>
        ///
        /// <param name="scaling">-
        /// the overall scaling of the linear transform</param>
        /// <param name="aspect">-
        /// the aspect ratio of the linear transform; a number in the range [0,1], equal to the
        /// ratio of the lesser of scalex,scaley over the greater; thus it is independent of rotation and
        /// flip</param>
        /// <param name="rotation">-
        /// the rotation component in radians counterclockwise from the x axis, a number in the
        /// range [0,2pi)</param>
        /// <param name="skew">-
        /// the skew parameter, equal to -(facet angle + pi/2)/2, used internally for kinematics</param>
        /// <param name="translationX">-
        /// the x-component of the translation</param>
        /// <param name="translationY">-
        /// the y-component of the translation</param>
        public void GetScalingAspectRotationSkewTranslation(out double scaling, out double aspect, out double rotation, out double skew, out double translationX, out double translationY)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // Returns the same six quantities, in the same order, that
            // SetScalingAspectRotationSkewTranslation takes. This lets a caller read all six,
            // change one, and write them back in a single call.
            var _ret__ = InteropSupport.MivaNix_Transform2DLinear_GetScalingAspectRotationSkewTranslation_0_double_ref__1_double_ref__2_double_ref__3_double_ref__4_double_ref__5_double_ref_const_(Conversion.ToHandle(this), out scaling, out aspect, out rotation, out skew, out translationX, out translationY);
            _ret__.ThrowIfError();
        }

        /// <summary>
        /// Decompose this linear transformation into its scalings and rotations. The scaling is the gain of
        /// the transformed basis vector. The rotation is the clockwise rotation of the transformed basis
        /// vector with respect to the original basis vector. If the determinant is negative the y-axis is
        /// flipped after transform is applied.
        /// </summary>
        ///
        /// <param name="scalingX">-
        /// the x-scaling</param>
        /// <param name="scalingY">-
        /// the y-scaling</param>
        /// <param name="rotationX">-
        /// the rotation angle of the transformed x-axis</param>
        /// <param name="rotationY">-
        /// the rotation angle of the transformed y-axis</param>
        /// <param name="translationX">-
        /// the x-component of the translation</param>
        /// <param name="translationY">-
        /// the y-component of the translation</param>
        public void GetScalingsRotationsTranslation(out double scalingX, out double scalingY, out double rotationX, out double rotationY, out double translationX, out double translationY)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // The out order (scalingX, scalingY, rotationX, rotationY, translationX, translationY)
            // matches the parameter order of SetScalingsRotationsTranslation.
            var _ret__ = InteropSupport.MivaNix_Transform2DLinear_GetScalingsRotationsTranslation_0_double_ref__1_double_ref__2_double_ref__3_double_ref__4_double_ref__5_double_ref_const_(Conversion.ToHandle(this), out scalingX, out scalingY, out rotationX, out rotationY, out translationX, out translationY);
            _ret__.ThrowIfError();
        }

        /// <summary>
        /// Determines whether the transformation is identity within the given tolerance. A transformation is
        /// identity if and only if its matrix is identity within the tolerance and its translation is
        /// neglibile.
        /// </summary>
        ///
        /// <param name="tolerance">-
        /// the tolerance for checking for identity</param>
        public bool Identity(double tolerance)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            bool _OutResult_;
            // The tolerance is passed to native code as given. According to the comments above, a
            // transform whose matrix is the identity but which translates by (5, 0) passes
            // MatrixIdentity yet fails Identity, because Identity also requires the translation to
            // be negligible.
            var _ret__ = InteropSupport.MivaNix_Transform2DLinear_Identity_0_doubleconst_(Conversion.ToHandle(this), tolerance, out _OutResult_);
            _ret__.ThrowIfError();
            return _OutResult_;
        }

        public Transform2DLinear Invert()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            InstanceData _ret__;
            // Invert returns a new concrete wrapper for the inverse. If native code fails to
            // invert, the failure surfaces through the status check before any wrapper is created.
            var _ret___ = InteropSupport.MivaNix_Transform2DLinear_Invert_const_(Conversion.ToHandle(this), out _ret__);
            _ret___.ThrowIfError();
            return Conversion.GetObject<Transform2DLinear>(_ret__);
        }

        /// <summary>
        /// Return an ITransform2D that implements the inverse transform.
        /// </summary>
        ///
        /// <exception cref="System.InvalidOperationException">is thrown if transform cannot be inverted</exception>
        public ITransform2D InvertBase()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            InstanceData _ret__;
            // InvertBase takes the same path as Invert but wraps the result as ITransform2D, which
            // pairs it with ComposeBase and CopyBase for code that only knows the interface.
            var _ret___ = InteropSupport.MivaNix_Transform2DLinear_InvertBase_const_(Conversion.ToHandle(this), out _ret__);
            _ret___.ThrowIfError();
            return Conversion.GetObject<ITransform2D>(_ret__);
        }

        /// <summary>
        /// Map (x,y) through the linear transformation matrix of this transformation (without the
        /// translation) and apply this mapping to this
        /// </summary>
        ///
        /// <param name="x">-
        /// the x-coordinate for the mapping</param>
        /// <param name="y">-
        /// the y-coordinate for the mapping</param>
        /// newLinear = oldLinear*(x,y)
        public Transform2DLinear LinearTransform(double x, double y)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            InstanceData _ret__;
            // The x and y arguments go to native code together with this object's pointer, and the
            // result comes back as a separate wrapper built from the returned instance data.
            var _ret___ = InteropSupport.MivaNix_Transform2DLinear_LinearTransform_0_double_1_doubleconst_(Conversion.ToHandle(this), x, y, out _ret__);
            _ret___.ThrowIfError();
            return Conversion.GetObject<Transform2DLinear>(_ret__);
        }

        /// <summary>
        /// Map the given angle.
        /// </summary>
        ///
        /// <param name="angle">-
        /// the angle in radians</param>
        /// <returns>the angle mapped</returns>
        public double MapAngle(double angle)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            double _OutResult_;
            // MapAngle sends one angle, in radians, to native code and returns the mapped value
            // only after the status check succeeds.
            var _ret__ = InteropSupport.MivaNix_Transform2DLinear_MapAngle_0_doubleconst_(Conversion.ToHandle(this), angle, out _OutResult_);
            _ret__.ThrowIfError();
            return _OutResult_;
        }

        /// <summary>
        /// Map the given area.
        /// </summary>
        ///
        /// <param name="area">-
        /// the area to be mapped</param>
        /// <returns>the area mapped</returns>
        public double MapArea(double area)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            double _OutResult_;
            // MapArea passes the area as given and returns the native result.
            var _ret__ = InteropSupport.MivaNix_Transform2DLinear_MapArea_0_doubleconst_(Conversion.ToHandle(this), area, out _OutResult_);
            _ret__.ThrowIfError();
            return _OutResult_;
        }

        /// <summary>
        /// Map the given point
        /// </summary>
        ///
        /// <param name="x">-
        /// the source x-coordinate to be mapped</param>
        /// <param name="y">-
        /// the source y-coordinate to be mapped</param>
        /// <param name="mappedX">-
        /// the destination mapped x-coordinate</param>
        /// <param name="mappedY">-
        /// the destination mapped y-coordinate</param>
        public void MapPoint(double x, double y, out double mappedX, out double mappedY)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // MapPoint writes directly into the caller's out variables. If the status check
            // throws, those variables are never observed, because the method does not return
            // normally.
            var _ret__ = InteropSupport.MivaNix_Transform2DLinear_MapPoint_0_double_1_double_2_double_ref__3_double_ref_const_(Conversion.ToHandle(this), x, y, out mappedX, out mappedY);
            _ret__.ThrowIfError();
        }

        /// <summary>
        /// Map the given positions.
        /// </summary>
        ///
        /// <param name="coordinatesXY">-
        /// an array of positions to be mapped</param>
        /// <returns>an array of positions mapped</returns>
        public Vect2Collection MapPoints(Vect2Collection coordinatesXY)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            InstanceData _ret__;
            // The whole collection crosses to native code as one pointer, and the mapped positions
            // come back as a new collection wrapper. MapPoints therefore needs a single native
            // call however many points the collection holds.
            var _ret___ = InteropSupport.MivaNix_Transform2DLinear_MapPoints_0_const_MivaNix_Vect2Collection_ref_const_(Conversion.ToHandle(this), Conversion.ToHandle(coordinatesXY), out _ret__);
            _ret___.ThrowIfError();
            return Conversion.GetObject<Vect2Collection>(_ret__);
        }

        /// <summary>
        /// Map the given vector
        /// </summary>
        ///
        /// <param name="x">-
        /// the source x-coordinate to be mapped</param>
        /// <param name="y">-
        /// the source y-coordinate to be mapped</param>
        /// <param name="mappedX">-
        /// the destination mapped x-coordinate</param>
        /// <param name="mappedY">-
        /// the destination mapped y-coordinate</param>
        public void MapVector(double x, double y, out double mappedX, out double mappedY)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // MapVector has the same signature as MapPoint but calls a separate native entry
            // point, so the two can map the same input to different results.
            var _ret__ = InteropSupport.MivaNix_Transform2DLinear_MapVector_0_double_1_double_2_double_ref__3_double_ref_const_(Conversion.ToHandle(this), x, y, out mappedX, out mappedY);
            _ret__.ThrowIfError();
        }

        /// <summary>
        /// Determines whether the transformation is matrix identity within the given tolerance. A
        /// transformation is matrix identity if and only if its matrix is identity within the tolerance.
        /// </summary>
        ///
        /// <param name="tolerance">-
        /// the tolerance for checking for identity</param>
        public bool MatrixIdentity(double tolerance)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            bool _OutResult_;
            // MatrixIdentity checks only the four matrix elements against the tolerance. See
            // Identity for the stricter test that also checks the translation.
            var _ret__ = InteropSupport.MivaNix_Transform2DLinear_MatrixIdentity_0_doubleconst_(Conversion.ToHandle(this), tolerance, out _OutResult_);
            _ret__.ThrowIfError();
            return _OutResult_;
        }

        /// <summary>
        /// Sets a specific matrix element.
        /// </summary>
        ///
        /// <param name="row">-
        /// the row of the matrix (0 or 1); a value of 2 is not allowed.</param>
        /// <param name="column">-
        /// the column of the matrix (0 or 1); a value of 2 is not allowed to set a
        /// translation value directly, use SetMatrixElementsTranslation instead.</param>
        /// <param name="value">-
        /// the value to set</param>
        public void SetMatrixElement(int row, int column, double value)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // row, column and value are forwarded without managed checks. According to the comment
            // above, column 2 is not accepted here, and translation is set through
            // SetMatrixElementsTranslation.
            var _ret__ = InteropSupport.MivaNix_Transform2DLinear_SetMatrixElement_0_int32_t_1_int32_t_2_double(Conversion.ToHandle(this), row, column, value);
            _ret__.ThrowIfError();
        }

        /// <summary>
        /// Set matrix translation directly
        /// </summary>
        ///
        /// <param name="elem00"></param>
        /// <param name="elem01"></param>
        /// <param name="elem10"></param>
        /// <param name="elem11"></param>
        /// <param name="translationX"></param>
        /// <param name="translationY"></param>
        public void SetMatrixElementsTranslation(double elem00, double elem01, double elem10, double elem11, double translationX, double translationY)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // Sets all four matrix elements and both translation components in one call. There is
            // no managed cache, so the derived getters such as Rotation and ScalingX read the new
            // values on their next call.
            var _ret__ = InteropSupport.MivaNix_Transform2DLinear_SetMatrixElementsTranslation_0_double_1_double_2_double_3_double_4_double_5_double(Conversion.ToHandle(this), elem00, elem01, elem10, elem11, translationX, translationY);
            _ret__.ThrowIfError();
        }

        /// <summary>
        /// Generate a transformation from snake parameters
        /// </summary>
        ///
        /// <param name="scaling">-
        /// the overall scaling of the linear transform</param>
        /// <param name="aspect">-
        /// the aspect ratio of the linear transform; a number in the range [0,1], equal to the
        /// ratio of the lesser of scalex,scaley over the greater; thus it is independent of rotation and
        /// flip</param>
        /// <param name="rotation">-
        /// the rotation component in radians counterclockwise from the x axis, a number in the
        /// range [0,2pi)</param>
        /// <param name="skew">-
        /// the skew parameter, equal to -(facet angle + pi/2)/2, where facet angle is the angle between
        /// the facets, used internally for kinematics</param>
        /// <param name="translationX">-
        /// the x-component of the translation</param>
        /// <param name="translationY">-
        /// the y-component of the translation</param>
        public void SetScalingAspectRotationSkewTranslation(double scaling, double aspect, double rotation, double skew, double translationX, double translationY)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // Takes the six quantities in the same order that
            // GetScalingAspectRotationSkewTranslation returns them. None of the values, including
            // aspect and rotation, are range-checked on the managed side before the call.
            var _ret__ = InteropSupport.MivaNix_Transform2DLinear_SetScalingAspectRotationSkewTranslation_0_double_1_double_2_double_3_double_4_double_5_double(Conversion.ToHandle(this), scaling, aspect, rotation, skew, translationX, translationY);
            _ret__.ThrowIfError();
        }

        /// <summary>
        /// Generate a transformation from snake parameters
        /// </summary>
        ///
        /// <param name="scalingX">-
        /// the x-scaling parameter</param>
        /// <param name="scalingY">-
        /// the y-scaling parameter</param>
        /// <param name="rotationX">-
        /// the rotation angle of the transformed x-axis</param>
        /// <param name="rotationY">-
        /// the rotation angle of the transformed y-axis</param>
        /// <param name="translationX">-
        /// the x-component of the translation</param>
        /// <param name="translationY">-
        /// the y-component of the translation</param>
        public void SetScalingsRotationsTranslation(double scalingX, double scalingY, double rotationX, double rotationY, double translationX, double translationY)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // This is the only way shown to write RotationX, RotationY, ScalingX and ScalingY,
            // since their properties are read-only.
            var _ret__ = InteropSupport.MivaNix_Transform2DLinear_SetScalingsRotationsTranslation_0_double_1_double_2_double_3_double_4_double_5_double(Conversion.ToHandle(this), scalingX, scalingY, rotationX, rotationY, translationX, translationY);
            _ret__.ThrowIfError();
        }

        /// <summary>
        /// Determines whether the transformation is singular (i.e. equivalent to an over-determined set of
        /// linear equations) within the given tolerance.
        /// </summary>
        ///
        /// <param name="tolerance">-
        /// the tolerance for checking for singularity</param>
        public bool Singular(double tolerance)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            bool _OutResult_;
            // The tolerance is passed to native code as given, and the bool result is marshaled as
            // a single byte, as in Identity and MatrixIdentity.
            var _ret__ = InteropSupport.MivaNix_Transform2DLinear_Singular_0_doubleconst_(Conversion.ToHandle(this), tolerance, out _OutResult_);
            _ret__.ThrowIfError();
            return _OutResult_;
        }

        /// <summary>
        /// Composes 2 transforms together and returns the result
        /// </summary>
        public static Transform2DLinear operator*(Transform2DLinear leftSide, Transform2DLinear rightSide)
        {
            // The operator is static, so there is no instance field to test first. Both operands
            // go to Conversion.ToHandle as given and are passed to native code in left-then-right
            // order. The result is a new wrapper.
            InstanceData _ret__;
            var _ret___ = InteropSupport.MivaNix_Transform2DLinear_op_Multiply_0_std_shared_ptr_MivaNix_Transform2DLinear__1_std_shared_ptr_MivaNix_Transform2DLinear_(Conversion.ToHandle(leftSide), Conversion.ToHandle(rightSide), out _ret__);
            _ret___.ThrowIfError();
            return Conversion.GetObject<Transform2DLinear>(_ret__);
        }

        /// <summary>
        /// Forwards the call to native code. The managed side keeps no suspension count of its own,
        /// so whether a Changed event is raised depends entirely on the native state.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
          
            var _ret__ = InteropSupport.MivaNix_Transform2DLinear_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this));
            _ret__.ThrowIfError();
        }

        /// <summary>
        /// Forwards the suspend request. Handlers registered through the Changed accessors are not
        /// touched here.
        /// </summary>
        public override void SuspendChangedEvent()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
          
            var _ret__ = InteropSupport.MivaNix_Transform2DLinear_SuspendChangedEvent_(Conversion.ToHandle(this));
            _ret__.ThrowIfError();
        }

        /// <summary>
        /// Returns the suspension state as an int read from native code, so it reports the native
        /// object's value and not any managed bookkeeping.
        /// </summary>
        public override int ChangedEventSuspended
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                int _OutResult_;
                var _ret__ = InteropSupport.MivaNix_Transform2DLinear_Get_ChangedEventSuspended(Conversion.ToHandle(this), out _OutResult_);
                _ret__.ThrowIfError();
                return _OutResult_;
            }
        }
        /// <summary>
        /// The type metadata comes from native code and is wrapped as MivaNix.Meta.TypeMeta through
        /// the same GetObject path used for transforms.
        /// </summary>
        public override global::MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            InstanceData _ret__;
            var _ret___ = InteropSupport.MivaNix_Transform2DLinear_GetTypeMeta_const_(Conversion.ToHandle(this), out _ret__);
            _ret___.ThrowIfError();
            return Conversion.GetObject<global::MivaNix.Meta.TypeMeta>(_ret__);
        }
        /// <summary>
        /// ToString also requires a live handle, so string interpolation, concatenation or debugger
        /// display of an instance whose handle is null throws ObjectDisposedException.
        /// </summary>
        public override string ToString()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            nint _OutResult_;
            // Native code returns a pointer to the text, which Conversion.GetString turns into the
            // managed string that is returned.
            var _ret__ = InteropSupport.MivaNix_Transform2DLinear_ToString_(Conversion.ToHandle(this), out _OutResult_);
            _ret__.ThrowIfError();
            return Conversion.GetString(_OutResult_);
        }

        /// <summary>
        /// The hash depends only on the native handle address. Two wrappers that share one native
        /// object hash alike, and the hash stays the same while this object's handle is unchanged.
        /// </summary>
        public override int GetHashCode()
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            return Handle.Address.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // The pattern test returns false for null and for any object that is not a
            // Transform2DLinear.
            if (!(obj is Transform2DLinear other))
            {
                return false;
            }
            // Equality is decided by handle addresses, so two wrappers are equal when they share
            // one. Two transforms with identical matrices but separate native instances compare
            // unequal.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        /// <summary>
        /// Casting to object makes the comparison a reference test and avoids calling this operator
        /// again. null == null gives true, null == x gives false, and x == null reaches Equals,
        /// which returns false through its type test.
        /// </summary>
        public static bool operator ==(Transform2DLinear a, Transform2DLinear b)
        {
            if ((object)a == null)
            {
                return ((object)b == null);
            }

            return a.Equals(b);
        }

        /// <summary>
        /// The result is defined as the negation of ==, so the two operators always give opposite
        /// answers for the same pair.
        /// </summary>
        public static bool operator !=(Transform2DLinear a, Transform2DLinear b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Holds the native imports and the event bridge. Every import returns InstanceData as its
        /// status, which the calling member checks with ThrowIfError before using any out value.
        /// </summary>
        class InteropSupport
        {
            /// <summary>
            /// Connects the native Changed callback to managed handlers. The base class calls
            /// Subscribe and Unsubscribe below with raw pointers and subscriber ids.
            /// </summary>
            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// Storing the delegate in a field keeps it reachable for as long as this handler
                /// object exists. This matters because the runtime can collect a delegate passed to
                /// native code once no managed reference to it remains.
                /// </summary>
                Transform2DLinearChangedEventCallback callback;
                public ChangedEvent() : base()
                {
                    // The lambda converts the sender and the event arguments from instance data
                    // into managed objects and then calls Raise. Raise is the point where
                    // registered managed handlers are reached.
                    callback = new Transform2DLinearChangedEventCallback((sender, arg0) =>
                    {
                        Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
                    });
                }

                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
                {
                    // The stored callback, not a new delegate, is what native code receives, so
                    // the function pointer stays tied to the field above. releaseGCHandleFP is
                    // passed through unchanged.
                    var _ret__ = MivaNix_Transform2DLinear_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    _ret__.ThrowIfError();
                }

                protected override void Unsubscribe(nint eventOwner, long subscriberId)
                {
                    // Removal uses the owner pointer and the subscriber id alone. It relies on the
                    // id being the same one that was given to Subscribe for this source.
                    var _ret__ = MivaNix_Transform2DLinear_ChangedEvent_Unsubscribe(eventOwner, subscriberId);
                    _ret__.ThrowIfError();
                }
            }
            /// <summary>
            /// This delegate type fixes the callback's signature: two instance data values, with
            /// the second marked as an out parameter for marshaling.
            /// </summary>
            public delegate void Transform2DLinearChangedEventCallback(InstanceData sender, [System.Runtime.InteropServices.Out] InstanceData arg0);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_Construct_(out InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_Get_Aspect(nint instance, out double _OutResult_);
            /// <summary>
            /// UnmanagedType.I1 marshals the bool as one byte. Without it, the default bool
            /// marshaling would use a four-byte value.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_Get_Linear(nint instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] [System.Runtime.InteropServices.Out] out bool _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_Get_MatrixDeterminant(nint instance, [System.Runtime.InteropServices.Out] out double _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_Get_Rotation(nint instance, [System.Runtime.InteropServices.Out] out double _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_Get_RotationX(nint instance, out double _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_Get_RotationY(nint instance, out double _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_Get_Scaling(nint instance, [System.Runtime.InteropServices.Out] out double _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_Get_ScalingX(nint instance, out double _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_Get_ScalingY(nint instance, out double _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_Get_Skew(nint instance, [System.Runtime.InteropServices.Out] out double _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_Get_TranslationX(nint instance, [System.Runtime.InteropServices.Out] out double _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_Get_TranslationY(nint instance, [System.Runtime.InteropServices.Out] out double _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_Get_ChangedEventSuspended(nint instance, [System.Runtime.InteropServices.Out] out int _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_Set_Aspect(nint instance, double newVal);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_Set_Rotation(nint instance, double newVal);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_Set_Scaling(nint instance, double newVal);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_Set_Skew(nint instance, double newVal);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_Set_TranslationX(nint instance, double newVal);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_Set_TranslationY(nint instance, double newVal);
            /// <summary>
            /// fromPoints crosses as a raw pointer, and both rmsError and the fitted transform come
            /// back through out parameters alongside the status.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_BestFitLinearTransform_0_const_MivaNix_Vect2Collection_ptr__1_double_ref_const_(nint instance, nint fromPoints, out double rmsError, out InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_Compose_0_const_MivaNix_Transform2DLinear_ref_const_(nint instance, nint rightSide, out InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_ComposeBase_0_const_MivaNix_ITransform2D_ref_const_(nint instance, nint rightSide, out InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_Copy_const_(nint instance, out InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_CopyBase_const_(nint instance, out InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_GetMatrixElement_0_int32_t_1_int32_tconst_(nint instance, int row, int column, out double _OutResult_);
            /// <summary>
            /// All six elements are out parameters of a single native call, which is what lets
            /// GetMatrixElementsTranslation fill them in one round trip.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_GetMatrixElementsTranslation_0_double_ref__1_double_ref__2_double_ref__3_double_ref__4_double_ref__5_double_ref_const_(nint instance, [System.Runtime.InteropServices.Out] out double elem00, [System.Runtime.InteropServices.Out] out double elem01, [System.Runtime.InteropServices.Out] out double elem10, [System.Runtime.InteropServices.Out] out double elem11, [System.Runtime.InteropServices.Out] out double translationX, [System.Runtime.InteropServices.Out] out double translationY);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_GetScalingAspectRotationSkewTranslation_0_double_ref__1_double_ref__2_double_ref__3_double_ref__4_double_ref__5_double_ref_const_(nint instance, [System.Runtime.InteropServices.Out] out double scaling, [System.Runtime.InteropServices.Out] out double aspect, [System.Runtime.InteropServices.Out] out double rotation, [System.Runtime.InteropServices.Out] out double skew, [System.Runtime.InteropServices.Out] out double translationX, [System.Runtime.InteropServices.Out] out double translationY);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_GetScalingsRotationsTranslation_0_double_ref__1_double_ref__2_double_ref__3_double_ref__4_double_ref__5_double_ref_const_(nint instance, [System.Runtime.InteropServices.Out] out double scalingX, [System.Runtime.InteropServices.Out] out double scalingY, [System.Runtime.InteropServices.Out] out double rotationX, [System.Runtime.InteropServices.Out] out double rotationY, [System.Runtime.InteropServices.Out] out double translationX, [System.Runtime.InteropServices.Out] out double translationY);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_Identity_0_doubleconst_(nint instance, double tolerance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] [System.Runtime.InteropServices.Out] out bool _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_Invert_const_(nint instance, out InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_InvertBase_const_(nint instance, out InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_LinearTransform_0_double_1_doubleconst_(nint instance, double x, double y, out InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_MapAngle_0_doubleconst_(nint instance, double angle, [System.Runtime.InteropServices.Out] out double _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_MapArea_0_doubleconst_(nint instance, double area, [System.Runtime.InteropServices.Out] out double _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_MapPoint_0_double_1_double_2_double_ref__3_double_ref_const_(nint instance, double x, double y, [System.Runtime.InteropServices.Out] out double mappedX, [System.Runtime.InteropServices.Out] out double mappedY);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_MapPoints_0_const_MivaNix_Vect2Collection_ref_const_(nint instance, nint coordinatesXY, [System.Runtime.InteropServices.Out] out InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_MapVector_0_double_1_double_2_double_ref__3_double_ref_const_(nint instance, double x, double y, out double mappedX, out double mappedY);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_MatrixIdentity_0_doubleconst_(nint instance, double tolerance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] [System.Runtime.InteropServices.Out] out bool _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_SetMatrixElement_0_int32_t_1_int32_t_2_double(nint instance, int row, int column, double value);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_SetMatrixElementsTranslation_0_double_1_double_2_double_3_double_4_double_5_double(nint instance, double elem00, double elem01, double elem10, double elem11, double translationX, double translationY);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_SetScalingAspectRotationSkewTranslation_0_double_1_double_2_double_3_double_4_double_5_double(nint instance, double scaling, double aspect, double rotation, double skew, double translationX, double translationY);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_SetScalingsRotationsTranslation_0_double_1_double_2_double_3_double_4_double_5_double(nint instance, double scalingX, double scalingY, double rotationX, double rotationY, double translationX, double translationY);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_Singular_0_doubleconst_(nint instance, double tolerance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] [System.Runtime.InteropServices.Out] out bool _OutResult_);
            /// <summary>
            /// This import takes two operand pointers and no separate instance pointer, matching
            /// the static operator * that calls it.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_op_Multiply_0_std_shared_ptr_MivaNix_Transform2DLinear__1_std_shared_ptr_MivaNix_Transform2DLinear_(nint leftSide, nint rightSide, [System.Runtime.InteropServices.Out] out InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_ResumeAndRaiseChangedEvent_(nint instance);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_SuspendChangedEvent_(nint instance);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_GetTypeMeta_const_(nint instance, out InstanceData _OutResult_);
            /// <summary>
            /// The string comes back as an nint pointer, not a marshaled string, and ToString
            /// converts it with Conversion.GetString.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_ToString_(nint instance, out nint _OutResult_);
            /// <summary>
            /// There is one import per Sf constant, each reading a long from native code through an
            /// out parameter, with no instance pointer.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_Member_Get_SfLinear([System.Runtime.InteropServices.Out] out long _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_Member_Get_SfRotation([System.Runtime.InteropServices.Out] out long _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_Member_Get_SfSkew([System.Runtime.InteropServices.Out] out long _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_Member_Get_SfScaling([System.Runtime.InteropServices.Out] out long _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_Member_Get_SfAspect([System.Runtime.InteropServices.Out] out long _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_Member_Get_SfGetMatrixElement([System.Runtime.InteropServices.Out] out long _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_Member_Get_SfMatrixDeterminant([System.Runtime.InteropServices.Out] out long _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_Member_Get_SfRotationX([System.Runtime.InteropServices.Out] out long _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_Member_Get_SfRotationY([System.Runtime.InteropServices.Out] out long _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_Member_Get_SfScalingX([System.Runtime.InteropServices.Out] out long _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_Member_Get_SfScalingY([System.Runtime.InteropServices.Out] out long _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_Member_Get_SfTranslationX([System.Runtime.InteropServices.Out] out long _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_Member_Get_SfTranslationY([System.Runtime.InteropServices.Out] out long _OutResult_);
            /// <summary>
            /// The callback is marshaled to native code as a function pointer, together with the
            /// subscriber id and the pointer for releasing the GC handle that InteropEventHandler
            /// supplies.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_ChangedEvent_Subscribe(nint instance, long subscriberId, Transform2DLinearChangedEventCallback callback, nint releaseGCHandle);
            /// <summary>
            /// Takes only the instance pointer and subscriber id, matching the call in
            /// ChangedEvent.Unsubscribe.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Transform2DLinear_ChangedEvent_Unsubscribe(nint instance, long subscriberId);
        }
    }
}
