using System;
using System.Runtime.InteropServices;

using Cognex.Rbbt.Interop;

namespace MivaNix
{
   /// <summary>
   /// Point marker.
   /// </summary>
   /// <remarks>
   /// The <see cref="PointMarker"/> class represents a diamond-shaped marker that marks the center of its 
   /// <see cref="GraphicInteractiveBase.CoordinateSpace">CoordinateSpace</see>.  Like all 
   /// <see cref="GraphicInteractiveBase"/> classes, it provides mouse interaction with the end-user, allowing him to 
   /// drag the point to a new location, from which the <see cref="X"/> and <see cref="Y"/> properties can be obtained.
   /// <para>&#160;</para>
   /// The diamond shape is scalable (max size of 256 pixels).  You can also assign a rotation.  The rotation and scaling 
   /// are computed by ignoring the <see cref="GraphicInteractiveBase.CoordinateSpace">CoordinateSpace</see>.  
   /// Therefore, a cursor drawn at a 30 degree rotation will always be drawn at a 30 degree rotation (relative to the 
   /// screen's horizontal axis) regardless of how the CoordinateSpace is rotated.
   /// </remarks>
   public sealed class PointMarker
#pragma warning restore 1591
        : GraphicInteractiveBase
        , IDiamondGraphicShape
#pragma warning restore 1591
   {
        /// <summary> 
        /// Indicates that the <see cref="X"/> property has been set.  
        /// </summary>
        public const long SfX = 4194304L;
        /// <summary> 
        /// Indicates that the <see cref="Y"/> property has been set.  
        /// </summary>
        public const long SfY = 8388608L;
        /// <summary> 
        /// Indicates that the <see cref="Rotation"/> property has been set.  
        /// </summary>
        public const long SfRotation = 16777216L;
        /// <summary> 
        /// Indicates that the <see cref="SizeInScreenPixels"/> property has been set.  
        /// </summary>
        public const long SfSizeInScreenPixels = 33554432L;
        /// <summary> 
        /// Indicates that the <see cref="IGraphic.GraphicType"/> property has been set.  
        /// </summary>
        public const long SfGraphicType = 67108864L;
        /// <summary>
        /// This is the only managed state of the marker. All values live in the native engine and
        /// are read or written through this handle on each access, so nothing is cached here.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;
        /// <summary>
        /// Interop handle</summary>
        public override Cognex.Rbbt.Interop.IInteropHandle Handle { get { return _interopHandle; }  }
        /// <summary>
        /// Construct the class.</summary>
        public PointMarker()
        {
            Cognex.Rbbt.Interop.InstanceData _OutResult_;
            // The construct call returns two values. One is a status, checked next, and the other,
            // through the out parameter, is the new native instance.
            Cognex.Rbbt.Interop.InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_Construct_(out _OutResult_);
            // ThrowIfError turns a failure status from the engine into a managed exception. Every
            // native call in this class follows this step.
            _interop_retval.ThrowIfError();
            // The wrapper handle is created only after the error check. A failed native
            // construction throws with no handle assigned, and no half-built object escapes.
            _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_OutResult_);
        }
        /// <summary>
        /// This constructor adopts a handle that already exists instead of creating a native
        /// object. No native call is made here, and the handle is stored as given, including null.
        /// </summary>
        internal PointMarker(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            // If the given handle is null, every member after this point throws
            // ObjectDisposedException.
            _interopHandle = handle;
        }
        /// <summary>
        /// Occurs when the values or appearance properties of the graphic are changed.
        /// </summary>
        /// <remarks>
        /// <para>
        /// A graphic generates a <see cref="Changed"/> event to indicate that the values or appearance properties of
        /// the graphic are changed, and need to be reflected in the <see cref="ICogRecord"/> that contains this
        /// object the next time the record is displayed.  A Changed event occurs when the state of 
        /// the <see cref="CogGraphicCollection"/> parent of the data object changes.
        /// </para>
        /// <para>
        /// Changed events are also generated in response to interactions with an end-user. When an end-user manipulates 
        /// a <see cref="GraphicInteractiveBase"/> object (for example, by dragging, resizing, rotating, etc.), a 
        /// Changed event is raised. An DraggingEvent can give a programmer more detailed information about the user
        /// interaction.
        /// </para>
        /// </remarks>
        public override event EventHandler<ChangedEventArgs> Changed {
            add{
                // A null handle is treated as a disposed object. Both adding and removing throw,
                // rather than silently ignoring the handler.
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // The integer 0 identifies the Changed event slot for this handle. The same number
                // must be used when removing, or the handler is not found and stays registered.
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
            }remove{
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // The slot number here must match the one used in add, which is 0 for Changed.
                EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
            }}
        /// <summary>
        /// Occurs when the graphic is being dragged in its coordinate space.
        /// </summary>
        /// <remarks>
        /// If a graphic (or composite) may be manipulated interactively (<see cref="GraphicInteractiveBase.Interactive">
        /// Interactive</see> property is true), the end-user can activate it by:<ul>
        /// <li><term><description> moving and releasing the mouse.</description></term></description>
        /// <li><term><description> dragging any part of the data object inside or outside its boundaries.</description></term></description>
        /// <para>The new position, rotation, or size parameters are available in the event argument class during this
        /// manipulation.</para>
        /// </ul>
        /// </remarks>
        public override event EventHandler<DraggingEventArgs> Dragging {
            add{
                // The disposed check is repeated for each accessor because no shared helper is
                // used.
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Slot 1 belongs to Dragging. It must differ from the numbers used by Changed and
                // DraggingStopped, since all three are registered against the same handle.
                EventManager.Subscribe<DraggingEventArgs, InteropSupport.DraggingEvent>(Handle, 1, value);
            }remove{
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // The slot number must match add, which is 1 for Dragging.
                EventManager.Unsubscribe<DraggingEventArgs>(Handle, 1, value);
            }}
        /// <summary>
        /// Occurs when the graphic stops being dragged in its coordinate space.
        /// </summary>
        /// <remarks>
        /// If a graphic (or composite) may be manipulated interactively (<see cref="GraphicInteractiveBase.Interactive">
        /// Interactive</see> property is true), the end-user can activate it by:<ul>
        /// <li><term><description> moving and releasing the mouse.</description></term></description>
        /// <li><term><description> dragging any part of the data object inside or outside its boundaries.</description></term></description>
        /// <li><term><description> releasing the mouse, finishing the interaction.</description></term></description>
        /// <para>The new position, rotation, or size parameters are available in the event argument class during this
        /// manipulation.</para>
        /// </ul>
        /// </remarks>
        public override event EventHandler<DraggingEventArgs> DraggingStopped {
            add{
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Slot 2 belongs to DraggingStopped. The adapter class named in the type argument
                // decides which native event is bound.
                EventManager.Subscribe<DraggingEventArgs, InteropSupport.DraggingStoppedEvent>(Handle, 2, value);
            }remove{
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // The slot number must match add, which is 2 for DraggingStopped.
                EventManager.Unsubscribe<DraggingEventArgs>(Handle, 2, value);
            }}
        #region Properties

