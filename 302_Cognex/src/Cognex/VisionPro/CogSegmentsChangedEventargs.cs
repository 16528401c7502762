#pragma warning disable
using System;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
	/// <summary>
	/// This class holds data provided by the SegmentsChanged event. The SegmentsChanged event 
	/// fires just prior to and in addition to the standard Changed event after any geometric property
	/// of one, or possibly several segments change. 
	/// </summary>
	[CogDocSummary(Summary="This class holds data provided by the SegmentsChanged event. The SegmentsChanged event fires just prior to and in addition to the standard Changed event after any geometric property of one, or possibly several segments change.")]
	public class CogSegmentsChangedEventArgs : System.EventArgs
	{
		/// <summary>
		/// Both indices are inclusive, so a change to a single segment has start and end equal.
		/// </summary>
		private int _startIndex;
		private int _endIndex;

		/// <summary>
		/// Construct the CogSegmentsChangedEventArgs object with the supplied start index and end index.
		/// </summary>
		/// <param name="startIndex">The index of the first changed segment.</param>
		/// <param name="endIndex">The index of the last changed segment.</param>
		[CogDocSummary(Summary="Construct the CogSegmentsChangedEventArgs object with the supplied start index and end index.")]
		[CogDocParam(Name="startIndex", Value="The index of the first changed segment.")]
		[CogDocParam(Name="endIndex", Value="The index of the last changed segment.")]
		public CogSegmentsChangedEventArgs(int startIndex, int endIndex)
		{
			// No range or ordering check is made here, so the documented 0 to count minus 1 range
			// depends on the caller.
			_startIndex = startIndex;
			_endIndex = endIndex;
		}

		/// <summary>
		/// The index of the first changed segment. In the range zero to one less than the
		/// number of segments in the CogGeneralContour.
		/// </summary>
		[CogDocSummary(Summary="The index of the first changed segment. In the range zero to one less than the number of segments in the CogGeneralContour.")]
		public int startIndex
		{
			get { return _startIndex; }
		}

		/// <summary>
		/// The index of the last changed segment. In the range zero to one less than the
		/// number of segments in the CogGeneralContour.
		/// </summary>
		[CogDocSummary(Summary="The index of the last changed segment. In the range zero to one less than the number of segments in the CogGeneralContour.")]
		public int endIndex
		{
			get { return _endIndex; }
		}
	
	}

	/// <summary>
	/// This class holds data provided by the SegmentAdded event. The SegmentAdded event 
	/// fires just prior to and in addition to the standard Changed event after a segment is added 
	/// to the CogGeneralContour.
	/// </summary>
	[CogDocSummary(Summary="This class holds data provided by the SegmentAdded event. The SegmentAdded event fires just prior to and in addition to the standard Changed event after a segment is added to the CogGeneralContour.")]
	public class CogSegmentAddedEventArgs : System.EventArgs
	{
		/// <summary>
		/// The index is stored as passed in, without a range check.
		/// </summary>
		private int _index;

		/// <summary>
		/// Construct the CogSegmentAddedEventArgs object with the supplied index.
		/// </summary>
		/// <param name="index">The index of the added segment.</param>
		[CogDocSummary(Summary="Construct the CogSegmentAddedEventArgs object with the supplied index.")]
		[CogDocParam(Name="index", Value="The index of the added segment.")]
		public CogSegmentAddedEventArgs(int index)
		{
			// The value is fixed at construction and can only be read afterwards.
			_index = index;
		}

		/// <summary>
		/// The index of the added segment.
		/// </summary>
		[CogDocSummary(Summary="The index of the added segment.")]
		public int index
		{
			get { return _index; }
		}
	
	}

}
