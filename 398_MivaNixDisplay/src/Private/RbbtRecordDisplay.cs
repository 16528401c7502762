/*
 * Wraps one native display object behind the display base type, so managed code can show a record
 * or image, control pan, zoom, grids, color maps and mouse handling, and receive input events.
 * Nearly every property, method and event accessor follows the same path. It rejects a null handle
 * with ObjectDisposedException, then calls the matching DllImport entry in the nested
 * InteropSupport class with the native pointer. It checks the returned status with ThrowIfError
 * before any out value is used. Object results come back as InstanceData and become managed
 * wrappers through the interop Conversion helpers. Events go through the shared EventManager,
 * keyed by a tag and paired with a nested handler class whose overrides call the native subscribe
 * and unsubscribe entries.
 */
namespace MivaNix.Display.Private;

/// <summary>
/// Sealed wrapper whose only state is the native handle. It caches no property values, so every
/// getter asks the native side afresh, and two reads in a row can differ if native state changed
/// between them. It implements IObject through the Handle property, which the interop layer and
/// this class's own equality members read.
/// </summary>
public sealed class RbbtRecordDisplay : RbbtDisplayBase, Cognex.Rbbt.IObject
{
    /// <summary>
    /// The native object this wrapper stands for. It is assigned only in the two constructors.
    /// Every checked member treats null as a disposed object and throws ObjectDisposedException
    /// with the name "Handle", before any native call is made.
    /// </summary>
    private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

    /// <summary>
    /// Gives the interop layer access to the handle. The event accessors pass it to EventManager,
    /// and GetHashCode and Equals read its Address. It returns the field without a null check, so
    /// it yields null where the other members would throw.
    /// </summary>
    public override Cognex.Rbbt.Interop.IInteropHandle Handle
    {
        get
        {
            return _interopHandle;
        }
    }

    /// <summary>
    /// Creates a new native display. The native Construct entry returns a status and, through its
    /// out parameter, the data for the new instance. Only after the status passes is that data
    /// wrapped in an InteropHandle, so a failed construction ends in an exception and the caller
    /// never receives a reference.
    /// </summary>
    public RbbtRecordDisplay()
    {
        Cognex.Rbbt.Interop.InstanceData _Result, _OutResult_;
        _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Construct_(out _OutResult_);
        // The check sits before the handle is built, so a failed call surfaces as an exception
        // rather than as a wrapper around whatever the out parameter happens to hold.
        _Result.ThrowIfError();
        _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_OutResult_);
    }

    /// <summary>
    /// Adopts a handle that already exists, for code in this assembly that holds one. It makes no
    /// native call and no check. If it is given null, every checked member of the new object throws
    /// ObjectDisposedException from its first line.
    /// </summary>
    internal RbbtRecordDisplay(Cognex.Rbbt.Interop.InteropHandle handle)
    {
        _interopHandle = handle;
    }

    /// <summary>
    /// Adding a handler registers it with EventManager under this object's handle and the Changed
    /// tag. The second type argument names InteropSupport.ChangedEvent, whose Subscribe override
    /// calls the native ChangedEvent_Subscribe entry. Its callback converts the native argument
    /// data into ChangedEventArgs before raising.
    /// </summary>
    public override event System.EventHandler<MivaNix.ChangedEventArgs> Changed
    {
        add
        {
            // The disposed check runs on add as well as remove, so attaching or detaching a
            // handler on a wrapper with no handle throws instead of handing EventManager a null
            // handle.
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            // The enum tag is cast to long to match EventManager's parameter. Add and remove pass
            // the same handle, the same tag and the same handler value, and changing the tag on
            // one side only would leave them mismatched.
            Cognex.Rbbt.Interop.EventManager.Subscribe<MivaNix.ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, (long)RbbtRecordDisplayTaggedEvents.Changed, value);
        }
        remove
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            // Unsubscribe takes only the argument type. The handler class is named only on the
            // subscribe side, in the add accessor above.
            Cognex.Rbbt.Interop.EventManager.Unsubscribe<MivaNix.ChangedEventArgs>(Handle, (long)RbbtRecordDisplayTaggedEvents.Changed, value);
        }
    }

#pragma warning disable 109, 114
    /// <summary>
    /// Click carries no data. ClickEvent's native callback has only a sender, and it raises with
    /// EventArgs.Empty, so handlers get no coordinates here; MouseDown and MouseUp below carry
    /// MouseEventArgs.
    /// </summary>
    public override event System.EventHandler<System.EventArgs> Click
    {
        add
        {
            // Uses the Click tag and ClickEvent. Copying this accessor for a new event means
            // changing the tag, the handler class and the argument type together, since each names
            // a different native subscribe entry.
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, InteropSupport.ClickEvent>(Handle, (long)RbbtRecordDisplayTaggedEvents.Click, value);
        }
        remove
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, (long)RbbtRecordDisplayTaggedEvents.Click, value);
        }
    }
#pragma warning restore 109, 114

#pragma warning disable 109, 114
    /// <summary>
    /// Raised through ContextMenuEvent with EventArgs.Empty. It is separate from the PopupMenu
    /// property, which is a bool read and written through its own entries; nothing in this wrapper
    /// links the two.
    /// </summary>
    public override event System.EventHandler<System.EventArgs> ContextMenu
    {
        add
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, InteropSupport.ContextMenuEvent>(Handle, (long)RbbtRecordDisplayTaggedEvents.ContextMenu, value);
        }
        remove
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, (long)RbbtRecordDisplayTaggedEvents.ContextMenu, value);
        }
    }
#pragma warning restore 109, 114

#pragma warning disable 109, 114
    /// <summary>
    /// Same shape as Click: the native callback supplies only a sender, handlers receive
    /// EventArgs.Empty, and the subscription uses the DoubleClick tag and its own native entry.
    /// </summary>
    public override event System.EventHandler<System.EventArgs> DoubleClick
    {
        add
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, InteropSupport.DoubleClickEvent>(Handle, (long)RbbtRecordDisplayTaggedEvents.DoubleClick, value);
        }
        remove
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, (long)RbbtRecordDisplayTaggedEvents.DoubleClick, value);
        }
    }
#pragma warning restore 109, 114

#pragma warning disable 109, 114
    /// <summary>
    /// MouseMove, MouseDown and MouseUp all deliver MouseEventArgs. Each has its own tag and its
    /// own handler class with a distinct native subscribe entry, so a handler added to one of them
    /// receives none of the others.
    /// </summary>
    public override event System.EventHandler<MivaNix.Display.MouseEventArgs> MouseMove
    {
        add
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.EventManager.Subscribe<MivaNix.Display.MouseEventArgs, InteropSupport.MouseMoveEvent>(Handle, (long)RbbtRecordDisplayTaggedEvents.MouseMove, value);
        }
        remove
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.EventManager.Unsubscribe<MivaNix.Display.MouseEventArgs>(Handle, (long)RbbtRecordDisplayTaggedEvents.MouseMove, value);
        }
    }
#pragma warning restore 109, 114

#pragma warning disable 109, 114
    /// <summary>
    /// MouseDownEvent converts the native argument data to MouseEventArgs with Conversion.GetObject
    /// before raising. Handlers therefore get a managed object and never see the raw InstanceData.
    /// </summary>
    public override event System.EventHandler<MivaNix.Display.MouseEventArgs> MouseDown
    {
        add
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.EventManager.Subscribe<MivaNix.Display.MouseEventArgs, InteropSupport.MouseDownEvent>(Handle, (long)RbbtRecordDisplayTaggedEvents.MouseDown, value);
        }
        remove
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.EventManager.Unsubscribe<MivaNix.Display.MouseEventArgs>(Handle, (long)RbbtRecordDisplayTaggedEvents.MouseDown, value);
        }
    }
#pragma warning restore 109, 114

#pragma warning disable 109, 114
    /// <summary>
    /// Mirrors MouseDown with the MouseUp tag and MouseUpEvent. Removing a handler must use the
    /// same event, since each one is a separate registration.
    /// </summary>
    public override event System.EventHandler<MivaNix.Display.MouseEventArgs> MouseUp
    {
        add
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.EventManager.Subscribe<MivaNix.Display.MouseEventArgs, InteropSupport.MouseUpEvent>(Handle, (long)RbbtRecordDisplayTaggedEvents.MouseUp, value);
        }
        remove
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.EventManager.Unsubscribe<MivaNix.Display.MouseEventArgs>(Handle, (long)RbbtRecordDisplayTaggedEvents.MouseUp, value);
        }
    }
#pragma warning restore 109, 114

#pragma warning disable 109, 114
    /// <summary>
    /// KeyDown and KeyUp share KeyEventArgs, while KeyPress uses KeyPressEventArgs. Each handler
    /// class lambda converts the native arg0 to its own argument type.
    /// </summary>
    public override event System.EventHandler<MivaNix.Display.KeyEventArgs> KeyDown
    {
        add
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.EventManager.Subscribe<MivaNix.Display.KeyEventArgs, InteropSupport.KeyDownEvent>(Handle, (long)RbbtRecordDisplayTaggedEvents.KeyDown, value);
        }
        remove
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.EventManager.Unsubscribe<MivaNix.Display.KeyEventArgs>(Handle, (long)RbbtRecordDisplayTaggedEvents.KeyDown, value);
        }
    }
#pragma warning restore 109, 114

#pragma warning disable 109, 114
    /// <summary>
    /// Uses the KeyUp tag and KeyUpEvent. Subscribing here does not receive KeyDown or KeyPress
    /// calls.
    /// </summary>
    public override event System.EventHandler<MivaNix.Display.KeyEventArgs> KeyUp
    {
        add
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.EventManager.Subscribe<MivaNix.Display.KeyEventArgs, InteropSupport.KeyUpEvent>(Handle, (long)RbbtRecordDisplayTaggedEvents.KeyUp, value);
        }
        remove
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.EventManager.Unsubscribe<MivaNix.Display.KeyEventArgs>(Handle, (long)RbbtRecordDisplayTaggedEvents.KeyUp, value);
        }
    }
#pragma warning restore 109, 114

#pragma warning disable 109, 114
    /// <summary>
    /// Delivers KeyPressEventArgs, a different type from the KeyEventArgs of KeyDown and KeyUp,
    /// converted in KeyPressEvent's callback.
    /// </summary>
    public override event System.EventHandler<MivaNix.Display.KeyPressEventArgs> KeyPress
    {
        add
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.EventManager.Subscribe<MivaNix.Display.KeyPressEventArgs, InteropSupport.KeyPressEvent>(Handle, (long)RbbtRecordDisplayTaggedEvents.KeyPress, value);
        }
        remove
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.EventManager.Unsubscribe<MivaNix.Display.KeyPressEventArgs>(Handle, (long)RbbtRecordDisplayTaggedEvents.KeyPress, value);
        }
    }
