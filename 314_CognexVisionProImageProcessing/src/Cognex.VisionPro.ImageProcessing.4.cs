/*
 * Three sibling classes each wrap one native operator object held through a raw interface pointer
 * in __com; their doc attributes describe a user pixel map, a grey-level quantizer and a block
 * subsampler. The public parameterless constructors create nothing native: the first call to
 * GetComPointer asks the shared static factory for an instance. Serialization, cloning and GetImpl
 * all reach the native object through GetComPointer, so each of them throws once the wrapper is
 * disposed. Each class raises a Changed event whose flag bits name the values that may have
 * changed, and a nested CreatorClass wraps native pointers that already exist.
 */
namespace Cognex.VisionPro.ImageProcessing
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	using System.Runtime.Serialization;
	using System.Security;
	using Cognex.VisionPro;
	using Cognex.VisionPro.Core;
	using Cognex.VisionPro.Implementation;
	using Cognex.VisionPro.Implementation.Internal;

	[CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//interface[@name=\"ICogIPOneImagePixelMap\"]/CONTENT' />")]
	[CogDocSummary("This class converts all pixels of an image using the map defined by the user.  By default this class creates an identity map.")]
	[Serializable]
	[System.ComponentModel.Editor("Cognex.VisionPro.ImageProcessing.Implementation.Internal.CogIPPixelMapEditV2, Cognex.VisionPro.ImageProcessing.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
	public partial class CogIPOneImagePixelMap : CogObjectBase, IDaltaVanInternal, IDisposable, ICogIPOneImageOperator, ICogIPOneImageOperatorParams, ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent
	{
		#region Protected Instance Fields
		/// <summary>
		/// Raw pointer to the native operator; it is skipped by serialization, so a restored object
		/// gets a new native instance through GetComPointer instead of a stale address.
		/// </summary>
		[NonSerializedAttribute, CogDocNone]
		protected unsafe global::ICogIPOneImagePixelMap_Disp* __com;
		[CogDocNone]
		protected bool __disposed;

		/// <summary>
		/// Shared by every instance of this class; GetComPointer uses it to create the native
		/// object on demand.
		/// </summary>
		[CogDocNone]
		protected static ccComFactory __factory;

		/// <summary>
		/// Static creator handed out so existing native pointers can be wrapped in new managed
		/// instances of this class.
		/// </summary>
		[CogDocNone]
		protected static ICogComanagedCreator Creator = new CreatorClass();
		#endregion

		#region 'accessor methods'
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Enabled may have changed.")]
		public const long SfEnabled = 1;
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by OperatorName may have changed.")]
		public const long SfOperatorName = 2;
		/// <summary>
		/// First bit free for class-specific flags after SfEnabled (1) and SfOperatorName (2);
		/// SfGetMap reuses the same value 4.
		/// </summary>
		const long Sf0 = 4;
		static StateFlagsCollection _stateFlags;

		/// <summary>
		/// The map flags are distinct powers of two, so they can be combined in one EventArgs
		/// value: SfGetMap | SfGetPlane0Map gives 4 | 8 = 12, and testing (12 &amp; SfGetPlane1Map)
		/// gives 0.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GetMap may have changed.")]
		public const long SfGetMap = 4;
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GetPlane0Map may have changed.")]
		public const long SfGetPlane0Map = 8;
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GetPlane1Map may have changed.")]
		public const long SfGetPlane1Map = 16;
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GetPlane2Map may have changed.")]
		public const long SfGetPlane2Map = 32;
		#endregion

		#region 'ICogIPOneImagePixelMap implementation'
		/// <summary>
		/// Single gateway to the native object; every native call in the class goes through here,
		/// so the disposed check applies to all of them.
		/// </summary>
		[CogDocNone]
		internal virtual unsafe global::ICogIPOneImagePixelMap_Disp* GetComPointer()
		{
			if (__disposed)
				throw new ObjectDisposedException("CogIPOneImagePixelMap");
			// Lazy creation: the instance is requested from __factory only on first use and then
			// handed to attachCom, so a wrapper that is built and never used allocates nothing
			// native.
			if (__com == null)
				attachCom((global::ICogIPOneImagePixelMap_Disp*) __factory.CreateInstance());
			return __com;
		}
		#endregion

		#region 'ISerializable constructor'
		/// <summary>
		/// Restoring half of the ISerializable pair; the runtime calls this private constructor
		/// with the data that GetObjectData wrote.
		/// </summary>
		private unsafe CogIPOneImagePixelMap(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			global::Module1.axz((global::IUnknown*) GetComPointer(), info, context);
			// Keeps this wrapper reachable until after the native call, so it cannot be collected
			// while the raw pointer taken from it is still in use.
			GC.KeepAlive(this);
		}
		#endregion
		#region 'constructors'

		/// <summary>
		/// Leaves __com null; the native object appears on the first GetComPointer call.
		/// </summary>
		[CogDocSummary("Constructs a new instance of this class.")]
		public CogIPOneImagePixelMap()
		{
		}
		#endregion
		#region 'COM constructor'

		/// <summary>
		/// Wraps a native object that already exists instead of creating one; CreatorClass uses
		/// this path.
		/// </summary>
		[CogDocSummary("Constructs a new instance of this class using com pointer.")]
		public CogIPOneImagePixelMap(IntPtr impl)
		{
			SetImpl(impl);
		}
		#endregion

		#region 'IDaltaVanInternal implementation'
		/// <summary>
		/// Exposes the native pointer as an IntPtr, creating the native object first if needed;
		/// throws ObjectDisposedException after disposal.
		/// </summary>
		[CogDocNone]
		unsafe IntPtr IDaltaVanInternal.GetImpl()
		{
			global::ICogIPOneImagePixelMap_Disp* _local_;
			IntPtr __impl;
			_local_ = GetComPointer();
			__impl = new IntPtr((void*)_local_);
			return __impl;
		}
		#endregion
		#region 'IDisposable implementation'

		[CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
		void Disposer()
		{
			DisposerCore();
		}
		#endregion 'IDisposable implementation'

		#region 'ISerializable implementation'
		void ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			GetObjectData(info, context);
		}
		/// <summary>
		/// Saving half of the ISerializable pair; the native pointer, info and context go to
		/// Module1.axy.
		/// </summary>
		protected virtual unsafe void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			global::Module1.axy((global::IUnknown*) GetComPointer(), info, context);
			// Only a persistence save clears HasChanged; a save in any other context, such as an
			// in-memory copy, leaves the changed state as it was.
			if (((context.State & StreamingContextStates.Persistence)) != 0)
			{
				((ICogHasChanged) this).HasChanged = false;
			}
			GC.KeepAlive(this);
		}
		#endregion ISerializable implementation

		#region 'ICloneable implementation'
		object ICloneable.Clone()
		{
			return Clone();
		}
		/// <summary>
		/// The copy is built by the constructor that takes an instance of this class;
		/// ICloneable.Clone forwards here, so an override changes both entry points.
		/// </summary>
		[CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
		protected virtual object Clone()
		{
			return new CogIPOneImagePixelMap(this);
		}
		#endregion

		#region ICogChangedEvent implementation
		/// <summary>
		/// Synchronized on a static method locks on the type, so concurrent first callers cannot
		/// both build the collection; one StateFlagsCollection for this type is shared by all
		/// instances.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		static StateFlagsCollection getStateFlags()
		{
			if (_stateFlags == null)
				_stateFlags = new StateFlagsCollection(typeof(CogIPOneImagePixelMap));
			return _stateFlags;
		}
		StateFlagsCollection ICogChangedEvent.StateFlags
		{
			get
			{
				return getStateFlags();
			}
		}
		/// <summary>
		/// Multicast handler list; the add and remove accessors replace it as a whole instead of
		/// changing it in place.
		/// </summary>
		CogChangedEventHandler _CogChanged;

		/// <summary>
		/// Occurs when one or more parts of the object's state may have changed.
		/// </summary>
		[CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
		public virtual event CogChangedEventHandler Changed
		{
			// Both accessors lock on this instance; Delegate.Combine and Delegate.Remove return
			// new delegates, and removing a handler that was never added leaves the list
			// unchanged.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				_CogChanged = (CogChangedEventHandler) System.Delegate.Combine(_CogChanged, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				_CogChanged = (CogChangedEventHandler) System.Delegate.Remove(_CogChanged, value);
			}
		}
		/// <summary>
		/// Marked as the event's raise method; value1 carries the Sf flag bits describing what
		/// changed.
		/// </summary>
		[SpecialName]
		protected virtual void raise_Changed(object value0, CogChangedEventArgs value1)
		{
			// Copying to a local first means a handler removed on another thread between the null
			// test and the call cannot cause a NullReferenceException; the snapshot is invoked
			// instead.
			CogChangedEventHandler e = _CogChanged;
			if (e != null)
				{
				e(value0, value1);
				}
		}
		#endregion 'ICogChangedEvent implementation'

		#region 'Dispose methods'
		/// <summary>
		/// A_0 is true for an explicit Dispose call and false from a finalizer; both paths end in
		/// DisposerCore, the true path going through Disposer.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				Disposer();
			}
			else
			{
				DisposerCore();
			}
		}
		public void Dispose()
		{
			Dispose(true);
			// Stops a finalizer from running again for an object already disposed explicitly.
			GC.SuppressFinalize(this);
		}
		#endregion

		#region 'creator class'
		/// <summary>
		/// Lets native code obtain a managed wrapper for a pointer it already owns.
		/// </summary>
		[CogDocNone]
		protected class CreatorClass : ICogComanagedCreator
		{
			public virtual IntPtr CreateInstance(IntPtr impl)
			{
				// GCHandle.Alloc roots the new wrapper until the handle is freed, so whoever
				// receives this IntPtr must free the handle or the wrapper is never collected.
				return (IntPtr) GCHandle.Alloc(new CogIPOneImagePixelMap(impl));
			}
		}
		#endregion

		static long forceInit;
	}
}
namespace Cognex.VisionPro.ImageProcessing
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	using System.Runtime.Serialization;
	using System.Security;
	using Cognex.VisionPro;
	using Cognex.VisionPro.Core;
	using Cognex.VisionPro.Implementation;
	using Cognex.VisionPro.Implementation.Internal;
	[CogDocSummary("Class that perform quantize to reduce the number of grey levels contained in the image while trying to retain image information.  This operation is useful for scenes that are easily described by a small number of discrete image intensities.")]
	[CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//interface[@name=\"ICogIPOneImageQuantize\"]/CONTENT' />")]
	[Serializable]
	[System.ComponentModel.Editor("Cognex.VisionPro.ImageProcessing.Implementation.Internal.CogIPQuantizeEditV2, Cognex.VisionPro.ImageProcessing.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
	public partial class CogIPOneImageQuantize : CogObjectBase, IDaltaVanInternal, IDisposable, ICogIPOneImageOperator, ICogIPOneImageOperatorParams, ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent
	{
		#region Protected Instance Fields
		[NonSerializedAttribute, CogDocNone]
		protected unsafe global::ICogIPOneImageQuantize_Disp* __com;
		[CogDocNone]
		protected bool __disposed;

		[CogDocNone]
		protected static ccComFactory __factory;

		[CogDocNone]
		protected static ICogComanagedCreator Creator = new CreatorClass();
		#endregion

		#region 'accessor methods'
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Enabled may have changed.")]
		public const long SfEnabled = 1;
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by OperatorName may have changed.")]
		public const long SfOperatorName = 2;
		/// <summary>
		/// Base bit for Levels: SfLevels = 4 &lt;&lt; 0 = 4, just above SfEnabled (1) and
		/// SfOperatorName (2).
		/// </summary>
		const long Sf0 = 4;
		static StateFlagsCollection _stateFlags;
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Levels may have changed.")]
		public const long SfLevels = Sf0 << 0;
		#endregion

		#region 'ICogIPOneImageQuantize implementation'
		/// <summary>
		/// Throws once disposed, otherwise creates the native quantizer on first use and returns
		/// the pointer; every native call in this class starts here.
		/// </summary>
		[CogDocNone]
		internal virtual unsafe global::ICogIPOneImageQuantize_Disp* GetComPointer()
		{
			if (__disposed)
				throw new ObjectDisposedException("CogIPOneImageQuantize");
			if (__com == null)
				attachCom((global::ICogIPOneImageQuantize_Disp*) __factory.CreateInstance());
			return __com;
		}
		#endregion

		#region 'ISerializable constructor'
		/// <summary>
		/// Called by the runtime when deserializing; __com is never serialized, so the native
		/// object comes from GetComPointer.
		/// </summary>
		private unsafe CogIPOneImageQuantize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			global::Module1.axz((global::IUnknown*) GetComPointer(), info, context);
			GC.KeepAlive(this);
		}
		#endregion
		#region 'constructors'

		/// <summary>
		/// No native work here; the quantizer is created lazily on first access.
		/// </summary>
		[CogDocSummary("Constructs a new instance of this class.")]
		public CogIPOneImageQuantize()
		{
		}
		#endregion
		#region 'COM constructor'

		[CogDocSummary("Constructs a new instance of this class using com pointer.")]
		public CogIPOneImageQuantize(IntPtr impl)
		{
			SetImpl(impl);
		}
		#endregion

		#region 'IDaltaVanInternal implementation'
		[CogDocNone]
		unsafe IntPtr IDaltaVanInternal.GetImpl()
		{
			global::ICogIPOneImageQuantize_Disp* _local_;
			IntPtr __impl;
			_local_ = GetComPointer();
			__impl = new IntPtr((void*)_local_);
			return __impl;
		}
		#endregion
		#region 'IDisposable implementation'

		[CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
		void Disposer()
		{
			DisposerCore();
		}
		#endregion 'IDisposable implementation'

		#region 'ISerializable implementation'
		void ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			GetObjectData(info, context);
		}
		/// <summary>
		/// When context.State includes Persistence the object is marked unchanged after saving;
		/// other save contexts keep HasChanged.
		/// </summary>
		protected virtual unsafe void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			global::Module1.axy((global::IUnknown*) GetComPointer(), info, context);
			if (((context.State & StreamingContextStates.Persistence)) != 0)
			{
				((ICogHasChanged) this).HasChanged = false;
			}
			// Keeps this wrapper alive past the native call that used its pointer.
			GC.KeepAlive(this);
		}
		#endregion ISerializable implementation

		#region 'ICloneable implementation'
		object ICloneable.Clone()
		{
			return Clone();
		}
		[CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
		protected virtual object Clone()
		{
			return new CogIPOneImageQuantize(this);
		}
		#endregion

		#region ICogChangedEvent implementation
		/// <summary>
		/// Locks on the type, so the flag collection is built at most once and shared by all
		/// quantizer instances.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		static StateFlagsCollection getStateFlags()
		{
			if (_stateFlags == null)
				_stateFlags = new StateFlagsCollection(typeof(CogIPOneImageQuantize));
			return _stateFlags;
		}
		StateFlagsCollection ICogChangedEvent.StateFlags
		{
			get
			{
				return getStateFlags();
			}
		}
		CogChangedEventHandler _CogChanged;

		/// <summary>
		/// Occurs when one or more parts of the object's state may have changed.
		/// </summary>
		[CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
		public virtual event CogChangedEventHandler Changed
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				_CogChanged = (CogChangedEventHandler) System.Delegate.Combine(_CogChanged, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				_CogChanged = (CogChangedEventHandler) System.Delegate.Remove(_CogChanged, value);
			}
		}
		/// <summary>
		/// Invokes a local copy of the handler list, so a concurrent remove cannot null it between
		/// the check and the call.
		/// </summary>
		[SpecialName]
		protected virtual void raise_Changed(object value0, CogChangedEventArgs value1)
		{
			CogChangedEventHandler e = _CogChanged;
			if (e != null)
				{
				e(value0, value1);
				}
		}
		#endregion 'ICogChangedEvent implementation'

		#region 'Dispose methods'
		/// <summary>
		/// true for explicit disposal, false from finalization; DisposerCore runs in both cases.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				Disposer();
			}
			else
			{
				DisposerCore();
			}
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion

		#region 'creator class'
		/// <summary>
		/// Returns a GCHandle that keeps the new wrapper alive until the receiver frees it.
		/// </summary>
		[CogDocNone]
		protected class CreatorClass : ICogComanagedCreator
		{
			public virtual IntPtr CreateInstance(IntPtr impl)
			{
				return (IntPtr) GCHandle.Alloc(new CogIPOneImageQuantize(impl));
			}
		}
		#endregion

		static long forceInit;
	}
}
namespace Cognex.VisionPro.ImageProcessing
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	using System.Runtime.Serialization;
	using System.Security;
	using Cognex.VisionPro;
	using Cognex.VisionPro.Core;
	using Cognex.VisionPro.Implementation;
	using Cognex.VisionPro.Implementation.Internal;
	[CogDocSummary("Class that subsamples the pixels in a image by blocks specified by SampleX and SampleY to produce an image of reduced size.  Pixels selected will be the closest to each blocks center or the average pixel value if SpatialAverage is enabled.")]
	[CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//interface[@name=\"ICogIPOneImageSubSampler\"]/CONTENT' />")]
	[Serializable]
	[System.ComponentModel.Editor("Cognex.VisionPro.ImageProcessing.Implementation.Internal.CogIPSubSamplerEditV2, Cognex.VisionPro.ImageProcessing.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
	public partial class CogIPOneImageSubSampler : CogObjectBase, IDaltaVanInternal, IDisposable, ICogIPOneImageOperator, ICogIPOneImageOperatorParams, ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent
	{
		#region Protected Instance Fields
		[NonSerializedAttribute, CogDocNone]
		protected unsafe global::ICogIPOneImageSubSampler_Disp* __com;
		[CogDocNone]
		protected bool __disposed;

		[CogDocNone]
		protected static ccComFactory __factory;

		[CogDocNone]
		protected static ICogComanagedCreator Creator = new CreatorClass();
		#endregion

		#region 'accessor methods'
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Enabled may have changed.")]
		public const long SfEnabled = 1;
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by OperatorName may have changed.")]
		public const long SfOperatorName = 2;
		/// <summary>
		/// First class-specific bit; the three subsampler flags are built as shifts of it.
		/// </summary>
		const long Sf0 = 4;
		static StateFlagsCollection _stateFlags;
		/// <summary>
		/// 4 &lt;&lt; 0 = 4.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SampleX may have changed.")]
		public const long SfSampleX = Sf0 << 0;
		/// <summary>
		/// 4 &lt;&lt; 1 = 8.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SampleY may have changed.")]
		public const long SfSampleY = Sf0 << 1;
		/// <summary>
		/// 4 &lt;&lt; 2 = 16; a change to all three sampling values is 4 | 8 | 16 = 28.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SpatialAverage may have changed.")]
		public const long SfSpatialAverage = Sf0 << 2;
		#endregion

		#region 'ICogIPOneImageSubSampler implementation'
		/// <summary>
		/// Disposed objects throw here; otherwise the native subsampler is created on first use
		/// through the static factory.
		/// </summary>
		[CogDocNone]
		internal virtual unsafe global::ICogIPOneImageSubSampler_Disp* GetComPointer()
		{
			if (__disposed)
				throw new ObjectDisposedException("CogIPOneImageSubSampler");
			if (__com == null)
				attachCom((global::ICogIPOneImageSubSampler_Disp*) __factory.CreateInstance());
			return __com;
		}
		#endregion

		#region 'ISerializable constructor'
		/// <summary>
		/// Deserialization entry point; the new instance gets a native object from GetComPointer
		/// before the stored data is passed on.
		/// </summary>
		private unsafe CogIPOneImageSubSampler(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			global::Module1.axz((global::IUnknown*) GetComPointer(), info, context);
			GC.KeepAlive(this);
		}
		#endregion
		#region 'constructors'

		/// <summary>
		/// The native subsampler is not created until GetComPointer is first called.
		/// </summary>
		[CogDocSummary("Constructs a new instance of this class.")]
		public CogIPOneImageSubSampler()
		{
		}
		#endregion
		#region 'COM constructor'

		/// <summary>
		/// Wraps an existing native pointer, passing it to SetImpl instead of creating a new
		/// object.
		/// </summary>
		[CogDocSummary("Constructs a new instance of this class using com pointer.")]
		public CogIPOneImageSubSampler(IntPtr impl)
		{
			SetImpl(impl);
		}
		#endregion

		#region 'IDaltaVanInternal implementation'
		/// <summary>
		/// Returns the native pointer as an IntPtr, creating it first if this wrapper has not used
		/// it yet.
		/// </summary>
		[CogDocNone]
		unsafe IntPtr IDaltaVanInternal.GetImpl()
		{
			global::ICogIPOneImageSubSampler_Disp* _local_;
			IntPtr __impl;
			_local_ = GetComPointer();
			__impl = new IntPtr((void*)_local_);
			return __impl;
		}
		#endregion
		#region 'IDisposable implementation'

		[CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
		void Disposer()
		{
			DisposerCore();
		}
		#endregion 'IDisposable implementation'

		#region 'ISerializable implementation'
		void ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			GetObjectData(info, context);
		}
		/// <summary>
		/// Clears HasChanged only for persistence saves, so a copy made in another context leaves
		/// the changed state as it was.
		/// </summary>
		protected virtual unsafe void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			global::Module1.axy((global::IUnknown*) GetComPointer(), info, context);
			if (((context.State & StreamingContextStates.Persistence)) != 0)
			{
				((ICogHasChanged) this).HasChanged = false;
			}
			GC.KeepAlive(this);
		}
		#endregion ISerializable implementation

		#region 'ICloneable implementation'
		object ICloneable.Clone()
		{
			return Clone();
		}
		[CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
		protected virtual object Clone()
		{
			return new CogIPOneImageSubSampler(this);
		}
		#endregion

		#region ICogChangedEvent implementation
		/// <summary>
		/// Type-level lock makes the lazy build of the shared flag collection happen once.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		static StateFlagsCollection getStateFlags()
		{
			if (_stateFlags == null)
				_stateFlags = new StateFlagsCollection(typeof(CogIPOneImageSubSampler));
			return _stateFlags;
		}
		StateFlagsCollection ICogChangedEvent.StateFlags
		{
			get
			{
				return getStateFlags();
			}
		}
		/// <summary>
		/// Replaced wholesale by the synchronized accessors; the raise method reads a snapshot of
		/// it.
		/// </summary>
		CogChangedEventHandler _CogChanged;

		/// <summary>
		/// Occurs when one or more parts of the object's state may have changed.
		/// </summary>
		[CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
		public virtual event CogChangedEventHandler Changed
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				_CogChanged = (CogChangedEventHandler) System.Delegate.Combine(_CogChanged, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				_CogChanged = (CogChangedEventHandler) System.Delegate.Remove(_CogChanged, value);
			}
		}
		[SpecialName]
		protected virtual void raise_Changed(object value0, CogChangedEventArgs value1)
		{
			CogChangedEventHandler e = _CogChanged;
			if (e != null)
				{
				e(value0, value1);
				}
		}
		#endregion 'ICogChangedEvent implementation'

		#region 'Dispose methods'
		/// <summary>
		/// Explicit disposal (true) goes through Disposer and finalization (false) calls
		/// DisposerCore directly.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				Disposer();
			}
			else
			{
				DisposerCore();
			}
		}
		/// <summary>
		/// Disposes, then suppresses finalization so cleanup is not repeated.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion

		#region 'creator class'
		/// <summary>
		/// Wraps a native pointer in a new subsampler and returns a GCHandle as IntPtr; the caller
		/// owns the handle and must free it.
		/// </summary>
		[CogDocNone]
		protected class CreatorClass : ICogComanagedCreator
		{
			public virtual IntPtr CreateInstance(IntPtr impl)
			{
				return (IntPtr) GCHandle.Alloc(new CogIPOneImageSubSampler(impl));
			}
		}
		#endregion

		static long forceInit;
	}
}
