/*
 * Managed-side types for a scene of visual nodes: small value holders (transform matrices, mouse
 * positions, label formats, event arguments) and partial node classes that keep native handles.
 * Most node classes share one Dispose pattern. Dispose(true) runs a private Dispose_local_* step
 * and then calls base.Dispose(true) in a finally block, so the base chain runs even when the local
 * step throws. Dispose(false) goes to the base, first calling Finalize_local_* where the class has
 * one. Drag and resize events use synchronized add/remove accessors and are raised from a local
 * copy of the delegate.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Media;
using System.Collections.Generic;


namespace Cognex.Tako
{
/// <summary>
/// Exception that carries only a message string; it adds no fields or error codes.
/// </summary>
public class Error : Exception
{
    public Error(string error) : base(error)
    {
    }
}
public class StringHelper
{
}
/// <summary>
/// Wraps a flat float array that ToString reads as a 4x4 matrix in row order: elements 0–3 are the
/// first row, 4–7 the second, and so on.
/// </summary>
public class Transform
{
    private float[] _values;
    public Transform(float[] t)
    {
        // Keeps the caller's array reference, so later changes to that array show through values
        // and ToString.
        _values = t;
    }
    public float[] values
    {
        get { return _values; }
        set { _values = value; }
    }
    /// <summary>
    /// Needs at least 16 elements, or indexing throws IndexOutOfRangeException. Output puts four
    /// comma-separated values per line inside braces, e.g. the identity gives "{1 , 0 , 0 , 0\n0 ,
    /// 1 , 0 , 0\n...}".
    /// </summary>
    public override string ToString()
    {
        float[] v = _values;
        return "{" + v[0] + " , " + v[1] + " , " + v[2] + " , " + v[3] + "\n" +
            v[4] + " , " + v[5] + " , " + v[6] + " , " + v[7] + "\n" +
            v[8] + " , " + v[9] + " , " + v[10]+ " , " + v[11]+ "\n" +
            v[12]+ " , " + v[13]+ " , " + v[14]+ " , " + v[15]+ "}";
    }
}
/// <summary>
/// Two-dimensional affine transform kept as six floats in row order: [m11, m12, offsetX, m21, m22,
/// offsetY].
/// </summary>
public class ImageTransform
{
    private float[] _values;
    public ImageTransform(float[] t)
    {
        _values = t;
    }
    /// <summary>
    /// The order of the arguments differs from the order in storage: the offsets come last as
    /// arguments but are stored at the end of each row. For example, (1, 0, 0, 1, 5, 7) is stored
    /// as {1, 0, 5, 0, 1, 7}.
    /// </summary>
    public ImageTransform(float m11, float m12, float m21, float m22,
        float offsetX, float offsetY)
    {
        _values = new float[6];
        _values[0] = m11;
        _values[1] = m12;
        _values[2] = offsetX;
        _values[3] = m21;
        _values[4] = m22;
        _values[5] = offsetY;
    }
    public float[] values
    {
        get { return _values; }
        set { _values = value; }
    }
    /// <summary>
    /// Prints all six stored values in storage order, with the line break after the fourth value
    /// rather than after each row of three.
    /// </summary>
    public override string ToString()
    {
        float[] v = _values;
        return "{" + v[0] + " , " + v[1] + " , " + v[2] + " , " + v[3] + "\n" +
            v[4] + " , " + v[5] + "}";
    }
} // class ImageTransform

/// <summary>
/// Mutable record of an identifier with x, y and z coordinates in doubles; every property is
/// read/write.
/// </summary>
public class MousePos
{
    private int _id;
    private double _x;
    private double _y;
    private double _z;
    public MousePos(int id_in,
                    double x_in, double y_in, double z_in)
    {
        _id = id_in;
        _x = x_in;
        _y = y_in;
        _z = z_in;
    }
    public int Id
    {
        get { return _id; }
        set { _id = value; }
    }
    public double X
    {
        get { return _x; }
        set { _x = value; }
    }
    public double Y
    {
        get { return _y; }
        set { _y = value; }
    }
    public double Z
    {
        get { return _z; }
        set { _z = value; }
    }
}

public class MousePosChangedEventArgs : EventArgs
{
    /// <summary>
    /// MousePos is a class, so this holds a reference: a handler sees any later change made to the
    /// same MousePos object.
    /// </summary>
    public MousePos CurrentPos;
    public MousePosChangedEventArgs(MousePos current)
    {
        CurrentPos = current;
    }
}

/// <summary>
/// Carries the newly selected and the previously selected integer identifiers together, so a
/// handler can update both old and new items in one step.
/// </summary>
public class SelectionChangedEventArgs : EventArgs
{
    public int CurrentSelected;
    public int LastSelected;
    public SelectionChangedEventArgs(int current, int last)
    {
        CurrentSelected = current;
        LastSelected = last;
    }
}

public class CreatorEventArgs : EventArgs
{
    public int Id;
    public CreatorMode Mode;
    public CreatorEventArgs(int id, CreatorMode mode)
    {
        Id = id;
        Mode = mode;
    }
}


public partial class ZHeightColor : DirectionalHeightColor
{
    /// <summary>
    /// Leaves _native unset; used by derived types that supply their own handle.
    /// </summary>
    protected ZHeightColor()
    {
    }
    
    /// <summary>
    /// Allocates 24 bytes of native memory, builds a native color handle over the shared color
    /// pointer in it, and stores the result in _native. If allocation returns null, the handle
    /// stays null and no construction is attempted. If construction throws, the raw block is freed
    /// with the same size before the exception is rethrown. Any exception at all also runs
    /// base.Dispose(true) before it is rethrown.
    /// </summary>
    public ZHeightColor(System.IntPtr ptrToShared)
    {
        try
        {
            unsafe
            {
                NativeColorHandle* tmp1 = (NativeColorHandle*)NativeMethods.OperatorNew(24);
                NativeColorHandle* handle;
                try
                {
                    handle = (tmp1 == null) ? null : NativeMethods.ConstructColorHandle(tmp1, (std.SharedColorPointer*)ptrToShared.ToPointer());
                }
                catch
                {
                    NativeMethods.OperatorDelete((void*)tmp1, 24);
                    throw;
                }
                _native = handle;
                _is_disposed = false;
            }
        }
        catch
        {
            base.Dispose(true);
            throw;
        }
    }
    
    private void Dispose_local_ZHeightColor()
    {
    } // Dispose_local_ZHeightColor
    
    /// <summary>
    /// Throws ObjectDisposedException whenever _native is null, which covers both a disposed object
    /// and a null handle left by the constructor.
    /// </summary>
    protected unsafe void ThrowIfDisposed()
    {
        if (_native == null)
            throw new ObjectDisposedException("VertexColor already disposed");
    }
    
    /// <summary>
    /// ZHeightColor owns no extra state of its own, so both branches end in the base Dispose; the
    /// empty local step keeps the same shape as the other node classes.
    /// </summary>
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool
        disposing)
    {
        if (disposing)
        {
            try
            {
                this.Dispose_local_ZHeightColor();
            }
            finally
            {
                base.Dispose(true);
            }
        }
        else
        {
            base.Dispose(false);
        }
    }
} // class ZHeightColor
} // namespace Cognex.Tako

namespace Cognex.Tako
{
/// <summary>
/// Plain value type for text label settings; Default gives the starting values, since a
/// default-constructed struct has FontSize 0 and a transparent black Color.
/// </summary>
public struct LabelFormat
{
    /// <summary>
    /// Selects which point of a model a label is attached to: the model center or one side of the
    /// visible area.
    /// </summary>
    public enum Anchor
    {
        ModelCenter,
        VisibleCenter,
        VisibleLeft,
        VisibleRight,
        VisibleTop,
        VisibleBottom
    }
    public int FontSize;
    public System.Drawing.Color Color;
    public Anchor AnchorPoint;
    /// <summary>
    /// Returns font size 14, opaque white (alpha, red, green and blue all 255) and an anchor at the
    /// model center.
    /// </summary>
    public static LabelFormat Default()
    {
        LabelFormat o;
        o.FontSize = 14;
        System.Drawing.Color color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
        o.Color = color;
        o.AnchorPoint = Anchor.ModelCenter;
        return o;
    }
}
}
namespace Cognex.Tako
{
/// <summary>
/// Holds a pointer to a native timing object. The pointer is not owned here in any shown way:
/// ResetNative only clears it and frees nothing.
/// </summary>
public class Chrono
{
    /// <summary>
    /// Summary of repeated measurements: mean, standard deviation, sample count N and a name.
    /// </summary>
    public struct Result
    {
        public double Mean;
        public double StdDev;
        public int N;
        public string Name;
    }
    
    protected unsafe Common.NativeChronoHandle* native_;

    public unsafe Chrono(Common.NativeChronoHandle* native)
    {
        native_ = native;
    }
    
    /// <summary>
    /// After this, DisposedCheck throws on every call, so any member that checks first stops
    /// working.
    /// </summary>
    public unsafe void ResetNative()
    {
        native_ = null;
    }
    
    /// <summary>
    /// Guard meant to run before any use of native_; throws ObjectDisposedException when the
    /// pointer is null.
    /// </summary>
    protected unsafe void DisposedCheck()
    {
        if (native_ == null)
            throw new ObjectDisposedException("Chrono already disposed");
    }
}
}
namespace Cognex.Tako
{
using System;
using System.Runtime;
using System.Runtime.InteropServices;


//============================================================================
/**
 * \class Cognex.Tako.ModelBase
 * \brief This is the base class for tako visual objects.
 */
