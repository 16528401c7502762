/*
 * Gives late-bound IDispatch callers a flat view of the line-segment iterator. It declares the
 * segment values as properties keyed by DispIds, and repeats the line interface's methods after
 * them. Nothing is computed or cached in managed code: every accessor and method is an
 * InternalCall forwarded to the native object, so each read of a value such as Length is a fresh
 * native call. The setters, SetStartEnd and SetFromLineSegment change native state. The movement
 * calls act on that same native iterator that the properties read.
 */
namespace Cognex.VisionPro.Interop {

/// <summary>
/// TypeLibType only records in metadata that this type is dispatchable and hidden. No InterfaceType
/// attribute is given, so the runtime applies its default dual treatment for ComImport interfaces.
/// The Guid differs from the line interface's Guid, so the native object must answer QueryInterface
/// for this IID on its own.
/// </summary>
[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("E180D17C-2983-44b7-A412-577AC8D1B40F")]
[System.Security.SuppressUnmanagedCodeSecurity]
[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]

public interface ICogGeneralContourLineSegmentIterator_Disp : 
	ICogGeneralContourLineSegmentIterator
		{
		
		

		#region public System.Double StartX { get;  set;  }
		
		/// <summary>
		/// StartX is a double whose getter and setter share DispId 17059844. That works because
		/// IDispatch::Invoke separates a property get from a property put by its invoke flags, not
		/// by the id.
		/// </summary>
		[System.Runtime.InteropServices.DispId(17059844)]
		 double StartX
			{

			// Each read crosses into the native object; nothing is held on the managed side
			// between reads.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(17059844)]
 			get;
			

			// The assigned value is marshalled as an 8-byte R8 double and passed in only. The
			// setter returns nothing, so a failing native HRESULT can reach the caller only as a
			// COM exception.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(17059844)]
			[param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)]
 			set;
			
		}

		#endregion

		#region	public System.Double StartY { get;  set;  }
		
