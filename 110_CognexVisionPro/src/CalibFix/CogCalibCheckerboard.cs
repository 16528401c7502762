/*
 * Wraps a native calibration object behind a managed class that calibrates from an image of a
 * checkerboard plate, with state that can be serialized, cloned and disposed. Every member that
 * needs the native object goes through GetOrCreateCom, which creates it on first use and refuses
 * once the wrapper is disposed. Serialization, deserialization and GetImpl all pass the native
 * pointer on to helpers. Changes are reported through the Changed event, whose arguments carry the
 * Sf bit constants defined here. Property descriptors for each calibration point and a check of
 * feature finder and fiducial combinations round out the class.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.ComponentModel;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.CalibFix.Implementation.Resources;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
namespace Cognex.VisionPro.CalibFix
{
	//!Doc: <type-prelim>
	[Serializable]
	[CogDocSummary("The CogCalibCheckerboard object defines a calibrated coordinate space using an image of a checkerboard calibration plate.  It allows you to attach the calibrated space to an image, and may also perform a nonlinear warping of that image.")]
	//!Doc: </type-prelim>
	//!Doc: <remarks>
	[CogDocRemarks("<include file='CognexCalibFix.merged.xml' path='//interface[@name=\"ICogCalibCheckerboard\"]/CONTENT' />")]
	//!Doc: </remarks>
	public partial class CogCalibCheckerboard : CogObjectBase, IDaltaVanInternal, ISerializable, System.IDisposable, ICloneable, ICogHasChanged, IDeserializationCallback, ICogChangedEvent
	{
		#region CogCalibCheckerboard() and CogCalibCheckerboard(impl)
		/// <summary>
		/// Returns the native object pointer, creating it on the first call, so no other member has
		/// to handle a not-yet-created object.
		/// </summary>
		[CogDocNone()]
		internal virtual unsafe ICogCalibCheckerboard_Disp* GetOrCreateCom()
		{
			// The disposed check comes first, so a disposed wrapper throws instead of quietly
			// creating a fresh native object.
			if(__disposed)
				throw new ObjectDisposedException("CogCalibCheckerboard"); 
			// Creation happens only while __com is null; later calls return the same pointer, and
			// attachCom receives the new instance from the shared static factory.
			if (__com == null)
				attachCom((ICogCalibCheckerboard_Disp*)__factory.CreateInstance());
			return (__com);
		}

		/// <summary>
		/// Deserialization constructor: it forces the native object into existence and then lets
		/// the serialization helper fill it from the stored SerializationInfo.
		/// </summary>
		unsafe private CogCalibCheckerboard(SerializationInfo info, StreamingContext context)
		{
			Module1.DeserializeCom((IUnknown*)GetOrCreateCom(), info, context); 
			// Keeps this wrapper reachable until the native call has returned, so garbage
			// collection cannot finalize it and release the pointer while the pointer is still in
			// use.
			GC.KeepAlive(this);
		}

		//!Doc: <class-prelim>
		[CogDocSummary("Constructs a new instance of this class.")]
		//!Doc: </class-prelim>
		public CogCalibCheckerboard()
		{
		}

		//!Doc: <class-prelim>
		[CogDocSummary("Constructs a new instance of this class using com pointer.")]
		//!Doc: </class-prelim>
		public CogCalibCheckerboard(System.IntPtr impl)
		{
			// Wraps an existing native instance passed in as a raw pointer, rather than waiting
			// for GetOrCreateCom to create a new one.
			SetImpl(impl);
		}

		/// <summary>
		/// Exposes the native pointer as an IntPtr; calling it on a fresh wrapper creates the
		/// native object first.
		/// </summary>
		[CogDocNone()]
		unsafe System.IntPtr IDaltaVanInternal.GetImpl()
		{
			IntPtr _r = new System.IntPtr((void*)GetOrCreateCom());
			return _r;
		}
		#endregion

		#region Serialization, Remoting, and Finalization
		//!Doc: <method-prelim>
		[CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
		//!Doc: </method-prelim>
		private void DisposeCore()
		{
			// The managed Dispose path releases only the native object.
			ReleaseCom();
		}

		/// <summary>
		/// Explicit interface entry point; it forwards to the protected virtual overload so derived
		/// classes can extend what gets serialized.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			GetObjectData(info, context);
		}

		/// <summary>
		/// The native state is serialized through the pointer from GetOrCreateCom, so even a
		/// wrapper that was never used gets a native object to serialize.
		/// </summary>
		unsafe protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			Module1.SerializeCom((IUnknown*)GetOrCreateCom(), info, context); 
			// Only a persistence context, such as saving to a file, clears the HasChanged flag;
			// clone or remoting contexts leave it as it was, because the object has not been
			// saved.
			if ((context.State & StreamingContextStates.Persistence) != 0)
				((ICogHasChanged)this).HasChanged = false;
			// Keeps the wrapper alive until the native serialization call has finished.
			GC.KeepAlive(this);
		}
		#endregion

		#region Clone method and related methods
		//!Doc: <method-prelim>
		[CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
		//!Doc: </method-prelim>
		protected virtual object Clone()
		{
			// Builds the deep copy by passing this instance to a constructor of this class;
			// derived classes override this to return their own type.
			return (new CogCalibCheckerboard(this));
		}

		/// <summary>
		/// ICloneable goes through the virtual Clone, so callers get the most-derived copy.
		/// </summary>
		object ICloneable.Clone()
		{
			return (Clone());
		}
		#endregion

		#region StateFlagsCollection and state flag constants
		/// <summary>
		/// Creator that native code can call to get a managed wrapper for a given native pointer.
		/// </summary>
		[CogDocNone()]
		protected class CreatorClass : ICogComanagedCreator
		{
			public virtual System.IntPtr CreateInstance(System.IntPtr impl)
			{
				// The new wrapper is pinned in a GCHandle and returned as an IntPtr; the handle
				// keeps the wrapper reachable until whoever holds it frees the handle.
				return (System.IntPtr) GCHandle.Alloc(new CogCalibCheckerboard(impl));
			}
		}

		/// <summary>
		/// One StateFlagsCollection is shared by all instances and built lazily for this type.
		/// </summary>
		private static StateFlagsCollection _stateFlags;
		/// <summary>
		/// Synchronized on a static method takes the type lock, so two threads asking at the same
		/// time cannot build two collections.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private static StateFlagsCollection getStateFlags()
		{
			if(_stateFlags == null)
				_stateFlags = new StateFlagsCollection(typeof(CogCalibCheckerboard));

			return(_stateFlags);
		}
		/// <summary>
		/// Every instance reports the same shared collection of flags.
		/// </summary>
		StateFlagsCollection ICogChangedEvent.StateFlags 
		{
			get { return(getStateFlags());}
		}

		/// <summary>
		/// Shared factory that GetOrCreateCom uses to create native instances.
		/// </summary>
		[CogDocNone()]
		protected static Cognex.VisionPro.Implementation.Internal.ccComFactory __factory = null;
		/// <summary>
		/// The raw pointer is excluded from serialization, because the native state is written by
		/// the serialization helper in GetObjectData instead.
		/// </summary>
		[NonSerialized]
		[CogDocNone()]
		unsafe protected ICogCalibCheckerboard_Disp* __com;
		/// <summary>
		/// Once this is set, GetOrCreateCom throws ObjectDisposedException.
		/// </summary>
		[CogDocNone()]
		protected bool __disposed = false;
		[CogDocNone()]
		private bool __initialized;
		/// <summary>
		/// Shared creator that hands out managed wrappers for native pointers.
		/// </summary>
		[CogDocNone()]
		protected static ICogComanagedCreator Creator = null;

		//!Doc: <member-prelim>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by " +
				"WarpMaxErrorInPixels may have changed.")]
		//!Doc: </member-prelim>

		public const long SfWarpMaxErrorInPixels = 0x1;
		//!Doc: <member-prelim>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by " +
				"WarpDestinationRectangle may have changed.")]
		//!Doc: </member-prelim>

		public const long SfWarpDestinationRectangle = 0x2;
		//!Doc: <member-prelim>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by " +
				"WarpScaling may have changed.")]
		//!Doc: </member-prelim>

		public const long SfWarpScaling = 0x4;
		//!Doc: <member-prelim>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by " +
				"WarpRotation may have changed.")]
		//!Doc: </member-prelim>

		public const long SfWarpRotation = 0x8;
		//!Doc: <member-prelim>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by " +
				"UndistortedCalibrationImage may have changed.")]
		//!Doc: </member-prelim>

		public const long SfUndistortedCalibrationImage = 0x10;
		//!Doc: <member-prelim>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by " +
				"UndistortedCalibrationImageMask may have changed.")]
		//!Doc: </member-prelim>

		public const long SfUndistortedCalibrationImageMask = 0x20;
		//!Doc: <member-prelim>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by " +
				"OutputImageMask may have changed.")]
		//!Doc: </member-prelim>

		public const long SfOutputImageMask = 0x40;
		//!Doc: <member-prelim>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by " +
				"GetOutputImageRootFromCalibratedTransform may have changed.")]
		//!Doc: </member-prelim>

		public const long SfGetOutputImageRootFromCalibratedTransform = 0x80;

		private const long Sf0 = 0x100;
		//!Doc: <member-prelim>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by " +
				"CalibrationImage may have changed.")]
		//!Doc: </member-prelim>

		public const long SfCalibrationImage = 0x100;
		//!Doc: <member-prelim>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by " +
				"PhysicalTileSizeX may have changed.")]
		//!Doc: </member-prelim>

		public const long SfPhysicalTileSizeX = 0x200;
		//!Doc: <member-prelim>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by " +
				"PhysicalTileSizeY may have changed.")]
		//!Doc: </member-prelim>

		public const long SfPhysicalTileSizeY = 0x400;
		//!Doc: <member-prelim>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by " +
				"FiducialMark may have changed.")]
		//!Doc: </member-prelim>

		public const long SfFiducialMark = 0x800;
		//!Doc: <member-prelim>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by " +
				"NumPoints may have changed.")]
		//!Doc: </member-prelim>

		public const long SfNumPoints = 0x1000;
		//!Doc: <member-prelim>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by " +
				"GetUncalibratedPointX may have changed.")]
		//!Doc: </member-prelim>

		public const long SfGetUncalibratedPointX = 0x2000;
		//!Doc: <member-prelim>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by " +
				"GetUncalibratedPointY may have changed.")]
		//!Doc: </member-prelim>

		public const long SfGetUncalibratedPointY = 0x4000;
		//!Doc: <member-prelim>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by " +
				"GetRawCalibratedPointX may have changed.")]
		//!Doc: </member-prelim>

		public const long SfGetRawCalibratedPointX = 0x8000;
		//!Doc: <member-prelim>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by " +
				"GetRawCalibratedPointY may have changed.")]
		//!Doc: </member-prelim>

		public const long SfGetRawCalibratedPointY = 0x10000;
		//!Doc: <member-prelim>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by " +
				"DOFsToCompute may have changed.")]
		//!Doc: </member-prelim>

		public const long SfDOFsToCompute = 0x20000;
		//!Doc: <member-prelim>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by " +
				"ComputationMode may have changed.")]
		//!Doc: </member-prelim>

		public const long SfComputationMode = 0x40000;
		//!Doc: <member-prelim>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by " +
				"CalibratedOriginX may have changed.")]
		//!Doc: </member-prelim>

		public const long SfCalibratedOriginX = 0x80000;
		//!Doc: <member-prelim>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by " +
				"CalibratedOriginY may have changed.")]
		//!Doc: </member-prelim>

		public const long SfCalibratedOriginY = 0x100000;
		//!Doc: <member-prelim>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by " +
				"CalibratedOriginSpace may have changed.")]
		//!Doc: </member-prelim>

		public const long SfCalibratedOriginSpace = 0x200000;
		//!Doc: <member-prelim>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by " +
				"CalibratedXAxisRotation may have changed.")]
		//!Doc: </member-prelim>

		public const long SfCalibratedXAxisRotation = 0x400000;
		//!Doc: <member-prelim>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by " +
				"CalibratedXAxisRotationSpace may have changed.")]
		//!Doc: </member-prelim>

		public const long SfCalibratedXAxisRotationSpace = 0x800000;
		//!Doc: <member-prelim>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by " +
				"SwapCalibratedHandedness may have changed.")]
		//!Doc: </member-prelim>

		public const long SfSwapCalibratedHandedness = 0x1000000;
		//!Doc: <member-prelim>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by " +
				"Calibrated may have changed.")]
		//!Doc: </member-prelim>

		public const long SfCalibrated = 0x2000000;
		//!Doc: <member-prelim>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by " +
				"GetComputedUncalibratedFromCalibratedTransform may have changed.")]
		//!Doc: </member-prelim>

		public const long SfGetComputedUncalibratedFromCalibratedTransform = 0x4000000;
		//!Doc: <member-prelim>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by " +
				"GetComputedUncalibratedFromRawCalibratedTransform may have changed.")]
		//!Doc: </member-prelim>

		public const long SfGetComputedUncalibratedFromRawCalibratedTransform = 0x8000000;
		//!Doc: <member-prelim>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by " +
				"ComputedRMSError may have changed.")]
		//!Doc: </member-prelim>

		public const long SfComputedRMSError = 0x10000000;
		//!Doc: <member-prelim>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by " +
				"GetInfoStrings may have changed.")]
		//!Doc: </member-prelim>

		public const long SfGetInfoStrings = 0x20000000;
		//!Doc: <member-prelim>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by " +
				"FeatureFinder may have changed.")]
		//!Doc: </member-prelim>

		public const long SfFeatureFinder = 0x40000000;
		//!Doc: <member-prelim>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by " +
				"LinescanDistanceToTarget may have changed.")]
		//!Doc: </member-prelim>

		public const long SfLinescanDistanceToTarget = 0x80000000;
		//!Doc: <member-prelim>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by " +
				"LinescanDistanceToTargetEnabled may have changed.")]
		//!Doc: </member-prelim>

		public const long SfLinescanDistanceToTargetEnabled = 0x100000000;
		//!Doc: <member-prelim>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by " +
				"ExternalEnabled may have changed.")]
		//!Doc: </member-prelim>

		public const long SfExternalEnabled = 0x200000000;
		//!Doc: <member-prelim>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by " +
				"DataMatrixTimeout may have changed.")]
		//!Doc: </member-prelim>

		public const long SfDataMatrixTimeout = 0x400000000;
		//!Doc: <member-prelim>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by " +
				"DataMatrixTimeoutEnabled may have changed.")]
		//!Doc: </member-prelim>

		public const long SfDataMatrixTimeoutEnabled = 0x800000000;
		#endregion

		#region raise_Changed and Changed
		/// <summary>
		/// Call this method to raise the Changed event.
		/// </summary>
		[SpecialName]
		protected virtual void raise_Changed(object value0, CogChangedEventArgs value1)
		{
			// The handler is copied to a local first, so a remove on another thread between the
			// null test and the call cannot leave a null delegate to invoke.
			CogChangedEventHandler delegateCopy = Changed_;
			if(delegateCopy != null) delegateCopy(value0, value1); 
		}

		private static long forceInit = 0;
		/// <summary>
		/// Backing delegate for Changed; it is changed only under the instance lock taken by the
		/// accessors below.
		/// </summary>
		private CogChangedEventHandler Changed_;
		[CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
		public virtual event CogChangedEventHandler Changed
		{
			// The synchronized accessors lock on this instance, so concurrent subscribes and
			// unsubscribes cannot lose each other's updates to Changed_.
			[MethodImpl(MethodImplOptions.Synchronized)]add
			{
				Changed_ = (CogChangedEventHandler) Delegate.Combine(Changed_, value);
			}

			[MethodImpl(MethodImplOptions.Synchronized)]remove
			{
				// Removing a handler that was never added leaves the list unchanged.
				Changed_ = (CogChangedEventHandler) Delegate.Remove(Changed_, value);
			}
		}
		#endregion

		/// <summary>
		/// Helper function to include correct get methods in property descriptors.
		/// </summary>
		/// <remarks>
		/// This is done so components can do a get on the specified uncalibrated or calibrated points in the
		/// collection editor. This method will be called by the .NET framework. Also see GetUncalibratedPointX
		/// for more details.
		/// </remarks>
		protected override System.ComponentModel.PropertyDescriptorCollection GetProperties(System.Attribute[] attributes)
		{
			// Adds four read-only descriptors per calibration point to the base descriptors, so
			// property grids and collection editors can show per-point values of the indexed Get
			// methods.
			Type t = null;
			object[] args;
			ArrayList props = new ArrayList(base.GetProperties(attributes));
			t = typeof(CogCalibCheckerboard);

			int i = 0;
			// With zero points the loop is skipped and only the base descriptors are returned; a
			// do-while on its own would run once even then.
			if (0 < this.NumPoints)
			{
				do
				{
					// A new argument array on each pass is needed, because each descriptor keeps
					// its array; reusing one array would leave every descriptor pointing at the
					// last index.
					args = new object[1];
					args[0] = i;
					props.Add(new CogMethodDescriptor("UncalibratedPointX",
						t.GetMethod("GetUncalibratedPointX"), args, null,  null, t));
					props.Add(new CogMethodDescriptor("UncalibratedPointY",
						t.GetMethod("GetUncalibratedPointY"), args, null,  null, t));
					props.Add(new CogMethodDescriptor("RawCalibratedPointX",
						t.GetMethod("GetRawCalibratedPointX"), args, null,  null, t));
					props.Add(new CogMethodDescriptor("RawCalibratedPointY",
						t.GetMethod("GetRawCalibratedPointY"), args, null,  null, t));
					// NumPoints is read again on each pass; for example, 3 points give indices 0,
					// 1 and 2 and add 12 descriptors.
					++i;
				} while(i < this.NumPoints);
			}
			// The ArrayList is turned into a typed PropertyDescriptor array, which the collection
			// constructor requires.
			return(new System.ComponentModel.PropertyDescriptorCollection((PropertyDescriptor[])props.ToArray(typeof(PropertyDescriptor))));
		}

		//
		// The following are a number of helper functions.
		//
		void ValidateCalibrateParams()
		{
			//
			// The following parameter combinations are invalid, they will
			// cause the calibration to fail.
			//

			CogCalibCheckerboardFeatureFinderConstants featFinder = FeatureFinder;
			// Both properties are read once into locals, so every rule below checks the same pair
			// of values.
			CogCalibCheckerboardFiducialConstants fidMark = FiducialMark;
			// The DotGrid finder accepts only no fiducial or the DotGridAxes fiducial; any other
			// mark throws.
			if (featFinder == CogCalibCheckerboardFeatureFinderConstants.DotGrid)
				{
					if (fidMark != CogCalibCheckerboardFiducialConstants.None)
					{
						if ( fidMark != CogCalibCheckerboardFiducialConstants.DotGridAxes)
							throw new System.InvalidOperationException(
								CogLocalizer.GetString(typeof(CogCalibFixResourceKeys), CogCalibFixResourceKeys.RkCheckerboardFinderDotGridRequires));
					}
				}

			// The reverse rule: the DotGridAxes fiducial is accepted only together with the
			// DotGrid finder.
			if (fidMark == CogCalibCheckerboardFiducialConstants.DotGridAxes)
			{
				if (featFinder != CogCalibCheckerboardFeatureFinderConstants.DotGrid)		
					throw new System.InvalidOperationException(
						CogLocalizer.GetString(typeof(CogCalibFixResourceKeys), CogCalibFixResourceKeys.RkCheckerboardMarkDotGridAxesRequires));
			}

			// The exhaustive multi-region finder requires a DataMatrix fiducial, with or without
			// grid pitch.
			if (featFinder == CogCalibCheckerboardFeatureFinderConstants.CheckerboardExhaustiveMultiRegion)
			{
				if (fidMark != CogCalibCheckerboardFiducialConstants.DataMatrix && fidMark != CogCalibCheckerboardFiducialConstants.DataMatrixWithGridPitch)
					throw new System.InvalidOperationException(
						CogLocalizer.GetString(typeof(CogCalibFixResourceKeys), CogCalibFixResourceKeys.RkCheckerboardFinderExhaustiveMultiRegionRequires));
			}

			// The efficient multi-region finder has the same DataMatrix requirement, but reports
			// it with its own message key.
			if (featFinder == CogCalibCheckerboardFeatureFinderConstants.CheckerboardEfficientMultiRegion)
			{
				if (fidMark != CogCalibCheckerboardFiducialConstants.DataMatrix && fidMark != CogCalibCheckerboardFiducialConstants.DataMatrixWithGridPitch)
					throw new System.InvalidOperationException(
						CogLocalizer.GetString(typeof(CogCalibFixResourceKeys), CogCalibFixResourceKeys.RkCheckerboardFinderEfficientMultiRegionRequires));
			}
		}

		/// <summary>
		/// When disposing is true, the call comes from Dispose() and goes through DisposeCore; when
		/// it is false, it comes from finalization, where only the native object is released. The
		/// attribute lets the cleanup below still run when a corrupted-state exception is raised.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// The Dispose() method causes both managed and unmanaged resources to
			// be disposed immediately.
			// The Finalize() method causes only unmanaged resources to be
			// disposed, and is called during garbage collection only.

			if ( disposing )
			{
				DisposeCore();
			}
			else
			{
				// The finally block makes sure base finalization still runs if releasing the
				// native object throws.
				try
				{
					ReleaseCom();
				}
				finally
				{
					base.Finalize();
				}
			}
		}

		/// <summary>
		/// Sealed, so derived classes change cleanup only through Dispose(bool).
		/// </summary>
		public override sealed void Dispose()
		{
			// Do not change this code.  Put cleanup code in the Dispose(bool)
			// method above.

			Dispose(true);
			// Since no finalizer cleanup is required, explicitly prevent the
			// object being added to the finalization queue during garbage collection.
			GC.SuppressFinalize(this);
		}
	}
}