public partial class ModelBase : Node
{
    /// <summary>
    /// Protected so only derived node types construct it.
    /// </summary>
    protected ModelBase()
    {
    } // ModelBase
}
}
namespace Cognex.Tako
{
//============================================================================
/**
 * \class Cognex.Tako.ModelBaseWithTextureDefaultCoords
 * \brief This is the base class for Models that have automatically generated default texture
 * coordinates.*/
public class ModelBaseWithTextureDefaultCoords : ModelBase
{
    /// <summary>
    /// Texture currently used for coloring; null when no texture is set.
    /// </summary>
    protected Image _texture;
    
    /// <summary>
    /// Setting a solid color drops the texture reference after the base applies the color, so
    /// GetColorTexture returns null afterwards.
    /// </summary>
    override public void SetColorSolid(System.Drawing.Color value)
    {
        base.SetColorSolid(value);
        _texture = null;
    }
    
    /// <summary>
    /// Runs DisposedCheck before returning the reference; may return null.
    /// </summary>
    public Image GetColorTexture()
    {
        DisposedCheck();
        return _texture;
    }
    
    /// <summary>
    /// Only drops the reference, and only while not yet disposed; the Image object itself is not
    /// disposed here.
    /// </summary>
    private void Dispose_local_ModelBaseWithTextureDefaultCoords()
    {
        if (!_is_disposed)
        {
            _texture = null;
        }
    } // Dispose_local_ModelBaseWithTextureDefaultCoords
    
