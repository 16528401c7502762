/*
 * Declares the COM contract for the general-contour line-segment iterator, as managed code sees
 * it. No member has a managed body: each is an InternalCall on a ComImport interface, so every
 * call passes through the runtime's COM wrapper to the native object. That native object holds the
 * iterator position and the segment data. MoveToPosition, MoveToNext, MoveToPrevious, Copy and the
 * two Get...Iterator calls repeat the base iterator interface's members with the same DispIds,
 * from 17051651 to 17059866. The line-specific calls read or write the segment's endpoints either
 * as four doubles at once or through a CogLineSegment object.
 */
namespace Cognex.VisionPro.Interop {

/// <summary>
/// Casting a COM object to this type makes the runtime call QueryInterface with this Guid, so the
/// Guid must match the native interface. SuppressUnmanagedCodeSecurity skips the unmanaged-code
/// permission stack walk on each call. Early-bound calls use the slots of the members declared in
/// this body, in this order, so inserting, removing or reordering a member changes which native
/// slot every later call reaches. The DispIds serve only late-bound IDispatch calls. GetStartEnd
/// returns StartX, StartY, EndX and EndY as R8 out parameters, and SetStartEnd takes them in that
/// same order. Copy's IndexOffset is an I4 with a metadata default of 0.
/// </summary>
[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
[System.Security.SuppressUnmanagedCodeSecurity]
[System.Runtime.InteropServices.Guid("FCAF4102-80CE-4898-AC5B-EED3CB82D8E4")]

public interface ICogGeneralContourLineSegmentIterator : 
	  ICogGeneralContourSegmentIterator
		{
		
		

		#region	public void MoveToPosition(int)
		
		 
		// Function MoveToPosition
        // Method:  MoveToPosition(  [in] System.Int32 Position )
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(17051651)]
		 void MoveToPosition(
			[System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int Position
			);

		#endregion

		#region	public void MoveToNext()
		
		 
		// Function MoveToNext
        // Method:  MoveToNext(  )
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(17051652)]
		 void MoveToNext();

		#endregion

		#region public void MoveToPrevious()
		
		 
		// Function MoveToPrevious
        // Method:  MoveToPrevious(  )
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(17051653)]
		 void MoveToPrevious();

		#endregion

		#region	public Cognex.VisionPro.Interop.CogGeneralContourSegmentIterator Copy([Optional] System.Int32 IndexOffset)
		
		 
		// Function Copy
        // Method:  Copy(  [optional, in] System.Int32 IndexOffset )
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(17051654)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		CogGeneralContourSegmentIterator Copy(
			[System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((int)(0)), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int IndexOffset
			);

		#endregion

		#region	public Cognex.VisionPro.Interop.ICogGeneralContourLineSegmentIterator GetLineSegmentIterator()
		
		 
		// Function GetLineSegmentIterator
        // Method:  GetLineSegmentIterator(  )
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(17059865)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ICogGeneralContourLineSegmentIterator GetLineSegmentIterator();

		#endregion

		#region	public Cognex.VisionPro.Interop.ICogGeneralContourEllipticalArcSegmentIterator GetEllipticalArcSegmentIterator()
		 
		// Function GetEllipticalArcSegmentIterator
        // Method:  GetEllipticalArcSegmentIterator(  )
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(17059866)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ICogGeneralContourEllipticalArcSegmentIterator GetEllipticalArcSegmentIterator();

		#endregion

		#region	public void GetStartEnd([Optional] out System.Double StartX, [Optional] out System.Double StartY, [Optional] out System.Double EndX, [Optional] out System.Double EndY)
		 
		// Function GetStartEnd
        // Method:  GetStartEnd(  [optional, Out] System.Double& StartX, [optional, Out] System.Double& StartY, [optional, Out] System.Double& EndX, [optional, Out] System.Double& EndY )
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(17059868)]
		 void GetStartEnd(
			[System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] out double StartX,
			[System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] out double StartY,
			[System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] out double EndX,
			[System.Runtime.InteropServices.Out, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] out double EndY
			);

		#endregion

		#region	public void SetStartEnd(System.Double StartX, System.Double StartY, System.Double EndX, System.Double EndY)
		 
		// Function SetStartEnd
        // Method:  SetStartEnd(  [in] System.Double StartX, [in] System.Double StartY, [in] System.Double EndX, [in] System.Double EndY )
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(17059869)]
		 void SetStartEnd(
			[System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] double StartX,
			[System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] double StartY,
			[System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] double EndX,
			[System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] double EndY
			);

		#endregion

		#region	public Cognex.VisionPro.Interop.CogLineSegment CreateLineSegment()
		 
		// Function CreateLineSegment
        // Method:  CreateLineSegment(  )
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(17059870)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		CogLineSegment CreateLineSegment();

		#endregion

		#region	public void SetFromLineSegment(Cognex.VisionPro.Interop.CogLineSegment LineSegment)
		 
		// Function SetFromLineSegment
        // Method:  SetFromLineSegment(  [in] Cognex.VisionPro.Interop.CogLineSegment LineSegment )
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(17059871)]
		 void SetFromLineSegment(
			[System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogLineSegment LineSegment
			);

		#endregion

		}
}