		/// <summary>
		/// StartY uses DispId 17059845, one above StartX, for both its get and its put.
		/// </summary>
		[System.Runtime.InteropServices.DispId(17059845)]
		 double StartY
			{

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(17059845)]
 			get;
			

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(17059845)]
			[param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)]
 			set;
			
		}

		#endregion

		#region public System.Int32 StartAdornmentCustomPen { get;  set;  }
		
		/// <summary>
		/// StartAdornmentCustomPen is a 32-bit I4 integer read and written under DispId 17059848.
		/// Its value is passed as a plain integer, and only the native object gives it meaning.
		/// </summary>
		[System.Runtime.InteropServices.DispId(17059848)]
		 int StartAdornmentCustomPen
			{

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(17059848)]
 			get;
			

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(17059848)]
			[param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
 			set;
			
		}

		#endregion

		#region	public Cognex.VisionPro.Interop.CogGeneralContourVertexConstants StartFlags { get;  }
		
		/// <summary>
		/// StartFlags has only a getter, so it cannot be assigned through this interface. The
		/// CogGeneralContourVertexConstants value crosses as the enum's underlying integer.
		/// </summary>
		[System.Runtime.InteropServices.DispId(17059846)]
		CogGeneralContourVertexConstants StartFlags
			{

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(17059846)]
 			get;
			
		}

		#endregion

		#region public System.Int32 CustomPen { get;  set;  }
		
		/// <summary>
		/// CustomPen, like the two adornment pens, is an I4 whose get and put share DispId
		/// 17059854.
		/// </summary>
		[System.Runtime.InteropServices.DispId(17059854)]
		 int CustomPen
			{

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(17059854)]
 			get;
			

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(17059854)]
			[param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
 			set;
			
		}

		#endregion

		#region public System.Double EndX { get;  set;  }
		
		/// <summary>
		/// EndX and EndY, under DispIds 17059849 and 17059850, mirror StartX and StartY. Setting
		/// all four through the properties takes four native calls, while SetStartEnd sets them in
		/// one.
		/// </summary>
		[System.Runtime.InteropServices.DispId(17059849)]
		 double EndX
			{

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(17059849)]
 			get;
			

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(17059849)]
			[param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)]
 			set;
			
		}

		#endregion

		#region public System.Double EndY { get;  set;  }
		
		[System.Runtime.InteropServices.DispId(17059850)]
		 double EndY
			{

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(17059850)]
 			get;
			

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(17059850)]
			[param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)]
 			set;
			
		}

		#endregion

		#region public Cognex.VisionPro.Interop.CogGeneralContourVertexConstants EndFlags { get;  }
		
		/// <summary>
		/// EndFlags, like StartFlags, is get-only and is returned as the enum's underlying integer.
		/// </summary>
		[System.Runtime.InteropServices.DispId(17059851)]
		CogGeneralContourVertexConstants EndFlags
			{

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(17059851)]
 			get;
			
		}

		#endregion

		#region public System.Int32 EndAdornmentCustomPen { get;  set;  }
		
		/// <summary>
		/// EndAdornmentCustomPen is an I4 under DispId 17059853 and has both get and put.
		/// </summary>
		[System.Runtime.InteropServices.DispId(17059853)]
		 int EndAdornmentCustomPen
			{

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(17059853)]
 			get;
			

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(17059853)]
			[param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
 			set;
			
		}

		#endregion

		#region public System.Double Length { get;  }
		
		/// <summary>
		/// Length is a get-only double; no managed code computes it, and each read is a native
		/// call.
		/// </summary>
		[System.Runtime.InteropServices.DispId(17059859)]
		 double Length
			{

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(17059859)]
 			get;
			
		}

		#endregion

		#region public System.Double StartAngle { get;  }
		
		/// <summary>
		/// StartAngle and EndAngle, under DispIds 17059860 and 17059861, are also get-only doubles
		/// read from the native object.
		/// </summary>
		[System.Runtime.InteropServices.DispId(17059860)]
		 double StartAngle
			{

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(17059860)]
 			get;
			
		}

		#endregion

		#region public System.Double EndAngle { get;  }
		
		[System.Runtime.InteropServices.DispId(17059861)]
		 double EndAngle
			{

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(17059861)]
 			get;
			
		}

		#endregion

		#region public System.Object Container { get; }
		
		/// <summary>
		/// Container's getter carries no DispId attribute of its own, and FHidden hides it from
		/// type-library browsing. Its result is marshalled as an IDispatch pointer and surfaced as
		/// object, so callers must cast it or use late binding to work with it.
		/// </summary>
		[System.Runtime.InteropServices.DispId(17051648)]
		 object Container
			{

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
 			get;
			
		}

		#endregion
		#region public System.Int32 Position { get;  }
		
		/// <summary>
		/// Position is a get-only int under DispId 17051649, the value just after Container's
		/// 17051648.
		/// </summary>
		[System.Runtime.InteropServices.DispId(17051649)]
		 int Position
			{

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(17051649)]
 			get;
			
		}

		#endregion
		#region public Cognex.VisionPro.Interop.CogGeneralContourSegmentIteratorAttributeConstants Attributes { get;  }
		
		/// <summary>
		/// Attributes is get-only and returns a CogGeneralContourSegmentIteratorAttributeConstants
		/// value as the enum's underlying integer.
		/// </summary>
		[System.Runtime.InteropServices.DispId(17051650)]
		CogGeneralContourSegmentIteratorAttributeConstants Attributes
			{

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(17051650)]
 			get;
			
		}

		#endregion
		#region public void MoveToPosition(System.Int32 Position)
		
		/// <summary>
		/// MoveToPosition, MoveToNext, MoveToPrevious and Copy are declared again here without
		/// DispId attributes. Their place in this body still fixes the slots that early-bound calls
		/// use.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		 void MoveToPosition(
			[System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int Position);

		#endregion
		#region public void MoveToNext()
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		 void MoveToNext();

		#endregion
		#region public void MoveToPrevious()
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		 void MoveToPrevious();

		#endregion
		#region public Cognex.VisionPro.Interop.CogGeneralContourSegmentIterator Copy([Optional] System.Int32 IndexOffset)
		
		/// <summary>
		/// IndexOffset is an I4 marked Optional with a DefaultParameterValue of 0. Callers that
		/// honour these attributes may leave it out, and the native method then receives 0.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		CogGeneralContourSegmentIterator Copy(
			[System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((int)(0)), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int IndexOffset);

		#endregion
		#region public System.Boolean IsFirst { get;  }
		
		/// <summary>
		/// IsFirst, IsEnd and IsInvalid are get-only bools under consecutive DispIds 17051655 to
		/// 17051657. Without MarshalAs they use the COM interop default, VARIANT_BOOL. Each read is
		/// its own native call, so a loop that calls MoveToNext and then tests IsEnd makes two
		/// crossings per step.
		/// </summary>
		[System.Runtime.InteropServices.DispId(17051655)]
		 bool IsFirst
			{

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(17051655)]
 			get;
			
		}

		#endregion
		#region public System.Boolean IsEnd { get;  }
		
		[System.Runtime.InteropServices.DispId(17051656)]
		 bool IsEnd
			{

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(17051656)]
 			get;
			
		}

		#endregion
		#region public System.Boolean IsInvalid { get;  }
		
		[System.Runtime.InteropServices.DispId(17051657)]
		 bool IsInvalid
			{

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(17051657)]
 			get;
			
		}

		#endregion
		#region public Cognex.VisionPro.Interop.CogGeneralContourSegmentTypeConstants SegmentType { get;  }
		
		/// <summary>
		/// SegmentType is get-only and returns a CogGeneralContourSegmentTypeConstants value as its
		/// underlying integer.
		/// </summary>
		[System.Runtime.InteropServices.DispId(17059864)]
		CogGeneralContourSegmentTypeConstants SegmentType
			{

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(17059864)]
 			get;
			
		}

		#endregion
		#region public Cognex.VisionPro.Interop.ICogGeneralContourLineSegmentIterator GetLineSegmentIterator()
		
		/// <summary>
		/// Both typed getters marshal their result as a COM interface pointer of the declared type,
		/// and the runtime wraps that pointer for managed use.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ICogGeneralContourLineSegmentIterator GetLineSegmentIterator();

		#endregion
		#region public Cognex.VisionPro.Interop.ICogGeneralContourEllipticalArcSegmentIterator GetEllipticalArcSegmentIterator()
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ICogGeneralContourEllipticalArcSegmentIterator GetEllipticalArcSegmentIterator();

		#endregion
		#region public void GetStartEnd([Optional] out System.Double StartX, [Optional] out System.Double StartY, [Optional] out System.Double EndX, [Optional] out System.Double EndY)
		
		/// <summary>
		/// GetStartEnd fills StartX, StartY, EndX and EndY, in that order, from one native call,
		/// where the four property reads above would take four calls.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		 void GetStartEnd(
			[System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] out double StartX,
			[System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] out double StartY,
			[System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] out double EndX,
			[System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] out double EndY);

		#endregion
		#region public void SetStartEnd(System.Double StartX, System.Double StartY, System.Double EndX, System.Double EndY)
		
		/// <summary>
		/// SetStartEnd takes the coordinates in the same order as GetStartEnd, all as R8
		/// in-parameters. Because all four are doubles, a swapped pair compiles without any error.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		 void SetStartEnd(
			[System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] double StartX,
			[System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] double StartY,
			[System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] double EndX,
			[System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] double EndY);

		#endregion
		#region public Cognex.VisionPro.Interop.CogLineSegment CreateLineSegment()
		
		/// <summary>
		/// CreateLineSegment returns a CogLineSegment through its COM interface pointer.
		/// SetFromLineSegment below takes one the same way, passed in only.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		CogLineSegment CreateLineSegment();

		#endregion
		#region public void SetFromLineSegment(Cognex.VisionPro.Interop.CogLineSegment LineSegment)
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		 void SetFromLineSegment(
			[System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogLineSegment LineSegment);

		#endregion

		}
}