#pragma warning restore 109, 114

    /// <summary>
    /// DraggingStopped carries no argument data; its callback passes EventArgs.Empty. ShapeDragStop
    /// below is the variant whose handlers receive ShapeEventArgs.
    /// </summary>
    public override event System.EventHandler<System.EventArgs> DraggingStopped
    {
        add
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, InteropSupport.DraggingStoppedEvent>(Handle, (long)RbbtRecordDisplayTaggedEvents.DraggingStopped, value);
        }
        remove
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, (long)RbbtRecordDisplayTaggedEvents.DraggingStopped, value);
        }
    }

    /// <summary>
    /// Raised with ShapeEventArgs that ShapeClickEvent builds from the native argument with
    /// GetObject. Unlike Click, handlers here receive argument data.
    /// </summary>
    public override event System.EventHandler<MivaNix.Display.ShapeEventArgs> ShapeClick
    {
        add
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.EventManager.Subscribe<MivaNix.Display.ShapeEventArgs, InteropSupport.ShapeClickEvent>(Handle, (long)RbbtRecordDisplayTaggedEvents.ShapeClick, value);
        }
        remove
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.EventManager.Unsubscribe<MivaNix.Display.ShapeEventArgs>(Handle, (long)RbbtRecordDisplayTaggedEvents.ShapeClick, value);
        }
    }

    /// <summary>
    /// Uses the ShapeDragStop tag and ShapeDragStopEvent. Its handlers receive ShapeEventArgs,
    /// while DraggingStopped handlers receive EventArgs.Empty.
    /// </summary>
    public override event System.EventHandler<MivaNix.Display.ShapeEventArgs> ShapeDragStop
    {
        add
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.EventManager.Subscribe<MivaNix.Display.ShapeEventArgs, InteropSupport.ShapeDragStopEvent>(Handle, (long)RbbtRecordDisplayTaggedEvents.ShapeDragStop, value);
        }
        remove
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.EventManager.Unsubscribe<MivaNix.Display.ShapeEventArgs>(Handle, (long)RbbtRecordDisplayTaggedEvents.ShapeDragStop, value);
        }
    }

    /// <summary>
    /// The record shown by the display. Unlike most members here, it is declared on this type
    /// rather than overriding the base. The getter turns the returned InstanceData into a Record
    /// wrapper, and the setter passes the record's native pointer.
    /// </summary>
    public MivaNix.Record Record
    {
        get
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _Result, _OutResult_;
            // ToHandle(this) supplies this object's native pointer. The same call opens the
            // argument list of every native call below, after the same disposed check.
            _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Get_Record(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Result.ThrowIfError();
            // GetObject builds the managed Record from the native instance data. It runs only
            // after ThrowIfError has passed, so it never sees data from a failed call.
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Record>(_OutResult_);
        }
        set
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            // The setter checks the status inline. There is no out value to read, so the status is
            // the whole result.
            InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Set_Record(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
        }
    }

    /// <summary>
    /// The native window handle of the display, returned as a raw IntPtr with no conversion. What
    /// it reports before Create has been called depends on the native side.
    /// </summary>
    public override System.IntPtr Hwnd
    {
        get
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _Result;
            System.IntPtr _OutResult_;
            _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Get_Hwnd(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Result.ThrowIfError();
            return _OutResult_;
        }
    }

    /// <summary>
    /// The image shown by the display, converted through GetObject&lt;IImage&gt;. Image and Record
    /// have separate native getters and setters, and this wrapper does not coordinate them, so any
    /// link between the two lies on the native side.
    /// </summary>
    public override MivaNix.IImage Image
    {
        get
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _Result, _OutResult_;
            _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Get_Image(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Result.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IImage>(_OutResult_);
        }
        set
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Set_Image(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
        }
    }

    /// <summary>
    /// Read-only. There is no setter and no Set_Graphics entry, so callers work with the returned
    /// container rather than replacing it.
    /// </summary>
    public override MivaNix.Display.InteractiveGraphicsContainer Graphics
    {
        get
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _Result, _OutResult_;
            _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Get_Graphics(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Result.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Display.InteractiveGraphicsContainer>(_OutResult_);
        }
    }

    /// <summary>
    /// Separate from AutoFit and from the on-demand Fit methods; each has its own native entries.
    /// The value crosses the boundary as a one-byte bool, as the DllImport declarations specify.
    /// </summary>
    public override bool AutoFitWithGraphics
    {
        get
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _Result;
            bool _OutResult_;
            _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Get_AutoFitWithGraphics(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Result.ThrowIfError();
            return _OutResult_;
        }
        set
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Set_AutoFitWithGraphics(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
        }
    }

    /// <summary>
    /// A plain bool round trip. If the native call fails, ThrowIfError throws before the local is
    /// returned, so callers never see the value from a failed call.
    /// </summary>
    public override bool DrawingEnabled
    {
        get
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _Result;
            bool _OutResult_;
            _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Get_DrawingEnabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Result.ThrowIfError();
            return _OutResult_;
        }
        set
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Set_DrawingEnabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
        }
    }

    /// <summary>
    /// Overrides the base Enabled with a native getter and setter. The wrapper keeps no copy, so
    /// the value read back is whatever the native object reports.
    /// </summary>
    public override bool Enabled
    {
        get
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _Result;
            bool _OutResult_;
            _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Get_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Result.ThrowIfError();
            return _OutResult_;
        }
        set
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Set_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
        }
    }

    /// <summary>
    /// GridEnabled and GridColor are independent native properties. Setting the color here does not
    /// switch the grid on.
    /// </summary>
    public override bool GridEnabled
    {
        get
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _Result;
            bool _OutResult_;
            _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Get_GridEnabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Result.ThrowIfError();
            return _OutResult_;
        }
        set
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Set_GridEnabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
        }
    }

    /// <summary>
    /// The sub-pixel grid has its own enable flag and color, separate from GridEnabled and
    /// GridColor, each with its own native entries.
    /// </summary>
    public override bool SubPixelGridEnabled
    {
        get
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _Result;
            bool _OutResult_;
            _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Get_SubPixelGridEnabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Result.ThrowIfError();
            return _OutResult_;
        }
        set
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Set_SubPixelGridEnabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
        }
    }

    /// <summary>
    /// Color32 is passed by value in both directions: the getter fills an out Color32 directly, and
    /// the setter passes the value without conversion. The struct's layout must therefore match
    /// what the native entry expects.
    /// </summary>
    public override MivaNix.Color32 BackColor
    {
        get
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _Result;
            MivaNix.Color32 _OutResult_;
            _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Get_BackColor(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Result.ThrowIfError();
            return _OutResult_;
        }
        set
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Set_BackColor(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
        }
    }

    /// <summary>
    /// Same value marshalling as BackColor. No managed check limits which colors reach the native
    /// setter.
    /// </summary>
    public override MivaNix.Color32 GridColor
    {
        get
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _Result;
            MivaNix.Color32 _OutResult_;
            _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Get_GridColor(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Result.ThrowIfError();
            return _OutResult_;
        }
        set
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Set_GridColor(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
        }
    }

    /// <summary>
    /// Color of the sub-pixel grid, read and written like GridColor through separate entries.
    /// </summary>
    public override MivaNix.Color32 SubPixelGridColor
    {
        get
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _Result;
            MivaNix.Color32 _OutResult_;
            _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Get_SubPixelGridColor(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Result.ThrowIfError();
            return _OutResult_;
        }
        set
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Set_SubPixelGridColor(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
        }
    }

    /// <summary>
    /// A bool flag with native get and set. It is unrelated in this code to the ContextMenu event,
    /// which is subscribed on its own.
    /// </summary>
    public override bool PopupMenu
    {
        get
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _Result;
            bool _OutResult_;
            _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Get_PopupMenu(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Result.ThrowIfError();
            return _OutResult_;
        }
        set
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Set_PopupMenu(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
        }
    }

    /// <summary>
    /// AutoFit and AutoFitWithGraphics are separate native flags. The Fit overloads below request a
    /// fit directly, without changing either flag in this wrapper.
    /// </summary>
    public override bool AutoFit
    {
        get
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _Result;
            bool _OutResult_;
            _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Get_AutoFit(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Result.ThrowIfError();
            return _OutResult_;
        }
        set
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Set_AutoFit(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
        }
    }

    /// <summary>
    /// A bool flag forwarded to the native side. The wrapper adds no rule linking it to AutoFit or
    /// to the pan and zoom values.
    /// </summary>
    public override bool MaintainImageRegion
    {
        get
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _Result;
            bool _OutResult_;
            _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Get_MaintainImageRegion(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Result.ThrowIfError();
            return _OutResult_;
        }
        set
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Set_MaintainImageRegion(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
        }
    }

    /// <summary>
    /// PanX and PanY are read and written as doubles with no managed range check. The read-only
    /// PanXMin, PanXMax, PanYMin and PanYMax come from separate native getters, so a caller that
    /// wants to stay in range reads them first. Whether an out-of-range value is clamped or refused
    /// is decided natively.
    /// </summary>
    public override double PanX
    {
        get
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _Result;
            double _OutResult_;
            _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Get_PanX(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Result.ThrowIfError();
            return _OutResult_;
        }
        set
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Set_PanX(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
        }
    }

    /// <summary>
    /// Vertical counterpart of PanX, with the same unchecked double setter and its own native
    /// entries.
    /// </summary>
    public override double PanY
    {
        get
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _Result;
            double _OutResult_;
            _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Get_PanY(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Result.ThrowIfError();
            return _OutResult_;
        }
        set
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Set_PanY(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
        }
    }

    /// <summary>
    /// Read-only bound with no setter and no Set entry. It is read fresh on each access, so it can
    /// change after zoom or image changes made elsewhere.
    /// </summary>
    public override double PanXMax
    {
        get
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _Result;
            double _OutResult_;
            _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Get_PanXMax(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Result.ThrowIfError();
            return _OutResult_;
        }
    }

    /// <summary>
    /// Read-only lower bound for PanX, fetched anew on every access.
    /// </summary>
    public override double PanXMin
    {
        get
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _Result;
            double _OutResult_;
            _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Get_PanXMin(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Result.ThrowIfError();
            return _OutResult_;
        }
    }

    /// <summary>
    /// Read-only upper bound for PanY, fetched anew on every access.
    /// </summary>
    public override double PanYMax
    {
        get
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _Result;
            double _OutResult_;
            _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Get_PanYMax(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Result.ThrowIfError();
            return _OutResult_;
        }
    }

    /// <summary>
    /// Read-only lower bound for PanY, fetched anew on every access.
    /// </summary>
    public override double PanYMin
    {
        get
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _Result;
            double _OutResult_;
            _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Get_PanYMin(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Result.ThrowIfError();
            return _OutResult_;
        }
    }

    /// <summary>
    /// Zoom is a double passed through unchanged. Zero, negative or NaN values reach the native
    /// setter, and any error status it returns is raised by ThrowIfError.
    /// </summary>
    public override double Zoom
    {
        get
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _Result;
            double _OutResult_;
            _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Get_Zoom(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Result.ThrowIfError();
            return _OutResult_;
        }
        set
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Set_Zoom(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
        }
    }

    /// <summary>
    /// Bool flag for the horizontal scroll bar, forwarded with one-byte bool marshalling.
    /// </summary>
    public override bool HorizontalScrollBar
    {
        get
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _Result;
            bool _OutResult_;
            _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Get_HorizontalScrollBar(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Result.ThrowIfError();
            return _OutResult_;
        }
        set
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Set_HorizontalScrollBar(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
        }
    }

    /// <summary>
    /// Vertical counterpart of HorizontalScrollBar, with its own independent native entries.
    /// </summary>
    public override bool VerticalScrollBar
    {
        get
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _Result;
            bool _OutResult_;
            _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Get_VerticalScrollBar(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Result.ThrowIfError();
            return _OutResult_;
        }
        set
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Set_VerticalScrollBar(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
        }
    }

    /// <summary>
    /// Enum values cross the boundary as their underlying integer, so the managed constants must
    /// match the native ones. A value cast from an arbitrary integer is passed through here without
    /// validation.
    /// </summary>
    public override MivaNix.Display.DisplayScalingMethodConstants ScalingMethod
    {
        get
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _Result;
            MivaNix.Display.DisplayScalingMethodConstants _OutResult_;
            _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Get_ScalingMethod(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Result.ThrowIfError();
            return _OutResult_;
        }
        set
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Set_ScalingMethod(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
        }
    }

    /// <summary>
    /// The mouse mode enum, read and written through native entries. The wrapper adds no check that
    /// the value is a defined constant.
    /// </summary>
    public override MivaNix.Display.DisplayMouseModeConstants MouseMode
    {
        get
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _Result;
            MivaNix.Display.DisplayMouseModeConstants _OutResult_;
            _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Get_MouseMode(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Result.ThrowIfError();
            return _OutResult_;
        }
        set
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Set_MouseMode(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
        }
    }

    /// <summary>
    /// A double forwarded unchanged. MouseWheelMode is a separate property; this setter does not
    /// touch it.
    /// </summary>
    public override double MouseWheelSensitivity
    {
        get
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _Result;
            double _OutResult_;
            _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Get_MouseWheelSensitivity(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Result.ThrowIfError();
            return _OutResult_;
        }
        set
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Set_MouseWheelSensitivity(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
        }
    }

    /// <summary>
    /// An enum forwarded as its integer value, independent of MouseWheelSensitivity.
    /// </summary>
    public override MivaNix.Display.DisplayMouseWheelModeConstants MouseWheelMode
    {
        get
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _Result;
            MivaNix.Display.DisplayMouseWheelModeConstants _OutResult_;
            _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Get_MouseWheelMode(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Result.ThrowIfError();
            return _OutResult_;
        }
        set
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Set_MouseWheelMode(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
        }
    }

    /// <summary>
    /// A cursor handle stored as a raw IntPtr. This wrapper neither frees nor duplicates the handle
    /// in either direction.
    /// </summary>
    public override System.IntPtr UserDefinedMouseCursor
    {
        get
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _Result;
            System.IntPtr _OutResult_;
            _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Get_UserDefinedMouseCursor(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Result.ThrowIfError();
            return _OutResult_;
        }
        set
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Set_UserDefinedMouseCursor(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
        }
    }

    /// <summary>
    /// Read-only coordinate tree, converted through GetObject&lt;CoordinateSpaceTree&gt;. There is
    /// no setter, so changes go through the returned object.
    /// </summary>
    public override MivaNix.CoordinateSpaceTree UserDisplayTree
    {
        get
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _Result, _OutResult_;
            _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Get_UserDisplayTree(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Result.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.CoordinateSpaceTree>(_OutResult_);
        }
    }

    /// <summary>
    /// The second read-only coordinate tree, fetched from its own native getter and converted the
    /// same way as UserDisplayTree.
    /// </summary>
    public override MivaNix.CoordinateSpaceTree UserPixelTree
    {
        get
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _Result, _OutResult_;
            _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Get_UserPixelTree(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Result.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.CoordinateSpaceTree>(_OutResult_);
        }
    }

    /// <summary>
    /// Bool flag forwarded to native code with one-byte marshalling.
    /// </summary>
    public override bool InteractiveGraphicTipsEnabled
    {
        get
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _Result;
            bool _OutResult_;
            _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Get_InteractiveGraphicTipsEnabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Result.ThrowIfError();
            return _OutResult_;
        }
        set
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Set_InteractiveGraphicTipsEnabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
        }
    }

    /// <summary>
    /// Bool flag forwarded to native code. Selection below is the read-only collection it concerns.
    /// </summary>
    public override bool MultiSelectionEnabled
    {
        get
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _Result;
            bool _OutResult_;
            _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Get_MultiSelectionEnabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Result.ThrowIfError();
            return _OutResult_;
        }
        set
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Set_MultiSelectionEnabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
        }
    }

    /// <summary>
    /// Read-only graphic returned as an IGraphicInteractive wrapper. IsAttentionGraphicHandle is
    /// read through a separate call, so the two reads are not taken together.
    /// </summary>
    public override MivaNix.IGraphicInteractive AttentionGraphic
    {
        get
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _Result, _OutResult_;
            _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Get_AttentionGraphic(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Result.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IGraphicInteractive>(_OutResult_);
        }
    }

    /// <summary>
    /// A read-only bool from its own native getter. Because it is a second native call, its answer
    /// may not belong to the same moment as an earlier AttentionGraphic read.
    /// </summary>
    public override bool IsAttentionGraphicHandle
    {
        get
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _Result;
            bool _OutResult_;
            _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Get_IsAttentionGraphicHandle(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Result.ThrowIfError();
            return _OutResult_;
        }
    }

    /// <summary>
    /// Read-only collection converted through GetObject. The wrapper does not copy it, and there is
    /// no setter.
    /// </summary>
    public override MivaNix.GraphicInteractiveCollection Selection
    {
        get
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _Result, _OutResult_;
            _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Get_Selection(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Result.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.GraphicInteractiveCollection>(_OutResult_);
        }
    }

    /// <summary>
    /// The predefined color map constant, forwarded as an enum. Other color map state is changed
    /// through the clip colors, the ROI limits and the per-index methods below.
    /// </summary>
    public override MivaNix.Display.DisplayColorMapPredefinedConstants ColorMapPredefined
    {
        get
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _Result;
            MivaNix.Display.DisplayColorMapPredefinedConstants _OutResult_;
            _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Get_ColorMapPredefined(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Result.ThrowIfError();
            return _OutResult_;
        }
        set
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Set_ColorMapPredefined(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
        }
    }

    /// <summary>
    /// The lower clip color alone. SetColorMapClipColors sets it together with the upper color in
    /// one native call.
    /// </summary>
    public override MivaNix.Color32 ColorMapLowerClipColor
    {
        get
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _Result;
            MivaNix.Color32 _OutResult_;
            _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Get_ColorMapLowerClipColor(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Result.ThrowIfError();
            return _OutResult_;
        }
        set
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Set_ColorMapLowerClipColor(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
        }
    }

    /// <summary>
    /// The upper clip color alone, the counterpart of ColorMapLowerClipColor.
    /// </summary>
    public override MivaNix.Color32 ColorMapUpperClipColor
    {
        get
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _Result;
            MivaNix.Color32 _OutResult_;
            _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Get_ColorMapUpperClipColor(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Result.ThrowIfError();
            return _OutResult_;
        }
        set
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Set_ColorMapUpperClipColor(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
        }
    }

    /// <summary>
    /// Through these setters the lower and upper limits change one call at a time.
    /// SetColorMapRoiLimits sends both in a single call, so moving from 10..20 to 30..40 never
    /// sends an intermediate pair such as lower 30 with upper 20.
    /// </summary>
    public override double ColorMapLowerRoiLimit
    {
        get
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _Result;
            double _OutResult_;
            _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Get_ColorMapLowerRoiLimit(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Result.ThrowIfError();
            return _OutResult_;
        }
        set
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Set_ColorMapLowerRoiLimit(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
        }
    }

    /// <summary>
    /// The upper ROI limit alone. Pair it with ColorMapLowerRoiLimit, or use SetColorMapRoiLimits,
    /// when both ends change.
    /// </summary>
    public override double ColorMapUpperRoiLimit
    {
        get
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _Result;
            double _OutResult_;
            _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Get_ColorMapUpperRoiLimit(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Result.ThrowIfError();
            return _OutResult_;
        }
        set
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Set_ColorMapUpperRoiLimit(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
        }
    }

    /// <summary>
    /// An int forwarded unchanged. The managed side does not reject zero or negative values.
    /// </summary>
    public override int TouchDistance
    {
        get
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _Result;
            int _OutResult_;
            _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Get_TouchDistance(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Result.ThrowIfError();
            return _OutResult_;
        }
        set
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Set_TouchDistance(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
        }
    }

    /// <summary>
    /// An int forwarded unchanged. Its meaning and valid range are decided natively.
    /// </summary>
    public override int DoubleTapZoomCycleLength
    {
        get
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _Result;
            int _OutResult_;
            _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Get_DoubleTapZoomCycleLength(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Result.ThrowIfError();
            return _OutResult_;
        }
        set
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Set_DoubleTapZoomCycleLength(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
        }
    }

    /// <summary>
    /// A double forwarded unchanged alongside DoubleTapZoomCycleLength. The two are set by separate
    /// calls.
    /// </summary>
    public override double DoubleTapZoomSensitivity
    {
        get
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _Result;
            double _OutResult_;
            _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Get_DoubleTapZoomSensitivity(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Result.ThrowIfError();
            return _OutResult_;
        }
        set
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Set_DoubleTapZoomSensitivity(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
        }
    }

    /// <summary>
    /// The master status bar flag. StatusBarPixelValueEnabled and StatusBarZoomEnabled are separate
    /// flags with their own entries.
    /// </summary>
    public override bool StatusBarEnabled
    {
        get
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _Result;
            bool _OutResult_;
            _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Get_StatusBarEnabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Result.ThrowIfError();
            return _OutResult_;
        }
        set
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Set_StatusBarEnabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
        }
    }

    /// <summary>
    /// One of the status bar sub-flags, set independently of StatusBarEnabled in this wrapper.
    /// </summary>
    public override bool StatusBarPixelValueEnabled
    {
        get
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _Result;
            bool _OutResult_;
            _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Get_StatusBarPixelValueEnabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Result.ThrowIfError();
            return _OutResult_;
        }
        set
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Set_StatusBarPixelValueEnabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
        }
    }

    /// <summary>
    /// One of the status bar sub-flags, forwarded with one-byte bool marshalling.
    /// </summary>
    public override bool StatusBarZoomEnabled
    {
        get
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _Result;
            bool _OutResult_;
            _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Get_StatusBarZoomEnabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Result.ThrowIfError();
            return _OutResult_;
        }
        set
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Set_StatusBarZoomEnabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
        }
    }

    /// <summary>
    /// The getter receives a native string pointer and converts it with Conversion.GetString. The
    /// setter marshals the value as LPWStr, a null-terminated UTF-16 string that the marshaler
    /// builds for the call.
    /// </summary>
    public override string StatusBarSpaceName
    {
        get
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _Result;
            System.IntPtr _OutResult_;
            _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Get_StatusBarSpaceName(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Result.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
        }
        set
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Set_StatusBarSpaceName(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
        }
    }

    /// <summary>
    /// A read-only int from the native side. The wrapper keeps no suspension state itself;
    /// SuspendChangedEvent and ResumeAndRaiseChangedEvent below are plain native calls.
    /// </summary>
    public override int ChangedEventSuspended
    {
        get
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _Result;
            int _OutResult_;
            _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Result.ThrowIfError();
            return _OutResult_;
        }
    }

    /// <summary>
    /// A read-only collection of interactive graphics, converted through
    /// GetObject&lt;GraphicInteractiveCollection&gt; in the same way as Selection.
    /// </summary>
    public override MivaNix.GraphicInteractiveCollection LostAndFound
    {
        get
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _Result, _OutResult_;
            _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Get_LostAndFound(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _Result.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.GraphicInteractiveCollection>(_OutResult_);
        }
    }

    /// <summary>
    /// Overrides object.ToString with text from the native object. Unlike the default, it throws
    /// ObjectDisposedException when there is no handle, which can surface wherever ToString is
    /// called implicitly, such as string interpolation.
    /// </summary>
    public override string ToString()
    {
        if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.InstanceData _Result;
        System.IntPtr _OutResult_;
        _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _Result.ThrowIfError();
        return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
    }

    /// <summary>
    /// Passes the parent window handle to native code. The wrapper neither checks it for
    /// IntPtr.Zero nor keeps it.
    /// </summary>
    public override void Create(System.IntPtr parentHwnd)
    {
        if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Create_0_void_ptr_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), parentHwnd).ThrowIfError();
    }

    /// <summary>
    /// Width and height go to native code as two int32 values. No managed check rejects zero or
    /// negative sizes.
    /// </summary>
    public override void Resize(int width, int height)
    {
        if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Resize_0_int32_t_1_int32_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), width, height).ThrowIfError();
    }

    /// <summary>
    /// The four Fit overloads map to four native entries whose names encode the parameter types. C#
    /// overload resolution picks the entry, so Fit(true) goes to the bool entry and an enum
    /// constant goes to the fit mode entry.
    /// </summary>
    public override void Fit()
    {
        if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Fit_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
    }

    /// <summary>
    /// Forwards the bool as one byte to the entry whose name ends in bool. Fit() with no argument
    /// is a separate native call, not a call to this overload.
    /// </summary>
    public override void Fit(bool graphicsToo)
    {
        if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Fit_0_bool(Cognex.Rbbt.Interop.Conversion.ToHandle(this), graphicsToo).ThrowIfError();
    }

    /// <summary>
    /// Forwards the enum as its integer value to its own entry.
    /// </summary>
    public override void Fit(MivaNix.Display.DisplayFitModeConstants fitMode)
    {
        if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Fit_0_MivaNix_Display_DisplayFitModeConstants(Cognex.Rbbt.Interop.Conversion.ToHandle(this), fitMode).ThrowIfError();
    }

    /// <summary>
    /// Passes the graphic's native pointer via ToHandle. The entry name records that the native
    /// side takes a shared pointer to the graphic.
    /// </summary>
    public override void Fit(MivaNix.IGraphicInteractive graphic)
    {
        if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_Fit_0_const_std_shared_ptr_MivaNix_IGraphicInteractive_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(graphic)).ThrowIfError();
    }

    /// <summary>
    /// Both space names marshal as LPWStr, toSpace first and then fromSpace, the same order as the
    /// native entry. The result comes back as instance data and is wrapped as ITransform2D.
    /// </summary>
    public override MivaNix.ITransform2D GetTransform(string toSpace, string fromSpace)
    {
        if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.InstanceData _Result, _OutResult_;
        _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_GetTransform_0_const_std_string_ref__1_const_std_string_ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), toSpace, fromSpace, out _OutResult_);
        _Result.ThrowIfError();
        return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ITransform2D>(_OutResult_);
    }

    /// <summary>
    /// Sends x, y and the anchor method in one call. The screen and image anchors have separate set
    /// and get entries, paired by name.
    /// </summary>
    public override void SetScreenPanAnchor(double x, double y, MivaNix.Display.DisplayPanAnchorConstants method)
    {
        if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_SetScreenPanAnchor_0_double_1_double_2_MivaNix_Display_DisplayPanAnchorConstants(Cognex.Rbbt.Interop.Conversion.ToHandle(this), x, y, method).ThrowIfError();
    }

    /// <summary>
    /// The image-side counterpart of SetScreenPanAnchor. GetImagePanAnchor reads back the same
    /// three values.
    /// </summary>
    public override void SetImagePanAnchor(double x, double y, MivaNix.Display.DisplayPanAnchorConstants method)
    {
        if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_SetImagePanAnchor_0_double_1_double_2_MivaNix_Display_DisplayPanAnchorConstants(Cognex.Rbbt.Interop.Conversion.ToHandle(this), x, y, method).ThrowIfError();
    }

    /// <summary>
    /// The caller's out variables go straight to the native entry. The status is checked after the
    /// call has written them, and a failing status throws.
    /// </summary>
    public override void GetImagePanAnchor(out double x, out double y, out MivaNix.Display.DisplayPanAnchorConstants method)
    {
        if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_GetImagePanAnchor_0_double_ref__1_double_ref__2_MivaNix_Display_DisplayPanAnchorConstants_ref_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out x, out y, out method).ThrowIfError();
    }

    /// <summary>
    /// Reads the screen anchor through the same direct out-parameter pattern as GetImagePanAnchor.
    /// </summary>
    public override void GetScreenPanAnchor(out double x, out double y, out MivaNix.Display.DisplayPanAnchorConstants method)
    {
        if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_GetScreenPanAnchor_0_double_ref__1_double_ref__2_MivaNix_Display_DisplayPanAnchorConstants_ref_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out x, out y, out method).ThrowIfError();
    }

    /// <summary>
    /// Returns the native cursor handle for the given constant as an IntPtr, with no conversion and
    /// no ownership tracking in this wrapper.
    /// </summary>
    public override System.IntPtr GetStandardMouseCursor(MivaNix.StandardCursorConstants cursorConstant)
    {
        if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.InstanceData _Result;
        System.IntPtr _OutResult_;
        _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_GetStandardMouseCursor_0_MivaNix_StandardCursorConstantsconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), cursorConstant, out _OutResult_);
        _Result.ThrowIfError();
        return _OutResult_;
    }

    /// <summary>
    /// Returns a raw IntPtr from native code. No wrapper is built around it, and nothing in this
    /// class frees it.
    /// </summary>
    public override System.IntPtr CreateContentBitmap(MivaNix.Display.DisplayContentBitmapConstants content, int bitmapSize)
    {
        if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.InstanceData _Result;
        System.IntPtr _OutResult_;
        _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_CreateContentBitmap_0_MivaNix_Display_DisplayContentBitmapConstants_1_int32_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), content, bitmapSize, out _OutResult_);
        _Result.ThrowIfError();
        return _OutResult_;
    }

    /// <summary>
    /// The rectangle goes through ToHandle, so Rectangle is a wrapped native object here rather
    /// than a value struct like Color32. Otherwise this overload matches the one above.
    /// </summary>
    public override System.IntPtr CreateContentBitmap(MivaNix.Display.DisplayContentBitmapConstants content, MivaNix.Rectangle contentRect, int bitmapSize)
    {
        if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.InstanceData _Result;
        System.IntPtr _OutResult_;
        _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_CreateContentBitmap_0_MivaNix_Display_DisplayContentBitmapConstants_1_const_MivaNix_Rectangle_ref__2_int32_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), content, Cognex.Rbbt.Interop.Conversion.ToHandle(contentRect), bitmapSize, out _OutResult_);
        _Result.ThrowIfError();
        return _OutResult_;
    }

    /// <summary>
    /// The file path marshals as LPWStr and the format as an enum integer. Any file system error
    /// surfaces through ThrowIfError.
    /// </summary>
    public override void SaveContentToImageFile(string filePath, MivaNix.Display.ImageFileFormatConstants format)
    {
        if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_SaveContentToImageFile_0_const_std_string_ref__1_MivaNix_Display_ImageFileFormatConstants(Cognex.Rbbt.Interop.Conversion.ToHandle(this), filePath, format).ThrowIfError();
    }

    /// <summary>
    /// Forwards directly to native code. The call returns only after the native entry returns, and
    /// any failure status is thrown.
    /// </summary>
    public override void OpenSaveImageDialog()
    {
        if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_OpenSaveImageDialog_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
    }

    /// <summary>
    /// Clears the 8-bit grey color map through its own entry. The 16-bit map is cleared separately
    /// by the next method.
    /// </summary>
    public override void ClearImage8GreyColorMap()
    {
        if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_ClearImage8GreyColorMap_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
    }

    /// <summary>
    /// The 16-bit counterpart of ClearImage8GreyColorMap. It does not clear the 8-bit map.
    /// </summary>
    public override void ClearImage16GreyColorMap()
    {
        if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_ClearImage16GreyColorMap_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
    }

    /// <summary>
    /// The path marshals as LPWStr. Load errors come back as a status and are thrown by
    /// ThrowIfError.
    /// </summary>
    public override void LoadColorMap(string filepath)
    {
        if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_LoadColorMap_0_const_std_string_ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), filepath).ThrowIfError();
    }

    /// <summary>
    /// Writes through a native entry with the path as LPWStr. It pairs with LoadColorMap by name
    /// only; the wrapper keeps no path.
    /// </summary>
    public override void SaveColorMap(string filepath)
    {
        if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_SaveColorMap_0_const_std_string_ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), filepath).ThrowIfError();
    }

    /// <summary>
    /// Forwards to native code; the wrapper adds only the disposed check and the status check.
    /// </summary>
    public override void OpenColorMapDialog()
    {
        if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_OpenColorMapDialog_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
    }

    /// <summary>
    /// Because index is a byte, it can name only entries 0 to 255. A larger runtime int must be
    /// cast by the caller, and in C#'s default unchecked context that cast wraps, so 256 becomes 0
    /// and 300 becomes 44.
    /// </summary>
    public override MivaNix.Color32 GetImage8GreyColorMap(byte index)
    {
        if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.InstanceData _Result;
        MivaNix.Color32 _OutResult_;
        _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_GetImage8GreyColorMap_0_uint8_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, out _OutResult_);
        _Result.ThrowIfError();
        return _OutResult_;
    }

    /// <summary>
    /// Because index is a ushort, it covers 0 to 65535. An unchecked cast of 65536 wraps to 0, and
    /// 70000 wraps to 4464.
    /// </summary>
    public override MivaNix.Color32 GetImage16GreyColorMap(ushort index)
    {
        if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.InstanceData _Result;
        MivaNix.Color32 _OutResult_;
        _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_GetImage16GreyColorMap_0_uint16_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, out _OutResult_);
        _Result.ThrowIfError();
        return _OutResult_;
    }

    /// <summary>
    /// Sets both clip colors in one native call, where the two properties need two separate calls.
    /// </summary>
    public override void SetColorMapClipColors(MivaNix.Color32 lowerColor, MivaNix.Color32 upperColor)
    {
        if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_SetColorMapClipColors_0_MivaNix_Color32_1_MivaNix_Color32(Cognex.Rbbt.Interop.Conversion.ToHandle(this), lowerColor, upperColor).ThrowIfError();
    }

    /// <summary>
    /// Sends both limits together. See ColorMapLowerRoiLimit for why one call avoids an
    /// intermediate pair.
    /// </summary>
    public override void SetColorMapRoiLimits(double lowerLimit, double upperLimit)
    {
        if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_SetColorMapRoiLimits_0_double_1_double(Cognex.Rbbt.Interop.Conversion.ToHandle(this), lowerLimit, upperLimit).ThrowIfError();
    }

    /// <summary>
    /// Writes one entry of the 8-bit map. The byte index keeps it within 0 to 255, the same range
    /// as GetImage8GreyColorMap.
    /// </summary>
    public override void SetImage8GreyColorMap(byte index, MivaNix.Color32 color)
    {
        if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_SetImage8GreyColorMap_0_uint8_t_1_MivaNix_Color32(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, color).ThrowIfError();
    }

    /// <summary>
    /// Writes one entry of the 16-bit map, with the index bounded to 0 to 65535 by its ushort type.
    /// </summary>
    public override void SetImage16GreyColorMap(ushort index, MivaNix.Color32 color)
    {
        if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_SetImage16GreyColorMap_0_uint16_t_1_MivaNix_Color32(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, color).ThrowIfError();
    }

    /// <summary>
    /// The overload without arguments uses its own native entry. It is not routed through the int
    /// overload below.
    /// </summary>
    public override void TuneColorMap()
    {
        if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_TuneColorMap_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
    }

    /// <summary>
    /// The size goes to native code as an int32 with no managed check on its value.
    /// </summary>
    public override void TuneColorMap(int colorMapSize)
    {
        if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_TuneColorMap_0_int32_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), colorMapSize).ThrowIfError();
    }

    /// <summary>
    /// Resumes and raises in one native call. Pair it with SuspendChangedEvent;
    /// ChangedEventSuspended reports the native state between the two calls.
    /// </summary>
    public override void ResumeAndRaiseChangedEvent()
    {
        if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
    }

    /// <summary>
    /// Forwards to native code. The wrapper does not change ChangedEventSuspended itself; that
    /// value is read back from native code.
    /// </summary>
    public override void SuspendChangedEvent()
    {
        if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
    }

    /// <summary>
    /// Wraps native type metadata as a TypeMeta object through GetObject.
    /// </summary>
    public override MivaNix.Meta.TypeMeta GetTypeMeta()
    {
        if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.InstanceData _Result, _OutResult_;
        _Result = InteropSupport.MivaNix_Display_Private_RbbtRecordDisplay_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        _Result.ThrowIfError();
        return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
    }

    /// <summary>
    /// The hash comes from the native address, not from managed identity, so two wrappers over the
    /// same native object hash alike. It throws for a wrapper without a handle, so such an object
    /// cannot be used as a key in hash-based collections.
    /// </summary>
    public override int GetHashCode()
    {
        if (this.Handle == null) throw new System.ObjectDisposedException("Handle");
        return this.Handle.Address.GetHashCode();
    }

    /// <summary>
    /// Two wrappers are equal when their handles share an address, for example one made by the
    /// public constructor and one made by the internal constructor around a handle with the same
    /// address. Null and objects of any other type compare unequal.
    /// </summary>
    public override bool Equals(object obj)
    {
        // The type pattern is false for null, so Equals(null) returns false without touching any
        // handle.
        if (!(obj is RbbtRecordDisplay other))
            return false;
        // Equality depends on the native address. Both objects must still
        // have live handles, or GetHashCode throws.
        return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
    }

    /// <summary>
    /// Casting to object makes the null test a reference comparison instead of a call back into
    /// this operator, which would recurse. Both null gives true. A null with b non-null gives
    /// false. A non-null defers to Equals, which returns false for a null b.
    /// </summary>
    public static bool operator ==(RbbtRecordDisplay a, RbbtRecordDisplay b)
    {
        if ((System.Object)a == null)
            return (System.Object)b == null;
        return a.Equals(b);
    }

    /// <summary>
    /// Defined as the negation of == so the two operators cannot disagree.
    /// </summary>
    public static bool operator !=(RbbtRecordDisplay a, RbbtRecordDisplay b)
    {
        return !(a == b);
    }


    /// <summary>
    /// Holds every native entry point as a DllImport, plus the event handler classes and the
    /// callback delegate types. Each entry's EntryPoint matches its method name, every entry
    /// returns an InstanceData status, and results come back through out parameters.
    /// </summary>
    private class InteropSupport
    {
        #region Interop methods
        /// <summary>
        /// Unlike the other entries shown, Construct takes no instance pointer, and the new
        /// instance comes back through the out InstanceData.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Construct_")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Construct_(out Cognex.Rbbt.Interop.InstanceData _OutResult_);

        /// <summary>
        /// Getters that return native objects use an out InstanceData, which the caller converts
        /// into a wrapper. Getters for plain values use out double, int, bool, enum, Color32 or
        /// IntPtr directly.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Get_Record")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Get_Record(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

        /// <summary>
        /// The window handle comes back as a raw IntPtr out value, with no InstanceData conversion.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Get_Hwnd")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Get_Hwnd(System.IntPtr instance, out System.IntPtr _OutResult_);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Get_Image")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Get_Image(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Get_Graphics")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Get_Graphics(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

        /// <summary>
        /// MarshalAs I1 makes the bool a single byte instead of the default four-byte Win32 BOOL.
        /// Each bool getter and setter here carries the same attribute, and dropping it would read
        /// or write the wrong width.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Get_AutoFitWithGraphics")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Get_AutoFitWithGraphics(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Get_DrawingEnabled")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Get_DrawingEnabled(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Get_Enabled")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Get_Enabled(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Get_GridEnabled")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Get_GridEnabled(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Get_SubPixelGridEnabled")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Get_SubPixelGridEnabled(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

        /// <summary>
        /// Color32 is declared as a value out parameter, so the marshaler copies it straight from
        /// native memory without a conversion helper.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Get_BackColor")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Get_BackColor(System.IntPtr instance, out MivaNix.Color32 _OutResult_);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Get_GridColor")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Get_GridColor(System.IntPtr instance, out MivaNix.Color32 _OutResult_);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Get_SubPixelGridColor")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Get_SubPixelGridColor(System.IntPtr instance, out MivaNix.Color32 _OutResult_);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Get_PopupMenu")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Get_PopupMenu(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Get_AutoFit")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Get_AutoFit(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Get_MaintainImageRegion")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Get_MaintainImageRegion(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

        /// <summary>
        /// Pan, zoom and limit values cross as plain out double, which needs no marshalling
        /// attribute.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Get_PanX")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Get_PanX(System.IntPtr instance, out double _OutResult_);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Get_PanY")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Get_PanY(System.IntPtr instance, out double _OutResult_);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Get_PanXMax")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Get_PanXMax(System.IntPtr instance, out double _OutResult_);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Get_PanXMin")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Get_PanXMin(System.IntPtr instance, out double _OutResult_);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Get_PanYMax")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Get_PanYMax(System.IntPtr instance, out double _OutResult_);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Get_PanYMin")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Get_PanYMin(System.IntPtr instance, out double _OutResult_);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Get_Zoom")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Get_Zoom(System.IntPtr instance, out double _OutResult_);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Get_HorizontalScrollBar")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Get_HorizontalScrollBar(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Get_VerticalScrollBar")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Get_VerticalScrollBar(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

        /// <summary>
        /// Enum out parameters are marshalled as their underlying integer type.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Get_ScalingMethod")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Get_ScalingMethod(System.IntPtr instance, out MivaNix.Display.DisplayScalingMethodConstants _OutResult_);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Get_MouseMode")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Get_MouseMode(System.IntPtr instance, out MivaNix.Display.DisplayMouseModeConstants _OutResult_);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Get_MouseWheelSensitivity")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Get_MouseWheelSensitivity(System.IntPtr instance, out double _OutResult_);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Get_MouseWheelMode")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Get_MouseWheelMode(System.IntPtr instance, out MivaNix.Display.DisplayMouseWheelModeConstants _OutResult_);

        /// <summary>
        /// The cursor handle comes back as IntPtr, the same way as Hwnd.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Get_UserDefinedMouseCursor")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Get_UserDefinedMouseCursor(System.IntPtr instance, out System.IntPtr _OutResult_);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Get_UserDisplayTree")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Get_UserDisplayTree(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Get_UserPixelTree")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Get_UserPixelTree(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Get_InteractiveGraphicTipsEnabled")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Get_InteractiveGraphicTipsEnabled(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Get_MultiSelectionEnabled")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Get_MultiSelectionEnabled(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Get_AttentionGraphic")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Get_AttentionGraphic(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Get_IsAttentionGraphicHandle")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Get_IsAttentionGraphicHandle(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Get_Selection")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Get_Selection(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Get_ColorMapPredefined")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Get_ColorMapPredefined(System.IntPtr instance, out MivaNix.Display.DisplayColorMapPredefinedConstants _OutResult_);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Get_ColorMapLowerClipColor")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Get_ColorMapLowerClipColor(System.IntPtr instance, out MivaNix.Color32 _OutResult_);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Get_ColorMapUpperClipColor")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Get_ColorMapUpperClipColor(System.IntPtr instance, out MivaNix.Color32 _OutResult_);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Get_ColorMapLowerRoiLimit")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Get_ColorMapLowerRoiLimit(System.IntPtr instance, out double _OutResult_);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Get_ColorMapUpperRoiLimit")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Get_ColorMapUpperRoiLimit(System.IntPtr instance, out double _OutResult_);

        /// <summary>
        /// TouchDistance and DoubleTapZoomCycleLength come back as out int, which marshals directly
        /// as a 32-bit value.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Get_TouchDistance")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Get_TouchDistance(System.IntPtr instance, out int _OutResult_);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Get_DoubleTapZoomCycleLength")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Get_DoubleTapZoomCycleLength(System.IntPtr instance, out int _OutResult_);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Get_DoubleTapZoomSensitivity")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Get_DoubleTapZoomSensitivity(System.IntPtr instance, out double _OutResult_);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Get_StatusBarEnabled")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Get_StatusBarEnabled(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Get_StatusBarPixelValueEnabled")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Get_StatusBarPixelValueEnabled(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Get_StatusBarZoomEnabled")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Get_StatusBarZoomEnabled(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

        /// <summary>
        /// The getter returns a native string pointer, not a managed string. The caller converts it
        /// with Conversion.GetString, while the setter at 1576 declares an LPWStr string instead.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Get_StatusBarSpaceName")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Get_StatusBarSpaceName(System.IntPtr instance, out System.IntPtr _OutResult_);

        /// <summary>
        /// Read-only int with no matching Set entry in this class.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Get_ChangedEventSuspended")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Get_ChangedEventSuspended(System.IntPtr instance, out int _OutResult_);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Get_LostAndFound")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Get_LostAndFound(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

        /// <summary>
        /// Object setters take the argument's native pointer as an IntPtr, produced by
        /// Conversion.ToHandle at the call site.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Set_Record")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Set_Record(System.IntPtr instance, System.IntPtr record);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Set_Image")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Set_Image(System.IntPtr instance, System.IntPtr image);

        /// <summary>
        /// Value setters pass the new value by value; bools again carry the one-byte marshalling
        /// attribute.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Set_AutoFitWithGraphics")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Set_AutoFitWithGraphics(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool newValue);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Set_DrawingEnabled")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Set_DrawingEnabled(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool newValue);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Set_Enabled")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Set_Enabled(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool newValue);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Set_GridEnabled")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Set_GridEnabled(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool newValue);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Set_SubPixelGridEnabled")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Set_SubPixelGridEnabled(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool newValue);

        /// <summary>
        /// Color32 setters pass the struct by value, mirroring the out parameter of the getters.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Set_BackColor")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Set_BackColor(System.IntPtr instance, MivaNix.Color32 newValue);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Set_GridColor")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Set_GridColor(System.IntPtr instance, MivaNix.Color32 newValue);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Set_SubPixelGridColor")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Set_SubPixelGridColor(System.IntPtr instance, MivaNix.Color32 newValue);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Set_PopupMenu")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Set_PopupMenu(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool newValue);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Set_AutoFit")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Set_AutoFit(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool newValue);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Set_MaintainImageRegion")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Set_MaintainImageRegion(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool newValue);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Set_PanX")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Set_PanX(System.IntPtr instance, double newValue);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Set_PanY")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Set_PanY(System.IntPtr instance, double newValue);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Set_Zoom")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Set_Zoom(System.IntPtr instance, double newValue);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Set_HorizontalScrollBar")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Set_HorizontalScrollBar(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool newValue);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Set_VerticalScrollBar")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Set_VerticalScrollBar(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool newValue);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Set_ScalingMethod")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Set_ScalingMethod(System.IntPtr instance, MivaNix.Display.DisplayScalingMethodConstants newValue);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Set_MouseMode")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Set_MouseMode(System.IntPtr instance, MivaNix.Display.DisplayMouseModeConstants newValue);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Set_MouseWheelSensitivity")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Set_MouseWheelSensitivity(System.IntPtr instance, double newValue);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Set_MouseWheelMode")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Set_MouseWheelMode(System.IntPtr instance, MivaNix.Display.DisplayMouseWheelModeConstants newValue);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Set_UserDefinedMouseCursor")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Set_UserDefinedMouseCursor(System.IntPtr instance, System.IntPtr newValue);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Set_InteractiveGraphicTipsEnabled")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Set_InteractiveGraphicTipsEnabled(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool newValue);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Set_MultiSelectionEnabled")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Set_MultiSelectionEnabled(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool newValue);

        /// <summary>
        /// These color map setters name their parameter after what it holds rather than newValue;
        /// the calling convention is unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Set_ColorMapPredefined")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Set_ColorMapPredefined(System.IntPtr instance, MivaNix.Display.DisplayColorMapPredefinedConstants predefinedColorMap);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Set_ColorMapLowerClipColor")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Set_ColorMapLowerClipColor(System.IntPtr instance, MivaNix.Color32 color);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Set_ColorMapUpperClipColor")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Set_ColorMapUpperClipColor(System.IntPtr instance, MivaNix.Color32 color);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Set_ColorMapLowerRoiLimit")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Set_ColorMapLowerRoiLimit(System.IntPtr instance, double limit);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Set_ColorMapUpperRoiLimit")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Set_ColorMapUpperRoiLimit(System.IntPtr instance, double limit);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Set_TouchDistance")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Set_TouchDistance(System.IntPtr instance, int newValue);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Set_DoubleTapZoomCycleLength")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Set_DoubleTapZoomCycleLength(System.IntPtr instance, int newValue);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Set_DoubleTapZoomSensitivity")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Set_DoubleTapZoomSensitivity(System.IntPtr instance, double newValue);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Set_StatusBarEnabled")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Set_StatusBarEnabled(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool newValue);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Set_StatusBarPixelValueEnabled")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Set_StatusBarPixelValueEnabled(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool newValue);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Set_StatusBarZoomEnabled")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Set_StatusBarZoomEnabled(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool newValue);

        /// <summary>
        /// LPWStr makes the marshaler pass a null-terminated UTF-16 copy of the managed string for
        /// the duration of the call.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Set_StatusBarSpaceName")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Set_StatusBarSpaceName(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string newValue);

        /// <summary>
        /// ToString returns a native string pointer that the wrapper converts with
        /// Conversion.GetString.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_ToString_")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_);

        /// <summary>
        /// The entry name records a void pointer parameter; the managed side passes the parent
        /// window as IntPtr.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Create_0_void_ptr_")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Create_0_void_ptr_(System.IntPtr instance, System.IntPtr parentHwnd);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Resize_0_int32_t_1_int32_t")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Resize_0_int32_t_1_int32_t(System.IntPtr instance, int width, int height);

        /// <summary>
        /// Each Fit overload has its own exported name, so adding an overload needs a new entry
        /// here and a new wrapper method above.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Fit_")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Fit_(System.IntPtr instance);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Fit_0_bool")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Fit_0_bool(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool graphicsToo);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Fit_0_MivaNix_Display_DisplayFitModeConstants")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Fit_0_MivaNix_Display_DisplayFitModeConstants(System.IntPtr instance, MivaNix.Display.DisplayFitModeConstants fitMode);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_Fit_0_const_std_shared_ptr_MivaNix_IGraphicInteractive_")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_Fit_0_const_std_shared_ptr_MivaNix_IGraphicInteractive_(System.IntPtr instance, System.IntPtr graphic);

        /// <summary>
        /// Both strings use LPWStr, and the out InstanceData carries the transform that the wrapper
        /// converts.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_GetTransform_0_const_std_string_ref__1_const_std_string_ref_")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_GetTransform_0_const_std_string_ref__1_const_std_string_ref_(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string toSpace, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string fromSpace, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_SetScreenPanAnchor_0_double_1_double_2_MivaNix_Display_DisplayPanAnchorConstants")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_SetScreenPanAnchor_0_double_1_double_2_MivaNix_Display_DisplayPanAnchorConstants(System.IntPtr instance, double x, double y, MivaNix.Display.DisplayPanAnchorConstants method);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_SetImagePanAnchor_0_double_1_double_2_MivaNix_Display_DisplayPanAnchorConstants")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_SetImagePanAnchor_0_double_1_double_2_MivaNix_Display_DisplayPanAnchorConstants(System.IntPtr instance, double x, double y, MivaNix.Display.DisplayPanAnchorConstants method);

        /// <summary>
        /// Three out parameters are written by native code directly into the caller's variables
        /// through the wrapper's out parameters.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_GetImagePanAnchor_0_double_ref__1_double_ref__2_MivaNix_Display_DisplayPanAnchorConstants_ref_const_")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_GetImagePanAnchor_0_double_ref__1_double_ref__2_MivaNix_Display_DisplayPanAnchorConstants_ref_const_(System.IntPtr instance, out double x, out double y, out MivaNix.Display.DisplayPanAnchorConstants method);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_GetScreenPanAnchor_0_double_ref__1_double_ref__2_MivaNix_Display_DisplayPanAnchorConstants_ref_const_")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_GetScreenPanAnchor_0_double_ref__1_double_ref__2_MivaNix_Display_DisplayPanAnchorConstants_ref_const_(System.IntPtr instance, out double x, out double y, out MivaNix.Display.DisplayPanAnchorConstants method);

        /// <summary>
        /// The cursor constant goes in as an enum, and the handle comes back as IntPtr.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_GetStandardMouseCursor_0_MivaNix_StandardCursorConstantsconst_")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_GetStandardMouseCursor_0_MivaNix_StandardCursorConstantsconst_(System.IntPtr instance, MivaNix.StandardCursorConstants cursorConstant, out System.IntPtr _OutResult_);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_CreateContentBitmap_0_MivaNix_Display_DisplayContentBitmapConstants_1_int32_t")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_CreateContentBitmap_0_MivaNix_Display_DisplayContentBitmapConstants_1_int32_t(System.IntPtr instance, MivaNix.Display.DisplayContentBitmapConstants content, int bitmapSize, out System.IntPtr _OutResult_);

        /// <summary>
        /// The rectangle goes in as an IntPtr from ToHandle, and the bitmap comes back as an out
        /// IntPtr.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_CreateContentBitmap_0_MivaNix_Display_DisplayContentBitmapConstants_1_const_MivaNix_Rectangle_ref__2_int32_t")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_CreateContentBitmap_0_MivaNix_Display_DisplayContentBitmapConstants_1_const_MivaNix_Rectangle_ref__2_int32_t(System.IntPtr instance, MivaNix.Display.DisplayContentBitmapConstants content, System.IntPtr contentRect, int bitmapSize, out System.IntPtr _OutResult_);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_SaveContentToImageFile_0_const_std_string_ref__1_MivaNix_Display_ImageFileFormatConstants")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_SaveContentToImageFile_0_const_std_string_ref__1_MivaNix_Display_ImageFileFormatConstants(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string filePath, MivaNix.Display.ImageFileFormatConstants format);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_OpenSaveImageDialog_")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_OpenSaveImageDialog_(System.IntPtr instance);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_ClearImage8GreyColorMap_")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_ClearImage8GreyColorMap_(System.IntPtr instance);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_ClearImage16GreyColorMap_")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_ClearImage16GreyColorMap_(System.IntPtr instance);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_LoadColorMap_0_const_std_string_ref_")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_LoadColorMap_0_const_std_string_ref_(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string filepath);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_SaveColorMap_0_const_std_string_ref_")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_SaveColorMap_0_const_std_string_ref_(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string filepath);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_OpenColorMapDialog_")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_OpenColorMapDialog_(System.IntPtr instance);

        /// <summary>
        /// byte and ushort match the uint8_t and uint16_t named in the entry, so the index width is
        /// fixed by the declaration.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_GetImage8GreyColorMap_0_uint8_t")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_GetImage8GreyColorMap_0_uint8_t(System.IntPtr instance, byte index, out MivaNix.Color32 _OutResult_);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_GetImage16GreyColorMap_0_uint16_t")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_GetImage16GreyColorMap_0_uint16_t(System.IntPtr instance, ushort index, out MivaNix.Color32 _OutResult_);

        /// <summary>
        /// Both colors go in one call, each passed by value.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_SetColorMapClipColors_0_MivaNix_Color32_1_MivaNix_Color32")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_SetColorMapClipColors_0_MivaNix_Color32_1_MivaNix_Color32(System.IntPtr instance, MivaNix.Color32 lowerColor, MivaNix.Color32 upperColor);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_SetColorMapRoiLimits_0_double_1_double")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_SetColorMapRoiLimits_0_double_1_double(System.IntPtr instance, double lowerLimit, double upperLimit);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_SetImage8GreyColorMap_0_uint8_t_1_MivaNix_Color32")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_SetImage8GreyColorMap_0_uint8_t_1_MivaNix_Color32(System.IntPtr instance, byte index, MivaNix.Color32 color);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_SetImage16GreyColorMap_0_uint16_t_1_MivaNix_Color32")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_SetImage16GreyColorMap_0_uint16_t_1_MivaNix_Color32(System.IntPtr instance, ushort index, MivaNix.Color32 color);

        /// <summary>
        /// The two TuneColorMap entries differ by name and parameter list, so each managed overload
        /// binds to exactly one of them.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_TuneColorMap_")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_TuneColorMap_(System.IntPtr instance);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_TuneColorMap_0_int32_t")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_TuneColorMap_0_int32_t(System.IntPtr instance, int colorMapSize);

        /// <summary>
        /// Resume and suspend take only the instance pointer and return only a status.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_ResumeAndRaiseChangedEvent_")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_ResumeAndRaiseChangedEvent_(System.IntPtr instance);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_SuspendChangedEvent_")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_SuspendChangedEvent_(System.IntPtr instance);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_GetTypeMeta_const_")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_GetTypeMeta_const_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

        /// <summary>
        /// Subscribe entries take a subscriber id, the callback delegate, which the marshaler turns
        /// into a function pointer, and releaseGCHandle, which is passed through from the base
        /// handler class. Unsubscribe entries take only the instance and the id, so the id is what
        /// ties the two calls together.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_ChangedEvent_Subscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_ChangedEvent_Subscribe(System.IntPtr instance, long subscriberId, RbbtRecordDisplayChangedEventCallback callback, System.IntPtr releaseGCHandle);

        /// <summary>
        /// Unsubscribing needs no callback, only the same instance and subscriber id used when
        /// subscribing.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_ChangedEvent_Unsubscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_ChangedEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

        /// <summary>
        /// Click's callback type has only a sender parameter, matching the lambda in ClickEvent
        /// that raises with EventArgs.Empty.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_ClickEvent_Subscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_ClickEvent_Subscribe(System.IntPtr instance, long subscriberId, RbbtRecordDisplayClickEventCallback callback, System.IntPtr releaseGCHandle);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_ClickEvent_Unsubscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_ClickEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_ContextMenuEvent_Subscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_ContextMenuEvent_Subscribe(System.IntPtr instance, long subscriberId, RbbtRecordDisplayContextMenuEventCallback callback, System.IntPtr releaseGCHandle);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_ContextMenuEvent_Unsubscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_ContextMenuEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_DoubleClickEvent_Subscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_DoubleClickEvent_Subscribe(System.IntPtr instance, long subscriberId, RbbtRecordDisplayDoubleClickEventCallback callback, System.IntPtr releaseGCHandle);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_DoubleClickEvent_Unsubscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_DoubleClickEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

        /// <summary>
        /// Mouse subscribe entries each take their own delegate type, even though the three
        /// signatures are identical, so each event keeps a distinct native registration.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_MouseMoveEvent_Subscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_MouseMoveEvent_Subscribe(System.IntPtr instance, long subscriberId, RbbtRecordDisplayMouseMoveEventCallback callback, System.IntPtr releaseGCHandle);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_MouseMoveEvent_Unsubscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_MouseMoveEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_MouseDownEvent_Subscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_MouseDownEvent_Subscribe(System.IntPtr instance, long subscriberId, RbbtRecordDisplayMouseDownEventCallback callback, System.IntPtr releaseGCHandle);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_MouseDownEvent_Unsubscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_MouseDownEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_MouseUpEvent_Subscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_MouseUpEvent_Subscribe(System.IntPtr instance, long subscriberId, RbbtRecordDisplayMouseUpEventCallback callback, System.IntPtr releaseGCHandle);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_MouseUpEvent_Unsubscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_MouseUpEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

        /// <summary>
        /// Key events follow the same subscribe and unsubscribe pairing, one pair per event.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_KeyDownEvent_Subscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_KeyDownEvent_Subscribe(System.IntPtr instance, long subscriberId, RbbtRecordDisplayKeyDownEventCallback callback, System.IntPtr releaseGCHandle);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_KeyDownEvent_Unsubscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_KeyDownEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_KeyUpEvent_Subscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_KeyUpEvent_Subscribe(System.IntPtr instance, long subscriberId, RbbtRecordDisplayKeyUpEventCallback callback, System.IntPtr releaseGCHandle);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_KeyUpEvent_Unsubscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_KeyUpEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_KeyPressEvent_Subscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_KeyPressEvent_Subscribe(System.IntPtr instance, long subscriberId, RbbtRecordDisplayKeyPressEventCallback callback, System.IntPtr releaseGCHandle);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_KeyPressEvent_Unsubscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_KeyPressEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

        /// <summary>
        /// DraggingStopped uses a sender-only callback, as Click does.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_DraggingStoppedEvent_Subscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_DraggingStoppedEvent_Subscribe(System.IntPtr instance, long subscriberId, RbbtRecordDisplayDraggingStoppedEventCallback callback, System.IntPtr releaseGCHandle);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_DraggingStoppedEvent_Unsubscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_DraggingStoppedEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

        /// <summary>
        /// Shape events take two-parameter callbacks whose second parameter becomes ShapeEventArgs.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_ShapeClickEvent_Subscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_ShapeClickEvent_Subscribe(System.IntPtr instance, long subscriberId, RbbtRecordDisplayShapeClickEventCallback callback, System.IntPtr releaseGCHandle);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_ShapeClickEvent_Unsubscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_ShapeClickEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_ShapeDragStopEvent_Subscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_ShapeDragStopEvent_Subscribe(System.IntPtr instance, long subscriberId, RbbtRecordDisplayShapeDragStopEventCallback callback, System.IntPtr releaseGCHandle);

        [System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtRecordDisplay_ShapeDragStopEvent_Unsubscribe")]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtRecordDisplay_ShapeDragStopEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
        #endregion

        #region Event: Changed
        /// <summary>
        /// Bridges one native event to managed handlers. The constructor builds the callback once.
        /// Subscribe hands it to native code with the id chosen by the base class, and native calls
        /// then run Raise with the converted sender and args.
        /// </summary>
        public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<MivaNix.ChangedEventArgs>
        {
            /// <summary>
            /// Holds the delegate for as long as this handler object lives. The marshaler gives
            /// native code a function pointer for it, and native code does not keep the delegate
            /// alive; without this field the delegate could be collected while the pointer is still
            /// registered.
            /// </summary>
            RbbtRecordDisplayChangedEventCallback callback;

            public ChangedEvent()
            {
                // The sender is converted to a plain object, not to RbbtRecordDisplay, so handlers
                // receive whatever managed object GetObject maps the native sender to.
                callback = (sender, arg0) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ChangedEventArgs>(arg0));
            }

            /// <summary>
            /// eventSource is the native instance pointer, and releaseGCHandleFP comes from the
            /// base class and is forwarded unchanged. A failing status throws out of the
            /// subscription.
            /// </summary>
            protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
            {
                MivaNix_Display_Private_RbbtRecordDisplay_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            }

            /// <summary>
            /// Removes the native registration by id only; the stored callback field is left as it
            /// is.
            /// </summary>
            protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
            {
                MivaNix_Display_Private_RbbtRecordDisplay_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }
        #endregion

        #region Event: Click
        /// <summary>
        /// Its native callback has only a sender, so the lambda raises with EventArgs.Empty instead
        /// of converting an argument.
        /// </summary>
        public class ClickEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
        {
            /// <summary>
            /// Kept in a field for the same lifetime reason as ChangedEvent's callback.
            /// </summary>
            RbbtRecordDisplayClickEventCallback callback;

            public ClickEvent()
            {
                callback = (sender) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty);
            }

            protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
            {
                MivaNix_Display_Private_RbbtRecordDisplay_ClickEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            }

            protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
            {
                MivaNix_Display_Private_RbbtRecordDisplay_ClickEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }
        #endregion

        #region Event: ContextMenu
        /// <summary>
        /// Same structure as ClickEvent, bound to the ContextMenu subscribe and unsubscribe
        /// entries.
        /// </summary>
        public class ContextMenuEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
        {
            RbbtRecordDisplayContextMenuEventCallback callback;

            public ContextMenuEvent()
            {
                // Raises with EventArgs.Empty, so handlers can tell which event fired only by
                // which event they subscribed to.
                callback = (sender) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty);
            }

            protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
            {
                MivaNix_Display_Private_RbbtRecordDisplay_ContextMenuEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            }

            protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
            {
                MivaNix_Display_Private_RbbtRecordDisplay_ContextMenuEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }
        #endregion

        #region Event: DoubleClick
        /// <summary>
        /// Same structure as ClickEvent, bound to the DoubleClick entries.
        /// </summary>
        public class DoubleClickEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
        {
            RbbtRecordDisplayDoubleClickEventCallback callback;

            public DoubleClickEvent()
            {
                callback = (sender) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty);
            }

            protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
            {
                MivaNix_Display_Private_RbbtRecordDisplay_DoubleClickEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            }

            protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
            {
                MivaNix_Display_Private_RbbtRecordDisplay_DoubleClickEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }
        #endregion

        #region Event: MouseMove
        /// <summary>
        /// Converts arg0 into MouseEventArgs. The three mouse handler classes differ only in the
        /// native entries they call.
        /// </summary>
        public class MouseMoveEvent : Cognex.Rbbt.Interop.InteropEventHandler<MivaNix.Display.MouseEventArgs>
        {
            RbbtRecordDisplayMouseMoveEventCallback callback;

            public MouseMoveEvent()
            {
                // GetObject runs on each native call, so every raise gets a wrapper built from
                // that call's argument data.
                callback = (sender, arg0) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Display.MouseEventArgs>(arg0));
            }

            protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
            {
                MivaNix_Display_Private_RbbtRecordDisplay_MouseMoveEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            }

            protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
            {
                MivaNix_Display_Private_RbbtRecordDisplay_MouseMoveEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }
        #endregion

        #region Event: MouseDown
        /// <summary>
        /// Bound to the MouseDown entries. It converts its argument just as MouseMoveEvent does.
        /// </summary>
        public class MouseDownEvent : Cognex.Rbbt.Interop.InteropEventHandler<MivaNix.Display.MouseEventArgs>
        {
            RbbtRecordDisplayMouseDownEventCallback callback;

            public MouseDownEvent()
            {
                callback = (sender, arg0) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Display.MouseEventArgs>(arg0));
            }

            protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
            {
                MivaNix_Display_Private_RbbtRecordDisplay_MouseDownEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            }

            protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
            {
                MivaNix_Display_Private_RbbtRecordDisplay_MouseDownEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }
        #endregion

        #region Event: MouseUp
        /// <summary>
        /// Bound to the MouseUp entries, with the same conversion.
        /// </summary>
        public class MouseUpEvent : Cognex.Rbbt.Interop.InteropEventHandler<MivaNix.Display.MouseEventArgs>
        {
            RbbtRecordDisplayMouseUpEventCallback callback;

            public MouseUpEvent()
            {
                callback = (sender, arg0) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Display.MouseEventArgs>(arg0));
            }

            protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
            {
                MivaNix_Display_Private_RbbtRecordDisplay_MouseUpEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            }

            protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
            {
                MivaNix_Display_Private_RbbtRecordDisplay_MouseUpEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }
        #endregion

        #region Event: KeyDown
        /// <summary>
        /// Converts arg0 into KeyEventArgs for KeyDown.
        /// </summary>
        public class KeyDownEvent : Cognex.Rbbt.Interop.InteropEventHandler<MivaNix.Display.KeyEventArgs>
        {
            RbbtRecordDisplayKeyDownEventCallback callback;

            public KeyDownEvent()
            {
                callback = (sender, arg0) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Display.KeyEventArgs>(arg0));
            }

            protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
            {
                MivaNix_Display_Private_RbbtRecordDisplay_KeyDownEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            }

            protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
            {
                MivaNix_Display_Private_RbbtRecordDisplay_KeyDownEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }
        #endregion

        #region Event: KeyUp
        /// <summary>
        /// Converts arg0 into KeyEventArgs for KeyUp, using its own native entries.
        /// </summary>
        public class KeyUpEvent : Cognex.Rbbt.Interop.InteropEventHandler<MivaNix.Display.KeyEventArgs>
        {
            RbbtRecordDisplayKeyUpEventCallback callback;

            public KeyUpEvent()
            {
                callback = (sender, arg0) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Display.KeyEventArgs>(arg0));
            }

            protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
            {
                MivaNix_Display_Private_RbbtRecordDisplay_KeyUpEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            }

            protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
            {
                MivaNix_Display_Private_RbbtRecordDisplay_KeyUpEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }
        #endregion

        #region Event: KeyPress
        /// <summary>
        /// Converts arg0 into KeyPressEventArgs, a different type from the other two key events.
        /// </summary>
        public class KeyPressEvent : Cognex.Rbbt.Interop.InteropEventHandler<MivaNix.Display.KeyPressEventArgs>
        {
            RbbtRecordDisplayKeyPressEventCallback callback;

            public KeyPressEvent()
            {
                callback = (sender, arg0) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Display.KeyPressEventArgs>(arg0));
            }

            protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
            {
                MivaNix_Display_Private_RbbtRecordDisplay_KeyPressEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            }

            protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
            {
                MivaNix_Display_Private_RbbtRecordDisplay_KeyPressEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }
        #endregion

        #region Event: DraggingStopped
        /// <summary>
        /// A sender-only callback that raises with EventArgs.Empty, bound to the DraggingStopped
        /// entries.
        /// </summary>
        public class DraggingStoppedEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
        {
            RbbtRecordDisplayDraggingStoppedEventCallback callback;

            public DraggingStoppedEvent()
            {
                callback = (sender) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty);
            }

            protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
            {
                MivaNix_Display_Private_RbbtRecordDisplay_DraggingStoppedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            }

            protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
            {
                MivaNix_Display_Private_RbbtRecordDisplay_DraggingStoppedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }
        #endregion

        #region Event: ShapeClick
        /// <summary>
        /// Converts arg0 into ShapeEventArgs for ShapeClick.
        /// </summary>
        public class ShapeClickEvent : Cognex.Rbbt.Interop.InteropEventHandler<MivaNix.Display.ShapeEventArgs>
        {
            RbbtRecordDisplayShapeClickEventCallback callback;

            public ShapeClickEvent()
            {
                callback = (sender, arg0) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Display.ShapeEventArgs>(arg0));
            }

            protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
            {
                MivaNix_Display_Private_RbbtRecordDisplay_ShapeClickEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            }

            protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
            {
                MivaNix_Display_Private_RbbtRecordDisplay_ShapeClickEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }
        #endregion

        #region Event: ShapeDragStop
        /// <summary>
        /// Converts arg0 into ShapeEventArgs for ShapeDragStop, with entries separate from
        /// ShapeClick's.
        /// </summary>
        public class ShapeDragStopEvent : Cognex.Rbbt.Interop.InteropEventHandler<MivaNix.Display.ShapeEventArgs>
        {
            RbbtRecordDisplayShapeDragStopEventCallback callback;

            public ShapeDragStopEvent()
            {
                callback = (sender, arg0) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Display.ShapeEventArgs>(arg0));
            }

            protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
            {
                MivaNix_Display_Private_RbbtRecordDisplay_ShapeDragStopEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            }

            protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
            {
                MivaNix_Display_Private_RbbtRecordDisplay_ShapeDragStopEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }
        #endregion

        #region Event delegate types
        /// <summary>
        /// The callback signatures native code calls. Each receives the sender as InstanceData, and
        /// those for events with data add arg0. They must stay in step with the Subscribe entries
        /// that take them and with the lambdas that convert their parameters.
        /// </summary>
        public delegate void RbbtRecordDisplayChangedEventCallback(Cognex.Rbbt.Interop.InstanceData @sender, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg0);
        /// <summary>
        /// Click, ContextMenu, DoubleClick and DraggingStopped use single-parameter callbacks, so
        /// their handlers always receive EventArgs.Empty.
        /// </summary>
        public delegate void RbbtRecordDisplayClickEventCallback(Cognex.Rbbt.Interop.InstanceData @sender);
        public delegate void RbbtRecordDisplayContextMenuEventCallback(Cognex.Rbbt.Interop.InstanceData @sender);
        public delegate void RbbtRecordDisplayDoubleClickEventCallback(Cognex.Rbbt.Interop.InstanceData @sender);
        /// <summary>
        /// The three mouse callbacks share one shape but are separate types, each tied to its own
        /// subscribe entry.
        /// </summary>
        public delegate void RbbtRecordDisplayMouseMoveEventCallback(Cognex.Rbbt.Interop.InstanceData @sender, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg0);
        public delegate void RbbtRecordDisplayMouseDownEventCallback(Cognex.Rbbt.Interop.InstanceData @sender, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg0);
        public delegate void RbbtRecordDisplayMouseUpEventCallback(Cognex.Rbbt.Interop.InstanceData @sender, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg0);
        /// <summary>
        /// The key callbacks carry arg0, which becomes KeyEventArgs or KeyPressEventArgs in the
        /// handler class lambdas.
        /// </summary>
        public delegate void RbbtRecordDisplayKeyDownEventCallback(Cognex.Rbbt.Interop.InstanceData @sender, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg0);
        public delegate void RbbtRecordDisplayKeyUpEventCallback(Cognex.Rbbt.Interop.InstanceData @sender, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg0);
        public delegate void RbbtRecordDisplayKeyPressEventCallback(Cognex.Rbbt.Interop.InstanceData @sender, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg0);
        public delegate void RbbtRecordDisplayDraggingStoppedEventCallback(Cognex.Rbbt.Interop.InstanceData @sender);
        /// <summary>
        /// The shape callbacks carry arg0, which becomes ShapeEventArgs.
        /// </summary>
        public delegate void RbbtRecordDisplayShapeClickEventCallback(Cognex.Rbbt.Interop.InstanceData @sender, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg0);
        public delegate void RbbtRecordDisplayShapeDragStopEventCallback(Cognex.Rbbt.Interop.InstanceData @sender, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg0);
        #endregion

    }
}