    /// <summary>
    /// The local step clears the texture first; the finally block makes sure base.Dispose(true)
    /// still runs if that step throws.
    /// </summary>
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
    protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        bool disposing)
    {
        if (disposing)
        {
            try
            {
                this.Dispose_local_ModelBaseWithTextureDefaultCoords();
            }
            finally
            {
                base.Dispose(true);
            }
        }
        else
        {
            base.Dispose(false);
        }
    }
} // class ModelBaseWithTextureDefaultCoords
} // namespace Cognex.Tako
namespace Cognex.Tako
{
//============================================================================
/**
 * \class Cognex.Tako.ModelBaseWithTextureOrVertexColors
 * \brief This is the base class for Models that are colored with a texture or
 * vertex colors.
 */
public class ModelBaseWithTextureOrVertexColors : ModelBase
{
    /// <summary>
    /// At most one of _texture and _vertex_color is expected to describe the coloring;
    /// SetColorSolid clears both.
    /// </summary>
    protected Image _texture;
    protected VertexColor _vertex_color;
    
    /// <summary>
    /// Both the texture and vertex color references are cleared after the base call, so both
    /// getters return null after a solid color is set.
    /// </summary>
    override public void SetColorSolid(System.Drawing.Color value)
    {
        base.SetColorSolid(value);
        _texture = null;
        _vertex_color = null;
    }
    
