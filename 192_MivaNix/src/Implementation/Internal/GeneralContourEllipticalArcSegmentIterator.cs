/*
 * Wraps a native segment iterator of a general contour, exposing its position, its arc geometry
 * (start, midpoint and end points, ellipse fraction, angles, length) and its pen and flag values.
 * Each member checks that the stored handle is present, calls one matching native entry point from
 * the nested import class with this object's handle, passes the returned status to ThrowIfError,
 * and only then converts any output. The handle is the only managed state, so callers move with
 * MoveToNext, MoveToPrevious or MoveToPosition and then read or write properties, each a fresh
 * native call. Equality and hashing follow the handle's native address.
 */
namespace MivaNix.Implementation.Internal
{
    #region Namespace Imports

    using System;
    using System.Runtime.InteropServices;
    using Cognex.Rbbt.Interop;

    #endregion Namespace Imports

    /// <summary>
    ///     Used to iterate over <see cref="EllipticalArc" /> instances in a <see cref="GeneralContour" />
    /// </summary>
    public sealed class GeneralContourEllipticalArcSegmentIterator : ShareableBase, Cognex.Rbbt.IObject
    {
        /// <summary>
        ///     Constructor
        /// </summary>
        public GeneralContourEllipticalArcSegmentIterator()
        {
            // The public constructor asks the native side to create a new instance. The instance
            // data comes back through an out parameter, while the return value carries the call's
            // status. Every import in this class shares this pattern: status as the return value,
            // results as out parameters.
            InstanceData __InteropOutParam_MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIteratorInteropSupport_MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Construct__1, __InteropResult;
            __InteropResult = GeneralContourEllipticalArcSegmentIteratorInteropSupport.MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Construct_(out __InteropOutParam_MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIteratorInteropSupport_MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Construct__1);
            // The status is checked before the handle is built. If ThrowIfError throws, the
            // constructor throws with it and _interopHandle is never assigned from the out value,
            // so no wrapper is handed to the caller.
            __InteropResult.ThrowIfError();
            // From here on _interopHandle is non-null, which is exactly what every member's
            // ObjectDisposedException guard tests for.
            _interopHandle = new InteropHandle(__InteropOutParam_MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIteratorInteropSupport_MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Construct__1);
        }

        /// <summary>
        ///     Constructor
        /// </summary>
        internal GeneralContourEllipticalArcSegmentIterator(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            // The handle is stored as given, with no null check. A null handle makes this wrapper
            // throw ObjectDisposedException on nearly every use, apart from calls that return
            // before touching it, such as Equals with an argument of another type or the ==
            // operator with a null right operand.
            _interopHandle = handle;
        }

        /// <summary>
        ///     See the documentation for <see cref="GeneralContourEllipticalArcSegmentIterator.Get_Attributes" />
        /// </summary>
        public MivaNix.Implementation.Internal.GeneralContourSegmentIteratorAttributeConstants Attributes
        {
            // Read-only. There is no setter and no Set_Attributes import, so this class offers no
            // way to write the attribute value.
            get
            {
                // Only the status is an InstanceData here. The enum result comes back in its own
                // out variable, unlike the object-returning members, which receive InstanceData
                // and must wrap it.
                Cognex.Rbbt.Interop.InstanceData __InteropResult;
                MivaNix.Implementation.Internal.GeneralContourSegmentIteratorAttributeConstants result;
                // The guard runs before Conversion.ToHandle(this) and before the native call. A
                // missing handle is therefore reported as ObjectDisposedException instead of being
                // passed across to the native routine.
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }

                // The enum out parameter is marshaled as its underlying integral value. Whatever
                // number the native routine writes becomes the enum value, whether or not it
                // matches a named member.
                __InteropResult = GeneralContourEllipticalArcSegmentIteratorInteropSupport.MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Get_Attributes((Cognex.Rbbt.Interop.Conversion.ToHandle(this)), out result);
                // result is returned only if ThrowIfError returns normally. Otherwise the
                // exception propagates, and whatever the native routine wrote into result is
                // discarded with the frame.
                __InteropResult.ThrowIfError();
                return result;
            }
        }

