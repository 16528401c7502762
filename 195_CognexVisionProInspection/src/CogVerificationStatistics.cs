using System;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.Inspection
{
	/// <summary>
	/// Contains the results of a verification tool.
	/// </summary>
	[Serializable()]
	public class CogVerificationStatistics : CogSerializableChangedEventBase
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the CogVerificationStatistics class.
		/// </summary>
		public CogVerificationStatistics()
		{
		}

		#endregion

		#region Serialization

		/// <summary>
		/// Constructs a CogVerificationStatistics instance by deserializing
		/// it from the provided serialization stream.
		/// </summary>
		/// <param name="info">Contains the information required to deserialize
		/// the CogVerificationStatistics instance.</param>
		/// <param name="context">Describes the source of the serialized stream
		/// that is provided with serInfo.</param>
		protected CogVerificationStatistics(SerializationInfo info, StreamingContext context) : 
			base(info, context)
		{
		}

		#endregion

		#region Public members, properties, and methods

		/// <summary>
		/// Initialize the verification statistics. This is ordinarily used to prepare the statistics for
		/// an upcoming run.
		/// </summary>
		public void Reset()
		{
			// Reset writes the fields directly instead of going through the properties, so it
			// raises no OnChanged events; listeners are not told that any value returned to zero.
			mTotalCount = 0;
			mMatchesCount = 0;
			mMismatchesCount = 0;
			mTrueAcceptCount = 0;
			mTrueRejectCount = 0;
			mFalseAcceptCount = 0;
			mFalseRejectCount = 0;
			mUnknownCount = 0;
			mUndefinedCount = 0;
			// Start and stop times return to DateTime.MinValue, the same value a new instance
			// begins with, so MinValue marks a time that has not been recorded.
			mStartTime = System.DateTime.MinValue;
			mStopTime = System.DateTime.MinValue;
			// TotalTime restarts at TimeSpan.MinValue, the same value the field initializer gives,
			// not TimeSpan.Zero; any code that adds elapsed run times to it must first replace
			// this value with zero.
			mTotalTime = System.TimeSpan.MinValue;
		}

		/// <summary>
		/// Use the statistics from another CogVerificationStatistics.
		/// </summary>
		/// <param name="other">The other instance from which to copy all data.</param>
		public void InitializeFrom(CogVerificationStatistics other)
		{
			// Each assignment goes through the property setter, so one OnChanged event is raised
			// per value that actually differs, in this order; values already equal to the source
			// raise nothing. A null other throws before any value is copied.
			this.TotalCount = other.TotalCount;
			this.MatchesCount = other.MatchesCount;
			this.MismatchesCount = other.MismatchesCount;
			this.TrueAcceptCount = other.TrueAcceptCount;
			this.TrueRejectCount = other.TrueRejectCount;
			this.FalseAcceptCount = other.FalseAcceptCount;
			this.FalseRejectCount = other.FalseRejectCount;
			this.UnknownCount = other.UnknownCount;
			this.UndefinedCount = other.UndefinedCount;
			this.StartTime = other.StartTime;
			this.StopTime = other.StopTime;
			this.TotalTime = other.TotalTime;
		}

		/// <summary>
		/// The total number of results obtained. This should equal the total number
		/// of times the verification tool has been run.
		/// </summary>
		public int TotalCount
		{
			get
			{
				return mTotalCount;
			}
			set
			{
				// The equality check keeps a repeated assignment of the same value from raising a
				// change event; this pattern repeats in every setter below.
				if (mTotalCount != value)
				{
					mTotalCount = value;
					// The flag passed to OnChanged names which property changed, so listeners can
					// test it against the matching Sf constant.
					OnChanged(SfTotalCount);
				}
			}
		}
		/// <summary>
		/// The number of results that matched the expected results. This should equal the TotalCount - MismatchesCount.
		/// </summary>
		public int MatchesCount
		{
			get
			{
				return mMatchesCount;
			}
			set
			{
				if (mMatchesCount != value)
				{
					mMatchesCount = value;
					OnChanged(SfMatchesCount);
				}
			}
		}
		/// <summary>
		/// The number of results that did not match the expected results.
		/// </summary>
		public int MismatchesCount
		{
			get
			{
				return mMismatchesCount;
			}
			set
			{
				if (mMismatchesCount != value)
				{
					mMismatchesCount = value;
					OnChanged(SfMismatchesCount);
				}
			}
		}
		/// <summary>
		/// The number of results that matched the expected results and were
		/// expected to pass.
		/// </summary>
		public int TrueAcceptCount
		{
			get
			{
				return mTrueAcceptCount;
			}
			set
			{
				if (mTrueAcceptCount != value)
				{
					mTrueAcceptCount = value;
					OnChanged(SfTrueAcceptCount);
				}
			}
		}
		/// <summary>
		/// The number of results that matched the expected results and were not
		/// expected to pass.
		/// </summary>
		public int TrueRejectCount
		{
			get
			{
				return mTrueRejectCount;
			}
			set
			{
				if (mTrueRejectCount != value)
				{
					mTrueRejectCount = value;
					OnChanged(SfTrueRejectCount);
				}
			}
		}
		/// <summary>
		/// The number of results that did not match the expected results
		/// because the tool passed the item although it was not expected to pass.
		/// </summary>
		public int FalseAcceptCount
		{
			get
			{
				return mFalseAcceptCount;
			}
			set
			{
				if (mFalseAcceptCount != value)
				{
					mFalseAcceptCount = value;
					OnChanged(SfFalseAcceptCount);
				}
			}
		}
		/// <summary>
		/// The number of results that did not match the expected results
		/// because the tool did not pass the item although it was expected to pass.
		/// </summary>
		public int FalseRejectCount
		{
			get
			{
				return mFalseRejectCount;
			}
			set
			{
				if (mFalseRejectCount != value)
				{
					mFalseRejectCount = value;
					OnChanged(SfFalseRejectCount);
				}
			}
		}
		/// <summary>
		/// The number of results that match the expected results if no boundary is defined.
		/// </summary>
		public int UnknownCount
		{
			get
			{
				return mUnknownCount;
			}
			set
			{
				if (mUnknownCount != value)
				{
					mUnknownCount = value;
					OnChanged(SfUnknownCount);
				}
			}
		}
		/// <summary>
		/// The number of results that are not found if no boundary is defined.
		/// </summary>
		public int UndefinedCount
		{
			get
			{
				return mUndefinedCount;
			}
			set
			{
				if (mUndefinedCount != value)
				{
					mUndefinedCount = value;
					OnChanged(SfUndefinedCount);
				}
			}
		}
		/// <summary>
		/// The starting time of the verification.
		/// </summary>
		public System.DateTime StartTime
		{
			get
			{
				return mStartTime;
			}
			set
			{
				if (mStartTime != value)
				{
					mStartTime = value;
					OnChanged(SfStartTime);
				}
			}
		}
		/// <summary>
		/// The stopping time of the verification.
		/// </summary>
		public System.DateTime StopTime
		{
			get
			{
				return mStopTime;
			}
			set
			{
				if (mStopTime != value)
				{
					mStopTime = value;
					OnChanged(SfStopTime);
				}
			}
		}
		/// <summary>
		/// The total elapsed time of all runs of the verification.
		/// </summary>
		public System.TimeSpan TotalTime
		{
			get
			{
				return mTotalTime;
			}
			set
			{
				if (mTotalTime != value)
				{
					mTotalTime = value;
					OnChanged(SfTotalTime);
				}
			}
		}

		/// <summary>
		/// The StateFlags number beside each field is the decimal value of its Sf constant below;
		/// for example, 2048 is 0x800 for SfTotalTime.
		/// </summary>
		private	int				mTotalCount;				// StateFlags = 1
		private	int				mMatchesCount;				// StateFlags = 2
		private	int				mMismatchesCount;			// StateFlags = 4
		private	int				mTrueAcceptCount;			// StateFlags = 8
		private	int				mTrueRejectCount;			// StateFlags = 16
		private	int				mFalseAcceptCount;			// StateFlags = 32
		private	int				mFalseRejectCount;			// StateFlags = 64
		private	int				mUnknownCount;				// StateFlags = 128
		private int				mUndefinedCount;			// StateFlags = 256
		/// <summary>
		/// These initializers give a new or deserialized-by-constructor instance the same time
		/// values that Reset writes.
		/// </summary>
		private	System.DateTime	mStartTime = System.DateTime.MinValue;		// StateFlags = 512
		private	System.DateTime	mStopTime = System.DateTime.MinValue;		// StateFlags = 1024
		private	System.TimeSpan	mTotalTime = System.TimeSpan.MinValue;		// StateFlags = 2048

		/// <summary>
		/// Sf0 has the same bit as SfTotalCount, so a mask that tests Sf0 also matches TotalCount
		/// changes.
		/// </summary>
		private const long      Sf0						= 0x1L;

		/// <summary>
		/// Bitmask for the TotalCount property.
		/// </summary>
		public const long	SfTotalCount				= 0x1L;
		/// <summary>
		/// Bitmask for the MatchesCount property.
		/// </summary>
		public const long	SfMatchesCount				= 0x2L;
		/// <summary>
		/// Bitmask for the MismatchesCount property.
		/// </summary>
		public const long	SfMismatchesCount			= 0x4L;
		/// <summary>
		/// Bitmask for the TrueAcceptCount property.
		/// </summary>
		public const long	SfTrueAcceptCount			= 0x8L;
		/// <summary>
		/// Bitmask for the TrueRejectCount property.
		/// </summary>
		public const long	SfTrueRejectCount			= 0x10L;
		/// <summary>
		/// Bitmask for the FalseAcceptCount property.
		/// </summary>
		public const long	SfFalseAcceptCount			= 0x20L;
		/// <summary>
		/// Bitmask for the FalseRejectCount property.
		/// </summary>
		public const long	SfFalseRejectCount			= 0x40L;
		/// <summary>
		/// Bitmask for the UnknownCount property.
		/// </summary>
		public const long	SfUnknownCount				= 0x80L;
		/// <summary>
		/// Bitmask for the UndefinedCount property.
		/// </summary>
		public const long	SfUndefinedCount			= 0x100L;
		/// <summary>
		/// Bitmask for the StartTime property.
		/// </summary>
		public const long	SfStartTime					= 0x200L;
		/// <summary>
		/// Bitmask for the StopTime property.
		/// </summary>
		public const long	SfStopTime					= 0x400L;
		/// <summary>
		/// Bitmask for the TotalTime property.
		/// </summary>
		public const long	SfTotalTime					= 0x800L;


		/// <summary>
		/// The first unused state flag bitmask for use by derived classes.
		/// </summary>
		protected const long SfNextSf				= 0x1000L;

		#endregion
	}
}