    /**
     * \brief Gets the color texture.  NULL if no texture.
     */
    public Image GetColorTexture()
    {
        DisposedCheck();
        return _texture;
    }
    
    /**
     * \brief Gets the vertex color.  NULL if no vertex color.
     */
    public VertexColor GetColorByVertex()
    {
        DisposedCheck();
        return _vertex_color;
    }
    
    /// <summary>
    /// Drops both references only while not yet disposed; neither object is disposed here.
    /// </summary>
    private void Dispose_local_ModelBaseWithTextureOrVertexColors()
    {
        if (!_is_disposed)
        {
            _texture = null;
            _vertex_color = null;
        }
    } // Dispose_local_ModelBaseWithTextureOrVertexColors
    
    /// <summary>
    /// Same order as the other node classes: clear the local references, then always run the base
    /// Dispose(true) in the finally block.
    /// </summary>
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
    protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        bool disposing)
    {
        if (disposing)
        {
            try
            {
                this.Dispose_local_ModelBaseWithTextureOrVertexColors();
            }
            finally
            {
                base.Dispose(true);
            }
        }
        else
        {
            base.Dispose(false);
        }
    }
} // class ModelBaseWithTextureOrVertexColors
} // namespace Cognex.Tako
namespace Cognex.Tako
{
using System.Runtime.InteropServices;
public partial class MeshStrip : Mesh
{
    /// <summary>
    /// Always throws InvalidOperationException, whatever the file name or format, so a caller must
    /// handle this exception for strip meshes.
    /// </summary>
    override public void Save(string filename, PlyFormat format)
    {
        throw new InvalidOperationException("Can't save mesh strips to ply");
    }
} // class MeshStrip
} // namespace Cognex.Tako
namespace Cognex.Tako
{
using System.Runtime.InteropServices;
//============================================================================
/**
 * \class Cognex.Tako.TextBase
 * \brief This is the base class for tako text visual objects.
 */
public class TextBase : Node
{
    /// <summary>
    /// Public parameterless constructor with no body; all setup is left to the base Node.
    /// </summary>
    public TextBase()
    {
    } // TextBase
} // class TextBase
} // namespace Cognex.Tako
namespace Cognex.Tako
{
//============================================================================
/**
 * \class Cognex.Tako.DraggableModel
 * \brief This is the base class for tako visual objects that can be interactively dragged.
 */
public partial class DraggableModel : ModelBaseWithTextureDefaultCoords, InteractiveModel
{
    /// <summary>
    /// Backing delegates for the two drag events, combined and removed by the accessors below.
    /// </summary>
    private EventHandler<DragEventArgs> _DragBeginEvent;
    private EventHandler<DragEventArgs> _DragEndEvent;
    /// <summary>
    /// DragCallback fields that can keep delegates for the begin and end callbacks alive as long as
    /// this object lives.
    /// </summary>
    private DragCallback _drag_begin_callback;
    private DragCallback _drag_end_callback;

    public virtual event EventHandler<DragEventArgs> DragBeginEvent
    {
        // Synchronized locks on the instance, so concurrent subscribe and unsubscribe calls cannot
        // lose each other's Combine result.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            _DragBeginEvent = (EventHandler<DragEventArgs>)System.Delegate.Combine(_DragBeginEvent, value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            _DragBeginEvent = (EventHandler<DragEventArgs>)System.Delegate.Remove(_DragBeginEvent, value);
        }
    }
    
    /// <summary>
    /// Copies the delegate into a local first, so an unsubscribe on another thread between the null
    /// check and the call cannot cause a NullReferenceException.
    /// </summary>
    virtual protected void raise_DragBeginEvent(object value0, DragEventArgs value1)
    {
        EventHandler<DragEventArgs> handler = _DragBeginEvent;
        if (handler != null)
        {
            handler(value0, value1);
        }
    }
    