        /// <summary>
        ///     See the documentation for <see cref="GeneralContourEllipticalArcSegmentIterator.Get_Container" />
        /// </summary>
        public MivaNix.Implementation.Internal.GeneralContour Container
        {
            // Each read makes a native call and wraps its output with
            // Conversion.GetObject<GeneralContour>. Nothing is cached in this class, so repeated
            // reads repeat the call.
            get
            {
                // The out value is an InstanceData, not the final type, because an object crosses
                // the boundary as instance data that still has to be wrapped on this side.
                InstanceData __InteropOutParam_MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIteratorInteropSupport_MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Get_Container_0__1, __InteropResult;
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }

                // Conversion.ToHandle(this) supplies the IntPtr that the import expects as its
                // instance argument. Every call this class makes on itself uses the same
                // conversion.
                __InteropResult = GeneralContourEllipticalArcSegmentIteratorInteropSupport.MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Get_Container((Cognex.Rbbt.Interop.Conversion.ToHandle(this)), out __InteropOutParam_MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIteratorInteropSupport_MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Get_Container_0__1);
                __InteropResult.ThrowIfError();
                // Wrapping happens only after the status check, so a failed call never produces a
                // GeneralContour wrapper.
                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.Internal.GeneralContour>(__InteropOutParam_MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIteratorInteropSupport_MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Get_Container_0__1);
            }
        }

        /// <summary>
        ///     See the documentation for <see cref="GeneralContourEllipticalArcSegmentIterator.Get_CustomPen" />,
        ///     <see cref="GeneralContourEllipticalArcSegmentIterator.Set_CustomPen" />
        /// </summary>
        public System.Int32 CustomPen
        {
            // The Int32 is passed straight through. The class applies no range or validity check
            // to the pen value in either direction.
            get
            {
                Cognex.Rbbt.Interop.InstanceData __InteropResult;
                System.Int32 result;
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }

                // Int32 is blittable, so this out parameter needs no marshaling attribute, unlike
                // the Boolean outputs of IsEnd, IsFirst and IsInvalid.
                __InteropResult = GeneralContourEllipticalArcSegmentIteratorInteropSupport.MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Get_CustomPen((Cognex.Rbbt.Interop.Conversion.ToHandle(this)), out result);
                __InteropResult.ThrowIfError();
                return result;
            }
            // The setter has no local status variable. ThrowIfError is chained onto the import's
            // return value, so a failed write raises from the same statement.
            set
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // value goes across unchanged as Int32. Reading CustomPen back makes a fresh
                // native call rather than returning a copy kept here.
                GeneralContourEllipticalArcSegmentIteratorInteropSupport.MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Set_CustomPen((Cognex.Rbbt.Interop.Conversion.ToHandle(this)), value).ThrowIfError();
            }
        }

        /// <summary>
        ///     See the documentation for <see cref="GeneralContourEllipticalArcSegmentIterator.Get_EllipseFraction" />,
        ///     <see cref="GeneralContourEllipticalArcSegmentIterator.Set_EllipseFraction" />
        /// </summary>
        public System.Double EllipseFraction
        {
            // The Double is returned exactly as the native routine writes it. This wrapper does no
            // clamping, so NaN or an out-of-range fraction would reach the caller unchanged.
            get
            {
                Cognex.Rbbt.Interop.InstanceData __InteropResult;
                System.Double result;
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }

                __InteropResult = GeneralContourEllipticalArcSegmentIteratorInteropSupport.MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Get_EllipseFraction((Cognex.Rbbt.Interop.Conversion.ToHandle(this)), out result);
                __InteropResult.ThrowIfError();
                return result;
            }
            // The same fraction can also be written together with the three points through
            // SetStartMidpointEndEllipseFraction, which makes one native call instead of one call
            // per value.
            set
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // This wrapper checks no range on value. After the guard, the only failure path is
                // the status returned by the native setter.
                GeneralContourEllipticalArcSegmentIteratorInteropSupport.MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Set_EllipseFraction((Cognex.Rbbt.Interop.Conversion.ToHandle(this)), value).ThrowIfError();
            }
        }

        /// <summary>
        ///     See the documentation for <see cref="GeneralContourEllipticalArcSegmentIterator.Get_EndAdornmentCustomPen" />,
        ///     <see cref="GeneralContourEllipticalArcSegmentIterator.Set_EndAdornmentCustomPen" />
        /// </summary>
        public System.Int32 EndAdornmentCustomPen
        {
            // Paired with StartAdornmentCustomPen. The two are separate properties with separate
            // imports, so in this wrapper changing one does nothing to the other.
            get
            {
                Cognex.Rbbt.Interop.InstanceData __InteropResult;
                System.Int32 result;
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }

                __InteropResult = GeneralContourEllipticalArcSegmentIteratorInteropSupport.MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Get_EndAdornmentCustomPen((Cognex.Rbbt.Interop.Conversion.ToHandle(this)), out result);
                __InteropResult.ThrowIfError();
                return result;
            }
            // Like the other Int32 setters, this one writes in a single call and keeps no copy. A
            // later read always goes back to the native side.
            set
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                GeneralContourEllipticalArcSegmentIteratorInteropSupport.MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Set_EndAdornmentCustomPen((Cognex.Rbbt.Interop.Conversion.ToHandle(this)), value).ThrowIfError();
            }
        }

        /// <summary>
        ///     See the documentation for <see cref="GeneralContourEllipticalArcSegmentIterator.Get_EndAngle" />
        /// </summary>
        public System.Double EndAngle
        {
            // Read-only, like StartAngle; there is no Set_EndAngle import. Among the members
            // shown, only the point and fraction setters and the two Set methods write arc
            // geometry.
            get
            {
                Cognex.Rbbt.Interop.InstanceData __InteropResult;
                System.Double result;
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }

                // The angle is handed back in whatever unit and range the native routine uses.
                // Nothing here converts or normalizes it.
                __InteropResult = GeneralContourEllipticalArcSegmentIteratorInteropSupport.MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Get_EndAngle((Cognex.Rbbt.Interop.Conversion.ToHandle(this)), out result);
                __InteropResult.ThrowIfError();
                return result;
            }
        }

        /// <summary>
        ///     See the documentation for <see cref="GeneralContourEllipticalArcSegmentIterator.Get_EndFlags" />
        /// </summary>
        public MivaNix.Implementation.Internal.GeneralContourVertexConstants EndFlags
        {
            // Returns a GeneralContourVertexConstants value for the segment's end, the same enum
            // type that StartFlags returns for the start. Both are read-only in this class.
            get
            {
                Cognex.Rbbt.Interop.InstanceData __InteropResult;
                MivaNix.Implementation.Internal.GeneralContourVertexConstants result;
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }

                // As with Attributes, the enum arrives as its underlying number. Combined or
                // undefined values are passed on without any check.
                __InteropResult = GeneralContourEllipticalArcSegmentIteratorInteropSupport.MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Get_EndFlags((Cognex.Rbbt.Interop.Conversion.ToHandle(this)), out result);
                __InteropResult.ThrowIfError();
                return result;
            }
        }

        /// <summary>
        ///     See the documentation for <see cref="GeneralContourEllipticalArcSegmentIterator.Get_EndX" />,
        ///     <see cref="GeneralContourEllipticalArcSegmentIterator.Set_EndX" />
        /// </summary>
        public System.Double EndX
        {
            // Each coordinate read is its own native call. Reading the start, midpoint and end
            // coordinates plus the fraction this way takes seven calls, while
            // GetStartMidpointEndEllipseFraction returns seven values under those names in one
            // call.
            get
            {
                Cognex.Rbbt.Interop.InstanceData __InteropResult;
                System.Double result;
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }

                __InteropResult = GeneralContourEllipticalArcSegmentIteratorInteropSupport.MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Get_EndX((Cognex.Rbbt.Interop.Conversion.ToHandle(this)), out result);
                __InteropResult.ThrowIfError();
                return result;
            }
            // Only EndX is sent; EndY needs its own call. The two writes are checked separately,
            // so if the second fails, the first has already returned.
            set
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                GeneralContourEllipticalArcSegmentIteratorInteropSupport.MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Set_EndX((Cognex.Rbbt.Interop.Conversion.ToHandle(this)), value).ThrowIfError();
            }
        }

        /// <summary>
        ///     See the documentation for <see cref="GeneralContourEllipticalArcSegmentIterator.Get_EndY" />,
        ///     <see cref="GeneralContourEllipticalArcSegmentIterator.Set_EndY" />
        /// </summary>
        public System.Double EndY
        {
            // Mirrors EndX for the vertical coordinate, with the same guard, the same kind of
            // native call and the same status check before the value is returned.
            get
            {
                Cognex.Rbbt.Interop.InstanceData __InteropResult;
                System.Double result;
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }

                __InteropResult = GeneralContourEllipticalArcSegmentIteratorInteropSupport.MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Get_EndY((Cognex.Rbbt.Interop.Conversion.ToHandle(this)), out result);
                __InteropResult.ThrowIfError();
                return result;
            }
            // An exception from this setter says nothing about EndX. An earlier EndX write that
            // returned normally is not undone by this class.
            set
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                GeneralContourEllipticalArcSegmentIteratorInteropSupport.MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Set_EndY((Cognex.Rbbt.Interop.Conversion.ToHandle(this)), value).ThrowIfError();
            }
        }

        /// <summary>
        ///     See the documentation for <see cref="GeneralContourEllipticalArcSegmentIterator.Get_IsEnd" />
        /// </summary>
        public System.Boolean IsEnd
        {
            // The import marks this out Boolean with MarshalAs(UnmanagedType.I1). The native
            // routine therefore supplies a one-byte flag rather than the four-byte default that
            // platform invoke uses for Boolean.
            get
            {
                Cognex.Rbbt.Interop.InstanceData __InteropResult;
                System.Boolean result;
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }

                // Nothing is cached, so each read asks the native side again. A value read before
                // a MoveToNext call must not be reused after it.
                __InteropResult = GeneralContourEllipticalArcSegmentIteratorInteropSupport.MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Get_IsEnd((Cognex.Rbbt.Interop.Conversion.ToHandle(this)), out result);
                __InteropResult.ThrowIfError();
                return result;
            }
        }

        /// <summary>
        ///     See the documentation for <see cref="GeneralContourEllipticalArcSegmentIterator.Get_IsFirst" />
        /// </summary>
        public System.Boolean IsFirst
        {
            // Also marshaled as a one-byte Boolean. Read it again after MoveToPrevious or
            // MoveToPosition, for the same reason as IsEnd.
            get
            {
                Cognex.Rbbt.Interop.InstanceData __InteropResult;
                System.Boolean result;
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }

                __InteropResult = GeneralContourEllipticalArcSegmentIteratorInteropSupport.MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Get_IsFirst((Cognex.Rbbt.Interop.Conversion.ToHandle(this)), out result);
                __InteropResult.ThrowIfError();
                return result;
            }
        }

        /// <summary>
        ///     See the documentation for <see cref="GeneralContourEllipticalArcSegmentIterator.Get_IsInvalid" />
        /// </summary>
        public System.Boolean IsInvalid
        {
            // This is distinct from the handle guard. The guard covers only a null managed handle,
            // and any value this property returns, true included, comes from a wrapper whose
            // handle is set.
            get
            {
                Cognex.Rbbt.Interop.InstanceData __InteropResult;
                System.Boolean result;
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }

                __InteropResult = GeneralContourEllipticalArcSegmentIteratorInteropSupport.MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Get_IsInvalid((Cognex.Rbbt.Interop.Conversion.ToHandle(this)), out result);
                __InteropResult.ThrowIfError();
                return result;
            }
        }

        /// <summary>
        ///     See the documentation for <see cref="GeneralContourEllipticalArcSegmentIterator.Get_Length" />
        /// </summary>
        public System.Double Length
        {
            // Read-only and supplied by the native side. There is no setter, and the wrapper
            // neither caches nor checks the Double it gets back.
            get
            {
                Cognex.Rbbt.Interop.InstanceData __InteropResult;
                System.Double result;
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }

                __InteropResult = GeneralContourEllipticalArcSegmentIteratorInteropSupport.MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Get_Length((Cognex.Rbbt.Interop.Conversion.ToHandle(this)), out result);
                __InteropResult.ThrowIfError();
                return result;
            }
        }

        /// <summary>
        ///     See the documentation for <see cref="GeneralContourEllipticalArcSegmentIterator.Get_MidpointX" />,
        ///     <see cref="GeneralContourEllipticalArcSegmentIterator.Set_MidpointX" />
        /// </summary>
        public System.Double MidpointX
        {
            // The midpoint is one of the three points that SetStartMidpointEndEllipseFraction
            // takes together with EllipseFraction. This property reads just its X through a
            // separate call.
            get
            {
                Cognex.Rbbt.Interop.InstanceData __InteropResult;
                System.Double result;
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }

                __InteropResult = GeneralContourEllipticalArcSegmentIteratorInteropSupport.MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Get_MidpointX((Cognex.Rbbt.Interop.Conversion.ToHandle(this)), out result);
                __InteropResult.ThrowIfError();
                return result;
            }
            // Each midpoint setter sends one coordinate. Updating the midpoint through properties
            // takes two separately checked calls; the combined setter folds both into its single
            // call along with the other five values.
            set
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                GeneralContourEllipticalArcSegmentIteratorInteropSupport.MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Set_MidpointX((Cognex.Rbbt.Interop.Conversion.ToHandle(this)), value).ThrowIfError();
            }
        }

        /// <summary>
        ///     See the documentation for <see cref="GeneralContourEllipticalArcSegmentIterator.Get_MidpointY" />,
        ///     <see cref="GeneralContourEllipticalArcSegmentIterator.Set_MidpointY" />
        /// </summary>
        public System.Double MidpointY
        {
            // Same pattern as MidpointX. Reading both coordinates takes two native calls, and the
            // wrapper does not pair or cache them.
            get
            {
                Cognex.Rbbt.Interop.InstanceData __InteropResult;
                System.Double result;
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }

                __InteropResult = GeneralContourEllipticalArcSegmentIteratorInteropSupport.MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Get_MidpointY((Cognex.Rbbt.Interop.Conversion.ToHandle(this)), out result);
                __InteropResult.ThrowIfError();
                return result;
            }
            // The caller decides the order of the MidpointX and MidpointY writes, and this class
            // imposes none. Each setter returns only after ThrowIfError accepts its own call's
            // status.
            set
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                GeneralContourEllipticalArcSegmentIteratorInteropSupport.MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Set_MidpointY((Cognex.Rbbt.Interop.Conversion.ToHandle(this)), value).ThrowIfError();
            }
        }

        /// <summary>
        ///     See the documentation for <see cref="GeneralContourEllipticalArcSegmentIterator.Get_Position" />
        /// </summary>
        public System.Int32 Position
        {
            // There is no setter for the position. MoveToPosition takes the same Int32 type to
            // move, while MoveToNext and MoveToPrevious step without any number.
            get
            {
                Cognex.Rbbt.Interop.InstanceData __InteropResult;
                System.Int32 result;
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }

                __InteropResult = GeneralContourEllipticalArcSegmentIteratorInteropSupport.MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Get_Position((Cognex.Rbbt.Interop.Conversion.ToHandle(this)), out result);
                __InteropResult.ThrowIfError();
                return result;
            }
        }

        /// <summary>
        ///     See the documentation for <see cref="GeneralContourEllipticalArcSegmentIterator.Get_SegmentType" />
        /// </summary>
        public MivaNix.Implementation.Internal.GeneralContourSegmentTypeConstants SegmentType
        {
            // Read like any other enum output. The wrapper does not consult it before serving its
            // other members, so any check on the segment type is up to the caller.
            get
            {
                Cognex.Rbbt.Interop.InstanceData __InteropResult;
                MivaNix.Implementation.Internal.GeneralContourSegmentTypeConstants result;
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }

                __InteropResult = GeneralContourEllipticalArcSegmentIteratorInteropSupport.MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Get_SegmentType((Cognex.Rbbt.Interop.Conversion.ToHandle(this)), out result);
                __InteropResult.ThrowIfError();
                return result;
            }
        }

        /// <summary>
        ///     See the documentation for <see cref="GeneralContourEllipticalArcSegmentIterator.Get_StartAdornmentCustomPen" />,
        ///     <see cref="GeneralContourEllipticalArcSegmentIterator.Set_StartAdornmentCustomPen" />
        /// </summary>
        public System.Int32 StartAdornmentCustomPen
        {
            // Start-side counterpart of EndAdornmentCustomPen, with its own import. Its Int32
            // value is passed through unchecked.
            get
            {
                Cognex.Rbbt.Interop.InstanceData __InteropResult;
                System.Int32 result;
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }

                __InteropResult = GeneralContourEllipticalArcSegmentIteratorInteropSupport.MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Get_StartAdornmentCustomPen((Cognex.Rbbt.Interop.Conversion.ToHandle(this)), out result);
                __InteropResult.ThrowIfError();
                return result;
            }
            // Writes only the start adornment pen, with its own native call and its own status
            // check. CustomPen and EndAdornmentCustomPen are untouched by this setter.
            set
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                GeneralContourEllipticalArcSegmentIteratorInteropSupport.MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Set_StartAdornmentCustomPen((Cognex.Rbbt.Interop.Conversion.ToHandle(this)), value).ThrowIfError();
            }
        }

        /// <summary>
        ///     See the documentation for <see cref="GeneralContourEllipticalArcSegmentIterator.Get_StartAngle" />
        /// </summary>
        public System.Double StartAngle
        {
            // Counterpart of EndAngle and likewise without a setter. Both come straight from their
            // native getters, so their difference is whatever the native values give.
            get
            {
                Cognex.Rbbt.Interop.InstanceData __InteropResult;
                System.Double result;
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }

                __InteropResult = GeneralContourEllipticalArcSegmentIteratorInteropSupport.MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Get_StartAngle((Cognex.Rbbt.Interop.Conversion.ToHandle(this)), out result);
                __InteropResult.ThrowIfError();
                return result;
            }
        }

        /// <summary>
        ///     See the documentation for <see cref="GeneralContourEllipticalArcSegmentIterator.Get_StartFlags" />
        /// </summary>
        public MivaNix.Implementation.Internal.GeneralContourVertexConstants StartFlags
        {
            // Start-side twin of EndFlags, using the same enum type, so values from the two can be
            // compared directly. Like EndFlags, it is marshaled as its underlying number.
            get
            {
                Cognex.Rbbt.Interop.InstanceData __InteropResult;
                MivaNix.Implementation.Internal.GeneralContourVertexConstants result;
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }

                __InteropResult = GeneralContourEllipticalArcSegmentIteratorInteropSupport.MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Get_StartFlags((Cognex.Rbbt.Interop.Conversion.ToHandle(this)), out result);
                __InteropResult.ThrowIfError();
                return result;
            }
        }

        /// <summary>
        ///     See the documentation for <see cref="GeneralContourEllipticalArcSegmentIterator.Get_StartX" />,
        ///     <see cref="GeneralContourEllipticalArcSegmentIterator.Set_StartX" />
        /// </summary>
        public System.Double StartX
        {
            // Reads only the start X. For all seven point-and-fraction values in one crossing, use
            // GetStartMidpointEndEllipseFraction instead.
            get
            {
                Cognex.Rbbt.Interop.InstanceData __InteropResult;
                System.Double result;
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }

                __InteropResult = GeneralContourEllipticalArcSegmentIteratorInteropSupport.MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Get_StartX((Cognex.Rbbt.Interop.Conversion.ToHandle(this)), out result);
                __InteropResult.ThrowIfError();
                return result;
            }
            // Sends StartX alone. Moving the start point takes this call and the StartY setter,
            // and each is checked on its own.
            set
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                GeneralContourEllipticalArcSegmentIteratorInteropSupport.MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Set_StartX((Cognex.Rbbt.Interop.Conversion.ToHandle(this)), value).ThrowIfError();
            }
        }

        /// <summary>
        ///     See the documentation for <see cref="GeneralContourEllipticalArcSegmentIterator.Get_StartY" />,
        ///     <see cref="GeneralContourEllipticalArcSegmentIterator.Set_StartY" />
        /// </summary>
        public System.Double StartY
        {
            // Vertical coordinate of the start point, fetched in its own native call with no
            // caching.
            get
            {
                Cognex.Rbbt.Interop.InstanceData __InteropResult;
                System.Double result;
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }

                __InteropResult = GeneralContourEllipticalArcSegmentIteratorInteropSupport.MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Get_StartY((Cognex.Rbbt.Interop.Conversion.ToHandle(this)), out result);
                __InteropResult.ThrowIfError();
                return result;
            }
            // As with EndY, a failure here does not roll back a StartX write that already
            // returned.
            set
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                GeneralContourEllipticalArcSegmentIteratorInteropSupport.MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Set_StartY((Cognex.Rbbt.Interop.Conversion.ToHandle(this)), value).ThrowIfError();
            }
        }

        #region Methods

        /// <summary>
        ///     See the documentation for <see cref="GeneralContourEllipticalArcSegmentIterator.Copy" />
        /// </summary>
        public MivaNix.Implementation.Internal.GeneralContourSegmentIterator Copy(System.Int32 indexOffset)
        {
            // Only the Int32 indexOffset is passed besides the instance. Its sign and size are not
            // checked on the managed side, and an error there surfaces through ThrowIfError before
            // any wrapper is made.
            Cognex.Rbbt.Interop.InstanceData __InteropOutParam_MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIteratorInteropSupport_MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Copy__1, __InteropResult;
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }

            __InteropResult = GeneralContourEllipticalArcSegmentIteratorInteropSupport.MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Copy_0_int32_tconst_((Cognex.Rbbt.Interop.Conversion.ToHandle(this)), indexOffset, out __InteropOutParam_MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIteratorInteropSupport_MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Copy__1);
            __InteropResult.ThrowIfError();
            // The result is wrapped as GeneralContourSegmentIterator, not as this class.
            // GetEllipticalArcSegmentIterator is the member here that returns this class's own
            // type.
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.Internal.GeneralContourSegmentIterator>(__InteropOutParam_MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIteratorInteropSupport_MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Copy__1);
        }

        /// <summary>
        ///     See the documentation for <see cref="GeneralContourEllipticalArcSegmentIterator.CreateEllipticalArc" />
        /// </summary>
        public MivaNix.EllipticalArc CreateEllipticalArc()
        {
            // Produces a MivaNix.EllipticalArc wrapper from the native output.
            // SetFromEllipticalArc takes the same type as its argument, so an arc obtained here
            // can be passed to it.
            Cognex.Rbbt.Interop.InstanceData __InteropOutParam_MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIteratorInteropSupport_MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_CreateEllipticalArc__1, __InteropResult;
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }

            __InteropResult = GeneralContourEllipticalArcSegmentIteratorInteropSupport.MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_CreateEllipticalArc_const_((Cognex.Rbbt.Interop.Conversion.ToHandle(this)), out __InteropOutParam_MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIteratorInteropSupport_MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_CreateEllipticalArc__1);
            __InteropResult.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.EllipticalArc>(__InteropOutParam_MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIteratorInteropSupport_MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_CreateEllipticalArc__1);
        }

        /// <summary>
        ///     See the documentation for <see cref="GeneralContourEllipticalArcSegmentIterator.GetEllipticalArcSegmentIterator" />
        /// </summary>
        public MivaNix.Implementation.Internal.GeneralContourEllipticalArcSegmentIterator GetEllipticalArcSegmentIterator()
        {
            // Returns a wrapper of this same class, built by Conversion.GetObject from the native
            // output. Use == to test whether it shares this object's native address, because
            // equality here compares addresses, not managed object identity.
            Cognex.Rbbt.Interop.InstanceData __InteropOutParam_MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIteratorInteropSupport_MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_GetEllipticalArcSegmentIterator__1, __InteropResult;
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }

            __InteropResult = GeneralContourEllipticalArcSegmentIteratorInteropSupport.MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_GetEllipticalArcSegmentIterator_((Cognex.Rbbt.Interop.Conversion.ToHandle(this)), out __InteropOutParam_MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIteratorInteropSupport_MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_GetEllipticalArcSegmentIterator__1);
            __InteropResult.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.Internal.GeneralContourEllipticalArcSegmentIterator>(__InteropOutParam_MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIteratorInteropSupport_MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_GetEllipticalArcSegmentIterator__1);
        }

        /// <summary>
        ///     See the documentation for <see cref="GeneralContourEllipticalArcSegmentIterator.GetLineSegmentIterator" />
        /// </summary>
        public MivaNix.Implementation.Internal.GeneralContourLineSegmentIterator GetLineSegmentIterator()
        {
            // Returns a GeneralContourLineSegmentIterator from a call on this object's handle.
            // Whether the native side accepts that call at the current position is reported only
            // through the status check.
            Cognex.Rbbt.Interop.InstanceData __InteropOutParam_MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIteratorInteropSupport_MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_GetLineSegmentIterator__1, __InteropResult;
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }

            __InteropResult = GeneralContourEllipticalArcSegmentIteratorInteropSupport.MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_GetLineSegmentIterator_((Cognex.Rbbt.Interop.Conversion.ToHandle(this)), out __InteropOutParam_MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIteratorInteropSupport_MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_GetLineSegmentIterator__1);
            __InteropResult.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.Internal.GeneralContourLineSegmentIterator>(__InteropOutParam_MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIteratorInteropSupport_MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_GetLineSegmentIterator__1);
        }

        /// <summary>
        ///     See the documentation for <see cref="GeneralContourEllipticalArcSegmentIterator.GetStartMidpointEndEllipseFraction" />
        /// </summary>
        public void GetStartMidpointEndEllipseFraction(out System.Double startX, out System.Double startY, out System.Double midX, out System.Double midY, out System.Double endX, out System.Double endY, out System.Double ellipseFraction)
        {
            // All seven values come back from one native call, through out Double parameters
            // forwarded straight to the import. C# requires out parameters to be assigned, and
            // passing them on as out arguments does that, so the method body needs no assignments
            // of its own.
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            // The arguments are positional and all Double: start X and Y, midpoint X and Y, end X
            // and Y, then the fraction. Reordering them would still compile but would mix up the
            // values.
            GeneralContourEllipticalArcSegmentIteratorInteropSupport.MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_GetStartMidpointEndEllipseFraction_0_double_ref__1_double_ref__2_double_ref__3_double_ref__4_double_ref__5_double_ref__6_double_ref_const_((Cognex.Rbbt.Interop.Conversion.ToHandle(this)), out startX, out startY, out midX, out midY, out endX, out endY, out ellipseFraction).ThrowIfError();
        }

        /// <summary>
        ///     See the documentation for <see cref="GeneralContourEllipticalArcSegmentIterator.MoveToNext" />
        /// </summary>
        public void MoveToNext()
        {
            // No value comes back. The new position is seen only by reading Position, IsEnd or
            // IsFirst afterwards, and each of those is a fresh native call.
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            GeneralContourEllipticalArcSegmentIteratorInteropSupport.MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_MoveToNext_((Cognex.Rbbt.Interop.Conversion.ToHandle(this))).ThrowIfError();
        }

        /// <summary>
        ///     See the documentation for <see cref="GeneralContourEllipticalArcSegmentIterator.MoveToPosition" />
        /// </summary>
        public void MoveToPosition(System.Int32 position)
        {
            // position is sent as given. Negative or too-large values are not screened here, so
            // any rejection can only arrive as the native status through ThrowIfError.
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            GeneralContourEllipticalArcSegmentIteratorInteropSupport.MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_MoveToPosition_0_int32_t((Cognex.Rbbt.Interop.Conversion.ToHandle(this)), position).ThrowIfError();
        }

        /// <summary>
        ///     See the documentation for <see cref="GeneralContourEllipticalArcSegmentIterator.MoveToPrevious" />
        /// </summary>
        public void MoveToPrevious()
        {
            // Mirror of MoveToNext. Stepping back from the first position is not prevented on this
            // side; only the status check can report it.
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            GeneralContourEllipticalArcSegmentIteratorInteropSupport.MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_MoveToPrevious_((Cognex.Rbbt.Interop.Conversion.ToHandle(this))).ThrowIfError();
        }

        /// <summary>
        ///     See the documentation for <see cref="GeneralContourEllipticalArcSegmentIterator.SetFromEllipticalArc" />
        /// </summary>
        public void SetFromEllipticalArc(MivaNix.EllipticalArc ellipticalArc)
        {
            // The arc is converted with Conversion.ToHandle, the same helper used for this object.
            // The native routine therefore receives an IntPtr for the arc rather than its fields
            // copied out one by one.
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            GeneralContourEllipticalArcSegmentIteratorInteropSupport.MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_SetFromEllipticalArc_0_const_MivaNix_EllipticalArc_ref_((Cognex.Rbbt.Interop.Conversion.ToHandle(this)), Cognex.Rbbt.Interop.Conversion.ToHandle(ellipticalArc)).ThrowIfError();
        }

        /// <summary>
        ///     See the documentation for
        ///     <see cref="GeneralContourEllipticalArcSegmentIterator.SetStartMidpointEndEllipseFraction" />
        /// </summary>
        public void SetStartMidpointEndEllipseFraction(System.Double startX, System.Double startY, System.Double midX, System.Double midY, System.Double endX, System.Double endY, System.Double ellipseFraction)
        {
            // Sends all seven values in one checked call. Example:
            // SetStartMidpointEndEllipseFraction(0, 0, 1, 1, 2, 0, 0.5) passes startX 0, startY 0,
            // midX 1, midY 1, endX 2, endY 0 and fraction 0.5 in that order, with no range or
            // consistency check on this side.
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            // Because every parameter is Double, swapping the midpoint and end arguments would
            // still compile and send the wrong points. Keep the order matched to the import's
            // parameter list.
            GeneralContourEllipticalArcSegmentIteratorInteropSupport.MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_SetStartMidpointEndEllipseFraction_0_double_1_double_2_double_3_double_4_double_5_double_6_double((Cognex.Rbbt.Interop.Conversion.ToHandle(this)), startX, startY, midX, midY, endX, endY, ellipseFraction).ThrowIfError();
        }

        /// <summary>
        ///     See the documentation for <see cref="GeneralContourEllipticalArcSegmentIterator.GetTypeMeta" />
        /// </summary>
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            // Overrides the base class's GetTypeMeta. The MivaNix.Meta.TypeMeta it returns is
            // wrapped from native output after the status check, the same path that Container and
            // Copy use.
            Cognex.Rbbt.Interop.InstanceData __InteropOutParam_MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIteratorInteropSupport_MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_GetTypeMeta__1, __InteropResult;
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }

            __InteropResult = GeneralContourEllipticalArcSegmentIteratorInteropSupport.MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_GetTypeMeta_const_((Cognex.Rbbt.Interop.Conversion.ToHandle(this)), out __InteropOutParam_MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIteratorInteropSupport_MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_GetTypeMeta__1);
            __InteropResult.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(__InteropOutParam_MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIteratorInteropSupport_MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_GetTypeMeta__1);
        }

        #endregion Methods

        /// <summary>
        ///     Returns the string representation of this object.
        /// </summary>
        public override System.String ToString()
        {
            // Unlike the default object.ToString, this throws ObjectDisposedException when the
            // handle is null. Code that formats iterators, such as logging, must not do so with a
            // null-handle wrapper.
            System.IntPtr __InteropOutParam_MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIteratorInteropSupport_MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_ToString__1;
            Cognex.Rbbt.Interop.InstanceData __InteropResult;
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }

            __InteropResult = GeneralContourEllipticalArcSegmentIteratorInteropSupport.MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_ToString_((Cognex.Rbbt.Interop.Conversion.ToHandle(this)), out __InteropOutParam_MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIteratorInteropSupport_MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_ToString__1);
            __InteropResult.ThrowIfError();
            // The text comes back as a raw IntPtr rather than InstanceData. Conversion.GetString
            // turns it into a managed string, and only after the status check.
            return Cognex.Rbbt.Interop.Conversion.GetString(__InteropOutParam_MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIteratorInteropSupport_MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_ToString__1);
        }

        #region IComparable

        /// <summary>
        ///     Returns the hash code for this object.
        /// </summary>
        public override System.Int32 GetHashCode()
        {
            // Uses the Handle property, which returns _interopHandle, and hashes the native
            // address. Two wrappers over the same address therefore hash alike, matching Equals.
            // With a null handle this throws instead of returning, so such a wrapper cannot be
            // placed in a hash-based collection.
            if (Handle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        ///     Indicates whether this object is equal to another.
        /// </summary>
        /// <returns>true if a is equal to b, or both are null; false otherwise.</returns>
        public override System.Boolean Equals(System.Object obj)
        {
            // Pattern matching rejects both null and any other type. Equals(null) and Equals("x")
            // return false without reading either handle.
            if (!(obj is GeneralContourEllipticalArcSegmentIterator other))
            {
                // Returning here means a wrapper of another type is never equal to this one, even
                // if it refers to the same native address.
                return false;
            }
            // Equality is decided by comparing hash codes, then handle addresses. Two wrappers
            // over the same native address are therefore equal even when they are separate managed
            // objects. obj.GetHashCode() runs first, so if obj is a disposed iterator it throws
            // ObjectDisposedException before this object's own check is reached.
            return (other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address));
        }

        /// <summary>
        ///     Indicates whether an object is equal to another.
        /// </summary>
        /// <returns>true if a is equal to b, or both are null; false otherwise.</returns>
        public static System.Boolean operator ==(MivaNix.Implementation.Internal.GeneralContourEllipticalArcSegmentIterator a, MivaNix.Implementation.Internal.GeneralContourEllipticalArcSegmentIterator b)
        {
            // Casting to object forces a reference comparison. Writing a == null with the typed
            // operands would call this same operator again and recurse.
            if ((object)a == null)
            {
                // If both are null, the result is true. If a is null and b is not, the result is
                // false, and b's handle is never read.
                return (object)b == null;
            }
            // With a non-null and b null, Equals returns false from its type check. With both
            // non-null, the result depends on matching native addresses, and a null handle on
            // either side throws ObjectDisposedException.
            return a.Equals(b);
        }

        /// <summary>
        ///     Indicates whether an object is not equal to another.
        /// </summary>
        /// <returns>false if a is equal to b, or both are null; true otherwise.</returns>
        public static System.Boolean operator !=(MivaNix.Implementation.Internal.GeneralContourEllipticalArcSegmentIterator a, MivaNix.Implementation.Internal.GeneralContourEllipticalArcSegmentIterator b)
        {
            // Defined as the negation of ==, so it inherits every case above, including the
            // exception when both operands are non-null and either has a null handle.
            return !(a == b);
        }

        #endregion IComparable

        #region Member Attributes

        /// <summary>
        /// Holds one static extern import for each native entry point this class calls. Each import
        /// returns InstanceData as the status; all but the constructor's take the instance as a
        /// leading IntPtr, with inputs as further parameters and outputs as out parameters.
        /// </summary>
        private class GeneralContourEllipticalArcSegmentIteratorInteropSupport
        {
            /// <summary>
            ///     Support routine for
            ///     <see cref="GeneralContourEllipticalArcSegmentIterator()" />
            /// </summary>
            [DllImportAttribute("MivaNix.Core.ffi.dll")]
            public static extern
            Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Construct_(
                out Cognex.Rbbt.Interop.InstanceData __OutResult);

            /// <summary>
            ///     Support routine for
            ///     <see cref="GeneralContourEllipticalArcSegmentIterator.Attributes" />
            /// </summary>
            [DllImportAttribute("MivaNix.Core.ffi.dll")]
            public static extern
            Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Get_Attributes(
                System.IntPtr instance,
                out MivaNix.Implementation.Internal.GeneralContourSegmentIteratorAttributeConstants __OutResult);

            /// <summary>
            ///     Support routine for
            ///     <see cref="GeneralContourEllipticalArcSegmentIterator.Container" />
            /// </summary>
            [DllImportAttribute("MivaNix.Core.ffi.dll")]
            public static extern
            Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Get_Container(
                System.IntPtr instance,
                out Cognex.Rbbt.Interop.InstanceData __OutResult);

            /// <summary>
            ///     Support routine for
            ///     <see cref="GeneralContourEllipticalArcSegmentIterator.CustomPen" />
            /// </summary>
            [DllImportAttribute("MivaNix.Core.ffi.dll")]
            public static extern
            Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Get_CustomPen(
                System.IntPtr instance,
                out System.Int32 __OutResult);

            /// <summary>
            ///     Support routine for
            ///     <see cref="GeneralContourEllipticalArcSegmentIterator.EllipseFraction" />
            /// </summary>
            [DllImportAttribute("MivaNix.Core.ffi.dll")]
            public static extern
            Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Get_EllipseFraction(
                System.IntPtr instance,
                out System.Double __OutResult);

            /// <summary>
            ///     Support routine for
            ///     <see cref="GeneralContourEllipticalArcSegmentIterator.EndAdornmentCustomPen" />
            /// </summary>
            [DllImportAttribute("MivaNix.Core.ffi.dll")]
            public static extern
            Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Get_EndAdornmentCustomPen(
                System.IntPtr instance,
                out System.Int32 __OutResult);

            /// <summary>
            ///     Support routine for
            ///     <see cref="GeneralContourEllipticalArcSegmentIterator.EndAngle" />
            /// </summary>
            [DllImportAttribute("MivaNix.Core.ffi.dll")]
            public static extern
            Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Get_EndAngle(
                System.IntPtr instance,
                out System.Double __OutResult);

            /// <summary>
            ///     Support routine for
            ///     <see cref="GeneralContourEllipticalArcSegmentIterator.EndFlags" />
            /// </summary>
            [DllImportAttribute("MivaNix.Core.ffi.dll")]
            public static extern
            Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Get_EndFlags(
                System.IntPtr instance,
                out MivaNix.Implementation.Internal.GeneralContourVertexConstants __OutResult);

            /// <summary>
            ///     Support routine for
            ///     <see cref="GeneralContourEllipticalArcSegmentIterator.EndX" />
            /// </summary>
            [DllImportAttribute("MivaNix.Core.ffi.dll")]
            public static extern
            Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Get_EndX(
                System.IntPtr instance,
                out System.Double __OutResult);

            /// <summary>
            ///     Support routine for
            ///     <see cref="GeneralContourEllipticalArcSegmentIterator.EndY" />
            /// </summary>
            [DllImportAttribute("MivaNix.Core.ffi.dll")]
            public static extern
            Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Get_EndY(
                System.IntPtr instance,
                out System.Double __OutResult);

            /// <summary>
            ///     Support routine for
            ///     <see cref="GeneralContourEllipticalArcSegmentIterator.IsEnd" />
            /// </summary>
            [DllImportAttribute("MivaNix.Core.ffi.dll")]
            public static extern
            Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Get_IsEnd(
                System.IntPtr instance,
                [MarshalAs(UnmanagedType.I1)]
                out System.Boolean __OutResult);

            /// <summary>
            ///     Support routine for
            ///     <see cref="GeneralContourEllipticalArcSegmentIterator.IsFirst" />
            /// </summary>
            [DllImportAttribute("MivaNix.Core.ffi.dll")]
            public static extern
            Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Get_IsFirst(
                System.IntPtr instance,
                [MarshalAs(UnmanagedType.I1)]
                out System.Boolean __OutResult);

            /// <summary>
            ///     Support routine for
            ///     <see cref="GeneralContourEllipticalArcSegmentIterator.IsInvalid" />
            /// </summary>
            [DllImportAttribute("MivaNix.Core.ffi.dll")]
            public static extern
            Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Get_IsInvalid(
                System.IntPtr instance,
                [MarshalAs(UnmanagedType.I1)]
                out System.Boolean __OutResult);

            /// <summary>
            ///     Support routine for
            ///     <see cref="GeneralContourEllipticalArcSegmentIterator.Length" />
            /// </summary>
            [DllImportAttribute("MivaNix.Core.ffi.dll")]
            public static extern
            Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Get_Length(
                System.IntPtr instance,
                out System.Double __OutResult);

            /// <summary>
            ///     Support routine for
            ///     <see cref="GeneralContourEllipticalArcSegmentIterator.MidpointX" />
            /// </summary>
            [DllImportAttribute("MivaNix.Core.ffi.dll")]
            public static extern
            Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Get_MidpointX(
                System.IntPtr instance,
                out System.Double __OutResult);

            /// <summary>
            ///     Support routine for
            ///     <see cref="GeneralContourEllipticalArcSegmentIterator.MidpointY" />
            /// </summary>
            [DllImportAttribute("MivaNix.Core.ffi.dll")]
            public static extern
            Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Get_MidpointY(
                System.IntPtr instance,
                out System.Double __OutResult);

            /// <summary>
            ///     Support routine for
            ///     <see cref="GeneralContourEllipticalArcSegmentIterator.Position" />
            /// </summary>
            [DllImportAttribute("MivaNix.Core.ffi.dll")]
            public static extern
            Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Get_Position(
                System.IntPtr instance,
                out System.Int32 __OutResult);

            /// <summary>
            ///     Support routine for
            ///     <see cref="GeneralContourEllipticalArcSegmentIterator.SegmentType" />
            /// </summary>
            [DllImportAttribute("MivaNix.Core.ffi.dll")]
            public static extern
            Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Get_SegmentType(
                System.IntPtr instance,
                out MivaNix.Implementation.Internal.GeneralContourSegmentTypeConstants __OutResult);

            /// <summary>
            ///     Support routine for
            ///     <see cref="GeneralContourEllipticalArcSegmentIterator.StartAdornmentCustomPen" />
            /// </summary>
            [DllImportAttribute("MivaNix.Core.ffi.dll")]
            public static extern
            Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Get_StartAdornmentCustomPen(
                System.IntPtr instance,
                out System.Int32 __OutResult);

            /// <summary>
            ///     Support routine for
            ///     <see cref="GeneralContourEllipticalArcSegmentIterator.StartAngle" />
            /// </summary>
            [DllImportAttribute("MivaNix.Core.ffi.dll")]
            public static extern
            Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Get_StartAngle(
                System.IntPtr instance,
                out System.Double __OutResult);

            /// <summary>
            ///     Support routine for
            ///     <see cref="GeneralContourEllipticalArcSegmentIterator.StartFlags" />
            /// </summary>
            [DllImportAttribute("MivaNix.Core.ffi.dll")]
            public static extern
            Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Get_StartFlags(
                System.IntPtr instance,
                out MivaNix.Implementation.Internal.GeneralContourVertexConstants __OutResult);

            /// <summary>
            ///     Support routine for
            ///     <see cref="GeneralContourEllipticalArcSegmentIterator.StartX" />
            /// </summary>
            [DllImportAttribute("MivaNix.Core.ffi.dll")]
            public static extern
            Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Get_StartX(
                System.IntPtr instance,
                out System.Double __OutResult);

            /// <summary>
            ///     Support routine for
            ///     <see cref="GeneralContourEllipticalArcSegmentIterator.StartY" />
            /// </summary>
            [DllImportAttribute("MivaNix.Core.ffi.dll")]
            public static extern
            Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Get_StartY(
                System.IntPtr instance,
                out System.Double __OutResult);

            /// <summary>
            ///     Support routine for
            ///     <see cref="GeneralContourEllipticalArcSegmentIterator.CustomPen" />
            /// </summary>
            [DllImportAttribute("MivaNix.Core.ffi.dll")]
            public static extern
            Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Set_CustomPen(
                System.IntPtr instance,
                System.Int32 newVal);

            /// <summary>
            ///     Support routine for
            ///     <see cref="GeneralContourEllipticalArcSegmentIterator.EllipseFraction" />
            /// </summary>
            [DllImportAttribute("MivaNix.Core.ffi.dll")]
            public static extern
            Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Set_EllipseFraction(
                System.IntPtr instance,
                System.Double newVal);

            /// <summary>
            ///     Support routine for
            ///     <see cref="GeneralContourEllipticalArcSegmentIterator.EndAdornmentCustomPen" />
            /// </summary>
            [DllImportAttribute("MivaNix.Core.ffi.dll")]
            public static extern
            Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Set_EndAdornmentCustomPen(
                System.IntPtr instance,
                System.Int32 newVal);

            /// <summary>
            ///     Support routine for
            ///     <see cref="GeneralContourEllipticalArcSegmentIterator.EndX" />
            /// </summary>
            [DllImportAttribute("MivaNix.Core.ffi.dll")]
            public static extern
            Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Set_EndX(
                System.IntPtr instance,
                System.Double newVal);

            /// <summary>
            ///     Support routine for
            ///     <see cref="GeneralContourEllipticalArcSegmentIterator.EndY" />
            /// </summary>
            [DllImportAttribute("MivaNix.Core.ffi.dll")]
            public static extern
            Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Set_EndY(
                System.IntPtr instance,
                System.Double newVal);

            /// <summary>
            ///     Support routine for
            ///     <see cref="GeneralContourEllipticalArcSegmentIterator.MidpointX" />
            /// </summary>
            [DllImportAttribute("MivaNix.Core.ffi.dll")]
            public static extern
            Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Set_MidpointX(
                System.IntPtr instance,
                System.Double newVal);

            /// <summary>
            ///     Support routine for
            ///     <see cref="GeneralContourEllipticalArcSegmentIterator.MidpointY" />
            /// </summary>
            [DllImportAttribute("MivaNix.Core.ffi.dll")]
            public static extern
            Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Set_MidpointY(
                System.IntPtr instance,
                System.Double newVal);

            /// <summary>
            ///     Support routine for
            ///     <see cref="GeneralContourEllipticalArcSegmentIterator.StartAdornmentCustomPen" />
            /// </summary>
            [DllImportAttribute("MivaNix.Core.ffi.dll")]
            public static extern
            Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Set_StartAdornmentCustomPen(
                System.IntPtr instance,
                System.Int32 newVal);

            /// <summary>
            ///     Support routine for
            ///     <see cref="GeneralContourEllipticalArcSegmentIterator.StartX" />
            /// </summary>
            [DllImportAttribute("MivaNix.Core.ffi.dll")]
            public static extern
            Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Set_StartX(
                System.IntPtr instance,
                System.Double newVal);

            /// <summary>
            ///     Support routine for
            ///     <see cref="GeneralContourEllipticalArcSegmentIterator.StartY" />
            /// </summary>
            [DllImportAttribute("MivaNix.Core.ffi.dll")]
            public static extern
            Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Set_StartY(
                System.IntPtr instance,
                System.Double newVal);

            /// <summary>
            ///     Support routine for
            ///     <see cref="GeneralContourEllipticalArcSegmentIterator.Copy" />
            /// </summary>
            [DllImportAttribute("MivaNix.Core.ffi.dll")]
            public static extern
            Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_Copy_0_int32_tconst_(
                System.IntPtr instance,
                System.Int32 indexOffset,
                out Cognex.Rbbt.Interop.InstanceData __OutResult);

            /// <summary>
            ///     Support routine for
            ///     <see cref="GeneralContourEllipticalArcSegmentIterator.CreateEllipticalArc" />
            /// </summary>
            [DllImportAttribute("MivaNix.Core.ffi.dll")]
            public static extern
            Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_CreateEllipticalArc_const_(
                System.IntPtr instance,
                out Cognex.Rbbt.Interop.InstanceData __OutResult);

            /// <summary>
            ///     Support routine for
            ///     <see cref="GeneralContourEllipticalArcSegmentIterator.GetEllipticalArcSegmentIterator" />
            /// </summary>
            [DllImportAttribute("MivaNix.Core.ffi.dll")]
            public static extern
            Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_GetEllipticalArcSegmentIterator_(
                System.IntPtr instance,
                out Cognex.Rbbt.Interop.InstanceData __OutResult);

            /// <summary>
            ///     Support routine for
            ///     <see cref="GeneralContourEllipticalArcSegmentIterator.GetLineSegmentIterator" />
            /// </summary>
            [DllImportAttribute("MivaNix.Core.ffi.dll")]
            public static extern
            Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_GetLineSegmentIterator_(
                System.IntPtr instance,
                out Cognex.Rbbt.Interop.InstanceData __OutResult);

            /// <summary>
            ///     Support routine for
            ///     <see cref="GeneralContourEllipticalArcSegmentIterator.GetStartMidpointEndEllipseFraction" />
            /// </summary>
            [DllImportAttribute("MivaNix.Core.ffi.dll")]
            public static extern
            Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_GetStartMidpointEndEllipseFraction_0_double_ref__1_double_ref__2_double_ref__3_double_ref__4_double_ref__5_double_ref__6_double_ref_const_(
                System.IntPtr instance,
                out System.Double startX,
                out System.Double startY,
                out System.Double midX,
                out System.Double midY,
                out System.Double endX,
                out System.Double endY,
                out System.Double ellipseFraction);

            /// <summary>
            ///     Support routine for
            ///     <see cref="GeneralContourEllipticalArcSegmentIterator.MoveToNext" />
            /// </summary>
            [DllImportAttribute("MivaNix.Core.ffi.dll")]
            public static extern
            Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_MoveToNext_(
                System.IntPtr instance);

            /// <summary>
            ///     Support routine for
            ///     <see cref="GeneralContourEllipticalArcSegmentIterator.MoveToPosition" />
            /// </summary>
            [DllImportAttribute("MivaNix.Core.ffi.dll")]
            public static extern
            Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_MoveToPosition_0_int32_t(
                System.IntPtr instance,
                System.Int32 position);

            /// <summary>
            ///     Support routine for
            ///     <see cref="GeneralContourEllipticalArcSegmentIterator.MoveToPrevious" />
            /// </summary>
            [DllImportAttribute("MivaNix.Core.ffi.dll")]
            public static extern
            Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_MoveToPrevious_(
                System.IntPtr instance);

            /// <summary>
            ///     Support routine for
            ///     <see cref="GeneralContourEllipticalArcSegmentIterator.SetFromEllipticalArc" />
            /// </summary>
            [DllImportAttribute("MivaNix.Core.ffi.dll")]
            public static extern
            Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_SetFromEllipticalArc_0_const_MivaNix_EllipticalArc_ref_(
                System.IntPtr instance,
                System.IntPtr ellipticalArc);

            /// <summary>
            ///     Support routine for
            ///     <see cref="GeneralContourEllipticalArcSegmentIterator.SetStartMidpointEndEllipseFraction" />
            /// </summary>
            [DllImportAttribute("MivaNix.Core.ffi.dll")]
            public static extern
            Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_SetStartMidpointEndEllipseFraction_0_double_1_double_2_double_3_double_4_double_5_double_6_double(
                System.IntPtr instance,
                System.Double startX,
                System.Double startY,
                System.Double midX,
                System.Double midY,
                System.Double endX,
                System.Double endY,
                System.Double ellipseFraction);

            /// <summary>
            ///     Support routine for
            ///     <see cref="GeneralContourEllipticalArcSegmentIterator.GetTypeMeta" />
            /// </summary>
            [DllImportAttribute("MivaNix.Core.ffi.dll")]
            public static extern
            Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_GetTypeMeta_const_(
                System.IntPtr instance,
                out Cognex.Rbbt.Interop.InstanceData __OutResult);

            /// <summary>
            ///     Support routine for
            ///     <see cref="GeneralContourEllipticalArcSegmentIterator.ToString" />
            /// </summary>
            [DllImportAttribute("MivaNix.Core.ffi.dll")]
            public static extern
            Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GeneralContourEllipticalArcSegmentIterator_ToString_(
                System.IntPtr instance,
                out System.IntPtr __OutResult);
        }

        /// <summary>
        /// The only instance field, assigned in this class only by the two constructors. Every
        /// member that calls native code checks it for null first, and GetHashCode checks the same
        /// value through Handle.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

        /// <summary>
        ///     Returns the Interop handle for this object.
        /// </summary>
        public override Cognex.Rbbt.Interop.IInteropHandle Handle { get { return _interopHandle; } }

        #endregion Member Attributes
    } // class MivaNix.Implementation.Internal.GeneralContourEllipticalArcSegmentIterator
} // namespace MivaNix.Implementation.Internal
