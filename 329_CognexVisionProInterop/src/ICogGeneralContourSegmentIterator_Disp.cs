/*
 * Collects into one hidden dispatch interface every member a late-bound caller may need on a
 * general-contour segment iterator. It holds the segment properties, the movement calls and the
 * line-segment calls. It also holds the elliptical-arc members (MidpointX, MidpointY,
 * EllipseFraction and their bulk get and set) and object-level calls such as Clone, CreateObject
 * and Tag. All of these come on top of the six iterator methods declared in its direct base. No
 * member has a managed body; each accessor and method forwards to the native object, which keeps
 * the position and segment data. Members also found on the line-segment dispatch interface carry
 * the same DispIds there.
 */
namespace Cognex.VisionPro.Interop {

/// <summary>
/// This IID differs from ICogGeneralContourSegmentIterator's, so a cast to this type needs the
/// native object to answer QueryInterface for this Guid. FHidden keeps the type out of type-library
/// browsers. No InterfaceType attribute is given, so the runtime applies its dual default for
/// ComImport interfaces. The members declared in this body, in this order, define the slots that
/// early-bound calls use, so reordering them changes which native slot each call reaches.
/// </summary>
[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("D62D501B-D084-471f-9864-8862B7A1ECC5")]
[System.Security.SuppressUnmanagedCodeSecurity]
[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]

public interface ICogGeneralContourSegmentIterator_Disp : 
	ICogGeneralContourSegmentIterator
		{
		
		

		#region public System.Double StartX { get;  set;  }
		
		/// <summary>
		/// StartX is a read-write double whose get and put both use DispId 17059844, the same id it
		/// has on the line-segment dispatch interface. An id a late-bound caller looked up on
		/// either interface therefore names the same property.
		/// </summary>
		[System.Runtime.InteropServices.DispId(17059844)]
		 double StartX
			{

			// A failing HRESULT from the native getter is raised to the managed caller as an
			// exception, because no managed body sits in between.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(17059844)]
 			get;
			

			// The new value crosses as an R8 double marked In, and nothing is returned from the
			// put.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(17059844)]
			[param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)]
 			set;
			
		}

		#endregion

		#region public System.Double StartY { get;  set;  }
		
		/// <summary>
		/// StartY uses DispId 17059845 for both accessors. Setting StartX and StartY separately
		/// takes two native calls; SetStartEnd and SetStartMidpointEndEllipseFraction set them
		/// within a single call.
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
		/// StartAdornmentCustomPen is an I4 integer under DispId 17059848, with both get and put,
		/// and its meaning is defined only by the native object.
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

		#region public Cognex.VisionPro.Interop.CogGeneralContourVertexConstants StartFlags { get;  }
		
		/// <summary>
		/// StartFlags is get-only, and its CogGeneralContourVertexConstants value crosses as the
		/// enum's underlying integer.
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
		/// CustomPen is an I4 whose get and put share DispId 17059854.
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
		/// EndX under DispId 17059849 pairs with EndY under 17059850, mirroring the start
		/// coordinates.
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
		
		/// <summary>
		/// Writing EndX and then EndY makes two native calls. Code that then reads the segment back
		/// in between sees only the first of the two changes.
		/// </summary>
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
		/// EndFlags, like StartFlags, has no setter on this interface.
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
		/// EndAdornmentCustomPen is an I4 under DispId 17059853 and can be both read and written.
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
		/// Length is a get-only double fetched from the native object on every read.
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
		/// StartAngle, under DispId 17059860, is a get-only double.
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
		
		/// <summary>
		/// EndAngle, under DispId 17059861, is a get-only double, like StartAngle.
		/// </summary>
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
		/// Container's getter has no DispId attribute of its own and is marked FHidden. Its
		/// IDispatch result is surfaced as object, so it must be cast or late-bound before use.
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
		/// Position is a get-only int under DispId 17051649.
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
		/// Attributes returns a CogGeneralContourSegmentIteratorAttributeConstants value as its
		/// underlying integer, with no setter.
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
		/// The movement methods are declared again here without DispId attributes. Their position
		/// in this body is what assigns their early-bound slots.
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
		/// IndexOffset is an I4 marked Optional, with a DefaultParameterValue of 0 recorded in
		/// metadata. The result comes back as a COM interface pointer typed
		/// CogGeneralContourSegmentIterator.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		CogGeneralContourSegmentIterator Copy(
			[System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((int)(0)), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int IndexOffset);

		#endregion
		#region public System.Boolean IsFirst { get;  }
		
		/// <summary>
		/// IsFirst, IsEnd and IsInvalid use DispIds 17051655 to 17051657. Being bools without
		/// MarshalAs, they cross as VARIANT_BOOL, the COM interop default.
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
		/// SegmentType is get-only under DispId 17059864 and returns a
		/// CogGeneralContourSegmentTypeConstants value.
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
		/// GetLineSegmentIterator and GetEllipticalArcSegmentIterator each marshal their result as
		/// an interface pointer of the declared type, which the runtime wraps for managed callers.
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
		/// GetStartEnd returns the four endpoint coordinates through R8 out parameters from one
		/// native call.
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
		/// SetStartEnd takes StartX, StartY, EndX and EndY in that order as R8 in-parameters. The
		/// compiler cannot catch a swapped pair, because all four are doubles.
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
		/// CreateLineSegment returns a CogLineSegment as a COM interface pointer.
		/// SetFromLineSegment takes one in the same form, passed in only.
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
		#region public System.Double MidpointX { get;  set;  }
		