    public virtual event EventHandler<DragEventArgs> DragEndEvent
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            _DragEndEvent = (EventHandler<DragEventArgs>)System.Delegate.Combine(_DragEndEvent, value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            _DragEndEvent = (EventHandler<DragEventArgs>)System.Delegate.Remove(_DragEndEvent, value);
        }
    }
    
    virtual protected void raise_DragEndEvent(object value0, DragEventArgs value1)
    {
        EventHandler<DragEventArgs> handler = _DragEndEvent;
        if (handler != null)
        {
            handler(value0, value1);
        }
    }
    
    /// <summary>
    /// Calls Finalize_local_DraggableModel only if not yet disposed, so a second Dispose does not
    /// run it again.
    /// </summary>
    private void Dispose_local_DraggableModel()
    {
        if (!_is_disposed)
        {
            this.Finalize_local_DraggableModel();
        }
    } // Dispose_local_DraggableModel
    
    /// <summary>
    /// In both branches the Finalize_local_DraggableModel step comes first and the base Dispose
    /// runs in a finally block, so the base chain always runs.
    /// </summary>
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
    protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        bool disposing)
    {
        if (disposing)
        {
            try
            {
                this.Dispose_local_DraggableModel();
            }
            finally
            {
                base.Dispose(true);
            }
        }
        else
        {
            try
            {
                this.Finalize_local_DraggableModel();
            }
            finally
            {
                base.Dispose(false);
            }
        }
    }
    
    /// <summary>
    /// Signature matching OnDragBegin and OnDragEnd: one integer node identifier.
    /// </summary>
    private delegate void DragCallback(int p0);
    
    /// <summary>
    /// Wraps the node identifier in DragEventArgs and raises DragBeginEvent with this object as the
    /// sender.
    /// </summary>
    private void OnDragBegin(int node_id)
    {
        raise_DragBeginEvent(this, new DragEventArgs(node_id));
    }
    
    /// <summary>
    /// Same as OnDragBegin, but raises DragEndEvent.
    /// </summary>
    private void OnDragEnd(int node_id)
    {
        raise_DragEndEvent(this, new DragEventArgs(node_id));
    }
} // class DraggableModel
} // namespace Cognex.Tako
namespace Cognex.Tako
{
using System.Runtime.InteropServices;
public partial class Box : DraggableModel, Axes
{
    /// <summary>
    /// Backing delegate for SizeChanged; null when no handlers are subscribed.
    /// </summary>
    private EventHandler _SizeChanged;

    public delegate void SizeChangedCallback();
    public event EventHandler SizeChanged
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            _SizeChanged = (EventHandler)System.Delegate.Combine(_SizeChanged, value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            _SizeChanged = (EventHandler)System.Delegate.Remove(_SizeChanged, value);
        }
    }
    
    /// <summary>
    /// Raises with any sender and arguments the caller passes; RiseSizeChangedEvent below always
    /// uses this object and EventArgs.Empty.
    /// </summary>
    protected void raise_SizeChanged(object value0, EventArgs value1)
    {
        EventHandler handler = _SizeChanged;
        if (handler != null)
        {
            handler(value0, value1);
        }
    }
    
    /// <summary>
    /// Field of the parameterless SizeChangedCallback delegate type.
    /// </summary>
    protected SizeChangedCallback _size_changed_cb;
    
    /// <summary>
    /// Runs Finalize_local_Box only while not yet disposed, so a repeated Dispose does not run it
    /// twice.
    /// </summary>
    private void Dispose_local_Box()
    {
        if (!_is_disposed)
        {
            this.Finalize_local_Box();
        }
    } // Dispose_local_Box
    
    /// <summary>
    /// Box-level cleanup comes first and base.Dispose always follows in the finally block, which
    /// then runs DraggableModel's own cleanup.
    /// </summary>
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
    protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        bool disposing)
    {
        if (disposing)
        {
            try
            {
                this.Dispose_local_Box();
            }
            finally
            {
                base.Dispose(true);
            }
        }
        else
        {
            try
            {
                this.Finalize_local_Box();
            }
            finally
            {
                base.Dispose(false);
            }
        }
    }
    
    /// <summary>
    /// Same copy-then-check invocation as raise_SizeChanged, with the sender fixed to this object
    /// and the arguments fixed to EventArgs.Empty.
    /// </summary>
    protected void RiseSizeChangedEvent()
    {
        EventHandler handler = _SizeChanged;
        if (handler != null)
        {
            handler(this, System.EventArgs.Empty);
        }
    }
} // class Box
} // namespace Cognex.Tako
namespace Cognex.Tako
{
using System.Runtime.InteropServices;
public partial class Rectangle : DraggableModel, Axes
{
    /// <summary>
    /// Backing delegate for SizeChanged; null when no handlers are subscribed.
    /// </summary>
    private EventHandler _SizeChanged;

