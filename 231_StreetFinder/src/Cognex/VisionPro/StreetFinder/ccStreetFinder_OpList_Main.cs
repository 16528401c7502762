using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

using Cognex.VisionPro;
using Cognex.VisionPro.Core;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.StreetFinder
{
	#region CogStreetFinderResult classes
	/// <summary>
	/// Holds one street search result. Single-street results carry only the horizontal angle, score
	/// and edges; the crossing point, vertical angle and corner box are filled only by the
	/// cross-street constructor, and their getters throw in any other mode.
	/// </summary>
	[Serializable()]
	public class CogStreetFinderResult : CogSerializableObjectBase, ICloneable
	{
		#region Private data members

		// Results from a StreetFinderCorner search
		private double m_CrossingX;					// X coordinate of the crossing of the streets.
		private double m_CrossingY;					// Y coordinate of the crossing of the streets.
		private double m_VerticalAngle;				// angle of street from left toward right (north) (degrees).
		private double m_HorizontalAngle;			// angle of street from top toward bottom (east) (degrees).
		private double m_Score;						// The overall score of this result.

		private double m_CornerUpperLeftX;			// X coordinate of upper left corner of square box around the area of interest
		private double m_CornerUpperLeftY;			// Y coordinate of upper left corner of square box around the area of interest
		private double m_CornerUpperRightX;			// X coordinate of upper right corner of square box around the area of interest
		private double m_CornerUpperRightY;			// Y coordinate of upper right corner of square box around the area of interest
		private double m_CornerLowerLeftX;			// X coordinate of lower left corner of square box around the area of interest
		private double m_CornerLowerLeftY;			// Y coordinate of lower left corner of square box around the area of interest
		private double m_CornerLowerRightX;			// X coordinate of lower right corner of square box around the area of interest
		private double m_CornerLowerRightY;			// Y coordinate of lower right corner of square box around the area of interest

		// The edges found by the StreetFinder.
		private CogLineSegment[]	m_StreetEdges;	// a set of features (line segments) defining the edges.

		/// <summary>
		/// Kept as int rather than the enum type so the stored value is a plain bit mask; the
		/// ResultType property casts it back on read.
		/// </summary>
		private int m_ResultType;			// bit mask (cast to CogStreetFinderResultTypeConstants). For internal use only.
		private int m_StreetMode;			// Normal or cross street mode (cast to CogStreetFinderStreetModeConstants).

		#endregion Private data members

		#region Serialization

		/// <summary>
		/// Constructs and deserializes a CogStreetFinderResult object that was serialized.
		/// </summary>
		/// <param name="info">Object containing serialized data.</param>
		/// <param name="ctxt">Streaming context.</param>
		protected 
			CogStreetFinderResult(SerializationInfo info, StreamingContext ctxt) :
			base(info, ctxt)
		{
		}
		#endregion Serialization

		#region Constructors

		/// <summary>
		/// Copy constructor. The edge array is copied into a new array, but the CogLineSegment
		/// objects are shared with the source, so changing a segment through one result shows in
		/// the other.
		/// </summary>
		public CogStreetFinderResult (CogStreetFinderResult other)
		{
			m_CrossingX				= other.m_CrossingX;			
			m_CrossingY				= other.m_CrossingY;			
			m_VerticalAngle			= other.m_VerticalAngle;		
			m_HorizontalAngle		= other.m_HorizontalAngle;		
			m_Score					= other.m_Score;				
			m_CornerUpperLeftX		= other.m_CornerUpperLeftX;		
			m_CornerUpperLeftY		= other.m_CornerUpperLeftY;		
			m_CornerUpperRightX		= other.m_CornerUpperRightX;	
			m_CornerUpperRightY		= other.m_CornerUpperRightY;	
			m_CornerLowerLeftX		= other.m_CornerLowerLeftX;		
			m_CornerLowerLeftY		= other.m_CornerLowerLeftY;		
			m_CornerLowerRightX		= other.m_CornerLowerRightX;	
			m_CornerLowerRightY		= other.m_CornerLowerRightY;	
			
			// A null source array leaves m_StreetEdges null; the indexer then throws
			// NullReferenceException instead of IndexOutOfRangeException.
			if (other.m_StreetEdges != null)
			{
				m_StreetEdges = new CogLineSegment[other.m_StreetEdges.Length];
				for (int i = 0; i < other.m_StreetEdges.Length; i++)
				{
					m_StreetEdges[i] = other.m_StreetEdges[i];
				}
			}

			m_ResultType			= other.m_ResultType;			
			m_StreetMode			= other.m_StreetMode;
		}

		/// <summary>
		/// Single-street result. The one angle given is stored as the horizontal angle, and
		/// StreetMode is set to Non so that the cross-only getters throw.
		/// </summary>
		public CogStreetFinderResult(double Angle, double Score, CogLineSegment[] StreetEdges,
									CogStreetFinderResultTypeConstants ResultType)
		{
			m_HorizontalAngle	= Angle;
			m_Score				= Score;
			// The caller's array is stored directly, so later changes the caller makes to it show
			// in this result.
			m_StreetEdges		= StreetEdges;
			m_ResultType		= (int)ResultType;
			m_StreetMode		= (int)CogStreetFinderStreetModeConstants.Non;
		}

		/// <summary>
		/// Cross-street result. Setting StreetMode to Cross is what allows the crossing, vertical
		/// angle and corner getters to be read.
		/// </summary>
		public CogStreetFinderResult(double CrossingX, double CrossingY, double VerticalAngle, 
									double HorizontalAngle, double Score,
									double CornerUpperLeftX, double CornerUpperLeftY,
									double CornerUpperRightX, double CornerUpperRightY,
									double CornerLowerLeftX, double CornerLowerLeftY,
									double CornerLowerRightX, double CornerLowerRightY,
									CogLineSegment[] StreetEdges,
									CogStreetFinderResultTypeConstants ResultType)
		{
			m_CrossingX = CrossingX;
			m_CrossingY = CrossingY;
			m_VerticalAngle = VerticalAngle;
			m_HorizontalAngle = HorizontalAngle;
			m_Score = Score;
			m_CornerUpperLeftX = CornerUpperLeftX;
			m_CornerUpperLeftY = CornerUpperLeftY;
			m_CornerUpperRightX = CornerUpperRightX;
			m_CornerUpperRightY = CornerUpperRightY;
			m_CornerLowerLeftX = CornerLowerLeftX;
			m_CornerLowerLeftY = CornerLowerLeftY;
			m_CornerLowerRightX = CornerLowerRightX;
			m_CornerLowerRightY = CornerLowerRightY;
			m_StreetEdges = StreetEdges;
			m_ResultType = (int)ResultType;
			m_StreetMode = (int)CogStreetFinderStreetModeConstants.Cross;
		}

		/// <summary>
		/// Constructs an empty CogStreetFinderResult.
		/// </summary>
		public CogStreetFinderResult()
		{
			// With no edges, any use of the indexer throws NullReferenceException before the range
			// check can run.
			m_StreetEdges = null;
		}
		#endregion Constructors

		#region Public properties

		/// <summary>
		/// The angle of the single street found from top toward bottom (east) (degrees).
		/// </summary>
		public double HorizontalAngle 
		{ 
			get { return m_HorizontalAngle; } 
		}

		/// <summary>
		/// The score of this result.
		/// </summary>
		public double Score
		{
			get { return m_Score; }
		}

		/// <summary>
		/// The operating mode the StreetFinder was running in during run.
		/// </summary>
		public CogStreetFinderStreetModeConstants StreetMode
		{
			get { return (CogStreetFinderStreetModeConstants)m_StreetMode; }
		}

		/// <summary>
		/// An enumeration representing constant defining the status of the streetfinder diagnostic 
		/// flags returned with this result.
		/// </summary>
		public CogStreetFinderResultTypeConstants ResultType {get {return(CogStreetFinderResultTypeConstants)m_ResultType;}}
		#endregion Public properties

		#region Public properties valid in CrossStreet mode only

		/// <summary>
		/// The X coordinate of the crossing of the streets. 
		/// </summary>
		/// <remarks>
		/// This property is valid only if StreetMode is Cross.
		/// </remarks>
		public double CrossingX
			{ get{ if (m_StreetMode != (int)CogStreetFinderStreetModeConstants.Cross) throw new Exception("This property only valid in cross street mode");
				   return m_CrossingX; } }

		/// <summary>
		/// The Y coordinate of the crossing of the streets.
		/// </summary>
		/// <remarks>
		/// This property is valid only if StreetMode is Cross.
		/// </remarks>
		public double CrossingY
			{ get{ if (m_StreetMode != (int)CogStreetFinderStreetModeConstants.Cross) throw new Exception("This property only valid in cross street mode");
				   return m_CrossingY; } }

		/// <summary>
		/// The angle in degrees of the vertical street.
		/// </summary>
		/// <remarks>
		/// This property is valid only if StreetMode is Cross.
		/// </remarks>
		public double VerticalAngle
		{ get{ if (m_StreetMode != (int)CogStreetFinderStreetModeConstants.Cross) throw new Exception("This property only valid in cross street mode");
			   return m_VerticalAngle; } }

		/// <summary>
		/// The X coordinate of upper left corner of the square box defining the area of interest if this is a CornerSearch.
		/// </summary>
		/// <remarks>
		/// This property is valid only if StreetMode is Cross.
		/// </remarks>
		public double CornerUpperLeftX
			{ get{ if (m_StreetMode != (int)CogStreetFinderStreetModeConstants.Cross) throw new Exception("This property only valid in cross street mode");
				   return m_CornerUpperLeftX; } }

		/// <summary>
		/// The Y coordinate of upper left corner of the square box defining the area of interest if this is a CornerSearch.
		/// </summary>
		/// <remarks>
		/// This property is valid only if StreetMode is Cross.
		/// </remarks>
		public double CornerUpperLeftY
			{ get{ if (m_StreetMode != (int)CogStreetFinderStreetModeConstants.Cross) throw new Exception("This property only valid in cross street mode");
				   return m_CornerUpperLeftY; } }

		/// <summary>
		/// The X coordinate of upper right corner of the square box defining the area of interest if this is a CornerSearch.
		/// </summary>
		/// <remarks>
		/// This property is valid only if StreetMode is Cross.
		/// </remarks>
		public double CornerUpperRightX
			{ get{ if (m_StreetMode != (int)CogStreetFinderStreetModeConstants.Cross) throw new Exception("This property only valid in cross street mode");
				   return m_CornerUpperRightX; } }

		/// <summary>
		/// The Y coordinate of upper right corner of the square box defining the area of interest if this is a CornerSearch.
		/// </summary>
		/// <remarks>
		/// This property is valid only if StreetMode is Cross.
		/// </remarks>
		public double CornerUpperRightY
			{ get{ if (m_StreetMode != (int)CogStreetFinderStreetModeConstants.Cross) throw new Exception("This property only valid in cross street mode");
				   return m_CornerUpperRightY; } }

		/// <summary>
		/// The X coordinate of lower left corner of the square box defining the area of interest if this is a CornerSearch.
		/// </summary>
		/// <remarks>
		/// This property is valid only if StreetMode is Cross.
		/// </remarks>
		public double CornerLowerLeftX
			{ get{ if (m_StreetMode != (int)CogStreetFinderStreetModeConstants.Cross) throw new Exception("This property only valid in cross street mode");
				   return m_CornerLowerLeftX; } }

		/// <summary>
		/// The Y coordinate of lower left corner of the square box defining the area of interest if this is a CornerSearch.
		/// </summary>
		/// <remarks>
		/// This property is valid only if StreetMode is Cross.
		/// </remarks>
		public double CornerLowerLeftY
			{ get{ if (m_StreetMode != (int)CogStreetFinderStreetModeConstants.Cross) throw new Exception("This property only valid in cross street mode");
				   return m_CornerLowerLeftY; } }

		/// <summary>
		/// The X coordinate of lower right corner of the square box defining the area of interest if this is a CornerSearch.
		/// </summary>
		/// <remarks>
		/// This property is valid only if StreetMode is Cross.
		/// </remarks>
		public double CornerLowerRightX
			{ get{ if (m_StreetMode != (int)CogStreetFinderStreetModeConstants.Cross) throw new Exception("This property only valid in cross street mode");
				   return m_CornerLowerRightX; } }

		/// <summary>
		/// The Y coordinate of lower right corner of the square box defining the area of interest if this is a CornerSearch.
		/// </summary>
		/// <remarks>
		/// This property is valid only if StreetMode is Cross.
		/// </remarks>
		public double CornerLowerRightY
			{ get{ if (m_StreetMode != (int)CogStreetFinderStreetModeConstants.Cross) throw new Exception("This property only valid in cross street mode");
				   return m_CornerLowerRightY; } } 
		#endregion Public properties valid only in CrossStreet mode

		#region Indexer

		//
		// Indexer
		//
		/// <summary>
		/// An indexer for the array of street lines representing the two streets in CrossStreet mode, 
		/// and the edges found by StreetFinder in the other modes.
		/// </summary>
		[IndexerName("StreetEdges")]
		public CogLineSegment this[int Index]
		{
			get
			{
				// Valid range is 0 to Length - 1; for example, with 4 edges, Index 4 throws. This
				// check assumes m_StreetEdges is not null.
				if (Index >= 0 && Index < m_StreetEdges.Length)
				{
					return (CogLineSegment)m_StreetEdges[Index];
				}
				else
				{
					throw new IndexOutOfRangeException(String.Format("Index must >= 0 and < {0}", m_StreetEdges.Length));
				}
			}
		}
		#endregion Indexer

		#region Cloning

		object ICloneable.Clone()
		{
			return this.Clone();
		}

		/// <summary>
		/// Returns a copy of this object.
		/// </summary>
		protected virtual object Clone()
		{
			// Clone goes through the copy constructor, so it also shares the line segments with
			// this result.
			return new CogStreetFinderResult(this);
		}
		#endregion Cloning
	}

	/// <summary>
	/// List of CogStreetFinderResult objects returned by one search. The list can be null, and then
	/// Count, the indexer, FindItem and GetEnumerator all throw NullReferenceException.
	/// </summary>
	[Serializable()]
	public class CogStreetFinderResults : CogSerializableObjectBase, ICloneable
	{
		#region Private data members
		private ArrayList m_Results = null;
		#endregion Private data members

		#region Serialization

		/// <summary>
		/// Constructs and deserializes a CogStreetFinderResults object that was serialized.
		/// </summary>
		/// <param name="info">Object containing serialized data.</param>
		/// <param name="ctxt">Streaming context.</param>
		protected 
			CogStreetFinderResults(SerializationInfo info, StreamingContext ctxt) :
			base(info, ctxt)
		{
		}
		#endregion Serialization

		#region Constructors

		public CogStreetFinderResults (CogStreetFinderResults other)
		{
			if (other.m_Results != null)
			{
				// ArrayList.Clone is a shallow copy, so the copy gets its own list but holds the
				// same result objects.
				m_Results = (ArrayList)other.m_Results.Clone();
			}	
		}

		/// <summary>
		/// Constructs a CogStreetFinderResults. Only used internally.
		/// </summary>
		/// <param name="Results"></param>
		public CogStreetFinderResults(ArrayList Results)
		{
			// The list is taken as given, not copied, so later changes the caller makes to it show
			// here.
			m_Results = Results;
		}

		/// <summary>
		/// Constructs a CogStreetFinderResults that is empty.
		/// </summary>
		public CogStreetFinderResults()
		{
			m_Results = null;
		}
		#endregion Constructors

		#region Public properties

		/// <summary>
		/// The number of results.
		/// </summary>
		public int Count
		{ 
			get{	return m_Results.Count;}
		}
		#endregion Public properties

		#region Indexer

		//
		// Indexer
		//
		/// <summary>
		/// An indexer for the array of results.
		/// </summary>
		public CogStreetFinderResult this[int Index]
		{
			get
			{
				// Valid range is 0 to Count - 1. Any non-null entry that is not a
				// CogStreetFinderResult makes the cast throw.
				if (Index >= 0 && Index < m_Results.Count)
				{
					return (CogStreetFinderResult)m_Results[Index];
				}
				else
				{
					throw new IndexOutOfRangeException("Index must be >= 0 and < Count().");
				}
			}
		}
		#endregion Indexer

		//--------------------------------------------------------------------------
		public int FindItem(CogStreetFinderResult Item)
		{
			// Uses ArrayList.IndexOf, which compares with Equals and returns -1 when the item is
			// not found.
			return m_Results.IndexOf(Item);
		}

		//----------------------------------------------------------------------------
		public IEnumerator GetEnumerator()
		{
			return m_Results.GetEnumerator();
		}

		#region Cloning

		object ICloneable.Clone()
		{
			return this.Clone();
		}

		/// <summary>
		/// Returns a copy of this object.
		/// </summary>
		protected virtual object Clone()
		{
			return new CogStreetFinderResults(this);
		}
		#endregion Cloning
	}
	#endregion CogStreetFinderResult classes
}
