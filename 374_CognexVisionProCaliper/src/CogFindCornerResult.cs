/*
 * Holds the outcome of a corner search: the line-finder results for two lines, a flag saying
 * whether a corner was computed, and that corner's X and Y. Code in the same assembly fills it
 * either all at once through the internal constructor or step by step through the internal
 * setters, while outside code only reads it through the getters. The public copy constructor
 * produces an independent copy, and the protected constructor supports serialization through the
 * base class.
 */
using Cognex.VisionPro.Implementation;
using System;
using Cognex.VisionPro.Implementation.Internal;
using System.Runtime.InteropServices;

namespace Cognex.VisionPro.Caliper
{
		[CogDocSummaryAttribute("Class that contains the corner finder results. Along with line finder results for "+
			"both lines, there is a boolean to indicate that a corner was successfully "+
			"computed as well as the two corner point coordinates.")
		]
		[Serializable]
		public class CogFindCornerResult : CogSerializableObjectBase
		{
			[CogDocSummaryAttribute("The line finder result for expected line A.")]
			public CogFindLineResults LineResultsA
			{
				get{return mLineResultsA;}
			}

			[CogDocSummaryAttribute("The line finder result for expected line B.")]
			public CogFindLineResults LineResultsB
			{
				get{return mLineResultsB;}
			}

			[CogDocSummaryAttribute("Whether or not a corner was found. May be false if either expected line"+
				" was not found, or if the found lines do not intersect, or if the found"+
				" lines are identical.")
			]
			public bool CornerFound
			{
				// Marshals the flag as a single byte when it crosses to unmanaged code.
				[return: MarshalAs(UnmanagedType.U1)]
				get{return mCornerFound;}
			}

			[CogDocSummaryAttribute("The X coordinate of the found corner point. Only valid if CornerFound"+
				" is true.")
			]
			public double CornerX
			{
				get{return mCornerX;}
			}

			[CogDocSummaryAttribute("The Y coordinate of the found corner point. Only valid if CornerFound"+
				" is true.")
			]
			public double CornerY
			{
				get{return mCornerY;}
			}

			/// <summary>
			/// Produces the empty state: both line result sets are null, so readers of LineResultsA
			/// or LineResultsB must allow for null until the setters run.
			/// </summary>
			internal CogFindCornerResult()
			{
				mLineResultsA = null;
				mLineResultsB = null;
				mCornerFound = false;
				mCornerX = 0;
				mCornerY = 0;
			}


			/// <summary>
			/// Keeps the given line result objects themselves rather than copying them, unlike the
			/// copy constructor below.
			/// </summary>
			internal CogFindCornerResult(CogFindLineResults lineResultsA, CogFindLineResults lineResultsB, 
				[MarshalAs(UnmanagedType.U1)]bool cornerFound, double cornerX, double cornerY)
			{
				mLineResultsA = lineResultsA;
				mLineResultsB = lineResultsB;
				mCornerFound = cornerFound;
				mCornerX = cornerX;
				mCornerY = cornerY;
			}
			

			/// <summary>
			/// Hands the serialized data to the base class; this body assigns no fields itself.
			/// </summary>
			protected CogFindCornerResult(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : base( info, ctxt )
			{
			}


			[CogDocSummaryAttribute("Construct a deep copy of the supplied CogFindCornerResult.")]
			[CogDocExceptionAttribute("T:System.ArgumentNullException","If the input argument is NULL.")]
			[CogDocParamAttribute("pOther","The CogFindCornerResult object to be copied. May not be NULL.")]
			public CogFindCornerResult (CogFindCornerResult pOther)
			{
				mLineResultsA = null;
				mLineResultsB = null;
				mCornerFound = false;
				mCornerX = 0;
				mCornerY = 0;

				// A null argument is rejected before anything is read from it.
				if(pOther == null)
				{
					throw new ArgumentNullException("pOther");
				}

				CogFindLineResults lineResultsA = pOther.mLineResultsA;
				// A null line result in the source stays null here; otherwise a new
				// CogFindLineResults is built from it, so the copy shares no line results with
				// pOther.
				if(lineResultsA != null)
				{
					mLineResultsA = new CogFindLineResults(lineResultsA);
				}
				CogFindLineResults lineResultsB = pOther.mLineResultsB;
				if(lineResultsB != null)
				{
					mLineResultsB = new CogFindLineResults(lineResultsB);
				}
				mCornerFound = pOther.mCornerFound;
				mCornerX = pOther.mCornerX;
				mCornerY = pOther.mCornerY;
			}


			/// <summary>
			/// Replaces the reference as given, without copying, and without checking that
			/// CornerFound still agrees with the lines.
			/// </summary>
			internal void SetLineResultsA(CogFindLineResults lineResultsA)
			{
				mLineResultsA = lineResultsA;
			}


			internal void SetLineResultsB(CogFindLineResults lineResultsB)
			{
				mLineResultsB = lineResultsB;
			}

	
			internal void SetCornerFound([MarshalAs(UnmanagedType.U1)]bool cornerFound)
			{
				mCornerFound = cornerFound;
			}


			/// <summary>
			/// Setting a coordinate leaves CornerFound unchanged, so the caller must keep the flag
			/// and both coordinates consistent.
			/// </summary>
			internal void SetCornerX(double cornerX)
			{
				mCornerX = cornerX;
			}


			internal void SetCornerY(double cornerY)
			{
				mCornerY = cornerY;
			}


			private CogFindLineResults mLineResultsA;
			private CogFindLineResults mLineResultsB;
			private bool mCornerFound;
			private double mCornerX;
			private double mCornerY;

		}

	}
