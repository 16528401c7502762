/*
 * Wraps a native circular arc graphic in a managed class. Every property, method and event
 * forwards through a handle to entry points in a native library, and those entry points are
 * declared in the nested InteropSupport class. Each member first checks that the handle field is
 * not null and throws ObjectDisposedException if it is. It then passes the handle from
 * Conversion.ToHandle plus any arguments, hands the returned status to ThrowIfError, and only then
 * reads the out value. Native objects come back as InstanceData and become managed objects through
 * Conversion.GetObject, strings come back as pointers read by Conversion.GetString, and equality
 * and hashing rest on the handle address rather than on the arc's geometry.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt.Interop;


namespace MivaNix
{

/// <summary>
/// Holds no managed copy of the arc's geometry or styles. Every read and every write crosses to the
/// native object, so wrappers sharing one handle see the same values, and nothing here can go
/// stale. Shape operations such as Map, MapLinear and DistanceToPoint sit beside the graphic
/// members inherited from GraphicInteractiveBase. Both kinds follow the same guard, call and check
/// sequence.
/// </summary>
public sealed class CircularArc : GraphicInteractiveBase, IShape
{
	/// <summary>
	/// The only state the wrapper keeps. Only the two constructors assign it, and nothing in this
	/// class reassigns it later. Every member except GetHashCode tests this field for null, and
	/// GetHashCode tests it through Handle. A wrapper built by the internal constructor with a null
	/// handle therefore throws ObjectDisposedException from each member instead of passing a null
	/// pointer to native code.
	/// </summary>
	private InteropHandle _interopHandle;

	/// <summary>
	/// Each Sf constant is a single bit, and together they fill the consecutive bits 22 through 38,
	/// one per arc property of the same name. They can therefore be combined with bitwise OR into
	/// one mask. For example, SfCenterX | SfCenterY is 0x400000 | 0x800000 = 0xC00000, and (mask
	/// &amp; SfRadius) != 0 tests one flag without disturbing the others. The values are long
	/// because the upper flags do not fit in an int.
	/// </summary>
	public const long SfCenterX = 0x400000L;

	public const long SfCenterY = 0x800000L;

	public const long SfRadius = 0x1000000L;

	public const long SfAngleStart = 0x2000000L;

	public const long SfAngleSpan = 0x4000000L;

	/// <summary>
	/// ArcLength, the start, end and midpoint coordinates all have flags even though this wrapper
	/// exposes them through getters only. A flag therefore does not imply that the property can be
	/// written.
	/// </summary>
	public const long SfArcLength = 0x8000000L;

	public const long SfStartX = 0x10000000L;

	public const long SfStartY = 0x20000000L;

	public const long SfEndX = 0x40000000L;

	/// <summary>
	/// SfEndY is 0x80000000, which is 2147483648, one more than int.MaxValue. Stored in an int it
	/// would turn negative, so any code that narrows a mask must use long or ulong.
	/// </summary>
	public const long SfEndY = 0x80000000L;

	/// <summary>
	/// From SfMidpointX on, the bits lie above the low 32. An unchecked cast of a mask to int or
	/// uint would silently drop seven flags: MidpointX, MidpointY, the three adornment flags,
	/// DisplayMode and DisplayedRadiusInScreenPixels.
	/// </summary>
	public const long SfMidpointX = 0x100000000L;

	public const long SfMidpointY = 0x200000000L;

	public const long SfStartPointAdornment = 0x400000000L;

	public const long SfEndPointAdornment = 0x800000000L;

	public const long SfDirectionAdornment = 0x1000000000L;

	public const long SfDisplayMode = 0x2000000000L;

	public const long SfDisplayedRadiusInScreenPixels = 0x4000000000L;

	/// <summary>
	/// Exposes the private field as the base class's handle type. The event accessors pass this
	/// property to EventManager, and GetHashCode and Equals read Address through it. It returns
	/// null rather than throwing when the field is null, so the throwing null checks elsewhere are
	/// what stop a handle-less wrapper.
	/// </summary>
	public override IInteropHandle Handle
	{
		get { return _interopHandle; }
	}

	/// <summary>
	/// Creates a new native arc. The native constructor writes the new instance into the out
	/// argument, and its status goes to ThrowIfError. The handle is wrapped only after that check
	/// succeeds, so a failed construction throws out of the constructor and no wrapper reaches the
	/// caller. The initial geometry and styles are whatever the native constructor sets.
	/// </summary>
	public CircularArc()
	{
		InstanceData _ctorOutput;
		// Here the return value is the status, while the created object arrives through the out
		// argument. Both have the type InstanceData, so exchanging them would still compile.
		InteropSupport.MivaNix_CircularArc_Construct_(out _ctorOutput).ThrowIfError();
		_interopHandle = new InteropHandle(_ctorOutput);
	}

	/// <summary>
	/// Wraps an existing handle without creating a native object or checking the argument. If
	/// handle is null, every member of the resulting wrapper throws ObjectDisposedException,
	/// GetHashCode included.
	/// </summary>
	internal CircularArc(InteropHandle handle)
	{
		this._interopHandle = handle;
	}

	/// <summary>
	/// Add and remove must pass the same index, 0x0, because that index is all EventManager
	/// receives to tell this event from Dragging and DraggingStopped. The second type argument of
	/// Subscribe names the nested ChangedEvent class, whose Subscribe override is the place in this
	/// file that calls the native Changed subscribe entry.
	/// </summary>
	public override event EventHandler<ChangedEventArgs> Changed
	{
		add
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			// The null check above runs before Handle is read. Subscribing on a handle-less
			// wrapper therefore fails with ObjectDisposedException instead of handing a null
			// handle to EventManager.
			EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(this.Handle, 0x0, value);
		}
		remove
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			EventManager.Unsubscribe<ChangedEventArgs>(this.Handle, 0x0, value);
		}
	}


	/// <summary>
	/// Uses index 0x1 with the nested DraggingEvent handler. Dragging and DraggingStopped both
	/// carry DraggingEventArgs, so only the index and the handler type tell them apart. Exchanging
	/// either one between the two events would route subscribers to the other native event without
	/// any compile error.
	/// </summary>
	public override event EventHandler<DraggingEventArgs> Dragging
	{
		add
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			EventManager.Subscribe<DraggingEventArgs, InteropSupport.DraggingEvent>(this.Handle, 0x1, value);
		}
		remove
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			EventManager.Unsubscribe<DraggingEventArgs>(this.Handle, 0x1, value);
		}
	}


	/// <summary>
	/// Uses index 0x2 with DraggingStoppedEvent, whose overrides call the native DraggingStopped
	/// entries rather than the Dragging ones.
	/// </summary>
	public override event EventHandler<DraggingEventArgs> DraggingStopped
	{
		add
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			EventManager.Subscribe<DraggingEventArgs, InteropSupport.DraggingStoppedEvent>(this.Handle, 0x2, value);
		}
		remove
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			// Unsubscribe receives only the argument type, not a handler class. The index 0x2 and
			// the handle are therefore what identify the subscription being removed.
			EventManager.Unsubscribe<DraggingEventArgs>(this.Handle, 0x2, value);
		}
	}


	/// <summary>
	/// Like every property below, each accessor makes one native call and caches nothing. A read
	/// straight after a write returns whatever the native arc holds at that moment, which may
	/// differ from the value written if the native setter adjusts it.
	/// </summary>
	public double AngleSpan
	{
		get
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			double _getOutput;
			// The call is chained, so ThrowIfError runs before the return statement reads
			// _getOutput. A failing status therefore throws instead of returning an unset value.
			InteropSupport.MivaNix_CircularArc_Get_AngleSpan(Conversion.ToHandle(this), out _getOutput).ThrowIfError();
			return _getOutput;
		}
		set
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			InteropSupport.MivaNix_CircularArc_Set_AngleSpan(Conversion.ToHandle(this), value).ThrowIfError();
		}
	}

	/// <summary>
	/// AngleStart and AngleSpan are written by separate native calls. To change several of the
	/// center, radius, start and span together, SetCenterRadiusAngleStartAngleSpan sends all five
	/// in one call.
	/// </summary>
	public double AngleStart
	{
		get
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			double _getOutput;
			InteropSupport.MivaNix_CircularArc_Get_AngleStart(Conversion.ToHandle(this), out _getOutput).ThrowIfError();
			return _getOutput;
		}
		set
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			InteropSupport.MivaNix_CircularArc_Set_AngleStart(Conversion.ToHandle(this), value).ThrowIfError();
		}
	}

	/// <summary>
	/// Read-only: InteropSupport declares a native getter for ArcLength but no setter, so the value
	/// can only be read here.
	/// </summary>
	public double ArcLength
	{
		get
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			double _getOutput;
			InteropSupport.MivaNix_CircularArc_Get_ArcLength(Conversion.ToHandle(this), out _getOutput).ThrowIfError();
			return _getOutput;
		}
	}

	/// <summary>
	/// CenterX and CenterY are separate native calls. Moving the center with two setters leaves the
	/// arc with a new X and the old Y between the calls. SetCenterRadiusAngleStartAngleSpan avoids
	/// that intermediate state because it is a single call.
	/// </summary>
	public double CenterX
	{
		get
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			double _getOutput;
			InteropSupport.MivaNix_CircularArc_Get_CenterX(Conversion.ToHandle(this), out _getOutput).ThrowIfError();
			return _getOutput;
		}
		set
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			InteropSupport.MivaNix_CircularArc_Set_CenterX(Conversion.ToHandle(this), value).ThrowIfError();
		}
	}

	public double CenterY
	{
		get
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			double _getOutput;
			InteropSupport.MivaNix_CircularArc_Get_CenterY(Conversion.ToHandle(this), out _getOutput).ThrowIfError();
			return _getOutput;
		}
		set
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			InteropSupport.MivaNix_CircularArc_Set_CenterY(Conversion.ToHandle(this), value).ThrowIfError();
		}
	}

	/// <summary>
	/// Enum values cross the boundary as their underlying integers. A value outside the declared
	/// members is not rejected on the managed side, so accepting or failing it is left to the
	/// native setter, whose failure surfaces through ThrowIfError.
	/// </summary>
	public CircularArcDirectionAdornmentConstants DirectionAdornment
	{
		get
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			CircularArcDirectionAdornmentConstants _getOutput;
			InteropSupport.MivaNix_CircularArc_Get_DirectionAdornment(Conversion.ToHandle(this), out _getOutput).ThrowIfError();
			return _getOutput;
		}
		set
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			InteropSupport.MivaNix_CircularArc_Set_DirectionAdornment(Conversion.ToHandle(this), value).ThrowIfError();
		}
	}

	/// <summary>
	/// An int measured in screen pixels, in contrast to the double Radius. The managed side does no
	/// range check, so zero or negative values are passed straight to the native setter.
	/// </summary>
	public int DisplayedRadiusInScreenPixels
	{
		get
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			int _getOutput;
			InteropSupport.MivaNix_CircularArc_Get_DisplayedRadiusInScreenPixels(Conversion.ToHandle(this), out _getOutput).ThrowIfError();
			return _getOutput;
		}
		set
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			InteropSupport.MivaNix_CircularArc_Set_DisplayedRadiusInScreenPixels(Conversion.ToHandle(this), value).ThrowIfError();
		}
	}

	/// <summary>
	/// Marshalled the same way as DirectionAdornment: the enum travels as its integer value in both
	/// directions, with no managed validation.
	/// </summary>
	public CircularArcDisplayModeConstants DisplayMode
	{
		get
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			CircularArcDisplayModeConstants _getOutput;
			InteropSupport.MivaNix_CircularArc_Get_DisplayMode(Conversion.ToHandle(this), out _getOutput).ThrowIfError();
			return _getOutput;
		}
		set
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			InteropSupport.MivaNix_CircularArc_Set_DisplayMode(Conversion.ToHandle(this), value).ThrowIfError();
		}
	}

	/// <summary>
	/// Shares the CircularArcAdornmentConstants type with StartPointAdornment, so the same enum
	/// members apply to both ends. Each end still has its own native getter and setter, so setting
	/// one leaves the other unchanged on the managed side.
	/// </summary>
	public CircularArcAdornmentConstants EndPointAdornment
	{
		get
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			CircularArcAdornmentConstants _getOutput;
			InteropSupport.MivaNix_CircularArc_Get_EndPointAdornment(Conversion.ToHandle(this), out _getOutput).ThrowIfError();
			return _getOutput;
		}
		set
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			InteropSupport.MivaNix_CircularArc_Set_EndPointAdornment(Conversion.ToHandle(this), value).ThrowIfError();
		}
	}

	/// <summary>
	/// EndX, EndY and the start and midpoint coordinates have getters only. GetStartEnd returns all
	/// four start and end coordinates in one native call instead of four.
	/// </summary>
	public double EndX
	{
		get
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			double _getOutput;
			InteropSupport.MivaNix_CircularArc_Get_EndX(Conversion.ToHandle(this), out _getOutput).ThrowIfError();
			return _getOutput;
		}
	}

	public double EndY
	{
		get
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			double _getOutput;
			InteropSupport.MivaNix_CircularArc_Get_EndY(Conversion.ToHandle(this), out _getOutput).ThrowIfError();
			return _getOutput;
		}
	}

	/// <summary>
	/// Two degree-of-freedom properties exist. This one is typed with CircularArcDOFConstants, and
	/// the override GraphicDOFEnableBase is typed with GraphicDOFConstants. Each has its own native
	/// getter and setter, and this wrapper does no conversion between the two enum types.
	/// </summary>
	public CircularArcDOFConstants GraphicDOFEnable
	{
		get
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			CircularArcDOFConstants _getOutput;
			InteropSupport.MivaNix_CircularArc_Get_GraphicDOFEnable(Conversion.ToHandle(this), out _getOutput).ThrowIfError();
			return _getOutput;
		}
		set
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			InteropSupport.MivaNix_CircularArc_Set_GraphicDOFEnable(Conversion.ToHandle(this), value).ThrowIfError();
		}
	}

	/// <summary>
	/// MidpointX and MidpointY are read separately. Each makes its own native call, so there is no
	/// combined getter for the midpoint as there is for the start and end.
	/// </summary>
	public double MidpointX
	{
		get
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			double _getOutput;
			InteropSupport.MivaNix_CircularArc_Get_MidpointX(Conversion.ToHandle(this), out _getOutput).ThrowIfError();
			return _getOutput;
		}
	}

	public double MidpointY
	{
		get
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			double _getOutput;
			InteropSupport.MivaNix_CircularArc_Get_MidpointY(Conversion.ToHandle(this), out _getOutput).ThrowIfError();
			return _getOutput;
		}
	}

	/// <summary>
	/// A double with no managed range check, so zero or negative values reach the native setter
	/// unchanged. DisplayedRadiusInScreenPixels is a separate int property and is not derived from
	/// this value in the wrapper.
	/// </summary>
	public double Radius
	{
		get
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			double _getOutput;
			InteropSupport.MivaNix_CircularArc_Get_Radius(Conversion.ToHandle(this), out _getOutput).ThrowIfError();
			return _getOutput;
		}
		set
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			InteropSupport.MivaNix_CircularArc_Set_Radius(Conversion.ToHandle(this), value).ThrowIfError();
		}
	}

	/// <summary>
	/// Set independently of EndPointAdornment, through its own native entry.
	/// </summary>
	public CircularArcAdornmentConstants StartPointAdornment
	{
		get
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			CircularArcAdornmentConstants _getOutput;
			InteropSupport.MivaNix_CircularArc_Get_StartPointAdornment(Conversion.ToHandle(this), out _getOutput).ThrowIfError();
			return _getOutput;
		}
		set
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			InteropSupport.MivaNix_CircularArc_Set_StartPointAdornment(Conversion.ToHandle(this), value).ThrowIfError();
		}
	}

	/// <summary>
	/// StartX and StartY are also available together with EndX and EndY through GetStartEnd.
	/// </summary>
	public double StartX
	{
		get
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			double _getOutput;
			InteropSupport.MivaNix_CircularArc_Get_StartX(Conversion.ToHandle(this), out _getOutput).ThrowIfError();
			return _getOutput;
		}
	}

	public double StartY
	{
		get
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			double _getOutput;
			InteropSupport.MivaNix_CircularArc_Get_StartY(Conversion.ToHandle(this), out _getOutput).ThrowIfError();
			return _getOutput;
		}
	}

	/// <summary>
	/// Builds the returned object with Conversion.GetObject from the InstanceData the native getter
	/// writes. Each read makes a new native call, so callers that use the collection repeatedly can
	/// keep the returned reference.
	/// </summary>
	public override GraphicChildren Children
	{
		get
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			InstanceData _getOutput;
			InteropSupport.MivaNix_CircularArc_Get_Children(Conversion.ToHandle(this), out _getOutput).ThrowIfError();
			return Conversion.GetObject<GraphicChildren>(_getOutput);
		}
	}

	/// <summary>
	/// The overrides from here to SelectedSpaceName satisfy the base class but still call native
	/// entries named for CircularArc. They follow the same guard, call and check pattern as the
	/// arc's own properties above.
	/// </summary>
	public override Color32 Color
	{
		get
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			Color32 _getOutput;
			InteropSupport.MivaNix_CircularArc_Get_Color(Conversion.ToHandle(this), out _getOutput).ThrowIfError();
			return _getOutput;
		}
		set
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			InteropSupport.MivaNix_CircularArc_Set_Color(Conversion.ToHandle(this), value).ThrowIfError();
		}
	}

	public override Color32 FillColor
	{
		get
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			Color32 _getOutput;
			InteropSupport.MivaNix_CircularArc_Get_FillColor(Conversion.ToHandle(this), out _getOutput).ThrowIfError();
			return _getOutput;
		}
		set
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			InteropSupport.MivaNix_CircularArc_Set_FillColor(Conversion.ToHandle(this), value).ThrowIfError();
		}
	}

	/// <summary>
	/// DragColor, DragLineStyle and DragLineWidthInScreenPixels form a style set separate from
	/// Color, LineStyle and LineWidthInScreenPixels, and the three Selected properties form a
	/// third. Each of the nine is its own native value with its own getter and setter.
	/// </summary>
	public override Color32 DragColor
	{
		get
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			Color32 _getOutput;
			InteropSupport.MivaNix_CircularArc_Get_DragColor(Conversion.ToHandle(this), out _getOutput).ThrowIfError();
			return _getOutput;
		}
		set
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			InteropSupport.MivaNix_CircularArc_Set_DragColor(Conversion.ToHandle(this), value).ThrowIfError();
		}
	}

	public override GraphicLineStyleConstants DragLineStyle
	{
		get
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			GraphicLineStyleConstants _getOutput;
			InteropSupport.MivaNix_CircularArc_Get_DragLineStyle(Conversion.ToHandle(this), out _getOutput).ThrowIfError();
			return _getOutput;
		}
		set
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			InteropSupport.MivaNix_CircularArc_Set_DragLineStyle(Conversion.ToHandle(this), value).ThrowIfError();
		}
	}

	public override int DragLineWidthInScreenPixels
	{
		get
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			int _getOutput;
			InteropSupport.MivaNix_CircularArc_Get_DragLineWidthInScreenPixels(Conversion.ToHandle(this), out _getOutput).ThrowIfError();
			return _getOutput;
		}
		set
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			InteropSupport.MivaNix_CircularArc_Set_DragLineWidthInScreenPixels(Conversion.ToHandle(this), value).ThrowIfError();
		}
	}

	/// <summary>
	/// Typed with GraphicDOFConstants, unlike the arc-specific GraphicDOFEnable. The two properties
	/// reach different native entries.
	/// </summary>
	public override GraphicDOFConstants GraphicDOFEnableBase
	{
		get
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			GraphicDOFConstants _getOutput;
			InteropSupport.MivaNix_CircularArc_Get_GraphicDOFEnableBase(Conversion.ToHandle(this), out _getOutput).ThrowIfError();
			return _getOutput;
		}
		set
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			InteropSupport.MivaNix_CircularArc_Set_GraphicDOFEnableBase(Conversion.ToHandle(this), value).ThrowIfError();
		}
	}

	public override bool Interactive
	{
		get
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			bool _getOutput;
			InteropSupport.MivaNix_CircularArc_Get_Interactive(Conversion.ToHandle(this), out _getOutput).ThrowIfError();
			return _getOutput;
		}
		set
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			InteropSupport.MivaNix_CircularArc_Set_Interactive(Conversion.ToHandle(this), value).ThrowIfError();
		}
	}

	public override GraphicLineStyleConstants LineStyle
	{
		get
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			GraphicLineStyleConstants _getOutput;
			InteropSupport.MivaNix_CircularArc_Get_LineStyle(Conversion.ToHandle(this), out _getOutput).ThrowIfError();
			return _getOutput;
		}
		set
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			InteropSupport.MivaNix_CircularArc_Set_LineStyle(Conversion.ToHandle(this), value).ThrowIfError();
		}
	}

	public override int LineWidthInScreenPixels
	{
		get
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			int _getOutput;
			InteropSupport.MivaNix_CircularArc_Get_LineWidthInScreenPixels(Conversion.ToHandle(this), out _getOutput).ThrowIfError();
			return _getOutput;
		}
		set
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			InteropSupport.MivaNix_CircularArc_Set_LineWidthInScreenPixels(Conversion.ToHandle(this), value).ThrowIfError();
		}
	}

	public override StandardCursorConstants MouseCursor
	{
		get
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			StandardCursorConstants _getOutput;
			InteropSupport.MivaNix_CircularArc_Get_MouseCursor(Conversion.ToHandle(this), out _getOutput).ThrowIfError();
			return _getOutput;
		}
		set
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			InteropSupport.MivaNix_CircularArc_Set_MouseCursor(Conversion.ToHandle(this), value).ThrowIfError();
		}
	}

	/// <summary>
	/// The getter returns the parent typed only as the interface IGraphicParentChild, so callers
	/// must test for a concrete type themselves. The setter sends the parent's handle, obtained
	/// through Conversion.ToHandle, rather than the managed object.
	/// </summary>
	public override IGraphicParentChild Parent
	{
		get
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			InstanceData _getOutput;
			InteropSupport.MivaNix_CircularArc_Get_Parent(Conversion.ToHandle(this), out _getOutput).ThrowIfError();
			return Conversion.GetObject<IGraphicParentChild>(_getOutput);
		}
		set
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			InteropSupport.MivaNix_CircularArc_Set_Parent(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
		}
	}

	public override bool Selected
	{
		get
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			bool _getOutput;
			InteropSupport.MivaNix_CircularArc_Get_Selected(Conversion.ToHandle(this), out _getOutput).ThrowIfError();
			return _getOutput;
		}
		set
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			InteropSupport.MivaNix_CircularArc_Set_Selected(Conversion.ToHandle(this), value).ThrowIfError();
		}
	}

	public override Color32 SelectedColor
	{
		get
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			Color32 _getOutput;
			InteropSupport.MivaNix_CircularArc_Get_SelectedColor(Conversion.ToHandle(this), out _getOutput).ThrowIfError();
			return _getOutput;
		}
		set
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			InteropSupport.MivaNix_CircularArc_Set_SelectedColor(Conversion.ToHandle(this), value).ThrowIfError();
		}
	}

	public override GraphicLineStyleConstants SelectedLineStyle
	{
		get
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			GraphicLineStyleConstants _getOutput;
			InteropSupport.MivaNix_CircularArc_Get_SelectedLineStyle(Conversion.ToHandle(this), out _getOutput).ThrowIfError();
			return _getOutput;
		}
		set
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			InteropSupport.MivaNix_CircularArc_Set_SelectedLineStyle(Conversion.ToHandle(this), value).ThrowIfError();
		}
	}

	public override int SelectedLineWidthInScreenPixels
	{
		get
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			int _getOutput;
			InteropSupport.MivaNix_CircularArc_Get_SelectedLineWidthInScreenPixels(Conversion.ToHandle(this), out _getOutput).ThrowIfError();
			return _getOutput;
		}
		set
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			InteropSupport.MivaNix_CircularArc_Set_SelectedLineWidthInScreenPixels(Conversion.ToHandle(this), value).ThrowIfError();
		}
	}

	/// <summary>
	/// The getter receives a native string pointer and converts it with Conversion.GetString. The
	/// setter hands the managed string to an extern that marshals it as UTF-8.
	/// </summary>
	public override string TipText
	{
		get
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			IntPtr _getOutput;
			InteropSupport.MivaNix_CircularArc_Get_TipText(Conversion.ToHandle(this), out _getOutput).ThrowIfError();
			return Conversion.GetString(_getOutput);
		}
		set
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			InteropSupport.MivaNix_CircularArc_Set_TipText(Conversion.ToHandle(this), value).ThrowIfError();
		}
	}

	public override bool Visible
	{
		get
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			bool _getOutput;
			InteropSupport.MivaNix_CircularArc_Get_Visible(Conversion.ToHandle(this), out _getOutput).ThrowIfError();
			return _getOutput;
		}
		set
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			InteropSupport.MivaNix_CircularArc_Set_Visible(Conversion.ToHandle(this), value).ThrowIfError();
		}
	}

	/// <summary>
	/// Getter only. The value is reported by native code, and SuspendChangedEvent and
	/// ResumeAndRaiseChangedEvent are the members that act on suspension; this wrapper keeps no
	/// count of its own.
	/// </summary>
	public override int ChangedEventSuspended
	{
		get
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			int _getOutput;
			InteropSupport.MivaNix_CircularArc_Get_ChangedEventSuspended(Conversion.ToHandle(this), out _getOutput).ThrowIfError();
			return _getOutput;
		}
	}

	/// <summary>
	/// Uses the same string handling as TipText: a pointer read through Conversion.GetString on the
	/// way in, and UTF-8 marshalling on the way out.
	/// </summary>
	public override string SelectedSpaceName
	{
		get
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			IntPtr _getOutput;
			InteropSupport.MivaNix_CircularArc_Get_SelectedSpaceName(Conversion.ToHandle(this), out _getOutput).ThrowIfError();
			return Conversion.GetString(_getOutput);
		}
		set
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			InteropSupport.MivaNix_CircularArc_Set_SelectedSpaceName(Conversion.ToHandle(this), value).ThrowIfError();
		}
	}

	/// <summary>
	/// Asks native code for a copy controlled by copyFlags and wraps the result as a CircularArc.
	/// CopyBase reaches a separate native entry with the same flags but returns the result typed as
	/// IGraphic, for callers working through the base class.
	/// </summary>
	public CircularArc Copy(CopyShapeConstants copyFlags)
	{
		if (_interopHandle == null)
		{
			throw new System.ObjectDisposedException("Handle");
		}
		InstanceData _getOutput;
		InteropSupport.MivaNix_CircularArc_Copy_0_MivaNix_CopyShapeConstantsconst_(Conversion.ToHandle(this), copyFlags, out _getOutput).ThrowIfError();
		return Conversion.GetObject<CircularArc>(_getOutput);
	}

	/// <summary>
	/// Override required by the base class. It does not call Copy; it goes straight to its own
	/// native entry.
	/// </summary>
	public override IGraphic CopyBase(CopyShapeConstants copyFlags)
	{
		if (_interopHandle == null)
		{
			throw new System.ObjectDisposedException("Handle");
		}
		InstanceData _getOutput;
		InteropSupport.MivaNix_CircularArc_CopyBase_0_MivaNix_CopyShapeConstantsconst_(Conversion.ToHandle(this), copyFlags, out _getOutput).ThrowIfError();
		return Conversion.GetObject<IGraphic>(_getOutput);
	}

	/// <summary>
	/// Produces a Circle from this arc under the same CopyShapeConstants flags as Copy. The result
	/// is a new wrapper created by Conversion.GetObject, not this instance.
	/// </summary>
	public Circle CreateCircle(CopyShapeConstants copyFlags)
	{
		if (_interopHandle == null)
		{
			throw new System.ObjectDisposedException("Handle");
		}
		InstanceData _getOutput;
		InteropSupport.MivaNix_CircularArc_CreateCircle_0_MivaNix_CopyShapeConstantsconst_(Conversion.ToHandle(this), copyFlags, out _getOutput).ThrowIfError();
		return Conversion.GetObject<Circle>(_getOutput);
	}

	/// <summary>
	/// The point goes by value, and the distance comes back through an out double. The managed side
	/// does no arithmetic of its own.
	/// </summary>
	public double DistanceToPoint(double x, double y)
	{
		if (_interopHandle == null)
		{
			throw new System.ObjectDisposedException("Handle");
		}
		double _getOutput;
		InteropSupport.MivaNix_CircularArc_DistanceToPoint_0_double_1_doubleconst_(Conversion.ToHandle(this), x, y, out _getOutput).ThrowIfError();
		return _getOutput;
	}

	/// <summary>
	/// Returns a Rectangle object built from the native result under copyFlags. The arc is passed
	/// by handle only.
	/// </summary>
	public Rectangle EnclosingRectangle(CopyShapeConstants copyFlags)
	{
		if (_interopHandle == null)
		{
			throw new System.ObjectDisposedException("Handle");
		}
		InstanceData _getOutput;
		InteropSupport.MivaNix_CircularArc_EnclosingRectangle_0_MivaNix_CopyShapeConstantsconst_(Conversion.ToHandle(this), copyFlags, out _getOutput).ThrowIfError();
		return Conversion.GetObject<Rectangle>(_getOutput);
	}

	/// <summary>
	/// Returns nothing, so success shows only as ThrowIfError not throwing. The rectangle is passed
	/// as its handle, not by value.
	/// </summary>
	public void FitToBoundingBox(Rectangle boundingRectangle)
	{
		if (_interopHandle == null)
		{
			throw new System.ObjectDisposedException("Handle");
		}
		InteropSupport.MivaNix_CircularArc_FitToBoundingBox_0_const_MivaNix_Rectangle_ref_(Conversion.ToHandle(this), Conversion.ToHandle(boundingRectangle)).ThrowIfError();
	}

	/// <summary>
	/// Sends the image handle together with separate x and y scale factors, and returns no value.
	/// </summary>
	public void FitToImage(IImage image, double xScale, double yScale)
	{
		if (_interopHandle == null)
		{
			throw new System.ObjectDisposedException("Handle");
		}
		InteropSupport.MivaNix_CircularArc_FitToImage_0_const_MivaNix_IImage_ref__1_double_2_double(Conversion.ToHandle(this), Conversion.ToHandle(image), xScale, yScale).ThrowIfError();
	}

	/// <summary>
	/// Fills all five outputs in one native call. The out parameters are forwarded directly to the
	/// extern, so the native code writes straight into the caller's variables. If ThrowIfError
	/// throws, the caller must not rely on them.
	/// </summary>
	public void GetCenterRadiusAngleStartAngleSpan(out double centerX, out double centerY, out double radius, out double angleStart, out double angleSpan)
	{
		if (_interopHandle == null)
		{
			throw new System.ObjectDisposedException("Handle");
		}
		InteropSupport.MivaNix_CircularArc_GetCenterRadiusAngleStartAngleSpan_0_double_ref__1_double_ref__2_double_ref__3_double_ref__4_double_ref_const_(Conversion.ToHandle(this), out centerX, out centerY, out radius, out angleStart, out angleSpan).ThrowIfError();
	}

	/// <summary>
	/// Returns the transform as the interface ITransform2D, created from the native result by
	/// Conversion.GetObject.
	/// </summary>
	public override ITransform2D GetParentFromChildTransform()
	{
		if (_interopHandle == null)
		{
			throw new System.ObjectDisposedException("Handle");
		}
		InstanceData _getOutput;
		InteropSupport.MivaNix_CircularArc_GetParentFromChildTransform_const_(Conversion.ToHandle(this), out _getOutput).ThrowIfError();
		return Conversion.GetObject<ITransform2D>(_getOutput);
	}

	/// <summary>
	/// Gives the start and end coordinates together from one native call, in the order startX,
	/// startY, endX, endY.
	/// </summary>
	public void GetStartEnd(out double startX, out double startY, out double endX, out double endY)
	{
		if (_interopHandle == null)
		{
			throw new System.ObjectDisposedException("Handle");
		}
		InteropSupport.MivaNix_CircularArc_GetStartEnd_0_double_ref__1_double_ref__2_double_ref__3_double_ref_const_(Conversion.ToHandle(this), out startX, out startY, out endX, out endY).ThrowIfError();
	}

	/// <summary>
	/// The result is typed only as IShape, so callers must test its actual type before treating it
	/// as an arc. The transform is passed by handle along with copyFlags.
	/// </summary>
	public IShape Map(ITransform2D transform, CopyShapeConstants copyFlags)
	{
		if (_interopHandle == null)
		{
			throw new System.ObjectDisposedException("Handle");
		}
		InstanceData _getOutput;
		InteropSupport.MivaNix_CircularArc_Map_0_const_MivaNix_ITransform2D_ref__1_MivaNix_CopyShapeConstantsconst_(Conversion.ToHandle(this), Conversion.ToHandle(transform), copyFlags, out _getOutput).ThrowIfError();
		return Conversion.GetObject<IShape>(_getOutput);
	}

	/// <summary>
	/// Returns an EllipticalArc because a linear transform with unequal scaling turns a circle into
	/// an ellipse. For example, scaling x by 2 and y by 1 maps a radius 1 circle to an ellipse with
	/// semi-axes 2 and 1. The return type stays elliptical even when a given transform happens to
	/// keep the circle.
	/// </summary>
	public EllipticalArc MapLinear(Transform2DLinear transform, CopyShapeConstants copyFlags)
	{
		if (_interopHandle == null)
		{
			throw new System.ObjectDisposedException("Handle");
		}
		InstanceData _getOutput;
		InteropSupport.MivaNix_CircularArc_MapLinear_0_const_MivaNix_Transform2DLinear_ref__1_MivaNix_CopyShapeConstantsconst_(Conversion.ToHandle(this), Conversion.ToHandle(transform), copyFlags, out _getOutput).ThrowIfError();
		return Conversion.GetObject<EllipticalArc>(_getOutput);
	}

	/// <summary>
	/// Sets all five values in a single native call, so readers never see an arc whose center has
	/// moved but whose radius or angles have not. The arguments are five doubles in the order
	/// centerX, centerY, radius, angleStart, angleSpan. Swapping any two of them still compiles.
	/// </summary>
	public void SetCenterRadiusAngleStartAngleSpan(double centerX, double centerY, double radius, double angleStart, double angleSpan)
	{
		if (_interopHandle == null)
		{
			throw new System.ObjectDisposedException("Handle");
		}
		InteropSupport.MivaNix_CircularArc_SetCenterRadiusAngleStartAngleSpan_0_double_1_double_2_double_3_double_4_double(Conversion.ToHandle(this), centerX, centerY, radius, angleStart, angleSpan).ThrowIfError();
	}

	/// <summary>
	/// Counterpart to SuspendChangedEvent. The wrapper tracks no suspension itself, so pairing the
	/// two calls, for example with try/finally around a batch of property writes, is up to the
	/// caller.
	/// </summary>
	public override void ResumeAndRaiseChangedEvent()
	{
		if (_interopHandle == null)
		{
			throw new System.ObjectDisposedException("Handle");
		}
		InteropSupport.MivaNix_CircularArc_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
	}

	/// <summary>
	/// Only the native side records the suspension. ChangedEventSuspended reads that state back as
	/// an int.
	/// </summary>
	public override void SuspendChangedEvent()
	{
		if (_interopHandle == null)
		{
			throw new System.ObjectDisposedException("Handle");
		}
		InteropSupport.MivaNix_CircularArc_SuspendChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
	}

	/// <summary>
	/// The type description comes from native code through Conversion.GetObject, not from .NET
	/// reflection.
	/// </summary>
	public override MivaNix.Meta.TypeMeta GetTypeMeta()
	{
		if (_interopHandle == null)
		{
			throw new System.ObjectDisposedException("Handle");
		}
		InstanceData _getOutput;
		InteropSupport.MivaNix_CircularArc_GetTypeMeta_const_(Conversion.ToHandle(this), out _getOutput).ThrowIfError();
		return Conversion.GetObject<MivaNix.Meta.TypeMeta>(_getOutput);
	}

	/// <summary>
	/// The text is produced natively. Unlike most ToString overrides, this one throws
	/// ObjectDisposedException when the handle is null, which matters for string interpolation,
	/// logging and debugger displays.
	/// </summary>
	public override string ToString()
	{
		if (_interopHandle == null)
		{
			throw new System.ObjectDisposedException("Handle");
		}
		IntPtr _getOutput;
		InteropSupport.MivaNix_CircularArc_ToString_(Conversion.ToHandle(this), out _getOutput).ThrowIfError();
		return Conversion.GetString(_getOutput);
	}

	/// <summary>
	/// Hashes the handle's address so that it agrees with Equals: equal addresses always give equal
	/// hashes. Because it throws on a null handle, a handle-less wrapper cannot be used as a
	/// dictionary or set key.
	/// </summary>
	public override int GetHashCode()
	{
		if (this.Handle == null)
		{
			throw new System.ObjectDisposedException("Handle");
		}
		return this.Handle.Address.GetHashCode();
	}

	/// <summary>
	/// Two wrappers are equal when their handle addresses match, so separate wrapper objects
	/// over one native arc compare equal. Any other object is unequal, and a wrapper without a
	/// handle throws here rather than returning false.
	/// </summary>
	public override bool Equals(object obj)
	{
		if (!(obj is CircularArc other))
		{
			return false;
		}
		// Comparing hashes first is a cheap early exit. Different addresses can still produce the
		// same hash, so the address comparison makes the final decision.
		return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
	}

	/// <summary>
	/// The casts to object stop this operator from calling itself. Null == null gives true, and
	/// null == arc gives false. Otherwise Equals decides, and a null b fails its pattern test and
	/// yields false.
	/// </summary>
	public static bool operator ==(CircularArc a, CircularArc b)
	{
		if ((object)a == null)
		{
			return (object)b == null;
		}

		return a.Equals(b);
	}

	/// <summary>
	/// Defined as the exact negation of ==, so the two operators cannot disagree.
	/// </summary>
	public static bool operator !=(CircularArc a, CircularArc b)
	{
		return !(a == b);
	}

	/// <summary>
	/// Private container for the platform invoke declarations and the three event bridge classes.
	/// Every extern returns an InstanceData status and delivers results through out parameters.
	/// Instance entries take the native handle as an IntPtr first argument, while the Member_Get
	/// entries take no instance.
	/// </summary>
	private class InteropSupport
	{
		/// <summary>
		/// Each EntryPoint string must match the exported symbol exactly, including the long
		/// suffixes on the method entries further down. The managed method names repeat these
		/// strings, but only EntryPoint decides which symbol is bound.
		/// </summary>
		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Construct_")]
		public static extern InstanceData MivaNix_CircularArc_Construct_(out InstanceData _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Get_AngleSpan")]
		public static extern InstanceData MivaNix_CircularArc_Get_AngleSpan(IntPtr instance, out double _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Get_AngleStart")]
		public static extern InstanceData MivaNix_CircularArc_Get_AngleStart(IntPtr instance, out double _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Get_ArcLength")]
		public static extern InstanceData MivaNix_CircularArc_Get_ArcLength(IntPtr instance, out double _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Get_CenterX")]
		public static extern InstanceData MivaNix_CircularArc_Get_CenterX(IntPtr instance, out double _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Get_CenterY")]
		public static extern InstanceData MivaNix_CircularArc_Get_CenterY(IntPtr instance, out double _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Get_DirectionAdornment")]
		public static extern InstanceData MivaNix_CircularArc_Get_DirectionAdornment(IntPtr instance, out CircularArcDirectionAdornmentConstants _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Get_DisplayedRadiusInScreenPixels")]
		public static extern InstanceData MivaNix_CircularArc_Get_DisplayedRadiusInScreenPixels(IntPtr instance, out int _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Get_DisplayMode")]
		public static extern InstanceData MivaNix_CircularArc_Get_DisplayMode(IntPtr instance, out CircularArcDisplayModeConstants _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Get_EndPointAdornment")]
		public static extern InstanceData MivaNix_CircularArc_Get_EndPointAdornment(IntPtr instance, out CircularArcAdornmentConstants _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Get_EndX")]
		public static extern InstanceData MivaNix_CircularArc_Get_EndX(IntPtr instance, out double _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Get_EndY")]
		public static extern InstanceData MivaNix_CircularArc_Get_EndY(IntPtr instance, out double _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Get_GraphicDOFEnable")]
		public static extern InstanceData MivaNix_CircularArc_Get_GraphicDOFEnable(IntPtr instance, out CircularArcDOFConstants _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Get_MidpointX")]
		public static extern InstanceData MivaNix_CircularArc_Get_MidpointX(IntPtr instance, out double _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Get_MidpointY")]
		public static extern InstanceData MivaNix_CircularArc_Get_MidpointY(IntPtr instance, out double _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Get_Radius")]
		public static extern InstanceData MivaNix_CircularArc_Get_Radius(IntPtr instance, out double _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Get_StartPointAdornment")]
		public static extern InstanceData MivaNix_CircularArc_Get_StartPointAdornment(IntPtr instance, out CircularArcAdornmentConstants _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Get_StartX")]
		public static extern InstanceData MivaNix_CircularArc_Get_StartX(IntPtr instance, out double _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Get_StartY")]
		public static extern InstanceData MivaNix_CircularArc_Get_StartY(IntPtr instance, out double _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Get_Children")]
		public static extern InstanceData MivaNix_CircularArc_Get_Children(IntPtr instance, out InstanceData _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Get_Color")]
		public static extern InstanceData MivaNix_CircularArc_Get_Color(IntPtr instance, out Color32 _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Get_FillColor")]
		public static extern InstanceData MivaNix_CircularArc_Get_FillColor(IntPtr instance, out Color32 _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Get_DragColor")]
		public static extern InstanceData MivaNix_CircularArc_Get_DragColor(IntPtr instance, out Color32 _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Get_DragLineStyle")]
		public static extern InstanceData MivaNix_CircularArc_Get_DragLineStyle(IntPtr instance, out GraphicLineStyleConstants _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Get_DragLineWidthInScreenPixels")]
		public static extern InstanceData MivaNix_CircularArc_Get_DragLineWidthInScreenPixels(IntPtr instance, out int _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Get_GraphicDOFEnableBase")]
		public static extern InstanceData MivaNix_CircularArc_Get_GraphicDOFEnableBase(IntPtr instance, out GraphicDOFConstants _OutResult_);

		/// <summary>
		/// Booleans cross as a single byte because of UnmanagedType.I1. The default bool
		/// marshalling for platform invoke uses four bytes, which would not match a one-byte native
		/// value.
		/// </summary>
		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Get_Interactive")]
		public static extern InstanceData MivaNix_CircularArc_Get_Interactive(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Get_LineStyle")]
		public static extern InstanceData MivaNix_CircularArc_Get_LineStyle(IntPtr instance, out GraphicLineStyleConstants _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Get_LineWidthInScreenPixels")]
		public static extern InstanceData MivaNix_CircularArc_Get_LineWidthInScreenPixels(IntPtr instance, out int _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Get_MouseCursor")]
		public static extern InstanceData MivaNix_CircularArc_Get_MouseCursor(IntPtr instance, out StandardCursorConstants _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Get_Parent")]
		public static extern InstanceData MivaNix_CircularArc_Get_Parent(IntPtr instance, out InstanceData _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Get_Selected")]
		public static extern InstanceData MivaNix_CircularArc_Get_Selected(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Get_SelectedColor")]
		public static extern InstanceData MivaNix_CircularArc_Get_SelectedColor(IntPtr instance, out Color32 _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Get_SelectedLineStyle")]
		public static extern InstanceData MivaNix_CircularArc_Get_SelectedLineStyle(IntPtr instance, out GraphicLineStyleConstants _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Get_SelectedLineWidthInScreenPixels")]
		public static extern InstanceData MivaNix_CircularArc_Get_SelectedLineWidthInScreenPixels(IntPtr instance, out int _OutResult_);

		/// <summary>
		/// The native side returns a pointer rather than a string, so how its memory is read is
		/// left to Conversion.GetString at the call site.
		/// </summary>
		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Get_TipText")]
		public static extern InstanceData MivaNix_CircularArc_Get_TipText(IntPtr instance, out IntPtr _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Get_Visible")]
		public static extern InstanceData MivaNix_CircularArc_Get_Visible(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Get_ChangedEventSuspended")]
		public static extern InstanceData MivaNix_CircularArc_Get_ChangedEventSuspended(IntPtr instance, out int _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Get_SelectedSpaceName")]
		public static extern InstanceData MivaNix_CircularArc_Get_SelectedSpaceName(IntPtr instance, out IntPtr _OutResult_);


		/// <summary>
		/// Setter entries take the new value by value and return only a status. Read-only
		/// properties such as ArcLength, EndX and MidpointX have no entries in this group.
		/// </summary>
		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Set_AngleSpan")]
		public static extern InstanceData MivaNix_CircularArc_Set_AngleSpan(IntPtr instance, double newVal);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Set_AngleStart")]
		public static extern InstanceData MivaNix_CircularArc_Set_AngleStart(IntPtr instance, double newVal);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Set_CenterX")]
		public static extern InstanceData MivaNix_CircularArc_Set_CenterX(IntPtr instance, double newVal);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Set_CenterY")]
		public static extern InstanceData MivaNix_CircularArc_Set_CenterY(IntPtr instance, double newVal);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Set_DirectionAdornment")]
		public static extern InstanceData MivaNix_CircularArc_Set_DirectionAdornment(IntPtr instance, CircularArcDirectionAdornmentConstants newVal);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Set_DisplayedRadiusInScreenPixels")]
		public static extern InstanceData MivaNix_CircularArc_Set_DisplayedRadiusInScreenPixels(IntPtr instance, int newVal);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Set_DisplayMode")]
		public static extern InstanceData MivaNix_CircularArc_Set_DisplayMode(IntPtr instance, CircularArcDisplayModeConstants newVal);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Set_EndPointAdornment")]
		public static extern InstanceData MivaNix_CircularArc_Set_EndPointAdornment(IntPtr instance, CircularArcAdornmentConstants newVal);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Set_GraphicDOFEnable")]
		public static extern InstanceData MivaNix_CircularArc_Set_GraphicDOFEnable(IntPtr instance, CircularArcDOFConstants newVal);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Set_Radius")]
		public static extern InstanceData MivaNix_CircularArc_Set_Radius(IntPtr instance, double newVal);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Set_StartPointAdornment")]
		public static extern InstanceData MivaNix_CircularArc_Set_StartPointAdornment(IntPtr instance, CircularArcAdornmentConstants newVal);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Set_Color")]
		public static extern InstanceData MivaNix_CircularArc_Set_Color(IntPtr instance, Color32 value);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Set_FillColor")]
		public static extern InstanceData MivaNix_CircularArc_Set_FillColor(IntPtr instance, Color32 value);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Set_DragColor")]
		public static extern InstanceData MivaNix_CircularArc_Set_DragColor(IntPtr instance, Color32 value);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Set_DragLineStyle")]
		public static extern InstanceData MivaNix_CircularArc_Set_DragLineStyle(IntPtr instance, GraphicLineStyleConstants value);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Set_DragLineWidthInScreenPixels")]
		public static extern InstanceData MivaNix_CircularArc_Set_DragLineWidthInScreenPixels(IntPtr instance, int value);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Set_GraphicDOFEnableBase")]
		public static extern InstanceData MivaNix_CircularArc_Set_GraphicDOFEnableBase(IntPtr instance, GraphicDOFConstants value);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Set_Interactive")]
		public static extern InstanceData MivaNix_CircularArc_Set_Interactive(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Set_LineStyle")]
		public static extern InstanceData MivaNix_CircularArc_Set_LineStyle(IntPtr instance, GraphicLineStyleConstants value);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Set_LineWidthInScreenPixels")]
		public static extern InstanceData MivaNix_CircularArc_Set_LineWidthInScreenPixels(IntPtr instance, int value);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Set_MouseCursor")]
		public static extern InstanceData MivaNix_CircularArc_Set_MouseCursor(IntPtr instance, StandardCursorConstants value);

		/// <summary>
		/// Receives the parent as a raw handle pointer, the result of Conversion.ToHandle on the
		/// managed parent.
		/// </summary>
		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Set_Parent")]
		public static extern InstanceData MivaNix_CircularArc_Set_Parent(IntPtr instance, IntPtr value);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Set_Selected")]
		public static extern InstanceData MivaNix_CircularArc_Set_Selected(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Set_SelectedColor")]
		public static extern InstanceData MivaNix_CircularArc_Set_SelectedColor(IntPtr instance, Color32 value);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Set_SelectedLineStyle")]
		public static extern InstanceData MivaNix_CircularArc_Set_SelectedLineStyle(IntPtr instance, GraphicLineStyleConstants value);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Set_SelectedLineWidthInScreenPixels")]
		public static extern InstanceData MivaNix_CircularArc_Set_SelectedLineWidthInScreenPixels(IntPtr instance, int value);

		/// <summary>
		/// LPUTF8Str converts the managed string to a UTF-8 buffer for the duration of the call,
		/// and a null string reaches native code as a null pointer.
		/// </summary>
		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Set_TipText")]
		public static extern InstanceData MivaNix_CircularArc_Set_TipText(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] String value);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Set_Visible")]
		public static extern InstanceData MivaNix_CircularArc_Set_Visible(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Set_SelectedSpaceName")]
		public static extern InstanceData MivaNix_CircularArc_Set_SelectedSpaceName(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] String value);



		/// <summary>
		/// Entries that create objects return them through an out InstanceData, which
		/// Conversion.GetObject turns into managed objects. The CopyShapeConstants value passes as
		/// its underlying integer.
		/// </summary>
		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Copy_0_MivaNix_CopyShapeConstantsconst_")]
		public static extern InstanceData MivaNix_CircularArc_Copy_0_MivaNix_CopyShapeConstantsconst_(IntPtr instance, CopyShapeConstants copyFlags, out InstanceData _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_CopyBase_0_MivaNix_CopyShapeConstantsconst_")]
		public static extern InstanceData MivaNix_CircularArc_CopyBase_0_MivaNix_CopyShapeConstantsconst_(IntPtr instance, CopyShapeConstants copyFlags, out InstanceData _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_CreateCircle_0_MivaNix_CopyShapeConstantsconst_")]
		public static extern InstanceData MivaNix_CircularArc_CreateCircle_0_MivaNix_CopyShapeConstantsconst_(IntPtr instance, CopyShapeConstants copyFlags, out InstanceData _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_DistanceToPoint_0_double_1_doubleconst_")]
		public static extern InstanceData MivaNix_CircularArc_DistanceToPoint_0_double_1_doubleconst_(IntPtr instance, double x, double y, out double _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_EnclosingRectangle_0_MivaNix_CopyShapeConstantsconst_")]
		public static extern InstanceData MivaNix_CircularArc_EnclosingRectangle_0_MivaNix_CopyShapeConstantsconst_(IntPtr instance, CopyShapeConstants copyFlags, out InstanceData _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_FitToBoundingBox_0_const_MivaNix_Rectangle_ref_")]
		public static extern InstanceData MivaNix_CircularArc_FitToBoundingBox_0_const_MivaNix_Rectangle_ref_(IntPtr instance, IntPtr boundingRectangle);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_FitToImage_0_const_MivaNix_IImage_ref__1_double_2_double")]
		public static extern InstanceData MivaNix_CircularArc_FitToImage_0_const_MivaNix_IImage_ref__1_double_2_double(IntPtr instance, IntPtr image, double xScale, double yScale);

		/// <summary>
		/// Each out double is marshalled as a pointer to a double that the native function fills.
		/// Their order must match the native signature exactly.
		/// </summary>
		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_GetCenterRadiusAngleStartAngleSpan_0_double_ref__1_double_ref__2_double_ref__3_double_ref__4_double_ref_const_")]
		public static extern InstanceData MivaNix_CircularArc_GetCenterRadiusAngleStartAngleSpan_0_double_ref__1_double_ref__2_double_ref__3_double_ref__4_double_ref_const_(IntPtr instance, out double centerX, out double centerY, out double radius, out double angleStart, out double angleSpan);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_GetParentFromChildTransform_const_")]
		public static extern InstanceData MivaNix_CircularArc_GetParentFromChildTransform_const_(IntPtr instance, out InstanceData _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_GetStartEnd_0_double_ref__1_double_ref__2_double_ref__3_double_ref_const_")]
		public static extern InstanceData MivaNix_CircularArc_GetStartEnd_0_double_ref__1_double_ref__2_double_ref__3_double_ref_const_(IntPtr instance, out double startX, out double startY, out double endX, out double endY);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Map_0_const_MivaNix_ITransform2D_ref__1_MivaNix_CopyShapeConstantsconst_")]
		public static extern InstanceData MivaNix_CircularArc_Map_0_const_MivaNix_ITransform2D_ref__1_MivaNix_CopyShapeConstantsconst_(IntPtr instance, IntPtr transform, CopyShapeConstants copyFlags, out InstanceData _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_MapLinear_0_const_MivaNix_Transform2DLinear_ref__1_MivaNix_CopyShapeConstantsconst_")]
		public static extern InstanceData MivaNix_CircularArc_MapLinear_0_const_MivaNix_Transform2DLinear_ref__1_MivaNix_CopyShapeConstantsconst_(IntPtr instance, IntPtr transform, CopyShapeConstants copyFlags, out InstanceData _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_SetCenterRadiusAngleStartAngleSpan_0_double_1_double_2_double_3_double_4_double")]
		public static extern InstanceData MivaNix_CircularArc_SetCenterRadiusAngleStartAngleSpan_0_double_1_double_2_double_3_double_4_double(IntPtr instance, double centerX, double centerY, double radius, double angleStart, double angleSpan);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_ResumeAndRaiseChangedEvent_")]
		public static extern InstanceData MivaNix_CircularArc_ResumeAndRaiseChangedEvent_(IntPtr instance);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_SuspendChangedEvent_")]
		public static extern InstanceData MivaNix_CircularArc_SuspendChangedEvent_(IntPtr instance);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_GetTypeMeta_const_")]
		public static extern InstanceData MivaNix_CircularArc_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_ToString_")]
		public static extern InstanceData MivaNix_CircularArc_ToString_(IntPtr instance, out IntPtr _OutResult_);





		/// <summary>
		/// These static entries take no instance and each return a long through its out parameter.
		/// Their names match the Sf constants declared at the top of the class.
		/// </summary>
		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Member_Get_SfCenterX")]
		public static extern InstanceData MivaNix_CircularArc_Member_Get_SfCenterX(out long _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Member_Get_SfCenterY")]
		public static extern InstanceData MivaNix_CircularArc_Member_Get_SfCenterY(out long _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Member_Get_SfRadius")]
		public static extern InstanceData MivaNix_CircularArc_Member_Get_SfRadius(out long _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Member_Get_SfAngleStart")]
		public static extern InstanceData MivaNix_CircularArc_Member_Get_SfAngleStart(out long _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Member_Get_SfAngleSpan")]
		public static extern InstanceData MivaNix_CircularArc_Member_Get_SfAngleSpan(out long _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Member_Get_SfArcLength")]
		public static extern InstanceData MivaNix_CircularArc_Member_Get_SfArcLength(out long _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Member_Get_SfStartX")]
		public static extern InstanceData MivaNix_CircularArc_Member_Get_SfStartX(out long _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Member_Get_SfStartY")]
		public static extern InstanceData MivaNix_CircularArc_Member_Get_SfStartY(out long _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Member_Get_SfEndX")]
		public static extern InstanceData MivaNix_CircularArc_Member_Get_SfEndX(out long _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Member_Get_SfEndY")]
		public static extern InstanceData MivaNix_CircularArc_Member_Get_SfEndY(out long _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Member_Get_SfMidpointX")]
		public static extern InstanceData MivaNix_CircularArc_Member_Get_SfMidpointX(out long _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Member_Get_SfMidpointY")]
		public static extern InstanceData MivaNix_CircularArc_Member_Get_SfMidpointY(out long _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Member_Get_SfStartPointAdornment")]
		public static extern InstanceData MivaNix_CircularArc_Member_Get_SfStartPointAdornment(out long _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Member_Get_SfEndPointAdornment")]
		public static extern InstanceData MivaNix_CircularArc_Member_Get_SfEndPointAdornment(out long _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Member_Get_SfDirectionAdornment")]
		public static extern InstanceData MivaNix_CircularArc_Member_Get_SfDirectionAdornment(out long _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Member_Get_SfDisplayMode")]
		public static extern InstanceData MivaNix_CircularArc_Member_Get_SfDisplayMode(out long _OutResult_);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_Member_Get_SfDisplayedRadiusInScreenPixels")]
		public static extern InstanceData MivaNix_CircularArc_Member_Get_SfDisplayedRadiusInScreenPixels(out long _OutResult_);

		/// <summary>
		/// Takes the subscriber id from the event handler, the managed callback delegate marshalled
		/// as a function pointer, and the releaseGCHandle pointer passed through unchanged. The
		/// matching Unsubscribe entry needs only the instance and the id.
		/// </summary>
		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_ChangedEvent_Subscribe")]
		public static extern InstanceData MivaNix_CircularArc_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, CircularArcChangedEventCallback callback, IntPtr releaseGCHandle);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_ChangedEvent_Unsubscribe")]
		public static extern InstanceData MivaNix_CircularArc_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);
		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_DraggingEvent_Subscribe")]
		public static extern InstanceData MivaNix_CircularArc_DraggingEvent_Subscribe(IntPtr instance, long subscriberId, CircularArcDraggingEventCallback callback, IntPtr releaseGCHandle);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_DraggingEvent_Unsubscribe")]
		public static extern InstanceData MivaNix_CircularArc_DraggingEvent_Unsubscribe(IntPtr instance, long subscriberId);
		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_DraggingStoppedEvent_Subscribe")]
		public static extern InstanceData MivaNix_CircularArc_DraggingStoppedEvent_Subscribe(IntPtr instance, long subscriberId, CircularArcDraggingStoppedEventCallback callback, IntPtr releaseGCHandle);

		[DllImport(@"MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_CircularArc_DraggingStoppedEvent_Unsubscribe")]
		public static extern InstanceData MivaNix_CircularArc_DraggingStoppedEvent_Unsubscribe(IntPtr instance, long subscriberId);

		/// <summary>
		/// The signature native code calls when Changed fires. Both the sender and the argument
		/// arrive as InstanceData and become managed objects inside the handler's lambda.
		/// </summary>
		public delegate void CircularArcChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);

		/// <summary>
		/// Bridges one native Changed subscription to Raise on InteropEventHandler. Storing the
		/// delegate in the callback field keeps it reachable as long as this handler object lives.
		/// Native code holds only a function pointer, and a delegate that had been collected would
		/// leave that pointer dangling.
		/// </summary>
		public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
		{
			CircularArcChangedEventCallback callback;
			public ChangedEvent()
			{
				callback =
				(sender, arg0) =>
				{
					// The sender is converted with GetObject<object>, so subscribers receive
					// whatever object Conversion maps the native sender to; the code does not pass
					// this CircularArc instance. The arguments become ChangedEventArgs.
					this.Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
				}
				;
			}

			/// <summary>
			/// Called with the event source pointer and a subscriber id supplied by the base class.
			/// It passes the stored callback rather than a new lambda, so the one delegate kept
			/// alive by the field is the one native code calls.
			/// </summary>
			override protected void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
			{
				InteropSupport.MivaNix_CircularArc_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
			}

			/// <summary>
			/// Native code identifies the subscription only by its owner and id, so this id must
			/// equal the one given to Subscribe.
			/// </summary>
			override protected void Unsubscribe(IntPtr eventOwner, long subscriberId)
			{
				InteropSupport.MivaNix_CircularArc_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
			}
		}

		/// <summary>
		/// Same shape as the Changed callback. Native code delivers the sender and the drag
		/// arguments as InstanceData.
		/// </summary>
		public delegate void CircularArcDraggingEventCallback(InstanceData sender, [Out] InstanceData arg0);

		/// <summary>
		/// Bridges the native Dragging event. It mirrors ChangedEvent, but its callback type,
		/// subscribe entry and argument type are all the dragging ones.
		/// </summary>
		public class DraggingEvent : InteropEventHandler<DraggingEventArgs>
		{
			CircularArcDraggingEventCallback callback;
			public DraggingEvent()
			{
				callback =
				(sender, arg0) =>
				{
					// The arguments are converted to DraggingEventArgs, the type the Dragging
					// event declares for its subscribers.
					this.Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<DraggingEventArgs>(arg0));
				}
				;
			}

			/// <summary>
			/// Registers the stored Dragging callback with native code under the given id.
			/// </summary>
			override protected void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
			{
				InteropSupport.MivaNix_CircularArc_DraggingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
			}

			/// <summary>
			/// Removes the native Dragging subscription by owner and id only.
			/// </summary>
			override protected void Unsubscribe(IntPtr eventOwner, long subscriberId)
			{
				InteropSupport.MivaNix_CircularArc_DraggingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
			}
		}

		/// <summary>
		/// A separate delegate type for DraggingStopped, even though its signature is identical to
		/// the Dragging one.
		/// </summary>
		public delegate void CircularArcDraggingStoppedEventCallback(InstanceData sender, [Out] InstanceData arg0);

		/// <summary>
		/// Bridges the native DraggingStopped event. Its type argument is DraggingEventArgs, the
		/// same as DraggingEvent, so only the native entries it calls distinguish the two.
		/// </summary>
		public class DraggingStoppedEvent : InteropEventHandler<DraggingEventArgs>
		{
			CircularArcDraggingStoppedEventCallback callback;
			public DraggingStoppedEvent()
			{
				callback =
				(sender, arg0) =>
				{
					// Raises with DraggingEventArgs, the argument type the DraggingStopped event
					// shares with Dragging.
					this.Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<DraggingEventArgs>(arg0));
				}
				;
			}

			/// <summary>
			/// Registers with the DraggingStopped entry, not the Dragging one. Exchanging the two
			/// calls would make each event fire at the other's moment.
			/// </summary>
			override protected void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
			{
				InteropSupport.MivaNix_CircularArc_DraggingStoppedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
			}

			/// <summary>
			/// Removes the DraggingStopped subscription. The id must match the one registered
			/// through Subscribe.
			/// </summary>
			override protected void Unsubscribe(IntPtr eventOwner, long subscriberId)
			{
				InteropSupport.MivaNix_CircularArc_DraggingStoppedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
			}
		}
	}
}
}