    public delegate void SizeChangedCallback();
    public event EventHandler SizeChanged
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            _SizeChanged = (EventHandler)System.Delegate.Combine(_SizeChanged, value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            _SizeChanged = (EventHandler)System.Delegate.Remove(_SizeChanged, value);
        }
    }
    
    /// <summary>
    /// Raises with any sender and arguments the caller passes; RiseSizeChangedEvent uses this
    /// object and EventArgs.Empty.
    /// </summary>
    protected void raise_SizeChanged(object value0, EventArgs value1)
    {
        EventHandler handler = _SizeChanged;
        if (handler != null)
        {
            handler(value0, value1);
        }
    }
    
    protected SizeChangedCallback _size_changed_cb;
    
    /// <summary>
    /// Runs Finalize_local_Rectangle only while not yet disposed.
    /// </summary>
    private void Dispose_local_Rectangle()
    {
        if (!_is_disposed)
        {
            this.Finalize_local_Rectangle();
        }
    } // Dispose_local_Rectangle
    
    /// <summary>
    /// Rectangle cleanup first, then the base in a finally block, for both a disposing call and a
    /// finalizer call.
    /// </summary>
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
    protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        bool disposing)
    {
        if (disposing)
        {
            try
            {
                this.Dispose_local_Rectangle();
            }
            finally
            {
                base.Dispose(true);
            }
        }
        else
        {
            try
            {
                this.Finalize_local_Rectangle();
            }
            finally
            {
                base.Dispose(false);
            }
        }
    }
    
    /// <summary>
    /// Raises SizeChanged from this object with EventArgs.Empty, reading the delegate once so a
    /// concurrent unsubscribe cannot null it mid-call.
    /// </summary>
    protected void RiseSizeChangedEvent()
    {
        EventHandler handler = _SizeChanged;
        if (handler != null)
        {
            handler(this, System.EventArgs.Empty);
        }
    }
} // class Rectangle
} // namespace Cognex.Tako
namespace Cognex.Tako
{
using System.Runtime.InteropServices;
public partial class ExtrudedInSightRegion : DraggableModel
{
    /// <summary>
    /// Backing delegate for SizeChanged; null when no handlers are subscribed.
    /// </summary>
    private EventHandler _SizeChanged;

    public delegate void SizeChangedCallback();
    public event EventHandler SizeChanged
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            _SizeChanged = (EventHandler)System.Delegate.Combine(_SizeChanged, value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            _SizeChanged = (EventHandler)System.Delegate.Remove(_SizeChanged, value);
        }
    }
    
    protected void raise_SizeChanged(object value0, EventArgs value1)
    {
        EventHandler handler = _SizeChanged;
        if (handler != null)
        {
            handler(value0, value1);
        }
    }
    
    protected SizeChangedCallback _size_changed_cb;
    
    /// <summary>
    /// Runs Finalize_local_ExtrudedInSightRegion only while not yet disposed.
    /// </summary>
    private void Dispose_local_ExtrudedInSightRegion()
    {
        if (!_is_disposed)
        {
            this.Finalize_local_ExtrudedInSightRegion();
        }
    } // Dispose_local_ExtrudedInSightRegion
    
