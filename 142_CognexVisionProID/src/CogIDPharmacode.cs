using System;

using System.Runtime.Serialization;

using System.ComponentModel;
using System.Security.Permissions;

using Cognex.VisionPro;

using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Resources;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace Cognex.VisionPro.ID
{
	#region CogIDPharmacode
	/// <summary>
	/// Group of parameters specific to Pharmacode
	/// </summary>
	[Editor("Cognex.VisionPro.ID.Implementation.Internal.CogIDPharmacodeEditV2, Cognex.VisionPro.ID.Controls " +
		                    ", Version=" + "87.0.0.0" + 
		                    " , Culture=neutral, PublicKeyToken=ef0f902af9dee505", 
		    "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
	[Serializable]
	public class CogIDPharmacode : CogSerializableChangedEventBase, IDisposable
	{
		#region Feature flags

		/// <summary>
		/// Each flag is a single bit, so several can be OR-ed into one OnChanged call.
		/// </summary>
		private const long Sf0				= 1L;
		public	 const long SfEnabled		= Sf0;
		public	 const long SfLengthMin		= Sf0 << 1;
		public	 const long SfLengthMax		= Sf0 << 2;
		public	 const long SfOrientation	= Sf0 << 3;
		public	 const long SfHorizontalDirection = Sf0 << 4;
		public	 const long SfVerticalDirection = Sf0 << 5;
		/// <summary>
		/// This is the first free bit, so a derived group can add its own flags from here without
		/// overlapping these.
		/// </summary>
		protected const long SfNextSf		= Sf0 << 6;

		#endregion // Feature flags

		#region Private data

		//-------------- Private member variables ----------------

		/// <summary>
		/// This flag is TRUE when the object has been disposed.
		/// </summary>
		// For internal use only.
		[NonSerialized()]
		private bool mIsDisposed;

		/// <summary>
		/// If true, then the operator will decode this symbology.
		/// </summary>
		// For internal use only.	
		private bool mEnabled;

		/// <summary>
		/// The shortest pharmacode acceptable -1.
		/// </summary>
		// For internal use only.
		private int mLengthMin;

		/// <summary>
		/// The longest pharmacode acceptable -1.
		/// </summary>
		// For internal use only.	
		private int mLengthMax;

		/// <summary>
		/// Pharmacode orientation enum.	
		/// </summary>
		// For internal use only.
		private CogIDOrientationConstants mOrientation;

		/// <summary>
		/// Allow scanning from left to right or from right to left.
		/// </summary>
		// For internal use only.
		private CogIDHorizontalDirectionConstants mHorizontalDirection;

		/// <summary>
		/// Allow scanning from top to bottom or from bottom to top.
		/// </summary>
		// For internal use only.
		private CogIDVerticalDirectionConstants mVerticalDirection;

		#endregion

		#region Constructor, destructor, etc.

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="Info">Deserialized</param>
		/// <param name="Ctxt">Serialization context</param>
		// For internal use only.
		private CogIDPharmacode( SerializationInfo Info, StreamingContext Ctxt ) : base(Info, Ctxt)
		{

		}

		/// <summary>
		/// Copy constructor.
		/// </summary>
		/// <exception cref="ArgumentException">
		///   If Other is disposed.
		/// </exception>
		public CogIDPharmacode(CogIDPharmacode Other) : base()
		{
			// The null test must come first, because reading Other.mIsDisposed on null would throw
			// NullReferenceException instead.
			if(Other == null)
				throw new ArgumentNullException("Other");

			if(Other.mIsDisposed)
				throw new ArgumentException("Other");

			mIsDisposed = false;

			// Fields are copied directly rather than through the setters, so no range check runs
			// and no change event is raised while constructing.
			mEnabled = Other.mEnabled;
			mLengthMin = Other.mLengthMin;
			mLengthMax = Other.mLengthMax;
			mOrientation = Other.mOrientation;
			mHorizontalDirection = Other.mHorizontalDirection;
			mVerticalDirection = Other.mVerticalDirection;
		}


		/// <summary>
		/// Default constructor.
		/// </summary>
		public	 CogIDPharmacode() : base()
		{
			
			mIsDisposed = false;

			// A new group starts disabled, with lengths 3 to 6, horizontal orientation, left to
			// right and top to bottom.
			mEnabled = false;
			mLengthMin = 3;
			mLengthMax = 6;
			mOrientation = CogIDOrientationConstants.Horizontal;
			mHorizontalDirection = CogIDHorizontalDirectionConstants.LeftToRight;
			mVerticalDirection = CogIDVerticalDirectionConstants.TopToBottom;
		}
		
		/// <summary>
		/// Perform actual Dispose of the object.
		/// </summary>
		private void DisposeManagedResources()
		{
			// Dispose of managed resources here/
	
			DisposeUnmanagedResources();
		}
		
		/// <summary>
		/// Perform actual dispose of the object.
		/// </summary>
		private void DisposeUnmanagedResources()
		{
			// Dispose of unmanaged resources here.
			// This method can safely be run from the finalizer.

			mIsDisposed = true;
		}


		#endregion

		#region Accessors for read/write properties

		/// <summary>
		/// Pharmacode enable.		
		/// </summary>
		//
		// Setting this property is valid here.
		// Allowed during Offline edit.
		//
		[CogFilterThreshold(CogFilterThresholdConstants.Dynamic)]
		public	bool		Enabled
		{
			get
			{
				// Every accessor throws ObjectDisposedException once Dispose has run, for reads as
				// well as writes.
				if(mIsDisposed) throw new ObjectDisposedException("Enabled");

				return mEnabled;
			}

			set
			{
				if(mIsDisposed) throw new ObjectDisposedException("Enabled");

				// Assigning the current value is silent; listeners are told only of real changes.
				if(value != mEnabled)
				{
					mEnabled = value;
					OnChanged(SfEnabled);
				}
			}
		}

		/// <summary>
		/// Pharmacode min length (-1).		
		/// </summary>
		//
		// Valid values are 1 to 6
		// Setting this property is valid here.
		// Allowed during Offline edit.		
		//
		[CogFilterThreshold(CogFilterThresholdConstants.Controlled)]
		public	int			LengthMin
		{
			get
			{
				if(mIsDisposed) throw new ObjectDisposedException("LengthMin");

				return mLengthMin;
			}

			set
			{
				if(mIsDisposed) throw new ObjectDisposedException("LengthMin");

				// Lengths outside 1 to 6 throw before anything is stored, so a rejected value
				// leaves both bounds and listeners untouched.
				if((value >= 1) && (value <= 6))
				{
					if(value != mLengthMin)
					{
						// Min is stored first and max is then raised to match, so LengthMin never
						// ends above LengthMax. For example, with min 3 and max 4, setting 5 makes
						// both 5 and raises one event carrying SfLengthMin | SfLengthMax.
						mLengthMin = value;

						// If needed, set the max value to min.
						if(mLengthMax < value)
						{
							mLengthMax = value;
							OnChanged( SfLengthMin | SfLengthMax);
						}
						else
						{
						    OnChanged(SfLengthMin);
						}
					}
				}
				else
				{
					// The range named in this message must stay in step with the check above.
					throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgRange_3), "\"LengthMin\"", "\"1\"", "\"6\""));
				}
			}
		}

		/// <summary>
		/// Pharmacode max length (-1).		
		/// </summary>
		//
		// Valid values are 1 to 6
		// Setting this property is valid here.
		// Allowed during Offline edit.		
		//
		[CogFilterThreshold(CogFilterThresholdConstants.Controlled)]
		public	int			LengthMax
		{
			get
			{
				if(mIsDisposed) throw new ObjectDisposedException("LengthMax");

				return mLengthMax;
			}

			set
			{
				if(mIsDisposed) throw new ObjectDisposedException("LengthMax");

				if((value >= 1) && (value <= 6))
				{
					if(value != mLengthMax)
					{
						// This mirrors LengthMin: lowering max below min pulls min down with it.
						// For example, with min 3 and max 6, setting 2 makes both 2 and raises one
						// combined event.
						mLengthMax = value;

						// If needed, reset the min value.
						if(mLengthMin > value)
						{
							mLengthMin = value;
							OnChanged( SfLengthMin | SfLengthMax);
						}
						else
						{
						    OnChanged(SfLengthMax);
						}
					}
				}
				else
				{
					throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgRange_3), "\"LengthMax\"", "\"1\"", "\"6\""));
				}
			}
		}

		/// <summary>
		/// Pharmacode Orientation feature.
		/// Horizontal or vertical orientation.
		/// Forward or backward
		/// </summary>
		//
		// Setting allowed during Offline edit.	
		//
		[CogFilterThreshold(CogFilterThresholdConstants.Dynamic)]
		public	CogIDOrientationConstants	Orientation
		{
			get
			{
				if(mIsDisposed) throw new ObjectDisposedException("Orientation");

				return mOrientation;
			}

			set
			{
				if(mIsDisposed) throw new ObjectDisposedException("Orientation");

				// The value is checked by its integer value, so only 0, 1 and 2 are accepted. Any
				// other cast value throws instead of being stored.
				if((int) value >= 0 && (int) value < 3)
				{
					if(value != mOrientation)
					{
						mOrientation = value;
						OnChanged(SfOrientation);
					}
				}
				else
				{
					throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgEnum_1), "Orientation"), "Orientation");
				}
			}
		}

		[CogFilterThreshold(CogFilterThresholdConstants.Dynamic)]
		public	CogIDHorizontalDirectionConstants	HorizontalDirection
		{
			get
			{
				if(mIsDisposed) throw new ObjectDisposedException("HorizontalDirection");

				return mHorizontalDirection;
			}

			set
			{
				if(mIsDisposed) throw new ObjectDisposedException("HorizontalDirection");

				// Only integer values 0 and 1 are accepted.
				if((int) value >= 0 && (int) value < 2)
				{
					if(value != mHorizontalDirection)
					{
						mHorizontalDirection = value;
						OnChanged(SfHorizontalDirection);
					}
				}
				else
				{
					throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgEnum_1), "HorizontalDirection"), "HorizontalDirection");
				}
			}
		}

		[CogFilterThreshold(CogFilterThresholdConstants.Dynamic)]
		public	CogIDVerticalDirectionConstants		VerticalDirection
		{
			get
			{
				if(mIsDisposed) throw new ObjectDisposedException("VerticalDirection");

				return mVerticalDirection;
			}

			set
			{
				if(mIsDisposed) throw new ObjectDisposedException("VerticalDirection");

				// Only integer values 0 and 1 are accepted.
				if((int) value >= 0 && (int) value < 2)
				{
					if(value != mVerticalDirection)
					{
						mVerticalDirection = value;
						OnChanged(SfVerticalDirection);
					}
				}
				else
				{
					throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgEnum_1), "VerticalDirection"), "VerticalDirection");
				}
			}
		}

		#endregion

		#region Dispose

		/// <summary>
		/// Disposes of this object's resources
		/// </summary>
		//
		// When declaring the Dispose method, you need to account for the following conditions:
		//
		// 1. The method might be called more than once.
		//
		// 2. The method might be called simultaneously from multiple threads.
		//
		// 3. In the future, fields could be added that are disposable
		//    or are composed from one or more disposable objects.
		//
		// For the above reasons, this method must be implemented carefully.
		// With rule number 1, you must always allow Dispose to be called multiple times
		// without throwing an exception, regardless of whether you disposed of your
		// resources from your finalizer and whether you disposed of other objects you are
		// holding references to.
		//
		// Rule number 3 is not enforced in any particular way because doing so would
		// introduce code bloat.
		//
		// A derived object can override this and provide its own implementation.
		// If overwriting this function, but still want to call this method.
		// The Call base.Dispose(A_0), where A_0 is the same flag passed into
		// this function.
		//
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			// Both branches end in DisposeUnmanagedResources, which only sets mIsDisposed, so
			// repeated calls are harmless.
			if(A_0)
			{
				// Called from Dispose.

				DisposeManagedResources();
			}
			else
			{
				// Called from Finalizer.

				DisposeUnmanagedResources();
			}
		}

		/// <summary>
		/// Public Dispose() method
		/// </summary>
		//
		// The Dispose() method can be called repeatedly and simultaneously. By declaring Dispose as 
		// sealed, this declaration is only made once, in BaseRegion.
		//
		public sealed override void Dispose()
		{
			// Disposal has already run at this point, so the runtime is told not to call a
			// finalizer on this object.
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion 
	}
	#endregion // CogIDPharmacode	
}
