/*
 * Lets .NET code use an elliptical annulus section graphic that lives in native code. The managed
 * object holds only an interop handle, and it forwards every property read or write, geometry
 * method and event subscription through P/Invoke to MivaNix.Core.ffi.dll. Each call passes the
 * handle and gets back an InstanceData that is checked with ThrowIfError. Only then is any out
 * value turned into a managed object or string through Conversion. Events are routed through
 * EventManager with a slot number per event and nested InteropEventHandler subclasses that own the
 * native callback delegates. Nothing is cached on the managed side, so each read reports the
 * native state at the moment of the call.
 */
namespace MivaNix
{
    using System;
    using System.Runtime.InteropServices;
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;
    using MivaNix.Meta;

    /// <summary>
    /// Sealed, so no subclass can change the address-based equality or the event slot numbers
    /// below. Every member works by the same recipe: test the handle, call one native entry point
    /// in InteropSupport, check the status, then convert the result if needed. The base-class
    /// overrides and the section's own geometry members share that recipe.
    /// </summary>
    public sealed class EllipticalAnnulusSection : GraphicInteractiveBase, IDiamondGraphicShape
    {
        /// <inheritdoc/>
        public override IInteropHandle Handle { get { return _interopHandle; } }
        /// <summary>
        /// The only state this class keeps. One of the two constructors assigns it, and nothing in
        /// this class assigns it again. Every property, event accessor and method except Equals and
        /// the operators first tests it for null. If it is null they throw ObjectDisposedException
        /// named "Handle" instead of handing a null address to native code.
        /// </summary>
        InteropHandle _interopHandle;

        /// <summary>
        /// SfCenterX through SfManipArcFraction are fourteen single-bit values, 2^22 up to 2^35, so
        /// no two overlap. They can be combined with bitwise OR and tested with AND. For example,
        /// SfCenterX | SfCenterY is 4194304 + 8388608 = 12582912, and (12582912 &amp; SfCenterY) is
        /// nonzero while (12582912 &amp; SfRadiusX) is zero.
        /// </summary>
        public const long SfCenterX = 4194304L;
        public const long SfCenterY = 8388608L;
        public const long SfRadiusX = 16777216L;
        public const long SfRadiusY = 33554432L;
        public const long SfRotation = 67108864L;
        /// <summary>
        /// SfAngleStart and SfAngleSpan are 2^27 and 2^28, adjacent bits. A mask holding both is
        /// 134217728 + 268435456 = 402653184, and clearing one with AND NOT leaves the other
        /// intact.
        /// </summary>
        public const long SfAngleStart = 134217728L;
        public const long SfAngleSpan = 268435456L;
        public const long SfRadialScale = 536870912L;
        public const long SfArea = 1073741824L;
        /// <summary>
        /// 2^31 is 2147483648, one more than int.MaxValue, so from this constant upward the values
        /// fit only in a long. Masks built from them must stay long. An unchecked cast to int turns
        /// this value into -2147483648 and turns SfArcDirectionAdornment, 2^32, into 0, silently
        /// losing the bit.
        /// </summary>
        public const long SfPerimeter = 2147483648L;
        public const long SfArcDirectionAdornment = 4294967296L;
        public const long SfRadialDirectionAdornment = 8589934592L;
        public const long SfCenterArcAdornment = 17179869184L;
        /// <summary>
        /// The highest bit used here, 2^35 = 34359738368. Because these are C# const fields, their
        /// values are copied into any assembly compiled against this class. Changing a value here
        /// therefore does not reach callers until they are rebuilt.
        /// </summary>
        public const long SfManipArcFraction = 34359738368L;

        /// <inheritdoc/>
        public EllipticalAnnulusSection()
        {
            // Asks the native side to create a new instance. The new object comes back through the
            // out InstanceData, while the return value carries the status of the call.
            var func = InteropSupport.MivaNix_EllipticalAnnulusSection_Construct_(out InstanceData _OutResult_);
            // The status is checked before the result is wrapped, so a failed construction throws
            // from the constructor. In that case no InteropHandle is ever built around an unset
            // out value.
            func.ThrowIfError();
            // From here on, the wrapper's identity for equality and hashing is the address inside
            // this handle.
            _interopHandle = new InteropHandle(_OutResult_);
        }

        internal EllipticalAnnulusSection(InteropHandle handle)
        {
            // Adopts an existing handle without making any native call, so it can wrap an object
            // that already exists natively. No null check happens here. If null is passed, the
            // object is created, but each member that checks the handle will throw
            // ObjectDisposedException.
            _interopHandle = handle;
        }