    /// <summary>
    /// Local cleanup then the base in a finally block, the same order as Box and Rectangle.
    /// </summary>
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
    protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        bool disposing)
    {
        if (disposing)
        {
            try
            {
                this.Dispose_local_ExtrudedInSightRegion();
            }
            finally
            {
                base.Dispose(true);
            }
        }
        else
        {
            try
            {
                this.Finalize_local_ExtrudedInSightRegion();
            }
            finally
            {
                base.Dispose(false);
            }
        }
    }
    
    /// <summary>
    /// Raises SizeChanged with this object as sender and EventArgs.Empty.
    /// </summary>
    protected void RiseSizeChangedEvent()
    {
        EventHandler handler = _SizeChanged;
        if (handler != null)
        {
            handler(this, System.EventArgs.Empty);
        }
    }
} // class ExtrudedInSightRegion
} // namespace Cognex.Tako
namespace Cognex.Tako
{
//============================================================================
/**
 * \class Cognex.Tako.Plane
 * \brief This is the base class for tako plane visual objects.
 */
public class Plane : DraggableModel
{
    /// <summary>
    /// Box used as the plane's bounding region; may be null if never assigned.
    /// </summary>
    protected Box _roi;
    /// <summary>
    /// Returns the field directly, without the disposed check that the getters of the color classes
    /// make.
    /// </summary>
    public Box GetBoundingROI()
    {
        return _roi;
    }
} // class Plane
} // namespace Cognex.Tako
namespace Cognex.Tako
{
using System;
using System.Runtime.InteropServices;
//============================================================================
/**
 * \class Cognex.Tako.DraggableLineSegment
 * \brief This is the base class for tako line segments that can be interactively dragged.
 */
public partial class DraggableLineSegment : LineSeg, InteractiveModel
{
    /// <summary>
    /// Same drag event state as DraggableModel, repeated here because this class derives from
    /// LineSeg rather than from a model base.
    /// </summary>
    private EventHandler<DragEventArgs> _DragBeginEvent;
    private EventHandler<DragEventArgs> _DragEndEvent;
    private DragCallback _drag_begin_callback;
    private DragCallback _drag_end_callback;

    public virtual event EventHandler<DragEventArgs> DragBeginEvent
    {
        // Instance-level lock so add and remove calls on different threads do not overwrite each
        // other.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            _DragBeginEvent = (EventHandler<DragEventArgs>)System.Delegate.Combine(_DragBeginEvent, value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            _DragBeginEvent = (EventHandler<DragEventArgs>)System.Delegate.Remove(_DragBeginEvent, value);
        }
    }
    
    /// <summary>
    /// Reads the delegate once into a local before the null check and the call.
    /// </summary>
    virtual protected void raise_DragBeginEvent(object value0, DragEventArgs value1)
    {
        EventHandler<DragEventArgs> handler = _DragBeginEvent;
        if (handler != null)
        {
            handler(value0, value1);
        }
    }
    
    public virtual event EventHandler<DragEventArgs> DragEndEvent
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            _DragEndEvent = (EventHandler<DragEventArgs>)System.Delegate.Combine(_DragEndEvent, value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            _DragEndEvent = (EventHandler<DragEventArgs>)System.Delegate.Remove(_DragEndEvent, value);
        }
    }
    
    virtual protected void raise_DragEndEvent(object value0, DragEventArgs value1)
    {
        EventHandler<DragEventArgs> handler = _DragEndEvent;
        if (handler != null)
        {
            handler(value0, value1);
        }
    }
    
    /// <summary>
    /// Runs Finalize_local_DraggableLineSegment only while not yet disposed.
    /// </summary>
    private void Dispose_local_DraggableLineSegment()
    {
        if (!_is_disposed)
        {
            this.Finalize_local_DraggableLineSegment();
        }
    } // Dispose_local_DraggableLineSegment
    
    /// <summary>
    /// The local step runs before the base Dispose in both branches; the finally block keeps the
    /// LineSeg cleanup from being skipped.
    /// </summary>
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
    protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        bool disposing)
    {
        if (disposing)
        {
            try
            {
                this.Dispose_local_DraggableLineSegment();
            }
            finally
            {
                base.Dispose(true);
            }
        }
        else
        {
            try
            {
                this.Finalize_local_DraggableLineSegment();
            }
            finally
            {
                base.Dispose(false);
            }
        }
    }
    
    private delegate void DragCallback(int p0);
    
    /// <summary>
    /// Turns the node identifier into DragEventArgs and raises DragBeginEvent with this segment as
    /// sender.
    /// </summary>
    private void OnDragBegin(int node_id)
    {
        raise_DragBeginEvent(this, new DragEventArgs(node_id));
    }
    
    /// <summary>
    /// Raises DragEndEvent in the same way as OnDragBegin.
    /// </summary>
    private void OnDragEnd(int node_id)
    {
        raise_DragEndEvent(this, new DragEventArgs(node_id));
    }
} // class DraggableLineSegment
} // namespace Cognex.Tako
