/*
 * Wraps a native COM object that holds the checkerboard calibration run parameters behind a
 * managed class. The COM object is created lazily by the static factory the first time
 * GetComPointer is called, and later calls reuse the stored pointer. Serialization, raw-pointer
 * access and cloning all go through that pointer. Changes are reported through a Changed event
 * whose arguments carry the Sf bit constants. Disposal and finalization both end in rc.
 */
namespace Cognex.VisionPro.CalibFix
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	using System.Runtime.Serialization;
	using Cognex.VisionPro;
	using Cognex.VisionPro.Implementation;
	using Cognex.VisionPro.Implementation.Internal;


	[CogDocRemarksAttribute("<include file='CognexCalibFix.merged.xml' path='//interface[@name=\"ICogCalibCheckerboardRunParams\"]/CONTENT' />")]
	[CogDocSummaryAttribute("The runtime parameters needed for checkerboard calibration.  They include the name of the calibrated space, an enum that specifies the selected space of the calibrated image, and settings for the unfilled pixels that may occur in nonlinear warping.")]
	[Serializable()]
	public partial class CogCalibCheckerboardRunParams
		: CogObjectBase, IDaltaVanInternal
		, IDisposable, ICloneable, ISerializable
		, ICogHasChanged, ICogChangedEvent
	{
		#region Private fields

		/// <summary>
		/// Shared by all instances; GetComPointer asks it for a fresh COM object when none is
		/// attached yet.
		/// </summary>
		[CogDocNone]
		protected static ccComFactory __factory;
		[CogDocNone]
		[NonSerialized]
		protected unsafe global::ICogCalibCheckerboardRunParams_Disp* comPointer;
		[CogDocNone]
		protected bool __disposed;

		#endregion Private fields

		#region Create/Attach COM object

		[CogDocNone()]
		protected static ICogComanagedCreator Creator;
		[CogDocNone()]
		protected class CreatorClass : ICogComanagedCreator
		{
			public virtual IntPtr CreateInstance(IntPtr impl)
			{
				// A normal GCHandle keeps the new wrapper reachable until whoever receives the
				// returned IntPtr frees it.
				GCHandle h = GCHandle.Alloc(new CogCalibCheckerboardRunParams(impl));
				return ((IntPtr)h);
			}
		}

		[CogDocNone()]
		internal virtual unsafe global::ICogCalibCheckerboardRunParams_Disp* GetComPointer()
		{
			// The disposed check comes first, so a disposed wrapper throws rather than creating a
			// new COM instance.
			if(__disposed) throw new ObjectDisposedException("CogCalibCheckerboardRunParams");
			if(comPointer == null) attachCom((global::ICogCalibCheckerboardRunParams_Disp*)__factory.CreateInstance());
			return comPointer;
		}

		#endregion Create/Attach COM object

		#region Private SerializationInfo constructor

		/// <summary>
		/// GetComPointer creates an empty COM object first, then Module1.js fills it from the
		/// serialized data.
		/// </summary>
		private unsafe CogCalibCheckerboardRunParams(SerializationInfo info, StreamingContext context)
		{
			global::Module1.js((global::IUnknown*)GetComPointer(), info, context);
			// Keeps the wrapper alive until the native call returns, so the finalizer, which runs
			// rc, cannot run while the pointer is still in use.
			GC.KeepAlive(this);
		}

		#endregion Private SerializationInfo constructor

		#region Public constructors

		[CogDocSummaryAttribute("Constructs a new instance of this class.")]
		public CogCalibCheckerboardRunParams()
		{
		}

		[CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
		public CogCalibCheckerboardRunParams(IntPtr impl)
		{
			SetImpl(impl);
		}

		#endregion Public constructors

		#region IDaltaVanInternal members

		[CogDocNone()]
		unsafe IntPtr IDaltaVanInternal.GetImpl()
		{
			// Forces the COM object into existence if needed, then hands out its address as a
			// plain IntPtr.
			IntPtr _result = new IntPtr(GetComPointer());
			return _result;
		}

		#endregion IDaltaVanInternal members
#region Dispose

		[CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
		private void DisposeManaged()
		{
			rc();
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			GetObjectData(info, context);
		}


		protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			global::Module1.jr((global::IUnknown*)GetComPointer(), info, context);
			// Only contexts with the Persistence bit mark the object as saved. A Clone context
			// (0x40 & 0x08 = 0) leaves HasChanged unchanged.
			if((context.State & (StreamingContextStates.Persistence)) != 0) ((ICogHasChanged)this).HasChanged = false;
			GC.KeepAlive(this);
		}

		object ICloneable.Clone()
		{
			return Clone();
		}

		[CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
		protected virtual object Clone()
		{
			// The copy is built by a constructor that takes this instance.
			return new CogCalibCheckerboardRunParams(this);
		}

		#endregion Dispose

		#region State flags
		private static StateFlagsCollection _stateFlags;

		/// <summary>
		/// Static synchronized methods lock on the type, so concurrent first callers all get the
		/// same collection.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private static StateFlagsCollection getStateFlags()
		{
			if(_stateFlags == null)
			{
				_stateFlags = new StateFlagsCollection(typeof(CogCalibCheckerboardRunParams));
			}
			return _stateFlags;
		}

		StateFlagsCollection ICogChangedEvent.StateFlags
		{
			get
			{
				return getStateFlags();
			}
		}

		private const long Sf0 = 0x1;
	
		/// <summary>
		/// Each flag is a distinct bit, so one event can report several changes; for example,
		/// SpaceToOutput plus UnfilledPelValue gives 0x2 | 0x8 = 0xA.
		/// </summary>
		[CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by CalibratedSpaceName may have changed.")]
		public const long SfCalibratedSpaceName = 0x1;
	
		[CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by SpaceToOutput may have changed.")]
		public const long SfSpaceToOutput = 0x2;
	
		[CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by UnfilledPelValueEnabled may have changed.")]
		public const long SfUnfilledPelValueEnabled = 0x4;
	
		[CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by UnfilledPelValue may have changed.")]
		public const long SfUnfilledPelValue = 0x8;
	
		[CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by UnfilledPelPlane0Value may have changed.")]
		public const long SfUnfilledPelPlane0Value = (long)0x10;
	
		[CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by UnfilledPelPlane1Value may have changed.")]
		public const long SfUnfilledPelPlane1Value = (long)0x20;
	
		[CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by UnfilledPelPlane2Value may have changed.")]
		public const long SfUnfilledPelPlane2Value = (long)0x40;
		#endregion State flags

		#region Changed and Committed events

		private CogChangedEventHandler changedHandler;
	
		[CogDocSummaryAttribute("Occurs when one or more parts of the object's state may have changed.")]
		public virtual event CogChangedEventHandler Changed
		{
			// Add and remove are synchronized so concurrent subscribers do not lose each other's
			// delegates.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				changedHandler = (CogChangedEventHandler)Delegate.Combine(changedHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				changedHandler = (CogChangedEventHandler)Delegate.Remove(changedHandler, value);
			}
		}


		[SpecialName()]
		protected virtual void raise_Changed(object value0, CogChangedEventArgs value1)
		{
			CogChangedEventHandler _event;
			// Copying to a local means a concurrent remove between the null check and the call
			// cannot leave a null delegate to invoke.
			_event = changedHandler;
			if(_event != null) _event(value0, value1);
		}

		#endregion Changed and Committed events
static long forceInit;

		[CogDocSummaryAttribute("Finalizes an instance of this class.")]
		~CogCalibCheckerboardRunParams()
		{
			Dispose(false);
		}

		[CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
		[HandleProcessCorruptedStateExceptions]
		protected virtual
		void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// The explicit path goes through DisposeManaged, and the finalizer path calls rc
			// directly; both end in rc.
			if(disposing) DisposeManaged();
			else
			{
				rc();
			}
		}

		public override sealed void Dispose()
		{
			Dispose(true);
			// After an explicit dispose the finalizer is suppressed, so rc is not reached a second
			// time from the finalizer.
			GC.SuppressFinalize(this);
		}


	}

}