        /// <inheritdoc/>
        public override event EventHandler<ChangedEventArgs> Changed
        {
            // Subscribing checks the handle before registering anything. The second type argument
            // names the nested InteropSupport handler class that will own the native callback for
            // this event.
            add
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // Slot 0 identifies Changed to EventManager, next to 1 for Dragging and 2 for
                // DraggingStopped. The handler instance passed as value is what EventManager
                // tracks for this slot.
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
            }
            remove
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // Removal passes the same Handle and slot 0 as the add accessor, so add and remove
                // name the same subscription. Changing the number in only one of them would make
                // them disagree.
                EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
            }
        }

        /// <inheritdoc/>
        public override event EventHandler<DraggingEventArgs> Dragging
        {
            add
            {
                // Like Changed, the Dragging accessors refuse to touch EventManager without a
                // handle, so an unhandled wrapper cannot register or drop subscriptions.
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // Dragging and DraggingStopped both use DraggingEventArgs. Their slot numbers and
                // their handler classes, not the argument type, are what keep the two events
                // apart.
                EventManager.Subscribe<DraggingEventArgs, InteropSupport.DraggingEvent>(Handle, 1, value);
            }
            remove
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<DraggingEventArgs>(Handle, 1, value);
            }
        }

        /// <inheritdoc/>
        public override event EventHandler<DraggingEventArgs> DraggingStopped
        {
            add
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // Slot 2 with DraggingStoppedEvent. Swapping the slot with Dragging's would make
                // the two events' handlers be tracked under each other's slots.
                EventManager.Subscribe<DraggingEventArgs, InteropSupport.DraggingStoppedEvent>(Handle, 2, value);
            }
            remove
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // Matches the add accessor above: same handle, same slot 2, same DraggingEventArgs
                // type argument.
                EventManager.Unsubscribe<DraggingEventArgs>(Handle, 2, value);
            }
        }
        /// <inheritdoc/>
        public double AngleSpan
        {
            // Every getter follows one pattern: check the handle, call the native getter with an
            // out parameter, check the returned status, return the value. The status is checked
            // before the out value is used, so a failed read throws instead of returning whatever
            // the native side left in the variable.
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                var func = InteropSupport.MivaNix_EllipticalAnnulusSection_Get_AngleSpan(Conversion.ToHandle(this), out double _OutResult_);
                func.ThrowIfError();
                // The double is returned exactly as the native side wrote it. No unit conversion
                // or normalisation of the angle happens in the wrapper.
                return _OutResult_;
            }
            set
            {
                // Setters do the same handle check before any native call, so writing to a wrapper
                // with no handle throws rather than being ignored.
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // The value goes straight to native code with no range check here. Any limits on
                // the span, and any error raised for breaking them, come back through
                // ThrowIfError.
                InteropSupport.MivaNix_EllipticalAnnulusSection_Set_AngleSpan(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <inheritdoc/>
        public double AngleStart
        {
            get
            {
                // Read and written on its own, separately from AngleSpan. To set both together
                // with the rest of the geometry in a single native call, use
                // SetCenterRadiusXYRotationAngleStartAngleSpanRadialScale.
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                var func = InteropSupport.MivaNix_EllipticalAnnulusSection_Get_AngleStart(Conversion.ToHandle(this), out double _OutResult_);
                func.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // Setting the start angle does not touch AngleSpan on the managed side. Whether
                // the native side adjusts anything else cannot be seen here, so read the other
                // properties back if the combined state matters.
                InteropSupport.MivaNix_EllipticalAnnulusSection_Set_AngleStart(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <inheritdoc/>
        public EllipticalAnnulusSectionDirectionAdornmentConstants ArcDirectionAdornment
        {
            get
            {
                // Enum values cross the boundary as their underlying integers. The member values
                // of EllipticalAnnulusSectionDirectionAdornmentConstants must therefore match what
                // the native code expects; RadialDirectionAdornment uses the same enum.
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                var func = InteropSupport.MivaNix_EllipticalAnnulusSection_Get_ArcDirectionAdornment(Conversion.ToHandle(this), out EllipticalAnnulusSectionDirectionAdornmentConstants _OutResult_);
                func.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // The enum is passed as is, so a value outside the declared members, produced by a
                // cast from an integer, still reaches native code. Only the native side can reject
                // it.
                InteropSupport.MivaNix_EllipticalAnnulusSection_Set_ArcDirectionAdornment(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <inheritdoc/>
        public double Area
        {
            get
            {
                // Read-only: there is no setter, and the wrapper keeps no field for it. Every read
                // is a fresh native call with nothing cached here.
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                var func = InteropSupport.MivaNix_EllipticalAnnulusSection_Get_Area(Conversion.ToHandle(this), out double _OutResult_);
                func.ThrowIfError();
                // No further computation is done on the returned double.
                return _OutResult_;
            }
        }

        /// <inheritdoc/>
        public EllipticalAnnulusSectionCenterArcAdornmentConstants CenterArcAdornment
        {
            get
            {
                // Uses its own enum type, separate from the arc and radial direction adornments.
                // The two kinds of value cannot be assigned to each other without a cast.
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                var func = InteropSupport.MivaNix_EllipticalAnnulusSection_Get_CenterArcAdornment(Conversion.ToHandle(this), out EllipticalAnnulusSectionCenterArcAdornmentConstants _OutResult_);
                func.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_EllipticalAnnulusSection_Set_CenterArcAdornment(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <inheritdoc/>
        public double CenterX
        {
            get
            {
                // The center is exposed as two separate doubles. Moving the shape with the CenterX
                // and CenterY setters makes two native calls, whereas the combined eight-value
                // setter makes one.
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                var func = InteropSupport.MivaNix_EllipticalAnnulusSection_Get_CenterX(Conversion.ToHandle(this), out double _OutResult_);
                func.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // Only the X coordinate is sent. CenterY stays as the native side holds it.
                InteropSupport.MivaNix_EllipticalAnnulusSection_Set_CenterX(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <inheritdoc/>
        public double CenterY
        {
            get
            {
                // Same get pattern as CenterX, against its own native entry point.
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                var func = InteropSupport.MivaNix_EllipticalAnnulusSection_Get_CenterY(Conversion.ToHandle(this), out double _OutResult_);
                func.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_EllipticalAnnulusSection_Set_CenterY(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <inheritdoc/>
        public EllipticalAnnulusSectionDOFConstants GraphicDOFEnable
        {
            get
            {
                // Typed with the section-specific EllipticalAnnulusSectionDOFConstants.
                // GraphicDOFEnableBase further down uses the generic GraphicDOFConstants and
                // different native entry points, so the two are read and written through separate
                // calls.
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                var func = InteropSupport.MivaNix_EllipticalAnnulusSection_Get_GraphicDOFEnable(Conversion.ToHandle(this), out EllipticalAnnulusSectionDOFConstants _OutResult_);
                func.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // The enum value is forwarded unchanged. Since the enum is passed as its integer,
                // flag combinations made with bitwise OR on the enum reach native code as one
                // combined value.
                InteropSupport.MivaNix_EllipticalAnnulusSection_Set_GraphicDOFEnable(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <inheritdoc/>
        public double ManipArcFraction
        {
            get
            {
                // A plain double in both directions. The wrapper does not clamp it to any range,
                // so any check on the fraction is done natively and reported through ThrowIfError.
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                var func = InteropSupport.MivaNix_EllipticalAnnulusSection_Get_ManipArcFraction(Conversion.ToHandle(this), out double _OutResult_);
                func.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_EllipticalAnnulusSection_Set_ManipArcFraction(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <inheritdoc/>
        public double Perimeter
        {
            get
            {
                // Read-only like Area, with no setter and no managed copy, so each read asks
                // native code again.
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                var func = InteropSupport.MivaNix_EllipticalAnnulusSection_Get_Perimeter(Conversion.ToHandle(this), out double _OutResult_);
                func.ThrowIfError();
                return _OutResult_;
            }
        }

        /// <inheritdoc/>
        public EllipticalAnnulusSectionDirectionAdornmentConstants RadialDirectionAdornment
        {
            get
            {
                // Shares its enum type with ArcDirectionAdornment but has its own native getter
                // and setter, so the two adornments are stored and changed independently.
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                var func = InteropSupport.MivaNix_EllipticalAnnulusSection_Get_RadialDirectionAdornment(Conversion.ToHandle(this), out EllipticalAnnulusSectionDirectionAdornmentConstants _OutResult_);
                func.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_EllipticalAnnulusSection_Set_RadialDirectionAdornment(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <inheritdoc/>
        public double RadialScale
        {
            get
            {
                // Also one of the eight values of the combined getter and setter, and one of the
                // three doubles of the unit-circle parameters. The wrapper does not relate these
                // to each other; each goes to its own entry point.
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                var func = InteropSupport.MivaNix_EllipticalAnnulusSection_Get_RadialScale(Conversion.ToHandle(this), out double _OutResult_);
                func.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // No check for zero, negative or non-finite values in the wrapper. Such a value is
                // passed on and only fails if the native call reports an error.
                InteropSupport.MivaNix_EllipticalAnnulusSection_Set_RadialScale(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <inheritdoc/>
        public double RadiusX
        {
            get
            {
                // The X and Y radii are separate properties with separate native calls. Reading
                // both gives two snapshots, not one atomic pair.
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                var func = InteropSupport.MivaNix_EllipticalAnnulusSection_Get_RadiusX(Conversion.ToHandle(this), out double _OutResult_);
                func.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // Sent as given. If X and Y must change together, the combined setter avoids a
                // state in between where only one radius has changed.
                InteropSupport.MivaNix_EllipticalAnnulusSection_Set_RadiusX(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <inheritdoc/>
        public double RadiusY
        {
            get
            {
                // Same get pattern as RadiusX.
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                var func = InteropSupport.MivaNix_EllipticalAnnulusSection_Get_RadiusY(Conversion.ToHandle(this), out double _OutResult_);
                func.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_EllipticalAnnulusSection_Set_RadiusY(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <inheritdoc/>
        public double Rotation
        {
            get
            {
                // Returned as the native side reports it. The wrapper does not fix the angle unit
                // or wrap it into a range.
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                var func = InteropSupport.MivaNix_EllipticalAnnulusSection_Get_Rotation(Conversion.ToHandle(this), out double _OutResult_);
                func.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_EllipticalAnnulusSection_Set_Rotation(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        /// <inheritdoc/>
        public override GraphicChildren Children
        {
            get
            {
                // Read-only. The native call yields an InstanceData that Conversion.GetObject
                // turns into a GraphicChildren object, and only after the status check.
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                var func = InteropSupport.MivaNix_EllipticalAnnulusSection_Get_Children(Conversion.ToHandle(this), out InstanceData _OutResult_);
                func.ThrowIfError();
                // The conversion target is GraphicChildren directly, not an interface, so the
                // returned object is typed to that class.
                return Conversion.GetObject<GraphicChildren>(_OutResult_);
            }
        }

        /// <inheritdoc/>
        public override Color32 Color
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // Color32 is marshaled by value in both directions. Its managed layout must match
                // the native one, or the channels will be misread.
                var func = InteropSupport.MivaNix_EllipticalAnnulusSection_Get_Color(Conversion.ToHandle(this), out Color32 _OutResult_);
                func.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // The struct is passed by value, so later changes to the caller's Color32 variable
                // do not affect the graphic until the setter is called again.
                InteropSupport.MivaNix_EllipticalAnnulusSection_Set_Color(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <inheritdoc/>
        public override Color32 FillColor
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // Same Color32 pattern as Color, with its own native getter and setter.
                var func = InteropSupport.MivaNix_EllipticalAnnulusSection_Get_FillColor(Conversion.ToHandle(this), out Color32 _OutResult_);
                func.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_EllipticalAnnulusSection_Set_FillColor(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <inheritdoc/>
        public override Color32 DragColor
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // Same Color32 by-value pattern through the DragColor entry points.
                var func = InteropSupport.MivaNix_EllipticalAnnulusSection_Get_DragColor(Conversion.ToHandle(this), out Color32 _OutResult_);
                func.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_EllipticalAnnulusSection_Set_DragColor(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <inheritdoc/>
        public override GraphicLineStyleConstants DragLineStyle
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // Line styles cross the boundary as enum integers, and the same
                // GraphicLineStyleConstants type is shared by LineStyle, DragLineStyle and
                // SelectedLineStyle.
                var func = InteropSupport.MivaNix_EllipticalAnnulusSection_Get_DragLineStyle(Conversion.ToHandle(this), out GraphicLineStyleConstants _OutResult_);
                func.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_EllipticalAnnulusSection_Set_DragLineStyle(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <inheritdoc/>
        public override int DragLineWidthInScreenPixels
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // An int passed through untouched. The wrapper does not reject zero or negative
                // widths.
                var func = InteropSupport.MivaNix_EllipticalAnnulusSection_Get_DragLineWidthInScreenPixels(Conversion.ToHandle(this), out int _OutResult_);
                func.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // Any validation of the pixel width is left to the native setter and surfaces only
                // as a ThrowIfError exception.
                InteropSupport.MivaNix_EllipticalAnnulusSection_Set_DragLineWidthInScreenPixels(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <inheritdoc/>
        public override GraphicDOFConstants GraphicDOFEnableBase
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // The base-class form of the DOF setting, typed with GraphicDOFConstants. It has
                // its own native entry point rather than being derived from GraphicDOFEnable in
                // managed code.
                var func = InteropSupport.MivaNix_EllipticalAnnulusSection_Get_GraphicDOFEnableBase(Conversion.ToHandle(this), out GraphicDOFConstants _OutResult_);
                func.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_EllipticalAnnulusSection_Set_GraphicDOFEnableBase(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <inheritdoc/>
        public override bool Interactive
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // The import for this value marshals the bool as one byte (UnmanagedType.I1) in
                // both directions. The default bool marshaling is four bytes and would not match a
                // one-byte native value.
                var func = InteropSupport.MivaNix_EllipticalAnnulusSection_Get_Interactive(Conversion.ToHandle(this), out bool _OutResult_);
                func.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // The one-byte marshaling on the setter import matches the getter, so true and
                // false are sent in the same width they are read.
                InteropSupport.MivaNix_EllipticalAnnulusSection_Set_Interactive(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <inheritdoc/>
        public override GraphicLineStyleConstants LineStyle
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // Same enum-by-integer pattern as DragLineStyle, through the LineStyle entry
                // points.
                var func = InteropSupport.MivaNix_EllipticalAnnulusSection_Get_LineStyle(Conversion.ToHandle(this), out GraphicLineStyleConstants _OutResult_);
                func.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_EllipticalAnnulusSection_Set_LineStyle(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <inheritdoc/>
        public override int LineWidthInScreenPixels
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // Same unchecked int pattern as the drag line width.
                var func = InteropSupport.MivaNix_EllipticalAnnulusSection_Get_LineWidthInScreenPixels(Conversion.ToHandle(this), out int _OutResult_);
                func.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_EllipticalAnnulusSection_Set_LineWidthInScreenPixels(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <inheritdoc/>
        public override StandardCursorConstants MouseCursor
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // The cursor value is a StandardCursorConstants enum passed by its integer. The
                // wrapper does not check it against the declared members.
                var func = InteropSupport.MivaNix_EllipticalAnnulusSection_Get_MouseCursor(Conversion.ToHandle(this), out StandardCursorConstants _OutResult_);
                func.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_EllipticalAnnulusSection_Set_MouseCursor(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <inheritdoc/>
        public override IGraphicParentChild Parent
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // The parent comes back as InstanceData and is converted to IGraphicParentChild.
                // The concrete managed type depends on what Conversion.GetObject builds from that
                // data.
                var func = InteropSupport.MivaNix_EllipticalAnnulusSection_Get_Parent(Conversion.ToHandle(this), out InstanceData _OutResult_);
                func.ThrowIfError();
                return Conversion.GetObject<IGraphicParentChild>(_OutResult_);
            }
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // The new parent is turned into an IntPtr with Conversion.ToHandle before the
                // call. What a null parent becomes is decided by Conversion, not by this setter.
                InteropSupport.MivaNix_EllipticalAnnulusSection_Set_Parent(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        /// <inheritdoc/>
        public override bool Selected
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // Same one-byte bool marshaling as Interactive.
                var func = InteropSupport.MivaNix_EllipticalAnnulusSection_Get_Selected(Conversion.ToHandle(this), out bool _OutResult_);
                func.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // Sent with the one-byte marshaling declared on the Set_Selected import.
                InteropSupport.MivaNix_EllipticalAnnulusSection_Set_Selected(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <inheritdoc/>
        public override Color32 SelectedColor
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // Same Color32 by-value pattern as the other colors.
                var func = InteropSupport.MivaNix_EllipticalAnnulusSection_Get_SelectedColor(Conversion.ToHandle(this), out Color32 _OutResult_);
                func.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_EllipticalAnnulusSection_Set_SelectedColor(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <inheritdoc/>
        public override GraphicLineStyleConstants SelectedLineStyle
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // Same enum-by-integer pattern as the other line styles.
                var func = InteropSupport.MivaNix_EllipticalAnnulusSection_Get_SelectedLineStyle(Conversion.ToHandle(this), out GraphicLineStyleConstants _OutResult_);
                func.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_EllipticalAnnulusSection_Set_SelectedLineStyle(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <inheritdoc/>
        public override int SelectedLineWidthInScreenPixels
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // Same unchecked int pattern as the other line widths.
                var func = InteropSupport.MivaNix_EllipticalAnnulusSection_Get_SelectedLineWidthInScreenPixels(Conversion.ToHandle(this), out int _OutResult_);
                func.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_EllipticalAnnulusSection_Set_SelectedLineWidthInScreenPixels(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <inheritdoc/>
        public override string TipText
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // Strings come back as a native pointer, which Conversion.GetString turns into a
                // managed string after the status check.
                var func = InteropSupport.MivaNix_EllipticalAnnulusSection_Get_TipText(Conversion.ToHandle(this), out IntPtr _OutResult_);
                func.ThrowIfError();
                return Conversion.GetString(_OutResult_);
            }
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // The setter sends the string as null-terminated UTF-8, because the import carries
                // the LPUTF8Str attribute. The encoding for writing is therefore set on the
                // import, while the encoding for reading is handled inside Conversion.GetString.
                InteropSupport.MivaNix_EllipticalAnnulusSection_Set_TipText(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <inheritdoc/>
        public override bool Visible
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // Same one-byte bool marshaling as Interactive and Selected.
                var func = InteropSupport.MivaNix_EllipticalAnnulusSection_Get_Visible(Conversion.ToHandle(this), out bool _OutResult_);
                func.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // Written with the same one-byte marshaling as the getter.
                InteropSupport.MivaNix_EllipticalAnnulusSection_Set_Visible(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <inheritdoc/>
        public override int ChangedEventSuspended
        {
            get
            {
                // Read-only and typed as int rather than bool, so it can report more than two
                // states. There is no setter in this class.
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                var func = InteropSupport.MivaNix_EllipticalAnnulusSection_Get_ChangedEventSuspended(Conversion.ToHandle(this), out int _OutResult_);
                func.ThrowIfError();
                return _OutResult_;
            }
        }

        /// <inheritdoc/>
        public override string SelectedSpaceName
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // Same pointer-to-string path as TipText on reads.
                var func = InteropSupport.MivaNix_EllipticalAnnulusSection_Get_SelectedSpaceName(Conversion.ToHandle(this), out IntPtr _OutResult_);
                func.ThrowIfError();
                return Conversion.GetString(_OutResult_);
            }
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // Same UTF-8 string marshaling as the TipText setter.
                InteropSupport.MivaNix_EllipticalAnnulusSection_Set_SelectedSpaceName(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        /// <inheritdoc/>
        public EllipticalAnnulusSection Copy(CopyShapeConstants copyFlags)
        {
            // Returns a new wrapper typed as this class around the native copy. copyFlags is
            // passed to native code unchanged, and the wrapper does not interpret it.
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            var func = InteropSupport.MivaNix_EllipticalAnnulusSection_Copy_0_MivaNix_CopyShapeConstantsconst_(Conversion.ToHandle(this), copyFlags, out InstanceData _OutResult_);
            func.ThrowIfError();
            // The result is converted only after ThrowIfError, so a failed copy throws instead of
            // wrapping an invalid value.
            return Conversion.GetObject<EllipticalAnnulusSection>(_OutResult_);
        }

        /// <inheritdoc/>
        public override IGraphic CopyBase(CopyShapeConstants copyFlags)
        {
            // The same kind of copy request through a separate native entry point, typed as
            // IGraphic to satisfy the base-class override. Code holding only the base type reaches
            // the copy this way and must cast to get back to EllipticalAnnulusSection.
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            var func = InteropSupport.MivaNix_EllipticalAnnulusSection_CopyBase_0_MivaNix_CopyShapeConstantsconst_(Conversion.ToHandle(this), copyFlags, out InstanceData _OutResult_);
            func.ThrowIfError();
            return Conversion.GetObject<IGraphic>(_OutResult_);
        }

        /// <inheritdoc/>
        public EllipticalArc CreateEllipticalArc(double radialFraction, CopyShapeConstants copyFlags)
        {
            // radialFraction and copyFlags go to native code as given. The fraction is not
            // range-checked here, and the result is wrapped as EllipticalArc after the status
            // check.
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            var func = InteropSupport.MivaNix_EllipticalAnnulusSection_CreateEllipticalArc_0_double_1_MivaNix_CopyShapeConstantsconst_(Conversion.ToHandle(this), radialFraction, copyFlags, out InstanceData _OutResult_);
            func.ThrowIfError();
            return Conversion.GetObject<EllipticalArc>(_OutResult_);
        }

        /// <inheritdoc/>
        public double DistanceToPoint(double x, double y)
        {
            // Plain doubles in and out, with no object conversion. x and y are passed as given, in
            // whatever coordinate space the native side uses for this shape.
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            var func = InteropSupport.MivaNix_EllipticalAnnulusSection_DistanceToPoint_0_double_1_doubleconst_(Conversion.ToHandle(this), x, y, out double _OutResult_);
            func.ThrowIfError();
            // The distance is returned unchanged. The wrapper adds no sign convention or rounding.
            return _OutResult_;
        }

        /// <inheritdoc/>
        public Rectangle EnclosingRectangle(CopyShapeConstants copyFlags)
        {
            // Produces a new Rectangle from the native result. copyFlags travels unchanged, as in
            // Copy.
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            var func = InteropSupport.MivaNix_EllipticalAnnulusSection_EnclosingRectangle_0_MivaNix_CopyShapeConstantsconst_(Conversion.ToHandle(this), copyFlags, out InstanceData _OutResult_);
            func.ThrowIfError();
            return Conversion.GetObject<Rectangle>(_OutResult_);
        }

        /// <inheritdoc/>
        public void FitToBoundingBox(Rectangle boundingRectangle)
        {
            // The rectangle is passed by handle, not unpacked into numbers here. Only a status
            // comes back, so the effect shows up only through later reads of the geometry
            // properties.
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InteropSupport.MivaNix_EllipticalAnnulusSection_FitToBoundingBox_0_const_MivaNix_Rectangle_ref_(Conversion.ToHandle(this), Conversion.ToHandle(boundingRectangle)).ThrowIfError();
        }

        /// <inheritdoc/>
        public void FitToImage(IImage image, double xScale, double yScale)
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            // image goes through Conversion.ToHandle, and xScale and yScale are forwarded as is.
            // As with FitToBoundingBox, the result is seen only by reading the shape afterwards.
            InteropSupport.MivaNix_EllipticalAnnulusSection_FitToImage_0_const_MivaNix_IImage_ref__1_double_2_double(Conversion.ToHandle(this), Conversion.ToHandle(image), xScale, yScale).ThrowIfError();
        }

        /// <inheritdoc/>
        public void GetCenterRadiusXYRotationAngleStartAngleSpanRadialScale(out double centerX, out double centerY, out double radiusX, out double radiusY, out double rotation, out double angleStart, out double angleSpan, out double radialScale)
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            // The eight out parameters are passed straight to the native import, so one native
            // call fills all of them. They come in the order centerX, centerY, radiusX, radiusY,
            // rotation, angleStart, angleSpan, radialScale. If the status check throws, the caller
            // never reaches code that uses them.
            InteropSupport.MivaNix_EllipticalAnnulusSection_GetCenterRadiusXYRotationAngleStartAngleSpanRadialScale_0_double_ref__1_double_ref__2_double_ref__3_double_ref__4_double_ref__5_double_ref__6_double_ref__7_double_ref_const_(Conversion.ToHandle(this), out centerX, out centerY, out radiusX, out radiusY, out rotation, out angleStart, out angleSpan, out radialScale).ThrowIfError();
        }

        /// <inheritdoc/>
        public override ITransform2D GetParentFromChildTransform()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            // The transform comes back as InstanceData and is converted to ITransform2D after the
            // status check. It is typed only as that interface.
            var func = InteropSupport.MivaNix_EllipticalAnnulusSection_GetParentFromChildTransform_const_(Conversion.ToHandle(this), out InstanceData _OutResult_);
            func.ThrowIfError();
            return Conversion.GetObject<ITransform2D>(_OutResult_);
        }

        /// <inheritdoc/>
        public void GetUnitCircleParams(out double unitCircleAngleStart, out double unitCircleAngleSpan, out double radialScale, out Transform2DLinear ellipseFromUnitCircle)
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            // The first three outs are doubles the native call fills directly. The transform
            // arrives as InstanceData in a local and is wrapped only after ThrowIfError, so on
            // failure no Transform2DLinear is created around an unset value.
            var func = InteropSupport.MivaNix_EllipticalAnnulusSection_GetUnitCircleParams_0_double_ref__1_double_ref__2_double_ref__3_std_shared_ptr_MivaNix_Transform2DLinear__ref_const_(Conversion.ToHandle(this), out unitCircleAngleStart, out unitCircleAngleSpan, out radialScale, out InstanceData _Next_Out_0_);
            func.ThrowIfError();
            // The out parameter is assigned last, after the check. If the call throws, the method
            // exits before this line runs.
            ellipseFromUnitCircle = Conversion.GetObject<Transform2DLinear>(_Next_Out_0_);
        }

        /// <inheritdoc/>
        public IShape Map(ITransform2D transform, CopyShapeConstants copyFlags)
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            // Takes any ITransform2D and returns the result typed only as IShape. A caller that
            // needs the annulus type must test the runtime type rather than assume it.
            var func = InteropSupport.MivaNix_EllipticalAnnulusSection_Map_0_const_MivaNix_ITransform2D_ref__1_MivaNix_CopyShapeConstantsconst_(Conversion.ToHandle(this), Conversion.ToHandle(transform), copyFlags, out InstanceData _OutResult_);
            func.ThrowIfError();
            return Conversion.GetObject<IShape>(_OutResult_);
        }

        /// <inheritdoc/>
        public EllipticalAnnulusSection MapLinear(Transform2DLinear transform, CopyShapeConstants copyFlags)
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            // Takes a Transform2DLinear and returns a result typed as this class, unlike Map's
            // general IShape. It uses a separate native entry point.
            var func = InteropSupport.MivaNix_EllipticalAnnulusSection_MapLinear_0_const_MivaNix_Transform2DLinear_ref__1_MivaNix_CopyShapeConstantsconst_(Conversion.ToHandle(this), Conversion.ToHandle(transform), copyFlags, out InstanceData _OutResult_);
            func.ThrowIfError();
            return Conversion.GetObject<EllipticalAnnulusSection>(_OutResult_);
        }

        /// <inheritdoc/>
        public void SetCenterRadiusXYRotationAngleStartAngleSpanRadialScale(double centerX, double centerY, double radiusX, double radiusY, double rotation, double angleStart, double angleSpan, double radialScale)
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            // All eight values go to native code in one call, in the same order as the combined
            // getter. Swapping two of the doubles still compiles, so the argument order must be
            // kept exactly.
            InteropSupport.MivaNix_EllipticalAnnulusSection_SetCenterRadiusXYRotationAngleStartAngleSpanRadialScale_0_double_1_double_2_double_3_double_4_double_5_double_6_double_7_double(Conversion.ToHandle(this), centerX, centerY, radiusX, radiusY, rotation, angleStart, angleSpan, radialScale).ThrowIfError();
        }

        /// <inheritdoc/>
        public void SetFromUnitCircleParams(double unitCircleAngleStart, double unitCircleAngleSpan, double radialScale, Transform2DLinear ellipseFromUnitCircle)
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            // The counterpart of GetUnitCircleParams. The three doubles are passed by value and
            // the transform by handle, so the caller's Transform2DLinear object is referenced by
            // the native call rather than copied field by field here.
            InteropSupport.MivaNix_EllipticalAnnulusSection_SetFromUnitCircleParams_0_double_1_double_2_double_3_const_MivaNix_Transform2DLinear_ref_(Conversion.ToHandle(this), unitCircleAngleStart, unitCircleAngleSpan, radialScale, Conversion.ToHandle(ellipseFromUnitCircle)).ThrowIfError();
        }

        /// <inheritdoc/>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            // Takes no arguments besides the handle and returns only a status. Any Changed
            // notification it produces arrives through the Changed event subscription set up
            // above.
            InteropSupport.MivaNix_EllipticalAnnulusSection_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <inheritdoc/>
        public override void SuspendChangedEvent()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            // Only a status comes back. The effect can be observed through ChangedEventSuspended,
            // which is read from native code on each access.
            InteropSupport.MivaNix_EllipticalAnnulusSection_SuspendChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <inheritdoc/>
        public override TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            // Wraps the native type description as TypeMeta after the status check.
            var func = InteropSupport.MivaNix_EllipticalAnnulusSection_GetTypeMeta_const_(Conversion.ToHandle(this), out InstanceData _OutResult_);
            func.ThrowIfError();
            return Conversion.GetObject<TypeMeta>(_OutResult_);
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            // Overrides object.ToString with text produced natively. Like the other members, it
            // throws ObjectDisposedException when no handle is held, so string interpolation of
            // such a wrapper throws.
            var func = InteropSupport.MivaNix_EllipticalAnnulusSection_ToString_(Conversion.ToHandle(this), out IntPtr _OutResult_);
            func.ThrowIfError();
            // The native pointer is converted to a managed string only after the status check.
            return Conversion.GetString(_OutResult_);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // Checks the Handle property rather than the field, though both refer to the same
            // handle. Without a handle the wrapper cannot produce a hash code and cannot be stored
            // in a hash-based collection.
            if (Handle == null)
                throw new ObjectDisposedException("Handle");
            // The hash comes from the native address, so two wrappers around the same native
            // object hash alike. Equals relies on this when it compares hashes first.
            return Handle.Address.GetHashCode();
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            // Null and objects of other types both fail the pattern and give false.
            if (!(obj is EllipticalAnnulusSection other))
                return false;
            // The hash comparison runs first and the address comparison decides. Two wrappers over
            // the same address give true; two over different addresses whose hashes happen to
            // match still give false at the address test. GetHashCode on either side throws
            // ObjectDisposedException if that side holds no handle.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        /// <inheritdoc/>
        public static bool operator ==(EllipticalAnnulusSection a, EllipticalAnnulusSection b)
        {
            // The null check on the left is done here because a.Equals cannot be called on null.
            // So null == null is true and null == x is false. With a non-null left side, Equals
            // returns false for a null right side because the type pattern fails.
            if (a is null)
                return b is null;
            return a.Equals(b);
        }

        /// <inheritdoc/>
        public static bool operator !=(EllipticalAnnulusSection a, EllipticalAnnulusSection b)
        {
            // Defined as the exact negation of ==, so the two operators cannot disagree, including
            // for nulls.
            return !(a == b);
        }
        /// <summary>
        /// A nested class holding every P/Invoke declaration and the event handler classes. Each
        /// import returns InstanceData, which the outer class treats as a status to check with
        /// ThrowIfError, and takes the instance as an IntPtr from Conversion.ToHandle.
        /// </summary>
        class InteropSupport
        {
            /// <summary>
            /// Each EntryPoint string must match the exported native symbol exactly. Because the
            /// entry point is given explicitly, the C# method name could differ from it, but here
            /// the two are kept identical.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Construct_")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Construct_(out InstanceData _OutResult_);
            /// <summary>
            /// Getter imports write their value through an out parameter and keep the return value
            /// for the status. That is why every getter in the outer class reads the out variable
            /// only after the check.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Get_AngleSpan")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Get_AngleSpan(IntPtr instance, out double _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Get_AngleStart")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Get_AngleStart(IntPtr instance, out double _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Get_ArcDirectionAdornment")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Get_ArcDirectionAdornment(IntPtr instance, out EllipticalAnnulusSectionDirectionAdornmentConstants _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Get_Area")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Get_Area(IntPtr instance, out double _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Get_CenterArcAdornment")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Get_CenterArcAdornment(IntPtr instance, out EllipticalAnnulusSectionCenterArcAdornmentConstants _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Get_CenterX")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Get_CenterX(IntPtr instance, out double _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Get_CenterY")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Get_CenterY(IntPtr instance, out double _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Get_GraphicDOFEnable")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Get_GraphicDOFEnable(IntPtr instance, out EllipticalAnnulusSectionDOFConstants _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Get_ManipArcFraction")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Get_ManipArcFraction(IntPtr instance, out double _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Get_Perimeter")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Get_Perimeter(IntPtr instance, out double _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Get_RadialDirectionAdornment")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Get_RadialDirectionAdornment(IntPtr instance, out EllipticalAnnulusSectionDirectionAdornmentConstants _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Get_RadialScale")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Get_RadialScale(IntPtr instance, out double _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Get_RadiusX")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Get_RadiusX(IntPtr instance, out double _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Get_RadiusY")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Get_RadiusY(IntPtr instance, out double _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Get_Rotation")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Get_Rotation(IntPtr instance, out double _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Get_Children")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Get_Children(IntPtr instance, out InstanceData _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Get_Color")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Get_Color(IntPtr instance, out Color32 _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Get_FillColor")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Get_FillColor(IntPtr instance, out Color32 _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Get_DragColor")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Get_DragColor(IntPtr instance, out Color32 _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Get_DragLineStyle")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Get_DragLineStyle(IntPtr instance, out GraphicLineStyleConstants _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Get_DragLineWidthInScreenPixels")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Get_DragLineWidthInScreenPixels(IntPtr instance, out int _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Get_GraphicDOFEnableBase")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Get_GraphicDOFEnableBase(IntPtr instance, out GraphicDOFConstants _OutResult_);
            /// <summary>
            /// UnmanagedType.I1 makes the bool a single byte. The same attribute appears on every
            /// bool getter and setter import in this class, keeping both directions the same width.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Get_Interactive")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Get_Interactive(IntPtr instance, [MarshalAs (UnmanagedType.I1)]out bool _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Get_LineStyle")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Get_LineStyle(IntPtr instance, out GraphicLineStyleConstants _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Get_LineWidthInScreenPixels")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Get_LineWidthInScreenPixels(IntPtr instance, out int _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Get_MouseCursor")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Get_MouseCursor(IntPtr instance, out StandardCursorConstants _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Get_Parent")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Get_Parent(IntPtr instance, out InstanceData _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Get_Selected")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Get_Selected(IntPtr instance, [MarshalAs (UnmanagedType.I1)]out bool _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Get_SelectedColor")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Get_SelectedColor(IntPtr instance, out Color32 _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Get_SelectedLineStyle")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Get_SelectedLineStyle(IntPtr instance, out GraphicLineStyleConstants _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Get_SelectedLineWidthInScreenPixels")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Get_SelectedLineWidthInScreenPixels(IntPtr instance, out int _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Get_TipText")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Get_TipText(IntPtr instance, out IntPtr _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Get_Visible")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Get_Visible(IntPtr instance, [MarshalAs (UnmanagedType.I1)]out bool _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Get_ChangedEventSuspended")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Get_ChangedEventSuspended(IntPtr instance, out int _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Get_SelectedSpaceName")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Get_SelectedSpaceName(IntPtr instance, out IntPtr _OutResult_);
            /// <summary>
            /// Setter imports take the new value by value after the instance pointer and return
            /// only a status. There is no out parameter to check.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Set_AngleSpan")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Set_AngleSpan(IntPtr instance, double newVal);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Set_AngleStart")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Set_AngleStart(IntPtr instance, double newVal);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Set_ArcDirectionAdornment")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Set_ArcDirectionAdornment(IntPtr instance, EllipticalAnnulusSectionDirectionAdornmentConstants newVal);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Set_CenterArcAdornment")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Set_CenterArcAdornment(IntPtr instance, EllipticalAnnulusSectionCenterArcAdornmentConstants newVal);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Set_CenterX")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Set_CenterX(IntPtr instance, double newVal);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Set_CenterY")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Set_CenterY(IntPtr instance, double newVal);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Set_GraphicDOFEnable")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Set_GraphicDOFEnable(IntPtr instance, EllipticalAnnulusSectionDOFConstants newVal);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Set_ManipArcFraction")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Set_ManipArcFraction(IntPtr instance, double newVal);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Set_RadialDirectionAdornment")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Set_RadialDirectionAdornment(IntPtr instance, EllipticalAnnulusSectionDirectionAdornmentConstants newVal);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Set_RadialScale")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Set_RadialScale(IntPtr instance, double newVal);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Set_RadiusX")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Set_RadiusX(IntPtr instance, double newVal);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Set_RadiusY")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Set_RadiusY(IntPtr instance, double newVal);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Set_Rotation")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Set_Rotation(IntPtr instance, double newVal);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Set_Color")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Set_Color(IntPtr instance, Color32 value);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Set_FillColor")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Set_FillColor(IntPtr instance, Color32 value);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Set_DragColor")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Set_DragColor(IntPtr instance, Color32 value);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Set_DragLineStyle")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Set_DragLineStyle(IntPtr instance, GraphicLineStyleConstants value);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Set_DragLineWidthInScreenPixels")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Set_DragLineWidthInScreenPixels(IntPtr instance, int value);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Set_GraphicDOFEnableBase")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Set_GraphicDOFEnableBase(IntPtr instance, GraphicDOFConstants value);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Set_Interactive")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Set_Interactive(IntPtr instance, [MarshalAs (UnmanagedType.I1)]bool value);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Set_LineStyle")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Set_LineStyle(IntPtr instance, GraphicLineStyleConstants value);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Set_LineWidthInScreenPixels")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Set_LineWidthInScreenPixels(IntPtr instance, int value);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Set_MouseCursor")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Set_MouseCursor(IntPtr instance, StandardCursorConstants value);
            /// <summary>
            /// The parent is an IntPtr here, and the outer setter makes it with
            /// Conversion.ToHandle.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Set_Parent")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Set_Parent(IntPtr instance, IntPtr value);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Set_Selected")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Set_Selected(IntPtr instance, [MarshalAs (UnmanagedType.I1)]bool value);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Set_SelectedColor")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Set_SelectedColor(IntPtr instance, Color32 value);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Set_SelectedLineStyle")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Set_SelectedLineStyle(IntPtr instance, GraphicLineStyleConstants value);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Set_SelectedLineWidthInScreenPixels")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Set_SelectedLineWidthInScreenPixels(IntPtr instance, int value);
            /// <summary>
            /// LPUTF8Str marshals the managed string as null-terminated UTF-8 for this call. The
            /// matching getter instead returns a raw IntPtr for Conversion.GetString.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Set_TipText")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Set_TipText(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)]string value);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Set_Visible")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Set_Visible(IntPtr instance, [MarshalAs (UnmanagedType.I1)]bool value);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Set_SelectedSpaceName")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Set_SelectedSpaceName(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)]string value);
            /// <summary>
            /// Object results, such as the copy here, come back as an out InstanceData. The outer
            /// methods turn that into a managed object after the status check.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Copy_0_MivaNix_CopyShapeConstantsconst_")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Copy_0_MivaNix_CopyShapeConstantsconst_(IntPtr instance, CopyShapeConstants copyFlags, out InstanceData _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_CopyBase_0_MivaNix_CopyShapeConstantsconst_")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_CopyBase_0_MivaNix_CopyShapeConstantsconst_(IntPtr instance, CopyShapeConstants copyFlags, out InstanceData _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_CreateEllipticalArc_0_double_1_MivaNix_CopyShapeConstantsconst_")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_CreateEllipticalArc_0_double_1_MivaNix_CopyShapeConstantsconst_(IntPtr instance, double radialFraction, CopyShapeConstants copyFlags, out InstanceData _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_DistanceToPoint_0_double_1_doubleconst_")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_DistanceToPoint_0_double_1_doubleconst_(IntPtr instance, double x, double y, out double _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_EnclosingRectangle_0_MivaNix_CopyShapeConstantsconst_")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_EnclosingRectangle_0_MivaNix_CopyShapeConstantsconst_(IntPtr instance, CopyShapeConstants copyFlags, out InstanceData _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_FitToBoundingBox_0_const_MivaNix_Rectangle_ref_")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_FitToBoundingBox_0_const_MivaNix_Rectangle_ref_(IntPtr instance, IntPtr boundingRectangle);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_FitToImage_0_const_MivaNix_IImage_ref__1_double_2_double")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_FitToImage_0_const_MivaNix_IImage_ref__1_double_2_double(IntPtr instance, IntPtr image, double xScale, double yScale);
            /// <summary>
            /// Eight out doubles, in the same order as the outer method's parameters. The outer
            /// method binds them positionally, so the order here and there must match.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_GetCenterRadiusXYRotationAngleStartAngleSpanRadialScale_0_double_ref__1_double_ref__2_double_ref__3_double_ref__4_double_ref__5_double_ref__6_double_ref__7_double_ref_const_")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_GetCenterRadiusXYRotationAngleStartAngleSpanRadialScale_0_double_ref__1_double_ref__2_double_ref__3_double_ref__4_double_ref__5_double_ref__6_double_ref__7_double_ref_const_(IntPtr instance, out double centerX, out double centerY, out double radiusX, out double radiusY, out double rotation, out double angleStart, out double angleSpan, out double radialScale);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_GetParentFromChildTransform_const_")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_GetParentFromChildTransform_const_(IntPtr instance, out InstanceData _OutResult_);
            /// <summary>
            /// The transform out is an InstanceData rather than a double or IntPtr because the
            /// outer method converts it into a Transform2DLinear afterwards.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_GetUnitCircleParams_0_double_ref__1_double_ref__2_double_ref__3_std_shared_ptr_MivaNix_Transform2DLinear__ref_const_")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_GetUnitCircleParams_0_double_ref__1_double_ref__2_double_ref__3_std_shared_ptr_MivaNix_Transform2DLinear__ref_const_(IntPtr instance, out double unitCircleAngleStart, out double unitCircleAngleSpan, out double radialScale, out InstanceData ellipseFromUnitCircle);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Map_0_const_MivaNix_ITransform2D_ref__1_MivaNix_CopyShapeConstantsconst_")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Map_0_const_MivaNix_ITransform2D_ref__1_MivaNix_CopyShapeConstantsconst_(IntPtr instance, IntPtr transform, CopyShapeConstants copyFlags, out InstanceData _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_MapLinear_0_const_MivaNix_Transform2DLinear_ref__1_MivaNix_CopyShapeConstantsconst_")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_MapLinear_0_const_MivaNix_Transform2DLinear_ref__1_MivaNix_CopyShapeConstantsconst_(IntPtr instance, IntPtr transform, CopyShapeConstants copyFlags, out InstanceData _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_SetCenterRadiusXYRotationAngleStartAngleSpanRadialScale_0_double_1_double_2_double_3_double_4_double_5_double_6_double_7_double")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_SetCenterRadiusXYRotationAngleStartAngleSpanRadialScale_0_double_1_double_2_double_3_double_4_double_5_double_6_double_7_double(IntPtr instance, double centerX, double centerY, double radiusX, double radiusY, double rotation, double angleStart, double angleSpan, double radialScale);
            /// <summary>
            /// The transform goes in as an IntPtr, while the three doubles go by value in the same
            /// order as the outer method's arguments.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_SetFromUnitCircleParams_0_double_1_double_2_double_3_const_MivaNix_Transform2DLinear_ref_")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_SetFromUnitCircleParams_0_double_1_double_2_double_3_const_MivaNix_Transform2DLinear_ref_(IntPtr instance, double unitCircleAngleStart, double unitCircleAngleSpan, double radialScale, IntPtr ellipseFromUnitCircle);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_ResumeAndRaiseChangedEvent_")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_ResumeAndRaiseChangedEvent_(IntPtr instance);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_SuspendChangedEvent_")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_SuspendChangedEvent_(IntPtr instance);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_GetTypeMeta_const_")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_ToString_")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_ToString_(IntPtr instance, out IntPtr _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Member_Get_SfCenterX")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Member_Get_SfCenterX(out long _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Member_Get_SfCenterY")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Member_Get_SfCenterY(out long _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Member_Get_SfRadiusX")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Member_Get_SfRadiusX(out long _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Member_Get_SfRadiusY")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Member_Get_SfRadiusY(out long _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Member_Get_SfRotation")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Member_Get_SfRotation(out long _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Member_Get_SfAngleStart")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Member_Get_SfAngleStart(out long _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Member_Get_SfAngleSpan")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Member_Get_SfAngleSpan(out long _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Member_Get_SfRadialScale")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Member_Get_SfRadialScale(out long _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Member_Get_SfArea")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Member_Get_SfArea(out long _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Member_Get_SfPerimeter")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Member_Get_SfPerimeter(out long _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Member_Get_SfArcDirectionAdornment")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Member_Get_SfArcDirectionAdornment(out long _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Member_Get_SfRadialDirectionAdornment")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Member_Get_SfRadialDirectionAdornment(out long _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Member_Get_SfCenterArcAdornment")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Member_Get_SfCenterArcAdornment(out long _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_Member_Get_SfManipArcFraction")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_Member_Get_SfManipArcFraction(out long _OutResult_);
            /// <summary>
            /// Each Subscribe import takes a subscriber id, the callback delegate and a function
            /// pointer for releasing a GC handle. The matching Unsubscribe takes only the instance
            /// and the id, so the id is what ties a removal to its subscription.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_ChangedEvent_Subscribe")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_ChangedEvent_Subscribe(IntPtr instance, Int64 subscriberId, EllipticalAnnulusSectionChangedEventCallback callback, IntPtr releaseGCHandle);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_ChangedEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_ChangedEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_DraggingEvent_Subscribe")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_DraggingEvent_Subscribe(IntPtr instance, Int64 subscriberId, EllipticalAnnulusSectionDraggingEventCallback callback, IntPtr releaseGCHandle);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_DraggingEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_DraggingEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_DraggingStoppedEvent_Subscribe")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_DraggingStoppedEvent_Subscribe(IntPtr instance, Int64 subscriberId, EllipticalAnnulusSectionDraggingStoppedEventCallback callback, IntPtr releaseGCHandle);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_EllipticalAnnulusSection_DraggingStoppedEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_EllipticalAnnulusSection_DraggingStoppedEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);
            /// <summary>
            /// Adapts native Changed notifications to managed handlers. It overrides the Subscribe
            /// and Unsubscribe hooks of InteropEventHandler and uses that base class's Raise to
            /// deliver events.
            /// </summary>
            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// Kept in an instance field so the delegate stays reachable for as long as this
                /// handler object lives. A delegate marshaled to native code that the garbage
                /// collector has reclaimed would leave the native side calling code that no longer
                /// exists.
                /// </summary>
                EllipticalAnnulusSectionChangedEventCallback callback;
                public ChangedEvent()
                {
                    // Converts both native arguments through Conversion.GetObject, the sender as
                    // plain object and arg0 as ChangedEventArgs, then hands them to Raise.
                    // Handlers therefore receive a sender typed only as object.
                    callback = (sender, arg0)=>{ Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0)); };
                }
                /// <summary>
                /// The stored callback field is passed, not a new lambda, so the reference native
                /// code holds is the one this object keeps alive. releaseGCHandleFP is forwarded
                /// unchanged.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_EllipticalAnnulusSection_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                /// <summary>
                /// Removal needs only the owner pointer and the subscriber id. The callback is not
                /// passed again, so the id alone must identify the subscription.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    InteropSupport.MivaNix_EllipticalAnnulusSection_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Same structure as ChangedEvent but converts arg0 to DraggingEventArgs and uses the
            /// Dragging entry points and delegate type.
            /// </summary>
            public class DraggingEvent : InteropEventHandler<DraggingEventArgs>
            {
                EllipticalAnnulusSectionDraggingEventCallback callback;
                public DraggingEvent()
                {
                    // Like ChangedEvent's callback, it converts the sender to plain object before
                    // raising, here with DraggingEventArgs as the argument type.
                    callback = (sender, arg0)=>{ Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<DraggingEventArgs>(arg0)); };
                }
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    // Passes the field-held delegate so it outlives the subscription for as long
                    // as this handler object does.
                    InteropSupport.MivaNix_EllipticalAnnulusSection_DraggingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    InteropSupport.MivaNix_EllipticalAnnulusSection_DraggingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Uses DraggingEventArgs like DraggingEvent. Only the native entry points and the
            /// delegate type differ, which is why the two need separate slot numbers in
            /// EventManager.
            /// </summary>
            public class DraggingStoppedEvent : InteropEventHandler<DraggingEventArgs>
            {
                EllipticalAnnulusSectionDraggingStoppedEventCallback callback;
                public DraggingStoppedEvent()
                {
                    // The conversion is the same as in DraggingEvent. The two events deliver the
                    // same argument type and differ only in which native event fires them.
                    callback = (sender, arg0)=>{ Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<DraggingEventArgs>(arg0)); };
                }
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    // Subscribes through the DraggingStopped entry point with the field-held
                    // delegate, as the other two handler classes do.
                    InteropSupport.MivaNix_EllipticalAnnulusSection_DraggingStoppedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    InteropSupport.MivaNix_EllipticalAnnulusSection_DraggingStoppedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// The three delegate types have identical signatures but are declared separately, so
            /// each Subscribe import has its own callback type. In each, arg0 carries the [Out]
            /// marshaling attribute.
            /// </summary>
            public delegate void EllipticalAnnulusSectionChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);
            public delegate void EllipticalAnnulusSectionDraggingEventCallback(InstanceData sender, [Out] InstanceData arg0);
            public delegate void EllipticalAnnulusSectionDraggingStoppedEventCallback(InstanceData sender, [Out] InstanceData arg0);
        }
    }
}