		/// <summary>
		/// MidpointX and MidpointY, under DispIds 17059873 and 17059874, are read-write doubles.
		/// They are declared on this interface and not on the line-segment dispatch interface, so
		/// that view cannot reach them.
		/// </summary>
		[System.Runtime.InteropServices.DispId(17059873)]
		 double MidpointX
			{

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(17059873)]
 			get;
			

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(17059873)]
			[param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)]
 			set;
			
		}

		#endregion
		#region public System.Double MidpointY { get;  set;  }
		
		/// <summary>
		/// MidpointY's get and put share DispId 17059874, told apart by the IDispatch invoke flags.
		/// </summary>
		[System.Runtime.InteropServices.DispId(17059874)]
		 double MidpointY
			{

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(17059874)]
 			get;
			

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(17059874)]
			[param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)]
 			set;
			
		}

		#endregion
		#region public System.Double EllipseFraction { get;  set;  }
		
		/// <summary>
		/// EllipseFraction is a read-write double under DispId 17059875. It is also the last
		/// argument of the bulk get and set below.
		/// </summary>
		[System.Runtime.InteropServices.DispId(17059875)]
		 double EllipseFraction
			{

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(17059875)]
 			get;
			

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispId(17059875)]
			[param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)]
 			set;
			
		}

		#endregion
		#region public void GetStartMidpointEndEllipseFraction([Optional] out System.Double StartX, [Optional] out System.Double StartY, [Optional] out System.Double MidX, [Optional] out System.Double MidY, [Optional] out System.Double EndX, [Optional] out System.Double EndY, [Optional] out System.Double EllipseFraction)
		
		/// <summary>
		/// Returns seven doubles from one native call, in the order start X, start Y, mid X, mid Y,
		/// end X, end Y, fraction. Reading StartX, StartY, MidpointX, MidpointY, EndX, EndY and
		/// EllipseFraction one by one would take seven calls.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		 void GetStartMidpointEndEllipseFraction(
			[System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] out double StartX,
			[System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] out double StartY,
			[System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] out double MidX,
			[System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] out double MidY,
			[System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] out double EndX,
			[System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] out double EndY,
			[System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] out double EllipseFraction);

		#endregion
		#region public void SetStartMidpointEndEllipseFraction(System.Double StartX, System.Double StartY, System.Double MidX, System.Double MidY, System.Double EndX, System.Double EndY, System.Double EllipseFraction)
		
		/// <summary>
		/// Takes the same seven values in the same order, all as R8 in-parameters, in one native
		/// call. Since every argument is a double, putting the mid pair where the end pair belongs
		/// still compiles.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		 void SetStartMidpointEndEllipseFraction(
			[System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] double StartX,
			[System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] double StartY,
			[System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] double MidX,
			[System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] double MidY,
			[System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] double EndX,
			[System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] double EndY,
			[System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] double EllipseFraction);

		#endregion
		#region public Cognex.VisionPro.Interop.CogEllipticalArc CreateEllipticalArc()
		
		/// <summary>
		/// CreateEllipticalArc returns a CogEllipticalArc as a COM interface pointer.
		/// SetFromEllipticalArc below takes one the same way, passed in only.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		CogEllipticalArc CreateEllipticalArc();

		#endregion
		#region public void SetFromEllipticalArc(Cognex.VisionPro.Interop.CogEllipticalArc EllipticalArc)
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		 void SetFromEllipticalArc(
			[System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogEllipticalArc EllipticalArc);

		#endregion
		#region public System.String GetLocalComputerName()
		
		/// <summary>
		/// The BSTR result is converted by the marshaller into a managed string, and the native
		/// BSTR is freed by the marshaller.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		 string GetLocalComputerName();

		#endregion
		#region public Cognex.VisionPro.Interop.ICogObject Clone()
		
		/// <summary>
		/// Clone returns an ICogObject interface pointer, so the result must be cast to an iterator
		/// interface before any iterator member can be called on it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		 ICogObject Clone();

		#endregion
		#region public System.Object @CreateObject(System.String ProgIDOrClassID)
		
		/// <summary>
		/// ProgIDOrClassID crosses as a BSTR, and the result comes back as a raw IUnknown pointer
		/// surfaced as object, which the caller must cast to the interface it needs.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
		 object CreateObject(
			[System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);

		#endregion
		#region public System.Object Tag { get;  set;  }
		
		 /// <summary>
		 /// Tag carries no DispId attribute. Its value crosses as a VARIANT (UnmanagedType.Struct
		 /// on object), so numbers, strings and COM objects can all be stored in it.
		 /// </summary>
		 object Tag
			{

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
 			get;
			

			// The setter marshals the value as a VARIANT too, passed in only.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
 			set;
			
		}

		#endregion
		#region public void let_Tag(System.Object pVal)
		
		/// <summary>
		/// SpecialName marks let_Tag as an accessor-style name rather than an ordinary method. In
		/// COM property naming, "let" is the by-value property put, so this call assigns its
		/// VARIANT argument by value.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.CompilerServices.SpecialName]
		 void let_Tag(
			[System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);

		#endregion

		}
}