        /// <summary>
        /// Gets or sets which aspects of the <see cref="PointMarker"/> can be manipulated interactively. 
        /// </summary>
        /// <remarks>Use bitwise OR (|) to combine enumeration constants.&#160;</remarks>
        public PointMarkerDOFConstants GraphicDOFEnable
        {
            get
            {
                if( _interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                PointMarkerDOFConstants _OutResult_;
                // Conversion.ToHandle(this) turns the wrapper into the native pointer that every
                // entry point takes as its first argument.
                Cognex.Rbbt.Interop.InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_Get_GraphicDOFEnable(Conversion.ToHandle(this), out _OutResult_);
                _interop_retval.ThrowIfError();
                return _OutResult_;
            }set
            {
                if( _interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // No range check is done here. The value goes to the engine as is, and any error
                // status the engine returns is thrown.
                Cognex.Rbbt.Interop.InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_Set_GraphicDOFEnable(Conversion.ToHandle(this), value);
                _interop_retval.ThrowIfError();
            }
        }

        /// <summary>
        /// Gets or sets how the <see cref="PointMarker"/> cursor will be rendered.
        /// </summary>
        public PointMarkerGraphicTypeConstants GraphicType
        {
            get
            {
                if( _interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                PointMarkerGraphicTypeConstants _OutResult_;
                Cognex.Rbbt.Interop.InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_Get_GraphicType(Conversion.ToHandle(this), out _OutResult_);
                _interop_retval.ThrowIfError();
                return _OutResult_;
            }set
            {
                if( _interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_Set_GraphicType(Conversion.ToHandle(this), value);
                _interop_retval.ThrowIfError();
            }
        }

        /// <summary>
        /// Gets or sets the angle, in degrees, that the rotated diamond needs to be rendered.
        /// </summary>
        /// <remarks>The range of the rotation value is -360 to 360.</remarks>
        public double Rotation
        {
            get
            {
                if( _interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                double _OutResult_;
                Cognex.Rbbt.Interop.InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_Get_Rotation(Conversion.ToHandle(this), out _OutResult_);
                _interop_retval.ThrowIfError();
                return _OutResult_;
            }set
            {
                if( _interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // The documented range of -360 to 360 is not enforced in managed code. The value
                // is sent directly to the engine.
                Cognex.Rbbt.Interop.InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_Set_Rotation(Conversion.ToHandle(this), value);
                _interop_retval.ThrowIfError();
            }
        }

        /// <summary>
        /// Gets or sets the size of a point.
        /// </summary>
        /// <remarks>
        /// Defines the shape's overall size in screen pixels.
        /// <para>The range of the scale value is 0 to 256.</para>
        /// </remarks>
        public int SizeInScreenPixels
        {
            get
            {
                if( _interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                int _OutResult_;
                Cognex.Rbbt.Interop.InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_Get_SizeInScreenPixels(Conversion.ToHandle(this), out _OutResult_);
                _interop_retval.ThrowIfError();
                return _OutResult_;
            }set
            {
                if( _interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // The documented range of 0 to 256 is not checked here. Enforcement, if any, is
                // left to the engine's error status.
                Cognex.Rbbt.Interop.InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_Set_SizeInScreenPixels(Conversion.ToHandle(this), value);
                _interop_retval.ThrowIfError();
            }
        }

        /// <summary>
        /// Gets or sets the X position of the center of the point.
        /// </summary>
        public double X
        {
            get
            {
                if( _interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                double _OutResult_;
                Cognex.Rbbt.Interop.InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_Get_X(Conversion.ToHandle(this), out _OutResult_);
                _interop_retval.ThrowIfError();
                return _OutResult_;
            }set
            {
                if( _interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // X is stored natively in the marker's coordinate space. Setting it may raise
                // Changed unless Changed is suspended.
                Cognex.Rbbt.Interop.InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_Set_X(Conversion.ToHandle(this), value);
                _interop_retval.ThrowIfError();
            }
        }

        /// <summary>
        /// Gets or sets the Y position of the center of the point.
        /// </summary>
        public double Y
        {
            get
            {
                if( _interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                double _OutResult_;
                Cognex.Rbbt.Interop.InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_Get_Y(Conversion.ToHandle(this), out _OutResult_);
                _interop_retval.ThrowIfError();
                return _OutResult_;
            }set
            {
                if( _interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // Y follows the same rules as X.
                Cognex.Rbbt.Interop.InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_Set_Y(Conversion.ToHandle(this), value);
                _interop_retval.ThrowIfError();
            }
        }

        /// <summary>
        /// Returns the <see cref="GraphicChildren"/> collection that contains the immediate child graphics of the graphic. 
        /// </summary>
        /// <remarks>
        /// It returns a valid <see cref="GraphicChildren"/> for both composite or basic graphics.  All graphic
        /// classes can own other graphics.  However, only composite graphics use the graphics they own as part of their
        /// structure. For a basic graphic, these child graphics (optional) are just additional annotation for the
        /// primary graphic. Besides the class and place-holder properties of the owned graphic, there is no connection
        /// made between properties of the primary graphic and either its own properties or the properties of its owned
        /// graphics.
        /// </remarks>
        public override GraphicChildren Children
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData _OutResult_;
                InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_Get_Children(Conversion.ToHandle(this), out _OutResult_);
                _interop_retval.ThrowIfError();
                // The children collection is wrapped anew on each read, in the same way as Parent.
                return Conversion.GetObject<GraphicChildren>(_OutResult_);
            }
        }
        /// <summary>
        /// Gets or sets the graphic's color.
        /// </summary>
        /// <remarks>
        /// <para>
        /// The color is expressed as a 32-bit hex number of the form 0xAARRGGBB.  Constants are available on the 
        /// <see cref="CogGraphicColor"/> class.
        /// </para>
        /// <para>
        /// If there is no color and fill color specified, (<see cref="GraphicInteractiveBase.Color"/> = 0 and 
        /// <see cref="GraphicInteractiveBase.FillColor"/> = 0), the graphic will not be visible as many shape classes 
        /// default to drawing nothing.
        /// </para>
        /// </remarks>
        public override Color32 Color
        {
            get
            {
                if( _interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                Color32 _OutResult_;
                Cognex.Rbbt.Interop.InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_Get_Color(Conversion.ToHandle(this), out _OutResult_);
                _interop_retval.ThrowIfError();
                return _OutResult_;
            }set
            {
                if( _interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // A colour of 0 for both Color and FillColor leaves the marker invisible, as the
                // remarks above state.
                Cognex.Rbbt.Interop.InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_Set_Color(Conversion.ToHandle(this), value);
                _interop_retval.ThrowIfError();
            }
        }

        /// <summary>
        /// Gets or sets the graphic's fill color.
        /// </summary>
        /// <remarks>
        /// If there is no color and fill color specified, (<see cref="GraphicInteractiveBase.Color"/> = 0 and 
        /// <see cref="GraphicInteractiveBase.FillColor"/> = 0), the graphic will not be visible as many shape classes 
        /// default to drawing nothing.
        /// </remarks>
        public override Color32 FillColor
        {
            get
            {
                if( _interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                Color32 _OutResult_;
                Cognex.Rbbt.Interop.InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_Get_FillColor(Conversion.ToHandle(this), out _OutResult_);
                _interop_retval.ThrowIfError();
                return _OutResult_;
            }set
            {
                if( _interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_Set_FillColor(Conversion.ToHandle(this), value);
                _interop_retval.ThrowIfError();
            }
        }
        /// <summary>
        /// Gets or sets the graphic's color while it is being dragged interactively.
        /// </summary>
        public override Color32 DragColor
        {
            get
            {
                if( _interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                Color32 _OutResult_;
                Cognex.Rbbt.Interop.InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_Get_DragColor(Conversion.ToHandle(this), out _OutResult_);
                _interop_retval.ThrowIfError();
                return _OutResult_;
            }set
            {
                if( _interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_Set_DragColor(Conversion.ToHandle(this), value);
                _interop_retval.ThrowIfError();
            }
        }
        /// <summary>
        /// Gets or sets the graphic's line style when it is being dragged interactively.
        /// </summary>
        public override GraphicLineStyleConstants DragLineStyle
        {
            get
            {
                if( _interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                GraphicLineStyleConstants _OutResult_;
                Cognex.Rbbt.Interop.InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_Get_DragLineStyle(Conversion.ToHandle(this), out _OutResult_);
                _interop_retval.ThrowIfError();
                return _OutResult_;
            }set
            {
                if( _interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_Set_DragLineStyle(Conversion.ToHandle(this), value);
                _interop_retval.ThrowIfError();
            }
        }

        /// <summary>
        /// Gets or sets the graphic's line width when it is being dragged interactively.
        /// </summary>
        /// <remarks>Range: 0 through 128.</remarks>
        public override int DragLineWidthInScreenPixels
        {
            get
            {
                if( _interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                int _OutResult_;
                Cognex.Rbbt.Interop.InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_Get_DragLineWidthInScreenPixels(Conversion.ToHandle(this), out _OutResult_);
                _interop_retval.ThrowIfError();
                return _OutResult_;
            }set
            {
                if( _interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // The range of 0 through 128 is documented but not checked here.
                Cognex.Rbbt.Interop.InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_Set_DragLineWidthInScreenPixels(Conversion.ToHandle(this), value);
                _interop_retval.ThrowIfError();
            }
        }

        /// <summary>
        /// Gets or sets which aspects of the graphic can be manipulated interactively. 
        /// </summary>
        /// <remarks>Use bitwise OR (|) to combine enumeration constants.&#160;</remarks>
        public override GraphicDOFConstants GraphicDOFEnableBase
        {
            get
            {
                if( _interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                GraphicDOFConstants _OutResult_;
                Cognex.Rbbt.Interop.InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_Get_GraphicDOFEnableBase(Conversion.ToHandle(this), out _OutResult_);
                _interop_retval.ThrowIfError();
                return _OutResult_;
            }set
            {
                if( _interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // This is the base-typed view of interactive freedom. It is read and written
                // through its own entry point, separate from GraphicDOFEnable.
                Cognex.Rbbt.Interop.InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_Set_GraphicDOFEnableBase(Conversion.ToHandle(this), value);
                _interop_retval.ThrowIfError();
            }
        }
        /// <summary>
        /// Controls user interaction with a <see cref="GraphicInteractiveBase"/> object. 
        /// </summary>
        /// <remarks>
        /// Use the <see cref="Interactive"/> property to specify whether the this object can be manipulated interactively.  
        /// <para>
        /// By default, <see cref="Interactive"/> is true.
        /// </para>
        /// </remarks>
        public override bool Interactive
        {
            get
            {
                if( _interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                bool _OutResult_;
                Cognex.Rbbt.Interop.InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_Get_Interactive(Conversion.ToHandle(this), out _OutResult_);
                _interop_retval.ThrowIfError();
                return _OutResult_;
            }set
            {
                if( _interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // Turning Interactive off stops the user from dragging the marker, so Dragging and
                // DraggingStopped are not expected from user input.
                Cognex.Rbbt.Interop.InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_Set_Interactive(Conversion.ToHandle(this), value);
                _interop_retval.ThrowIfError();
            }
        }

        /// <summary>
        /// Specifies the graphic's line style.
        /// </summary>
        /// <remarks>Use <see cref="GraphicLineStyleConstants"/> to set this property.</remarks>
        public override GraphicLineStyleConstants LineStyle
        {
            get
            {
                if( _interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                GraphicLineStyleConstants _OutResult_;
                Cognex.Rbbt.Interop.InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_Get_LineStyle(Conversion.ToHandle(this), out _OutResult_);
                _interop_retval.ThrowIfError();
                return _OutResult_;
            }set
            {
                if( _interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_Set_LineStyle(Conversion.ToHandle(this), value);
                _interop_retval.ThrowIfError();
            }
        }

        /// <summary>
        /// Specifies the graphic's line width.
        /// </summary>
        /// <remarks>Range: 0 through 128.</remarks>
        public override int LineWidthInScreenPixels
        {
            get
            {
                if( _interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                int _OutResult_;
                Cognex.Rbbt.Interop.InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_Get_LineWidthInScreenPixels(Conversion.ToHandle(this), out _OutResult_);
                _interop_retval.ThrowIfError();
                return _OutResult_;
            }set
            {
                if( _interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // The range of 0 through 128 is documented but not checked here.
                Cognex.Rbbt.Interop.InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_Set_LineWidthInScreenPixels(Conversion.ToHandle(this), value);
                _interop_retval.ThrowIfError();
            }
        }
        /// <summary>
        /// Gets or sets the cursor the mouse will be rendered when the
        /// <see cref="GraphicInteractiveBase"/> is interactive and the mouse is over it.
        /// </summary>
        public override StandardCursorConstants MouseCursor
        {
            get
            {
                if( _interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                StandardCursorConstants _OutResult_;
                Cognex.Rbbt.Interop.InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_Get_MouseCursor(Conversion.ToHandle(this), out _OutResult_);
                _interop_retval.ThrowIfError();
                return _OutResult_;
            }set
            {
                if( _interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_Set_MouseCursor(Conversion.ToHandle(this), value);
                _interop_retval.ThrowIfError();
            }
        }
        /// <summary>
        /// Gets/sets the parent graphic in a hierarchical graphic relationship. 
        /// </summary>
        /// <remarks>
        /// Generally, do not use the Parent property if a graphic is placed in a <see cref="CogGraphicLabel"/>.
        /// <para>&#160;</para>
        /// This property is useful for navigating hierarchical graphical structures.
        /// <para>&#160;</para>
        /// Normally a child is moved relative to its parent. However, it is sometimes useful to control the relative
        /// motion more directly.  The coordinate space for the parent influences how graphics are positioned.  A child
        /// graphic is moved using its parent's
        /// <see cref="GraphicInteractiveBase.CoordinateSpace">CoordinateSpace</see>
        /// </remarks>
        public override IGraphicParentChild Parent
        {
            get
            {
                if( _interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _OutResult_;
                Cognex.Rbbt.Interop.InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_Get_Parent(Conversion.ToHandle(this), out _OutResult_);
                _interop_retval.ThrowIfError();
                // The returned parent is rebuilt as a managed wrapper on each read, so two reads
                // may give different wrapper objects for one native parent. Equality through
                // Equals still holds because it compares native addresses.
                return Conversion.GetObject<IGraphicParentChild>(_OutResult_);
            }set
            {
                if( _interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // Both this object and the new parent are reduced to native handles before the
                // call.
                Cognex.Rbbt.Interop.InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_Set_Parent(Conversion.ToHandle(this), Conversion.ToHandle(value));
                _interop_retval.ThrowIfError();
            }
        }

        /// <summary>
        /// Gets or sets whether the graphic is selected for interactive movement.
        /// </summary>
        /// <remarks>
        /// If the <see cref="GraphicInteractiveBase.Selected"/> property is true, the graphic is drawn as a 
        /// handle in <see cref="GraphicInteractiveBase.SelectedLineWidthInScreenPixels"/> pixel units on the 
        /// screen.  Otherwise, the handle is not drawn.
        /// </remarks>
        public override bool Selected
        {
            get
            {
                if( _interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                bool _OutResult_;
                Cognex.Rbbt.Interop.InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_Get_Selected(Conversion.ToHandle(this), out _OutResult_);
                _interop_retval.ThrowIfError();
                return _OutResult_;
            }set
            {
                if( _interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_Set_Selected(Conversion.ToHandle(this), value);
                _interop_retval.ThrowIfError();
            }
        }
        /// <summary>
        /// Gets or sets the graphic's color when it is selected.
        /// </summary>
        /// <remarks>
        /// The color is expressed as a 32-bit hex number of the form 0xAARRGGBB. Constants are available on the 
        /// <see cref="CogGraphicColor"/> class.
        /// See the <see cref="GraphicInteractiveBase.Selected">Selected</see> property 
        /// for how to make a graphic appear as selected.
        /// </remarks>
        public override Color32 SelectedColor
        {
            get
            {
                if( _interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                Color32 _OutResult_;
                Cognex.Rbbt.Interop.InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_Get_SelectedColor(Conversion.ToHandle(this), out _OutResult_);
                _interop_retval.ThrowIfError();
                return _OutResult_;
            }set
            {
                if( _interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_Set_SelectedColor(Conversion.ToHandle(this), value);
                _interop_retval.ThrowIfError();
            }
        }

        /// <summary>
        /// Gets or sets the graphic's line style when it is selected.
        /// </summary>
        /// <remarks>
        /// Use <see cref="GraphicLineStyleConstants"/> to set this property.
        /// See the <see cref="GraphicInteractiveBase.Selected">Selected</see> property 
        /// for how to make a graphic appear as selected.
        /// </remarks>
        public override GraphicLineStyleConstants SelectedLineStyle
        {
            get
            {
                if( _interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                GraphicLineStyleConstants _OutResult_;
                Cognex.Rbbt.Interop.InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_Get_SelectedLineStyle(Conversion.ToHandle(this), out _OutResult_);
                _interop_retval.ThrowIfError();
                return _OutResult_;
            }set
            {
                if( _interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_Set_SelectedLineStyle(Conversion.ToHandle(this), value);
                _interop_retval.ThrowIfError();
            }
        }

        /// <summary>
        /// Gets or sets the graphic's line width when it is selected.
        /// </summary>
        /// <remarks>
        /// See the <see cref="GraphicInteractiveBase.Selected">Selected</see> property for how to make a graphic 
        /// appear as selected.
        /// <para>Range: 0 through 128.</para>
        /// </remarks>
        public override int SelectedLineWidthInScreenPixels
        {
            get
            {
                if( _interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                int _OutResult_;
                Cognex.Rbbt.Interop.InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_Get_SelectedLineWidthInScreenPixels(Conversion.ToHandle(this), out _OutResult_);
                _interop_retval.ThrowIfError();
                return _OutResult_;
            }set
            {
                if( _interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // The range of 0 through 128 is documented but not checked here.
                Cognex.Rbbt.Interop.InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_Set_SelectedLineWidthInScreenPixels(Conversion.ToHandle(this), value);
                _interop_retval.ThrowIfError();
            }
        }
        /// <summary>
        /// Gets or sets the tip text.
        /// </summary>
        public override string TipText
        {
            get
            {
                if( _interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // The native string is received as a pointer and converted afterwards. The status
                // is checked first, so a failed call never converts the pointer.
                Cognex.Rbbt.Interop.InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_Get_TipText(Conversion.ToHandle(this), out IntPtr _OutResult_raw_);
                _interop_retval.ThrowIfError();
                // Conversion.GetString builds the managed string from the native pointer.
                return Conversion.GetString(_OutResult_raw_);
            }set
            {
                if( _interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_Set_TipText(Conversion.ToHandle(this), value);
                _interop_retval.ThrowIfError();
            }
        }
        /// <summary>
        /// Specifies whether the graphic is visible.
        /// </summary>
        /// <remarks>If the Visible property is false, the graphic is not drawn.</remarks>
        public override bool Visible
        {
            get
            {
                if( _interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                bool _OutResult_;
                Cognex.Rbbt.Interop.InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_Get_Visible(Conversion.ToHandle(this), out _OutResult_);
                _interop_retval.ThrowIfError();
                return _OutResult_;
            }set
            {
                if( _interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // A hidden marker is still a live native object, and its properties remain
                // readable and writable.
                Cognex.Rbbt.Interop.InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_Set_Visible(Conversion.ToHandle(this), value);
                _interop_retval.ThrowIfError();
            }
        }
        /// <summary>
        /// Gets how many times this object has been suspended.
        /// </summary>
        public override int ChangedEventSuspended
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // This is a read-only view of the native suspension counter. Zero means Changed
                // events are delivered.
                int _OutResult_;
                InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_Get_ChangedEventSuspended(Conversion.ToHandle(this), out _OutResult_);
                _interop_retval.ThrowIfError();
                return _OutResult_;
            }
        }
        /// <summary>
        /// Gets or sets the <see cref="GraphicInteractiveBase.CoordinateSpace">coordinate space</see> name used to draw the
        /// <see cref="GraphicInteractiveBase"/>'s Selected knob.
        /// </summary>
        /// <remarks>
        /// If the Selected knob should be drawn in the <see cref="CommonCoordinateSpaceNames.PositionSpace"/>,
        /// the <see cref="GraphicInteractiveBase.CoordinateSpace">coordinate space</see> name should be 
        /// "PositionSpace" or the corresponding property in <see cref="CommonCoordinateSpaceNames"/>.
        /// This is a property map value that will be used to locate the corresponding 
        /// <see cref="GraphicInteractiveBase.CoordinateSpace">coordinate space</see> 
        /// when the graphic is displayed.  If 
        /// there is no value associated with this key, then the graphic interactive object will use its own
        /// <see cref="GraphicInteractiveBase.CoordinateSpace">coordinate space</see>.
        /// </remarks>
        public override string SelectedSpaceName
        {
            get
            {
                if( _interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // This read follows the same pointer-then-convert sequence as TipText.
                Cognex.Rbbt.Interop.InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_Get_SelectedSpaceName(Conversion.ToHandle(this), out IntPtr _OutResult_raw_);
                _interop_retval.ThrowIfError();
                return Conversion.GetString(_OutResult_raw_);
            }set
            {
                if( _interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // A name with no matching entry falls back to the graphic's own coordinate space,
                // as the remarks above describe.
                Cognex.Rbbt.Interop.InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_Set_SelectedSpaceName(Conversion.ToHandle(this), value);
                _interop_retval.ThrowIfError();
            }
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Returns an object of the same type and state that is a copy of this object.
        /// </summary>
        /// <param name="copyFlags">Specifies the properties and fields to copy.</param>
        /// <returns>A duplicate of this object.</returns>
        /// <remarks>Use this method to make a copy of this graphic object.</remarks>
        public PointMarker Copy(CopyShapeConstants copyFlags)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            InstanceData _OutResult_;
            // Copy returns the result typed as PointMarker. CopyBase below makes the same kind of
            // copy through a separate entry point typed as IGraphic.
            InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_Copy_0_MivaNix_CopyShapeConstantsconst_(Conversion.ToHandle(this), copyFlags, out _OutResult_);
            _interop_retval.ThrowIfError();
            // The copy is a separate native instance wrapped anew. It compares unequal to this
            // object because its native address differs.
            return Conversion.GetObject<PointMarker>(_OutResult_);
        }
        /// <summary>
        /// Returns an object of the same type and state that is a copy of this object.
        /// </summary>
        /// <param name="copyFlags">Specifies the properties and fields to copy.</param>
        /// <returns>A duplicate of this object.</returns>
        /// <remarks>Use this method to make a copy of this graphic object.</remarks>
        public override IGraphic CopyBase(CopyShapeConstants copyFlags)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            InstanceData _OutResult_;
            InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_CopyBase_0_MivaNix_CopyShapeConstantsconst_(Conversion.ToHandle(this), copyFlags, out _OutResult_);
            _interop_retval.ThrowIfError();
            // The result is returned through the IGraphic interface to satisfy the base-class
            // override.
            return Conversion.GetObject<IGraphic>(_OutResult_);
        }
        /// <summary>
        /// Computes the shortest distance from the graphic to a given point.
        /// </summary>
        /// <param name="x">The x coordinate of the point.</param>
        /// <param name="y">The y coordinate of the point.</param>
        /// <returns>
        /// A single value giving the distance from the given point to the closest point
        /// on the enclosing rectangle for the graphic.
        /// </returns>
        public double DistanceToPoint(double x, double y)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            double _OutResult_;
            // The distance is computed by the engine from x and y, which are given in the marker's
            // own coordinate space.
            InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_DistanceToPoint_0_double_1_doubleconst_(Conversion.ToHandle(this), x, y, out _OutResult_);
            _interop_retval.ThrowIfError();
            return _OutResult_;
        }
        /// <summary>
        /// Determines the smallest rectangle that bounds all of the graphic's display presence in its 
        /// <see cref="GraphicInteractiveBase.CoordinateSpace">CoordinateSpace.</see> 
        /// Bounding rectangles are used by <see cref="CogGraphicCollection"/> and <see cref="CogGraphicList"/> to
        /// determine which graphics need to be redrawn at a particular time using a process known as clipping.
        /// </summary>
        /// <param name="copyFlags">Determines whether to return a fast rectangle estimate.</param>
        /// <returns>The shape's smallest bounding rectangle in its <see cref="GraphicInteractiveBase.CoordinateSpace"/>.</returns>
        /// <remarks>
        /// Generally, use the default value for <strong>copyFlags</strong>,
        /// <see cref="MivaNix.CopyShapeConstants.StandardCopy"/>.
        /// This value provides an accurate bounding rectangle, including tip text (if any).
        /// <para>
        /// If enclosing rectangle calculations are slow for a graphic (for example, if a complicated transform is used),
        /// setting <strong>copyFlags</strong> to <see cref="CopyShapeConstants.FastEstimate"/> can return an estimate of
        /// the smallest bounding rectangle that contains the graphic.
        /// </para>
        /// Returning a conservative (large) estimate of the enclosing rectangle can slow the display response of an
        /// operator interface that is based on graphics contained in collections because more graphics will be flagged
        /// as needing to be redrawn, using up more execution time.  Returning a small (tight) estimate of the enclosing
        /// rectangle with the <see cref="CopyShapeConstants.FastEstimate"/> flag can cause redrawing errors in an
        /// application, where graphics disappear accidentally. For primitive shapes with a predetermined shape, such as
        /// rectangle or point marker, <strong>copyFlags</strong> has no effect, and the final value is always returned.
        /// <para>
        /// If a graphic is partially displayed off its display window or image, its <see cref="EnclosingRectangle"/>
        /// property returns rectangles for the parts of the graphic within the boundaries of the window or image.
        /// </para>
        /// </remarks>
        public Rectangle EnclosingRectangle(CopyShapeConstants copyFlags)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            InstanceData _OutResult_;
            InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_EnclosingRectangle_0_MivaNix_CopyShapeConstantsconst_(Conversion.ToHandle(this), copyFlags, out _OutResult_);
            _interop_retval.ThrowIfError();
            // The rectangle is built by the engine and wrapped on return. copyFlags is passed
            // through unchanged.
            return Conversion.GetObject<Rectangle>(_OutResult_);
        }
        /// <summary>
        /// Sets the graphic's position, rotation, and size to fit a rectangle.
        /// </summary>
        /// <param name="boundingRectangle">Rectangle fitting.</param>
        /// <remarks>
        /// The <strong>FitToBoundingBox</strong> method sets the graphic's position, rotation, and size to fit a
        /// rectangle.  Only certain shapes classes have fitting methods.  This method is useful for mapping a graphic
        /// placed in one image to another coordinate space, so that it corresponds with the new coordinate space.  This
        /// method just constructs the appropriate
        /// <see cref="GraphicInteractiveBase.CoordinateSpace">CoordinateSpace</see> before calling 
        /// <see cref="FitToBoundingBox"/>.
        /// </remarks>
        public void FitToBoundingBox(Rectangle boundingRectangle)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // The rectangle is passed by its native handle, so the method works on the engine's
            // copy of the rectangle and not on managed fields.
            InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_FitToBoundingBox_0_const_MivaNix_Rectangle_ref_(Conversion.ToHandle(this), Conversion.ToHandle(boundingRectangle));
            _interop_retval.ThrowIfError();
        }
        /// <summary>
        /// Sets the graphic's position, rotation, and size to fit an image.
        /// </summary>
        /// <param name="image">Image fitting.</param>
        /// <param name="xScale">X scaling factor.</param>
        /// <param name="yScale">Y scaling factor.</param>
        /// <remarks>
        /// The <strong>FitToImage</strong> method sets the graphic's position, rotation, and size to fit an image.
        /// Only certain shapes classes have fitting methods.  This method is useful for mapping a graphic placed in
        /// one image to another coordinate space, so that it corresponds with the new coordinate space.  This method
        /// just constructs the appropriate
        /// <see cref="GraphicInteractiveBase.CoordinateSpace">CoordinateSpace</see> before calling
        /// <see cref="FitToImage"/>.
        /// </remarks>
        public void FitToImage(IImage image, double xScale, double yScale)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // The image is passed by handle, together with the two scale factors, in one call.
            InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_FitToImage_0_const_MivaNix_IImage_ref__1_double_2_double(Conversion.ToHandle(this), Conversion.ToHandle(image), xScale, yScale);
            _interop_retval.ThrowIfError();
        }
        /// <summary>
        /// Gets the graphic's x position, y position, rotation, and size values.
        /// </summary>
        /// <param name="x">Graphic's x position.</param>
        /// <param name="y">Graphic's y position.</param>
        /// <param name="rotation">Graphic's rotation (in degrees).</param>
        /// <param name="sizeInScreenPixels">Graphic's size (in screen pixels).</param>
        /// <remarks>
        /// This method provides programmers an alternative to using the <see cref="PointMarker.X"/>,
        /// <see cref="PointMarker.Y"/>, <see cref="PointMarker.Rotation"/>, and <see cref="PointMarker.SizeInScreenPixels"/>
        /// properties.
        /// </remarks>
        public void GetCenterRotationSize(out double x, out double y, out double rotation, out int sizeInScreenPixels)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // All four values come from one native call, so they describe a single state. Reading
            // X, Y, Rotation and SizeInScreenPixels separately takes four calls, and a drag in
            // between could mix positions.
            InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_GetCenterRotationSize_0_double_ref__1_double_ref__2_double_ref__3_int32_t_ref_const_(Conversion.ToHandle(this), out x, out y, out rotation, out sizeInScreenPixels);
            _interop_retval.ThrowIfError();
        }
        /// <summary>
        /// Constructs a transform suitable for mapping coordinates in the graphic's
        /// <see cref="GraphicInteractiveBase.CoordinateSpace">CoordinateSpace</see> to those of its
        /// <see cref="Parent"/>.
        /// </summary>
        /// <returns>Tranformation from child to parent.</returns>
        public override ITransform2D GetParentFromChildTransform()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            InstanceData _OutResult_;
            InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_GetParentFromChildTransform_const_(Conversion.ToHandle(this), out _OutResult_);
            _interop_retval.ThrowIfError();
            // The transform is built natively and wrapped on return, so each call yields a new
            // wrapper.
            return Conversion.GetObject<ITransform2D>(_OutResult_);
        }
        /// <summary>
        /// Applies a general transformation to the data object, mapping this graphic to a different coordinate system.
        /// </summary>
        /// <param name="transform">Transform to map to the shape.</param>
        /// <param name="copyFlags">Specifies the properties and fields to copy.</param>
        /// <returns>Result of transform.</returns>
        public IShape Map(ITransform2D transform, CopyShapeConstants copyFlags)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            InstanceData _OutResult_;
            // Both the marker and the transform travel as native handles, and copyFlags decides
            // which properties carry over to the result.
            InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_Map_0_const_MivaNix_ITransform2D_ref__1_MivaNix_CopyShapeConstantsconst_(Conversion.ToHandle(this), Conversion.ToHandle(transform), copyFlags, out _OutResult_);
            _interop_retval.ThrowIfError();
            // Map returns IShape, while MapLinear returns PointMarker. The general transform
            // result is requested through the interface type.
            return Conversion.GetObject<IShape>(_OutResult_);
        }
        /// <summary>
        /// Applies a linear transformation to the data object, mapping this graphic to a different coordinate system.
        /// </summary>
        /// <param name="transform">Transform to map to the shape.</param>
        /// <param name="copyFlags">Specifies the properties and fields to copy.</param>
        /// <returns>Result of transform.</returns>
        public PointMarker MapLinear(Transform2DLinear transform, CopyShapeConstants copyFlags)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            InstanceData _OutResult_;
            InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_MapLinear_0_const_MivaNix_Transform2DLinear_ref__1_MivaNix_CopyShapeConstantsconst_(Conversion.ToHandle(this), Conversion.ToHandle(transform), copyFlags, out _OutResult_);
            _interop_retval.ThrowIfError();
            // MapLinear returns a new wrapper of the same class. The receiver is passed as const
            // to the engine, which indicates it is not changed.
            return Conversion.GetObject<PointMarker>(_OutResult_);
        }
        /// <summary>
        /// Sets the graphic's x position, y position, rotation, and size values.
        /// </summary>
        /// <param name="x">Graphic's x position.</param>
        /// <param name="y">Graphic's y position.</param>
        /// <param name="rotation">Graphic's rotation (in degrees).</param>
        /// <param name="sizeInScreenPixels">Graphic's size (in screen pixels).</param>
        /// <remarks>
        /// This method provides programmers an alternative to using the <see cref="PointMarker.X"/>,
        /// <see cref="PointMarker.Y"/>, <see cref="PointMarker.Rotation"/>, and <see cref="PointMarker.SizeInScreenPixels"/>
        /// properties.
        /// </remarks>
        public void SetCenterRotationSize(double x, double y, double rotation, int sizeInScreenPixels)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // All four values are set in one native call. Setting the four properties one by one
            // takes four calls and can raise Changed after each one unless Changed is suspended.
            InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_SetCenterRotationSize_0_double_1_double_2_double_3_int32_t(Conversion.ToHandle(this), x, y, rotation, sizeInScreenPixels);
            _interop_retval.ThrowIfError();
        }
        /// <summary>
        /// Enables the <see cref="Changed"/> event, and if suspended events weren't ignored, raises the event.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // Resume and suspend are counted natively. One Resume undoes one Suspend, and Changed
            // fires only when the count returns to zero.
            InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this));
            _interop_retval.ThrowIfError();
        }
        /// <summary>
        /// Disables the <see cref="Changed"/> event.
        /// </summary>
        /// <remarks>
        /// <para>
        /// When you finish changing properties, call the <see cref="ResumeAndRaiseChangedEvent"/> method to re-enable
        /// the event and indicate that changes occurred while the event was suspended.  The <see cref="Changed"/> event
        /// fires as soon as the reference count of suspended calls reaches zero, as determined by the 
        /// <see cref="ChangedEventSuspended"/> property.
        /// </para>
        /// <para>
        /// To disable the <see cref="Changed"/> event even when calls to the
        /// <see cref="ResumeAndRaiseChangedEvent"/> method have been made, call this method one extra time.  The
        /// <see cref="Changed"/> event activities are not reported until after all suspension counts are relieved.
        /// </para>
        /// </remarks>
        public override void SuspendChangedEvent()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // Each call raises the native suspension count by one. Every call needs a matching
            // ResumeAndRaiseChangedEvent, or Changed stays disabled.
            InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_SuspendChangedEvent_(Conversion.ToHandle(this));
            _interop_retval.ThrowIfError();
        }
        /// <summary>
        /// Get runtime type.
        /// </summary>
        /// <returns>the runtime type meta data of this object.</returns>
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            InstanceData _OutResult_;
            InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_GetTypeMeta_const_(Conversion.ToHandle(this), out _OutResult_);
            _interop_retval.ThrowIfError();
            // The type metadata is obtained from the engine and wrapped. It describes the native
            // type, not this wrapper class.
            return Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
        }
        /// <summary>Return a string that represents the current object.</summary>
        /// <returns>A string that represents the current <see cref="PointMarker" />.</returns>
        public override string ToString()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // ToString text is produced by the engine and follows the same pointer-then-convert
            // sequence, so its format is decided natively.
            Cognex.Rbbt.Interop.InstanceData _interop_retval = InteropSupport.MivaNix_PointMarker_ToString_(Conversion.ToHandle(this), out IntPtr _OutResult_raw_);
            _interop_retval.ThrowIfError();
            return Conversion.GetString(_OutResult_raw_);
        }
        /// <summary>Hash function of PointMarker.</summary>
        /// <returns>Hash code for this instance.</returns>
        public override int GetHashCode()
        {
            // This reads the Handle property, which returns the same field that the other members
            // test directly. A wrapper with no handle throws here rather than returning a hash, so
            // it cannot be used as a dictionary key.
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // The hash is taken from the native address behind the handle. Two wrapper objects
            // that hold the same native instance therefore hash alike, and two distinct native
            // instances with equal property values hash differently.
            return Handle.Address.GetHashCode();
        }
        /// <summary>Object Equals function for PointMarker.</summary>
        /// <returns>true if the two objects are equal.</returns>
        /// <param name="obj">Object to compare.</param>
        public override bool Equals(object obj)
        {
            // A null argument is unequal before any hash is taken. This matters because
            // GetHashCode throws when the handle is gone.
            if (obj == null)
            {
                return false;
            }

            // Equality is decided by comparing native addresses. Two PointMarker wrappers around
            // one native instance compare equal. Only PointMarker arguments that still hold a
            // handle can be equal.
            PointMarker other = obj as PointMarker;
            if ((object)other == null || other.Handle == null)
            {
                return false;
            }
            return GetHashCode() == other.GetHashCode() && Handle.Address.Equals(other.Handle.Address);
        }
        /// <summary>
        /// == operator for PointMarker objects.
        /// </summary>
        /// <returns>True if the two PointMarker objects are equal.</returns>
        /// <param name="a">First PointMarker object to compare.</param>
        /// <param name="b">Second PointMarker object to compare.</param>
        public static bool operator ==(PointMarker a, PointMarker b)
        {
            // The operands are cast to object so the null test uses reference comparison. Using ==
            // on PointMarker here would call this operator again and recurse without end.
            if ((object)a == null)
            {
                // Two null operands are equal, and a null left operand against a non-null right
                // one is unequal. Equals is never called on null.
                return (object)b == null;
            }
            // A non-null left operand delegates to Equals, so operator equality follows the same
            // address-based rule.
            return a.Equals(b);
        }
        /// <summary>
        /// != operator for PointMarker objects.
        /// </summary>
        /// <returns>True if the two PointMarker objects are not equal.</returns>
        /// <param name="a">First PointMarker object to compare.</param>
        /// <param name="b">Second PointMarker object to compare.</param>
        public static bool operator !=(PointMarker a, PointMarker b)
        {
            // Inequality is defined as the negation of ==, so the two operators can never
            // disagree.
            return !(a == b);
        }
        #endregion
        /// <summary>
        /// This private class holds every native entry point and the event adapters. Callers
        /// outside this class reach the engine only through the public members above.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// All entry points load from one native library, which is looked up when the first
            /// call runs. A missing library shows up at that first call, not at load time of this
            /// type.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Construct_(out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Get_GraphicDOFEnable(IntPtr instance, out PointMarkerDOFConstants _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Get_GraphicType(IntPtr instance, out PointMarkerGraphicTypeConstants _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Get_Rotation(IntPtr instance, out double _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Get_SizeInScreenPixels(IntPtr instance, out int _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Get_X(IntPtr instance, out double _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Get_Y(IntPtr instance, out double _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Get_Children(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Get_Color(IntPtr instance, out Color32 _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Get_FillColor(IntPtr instance, out Color32 _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Get_DragColor(IntPtr instance, out Color32 _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Get_DragLineStyle(IntPtr instance, out GraphicLineStyleConstants _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Get_DragLineWidthInScreenPixels(IntPtr instance, out int _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Get_GraphicDOFEnableBase(IntPtr instance, out GraphicDOFConstants _OutResult_);
            /// <summary>
            /// Booleans are marshaled as one byte. The default marshaling for bool uses four bytes,
            /// which would not match a one-byte native value.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Get_Interactive(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Get_LineStyle(IntPtr instance, out GraphicLineStyleConstants _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Get_LineWidthInScreenPixels(IntPtr instance, out int _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Get_MouseCursor(IntPtr instance, out StandardCursorConstants _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Get_Parent(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            /// <summary>
            /// The one-byte marshaling rule applies to this getter as well.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Get_Selected(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Get_SelectedColor(IntPtr instance, out Color32 _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Get_SelectedLineStyle(IntPtr instance, out GraphicLineStyleConstants _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Get_SelectedLineWidthInScreenPixels(IntPtr instance, out int _OutResult_);
            /// <summary>
            /// String results come back as a raw pointer and are turned into a managed string by
            /// Conversion.GetString, not by the marshaler.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Get_TipText(IntPtr instance, out IntPtr _OutResult_);
            /// <summary>
            /// The one-byte marshaling rule applies to this getter as well.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Get_Visible(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Get_ChangedEventSuspended(IntPtr instance, out int _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Get_SelectedSpaceName(IntPtr instance, out IntPtr _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Set_GraphicDOFEnable(IntPtr instance, PointMarkerDOFConstants newVal);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Set_GraphicType(IntPtr instance, PointMarkerGraphicTypeConstants newVal);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Set_Rotation(IntPtr instance, double newVal);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Set_SizeInScreenPixels(IntPtr instance, int newVal);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Set_X(IntPtr instance, double newVal);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Set_Y(IntPtr instance, double newVal);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Set_Color(IntPtr instance, Color32 value);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Set_FillColor(IntPtr instance, Color32 value);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Set_DragColor(IntPtr instance, Color32 value);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Set_DragLineStyle(IntPtr instance, GraphicLineStyleConstants value);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Set_DragLineWidthInScreenPixels(IntPtr instance, int value);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Set_GraphicDOFEnableBase(IntPtr instance, GraphicDOFConstants value);
            /// <summary>
            /// Setters use the same one-byte bool marshaling as the getters, so values round-trip
            /// unchanged.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Set_Interactive(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Set_LineStyle(IntPtr instance, GraphicLineStyleConstants value);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Set_LineWidthInScreenPixels(IntPtr instance, int value);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Set_MouseCursor(IntPtr instance, StandardCursorConstants value);
            /// <summary>
            /// A parent is passed as a raw handle, so any IGraphicParentChild value must first be
            /// converted by Conversion.ToHandle.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Set_Parent(IntPtr instance, IntPtr value);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Set_Selected(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Set_SelectedColor(IntPtr instance, Color32 value);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Set_SelectedLineStyle(IntPtr instance, GraphicLineStyleConstants value);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Set_SelectedLineWidthInScreenPixels(IntPtr instance, int value);
            /// <summary>
            /// The string is sent as UTF-8, so text outside ASCII keeps its characters as long as
            /// the native side reads UTF-8.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Set_TipText(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string value);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Set_Visible(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);
            /// <summary>
            /// The space name is passed as UTF-8, the same as TipText.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Set_SelectedSpaceName(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string value);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Copy_0_MivaNix_CopyShapeConstantsconst_(IntPtr instance, CopyShapeConstants copyFlags, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_CopyBase_0_MivaNix_CopyShapeConstantsconst_(IntPtr instance, CopyShapeConstants copyFlags, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_DistanceToPoint_0_double_1_doubleconst_(IntPtr instance, double x, double y, out double _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_EnclosingRectangle_0_MivaNix_CopyShapeConstantsconst_(IntPtr instance, CopyShapeConstants copyFlags, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_FitToBoundingBox_0_const_MivaNix_Rectangle_ref_(IntPtr instance, IntPtr boundingRectangle);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_FitToImage_0_const_MivaNix_IImage_ref__1_double_2_double(IntPtr instance, IntPtr image, double xScale, double yScale);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_GetCenterRotationSize_0_double_ref__1_double_ref__2_double_ref__3_int32_t_ref_const_(IntPtr instance, out double x, out double y, out double rotation, out int sizeInScreenPixels);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_GetParentFromChildTransform_const_(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Map_0_const_MivaNix_ITransform2D_ref__1_MivaNix_CopyShapeConstantsconst_(IntPtr instance, IntPtr transform, CopyShapeConstants copyFlags, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_MapLinear_0_const_MivaNix_Transform2DLinear_ref__1_MivaNix_CopyShapeConstantsconst_(IntPtr instance, IntPtr transform, CopyShapeConstants copyFlags, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_SetCenterRotationSize_0_double_1_double_2_double_3_int32_t(IntPtr instance, double x, double y, double rotation, int sizeInScreenPixels);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_ResumeAndRaiseChangedEvent_(IntPtr instance);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_SuspendChangedEvent_(IntPtr instance);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_GetTypeMeta_const_(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_ToString_(IntPtr instance, out IntPtr _OutResult_);
            /// <summary>
            /// These entry points read the same flag values as the Sf constants, but from the
            /// engine.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Member_Get_SfX(out long _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Member_Get_SfY(out long _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Member_Get_SfRotation(out long _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Member_Get_SfSizeInScreenPixels(out long _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_Member_Get_SfGraphicType(out long _OutResult_);
            /// <summary>
            /// The releaseGCHandle pointer is passed together with the callback so that native code
            /// has a way to let go of the managed side when the registration ends.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, PointMarkerChangedEventCallback callback, IntPtr releaseGCHandle);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_DraggingEvent_Subscribe(IntPtr instance, long subscriberId, PointMarkerDraggingEventCallback callback, IntPtr releaseGCHandle);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_DraggingEvent_Unsubscribe(IntPtr instance, long subscriberId);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_DraggingStoppedEvent_Subscribe(IntPtr instance, long subscriberId, PointMarkerDraggingStoppedEventCallback callback, IntPtr releaseGCHandle);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_PointMarker_DraggingStoppedEvent_Unsubscribe(IntPtr instance, long subscriberId);
            /// <summary>
            /// The second parameter is marked [Out], which affects marshaling direction only. The
            /// delegate signature must match what the native library calls, or the call stack is
            /// corrupted.
            /// </summary>
            public delegate void PointMarkerChangedEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [Out] Cognex.Rbbt.Interop.InstanceData arg0);
            /// <summary>
            /// Each nested event class adapts one native event to the generic interop event
            /// handler. The base class decides when Subscribe and Unsubscribe run.
            /// </summary>
            public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<ChangedEventArgs>
            {
                private PointMarkerChangedEventCallback callback;
                public ChangedEvent()
                {
                    // The callback is kept in a field rather than created at the call site. The
                    // delegate handed to native code must stay referenced while native code may
                    // call it, and the field ties its lifetime to this handler object.
                    callback = (sender, arg0) =>
                    {
                        // Both native values are turned back into managed objects before Raise.
                        // The sender is requested as a plain object, so handlers receive whatever
                        // wrapper Conversion produces for that instance.
                        Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
                    };
                }
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    // The native side receives the subscriber id, the callback and a release
                    // function pointer. Any error from the engine is thrown, so a failed
                    // subscription surfaces to the code that added the handler.
                    PointMarker.InteropSupport.MivaNix_PointMarker_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    // Unsubscribe needs only the owner and the subscriber id. The id passed here
                    // must be the one used at subscribe time, or the native side cannot find the
                    // registration.
                    PointMarker.InteropSupport.MivaNix_PointMarker_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            public delegate void PointMarkerDraggingEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [Out] Cognex.Rbbt.Interop.InstanceData arg0);
            /// <summary>
            /// The Dragging adapter reports intermediate positions while the user moves the marker.
            /// </summary>
            public class DraggingEvent : Cognex.Rbbt.Interop.InteropEventHandler<DraggingEventArgs>
            {
                private PointMarkerDraggingEventCallback callback;
                public DraggingEvent()
                {
                    // The callback is the same shape as the Changed callback, but it is bound to
                    // the Dragging native subscription through its own delegate type.
                    callback = (sender, arg0) =>
                    {
                        Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<DraggingEventArgs>(arg0));
                    };
                }
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    // This is the Dragging counterpart of the Changed subscription, with the same
                    // argument order and error handling.
                    PointMarker.InteropSupport.MivaNix_PointMarker_DraggingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    PointMarker.InteropSupport.MivaNix_PointMarker_DraggingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            public delegate void PointMarkerDraggingStoppedEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [Out] Cognex.Rbbt.Interop.InstanceData arg0);
            /// <summary>
            /// The DraggingStopped adapter reports the final position when the interaction ends.
            /// </summary>
            public class DraggingStoppedEvent : Cognex.Rbbt.Interop.InteropEventHandler<DraggingEventArgs>
            {
                private PointMarkerDraggingStoppedEventCallback callback;
                public DraggingStoppedEvent()
                {
                    // The DraggingStopped callback converts its argument to DraggingEventArgs, the
                    // same argument type as Dragging. Handlers can therefore share code between
                    // the two events.
                    callback = (sender, arg0) =>
                    {
                        Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<DraggingEventArgs>(arg0));
                    };
                }
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    // This is the DraggingStopped counterpart, with the same argument order and
                    // error handling.
                    PointMarker.InteropSupport.MivaNix_PointMarker_DraggingStoppedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    PointMarker.InteropSupport.MivaNix_PointMarker_DraggingStoppedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
        }
   }
}
