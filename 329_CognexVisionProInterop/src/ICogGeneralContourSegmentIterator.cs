/*
 * Declares the COM contract of the general-contour segment iterator for managed code. It is a
 * ComImport interface whose members have no managed body, so the movement calls and the two
 * typed-iterator getters forward to the native object that keeps the current position.
 * GetLineSegmentIterator and GetEllipticalArcSegmentIterator return interface pointers typed for
 * line segments or elliptical-arc segments. The line-segment iterator interface declares this same
 * set of members with the same DispIds.
 */
namespace Cognex.VisionPro.Interop {

/// <summary>
/// A cast to this type makes the runtime call QueryInterface on the native object with this Guid.
/// Early-bound calls follow the member order in this body, so the order MoveToPosition, MoveToNext,
/// MoveToPrevious, Copy, GetLineSegmentIterator, GetEllipticalArcSegmentIterator must stay as it
/// is. Copy's IndexOffset is an I4 marked Optional with a metadata default of 0. Both typed getters
/// return COM interface pointers, which the runtime wraps.
/// </summary>
[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("9D76FA20-DB8B-4443-A130-8483873C99D0")]
[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
[System.Security.SuppressUnmanagedCodeSecurity]

public interface ICogGeneralContourSegmentIterator : 
	  ICogGeneralContourSegment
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

		#region	public void MoveToPrevious()
		
		 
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

		#region public Cognex.VisionPro.Interop.ICogGeneralContourLineSegmentIterator GetLineSegmentIterator()
		
		 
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

		}
}
