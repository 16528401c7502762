using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.CalibFix
{
	/// <summary>
	/// The CogNPointToNPoint object computes the best-fit (minimum squared error) transformation which maps a set of N 'group B' points onto a set of N 'group A' points.
	/// </summary><remarks><include file='CognexCalibFix.merged.xml' path='//interface[@name="ICogNPointToNPoint"]/CONTENT' /></remarks>
	[CogDocSummary("The CogNPointToNPoint object computes the best-fit (minimum squared error) transformation which maps a set of N 'group B' points onto a set of N 'group A' points.")]
	[CogDocRemarks("<include file='CognexCalibFix.merged.xml' path='//interface[@name=\"ICogNPointToNPoint\"]/CONTENT' />")]
	[Serializable()]
	public partial class CogNPointToNPoint : CogObjectBase, IDaltaVanInternal, 
	IDisposable, ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent
	{
		/// <summary>
		/// Not serialized: the deserialization constructor rebuilds the state into a fresh native
		/// object instead. The pointer stays null until first use.
		/// </summary>
		[NonSerialized()][CogDocNone()]protected unsafe  global::ICogNPointToNPoint_Disp* comPointer;
		[CogDocNone()]protected static ccComFactory __factory;
		[CogDocNone()]protected bool __disposed;
		[CogDocNone()]protected static ICogComanagedCreator Creator;
		[CogDocNone()]
		internal virtual unsafe  global::ICogNPointToNPoint_Disp* GetComPointer()
		{
			// Every path to the native object goes through here, so any use after Dispose throws
			// rather than touching a released pointer.
			if(__disposed)
			{
				throw new ObjectDisposedException("CogNPointToNPoint");
			}
			// Lazy creation means a default-constructed instance holds no native object until
			// something first needs one.
			if(comPointer == null)
			{
				attachCom((ICogNPointToNPoint_Disp*) __factory.CreateInstance());
			}
			return this.comPointer;
		}

		/// <summary>
		/// Chaining to this() leaves comPointer null, so GetComPointer creates a new native object
		/// before the saved state is loaded into it.
		/// </summary>
		private unsafe  CogNPointToNPoint(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context):this()
		{
			Module1.js((global::IUnknown*)this.GetComPointer(), info, context);
			// Keeps this wrapper reachable until the native call returns, so the finalizer cannot
			// release the pointer mid-call.
			GC.KeepAlive((global::System.Object)this);
		}

		/// <summary>
		/// Constructs a new instance of this class.
		/// </summary>
		[CogDocSummary("Constructs a new instance of this class.")]
		public CogNPointToNPoint():base()
		{
		}

		/// <summary>
		/// Constructs a new instance of this class using com pointer.
		/// </summary>
		[CogDocSummary("Constructs a new instance of this class using com pointer.")]
		public CogNPointToNPoint(IntPtr impl):base()
		{
			// Wraps an existing native pointer instead of creating one lazily.
			SetImpl(impl);
		}

		[CogDocNone()]
		IntPtr IDaltaVanInternal.GetImpl()
		{
			unsafe
			{
				// Creates the native object if none exists yet. The pointer is only valid while
				// this wrapper is alive and not disposed.
				return new IntPtr(this.GetComPointer());
			}
		}
		/// <summary>
		/// Releases all resources used by this object.  Do not attempt
		/// to access an object after it has been disposed.
		/// </summary>
		[CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
		private void dtor()
		{
			sb();
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			GetObjectData(info, context);
		}

		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			unsafe
			{
				Module1.jr((global::IUnknown*)this.GetComPointer(), info, context);
				// Only persistence (saving) clears HasChanged. Cloning or remoting contexts leave
				// the changed state as it was.
				if((context.State & (global::System.Runtime.Serialization.StreamingContextStates.Persistence)) != 0)
				{
					((ICogHasChanged)this).HasChanged = false;
				}
				GC.KeepAlive((global::System.Object)this);
			}
		}

		object ICloneable.Clone()
		{
			return this.Clone();
		}

		/// <summary>
		/// Returns a deep copy of this class instance.  Derived
		/// classes that implement <see cref="Clone()"/> should
		/// override this method; other clients who wish to clone
		/// this instance should call <see cref="ICloneable.Clone"/>.
		/// See also <see cref="CogSerializer.DeepCopyObject"/>
		/// </summary>
		[CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
		protected virtual Object Clone()
		{
			// Derived classes must override this, or their clones come back as this base type.
			return new CogNPointToNPoint(this);
		}

		private static StateFlagsCollection _stateFlags;
		/// <summary>
		/// Synchronized on a static method locks on the type, so concurrent first calls build only
		/// one collection.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		private static global::Cognex.VisionPro.StateFlagsCollection getStateFlags()
		{
			if(_stateFlags == null)
			{
				_stateFlags = new StateFlagsCollection(typeof(CogNPointToNPoint));
			}
			return _stateFlags;
		}
		StateFlagsCollection ICogChangedEvent.StateFlags
		{
			get
			{
				StateFlagsCollection collection = getStateFlags();
				return collection;
			}
		}

		/// <summary>
		/// Each Sf constant is a distinct bit so they can be OR'd together. For example,
		/// SfComputationMode is 1 &lt;&lt; 6 = 64.
		/// </summary>
		private const long Sf0 = 1L;
		private static long forceInit;

		/// <summary>
		/// This bit will be set in the <see cref="CogChangedEventArgs.StateFlags"/> property of
		/// the EventArgs passed to the <see cref="Changed"/> event handler every
		/// time the value returned by <see cref="CogNPointToNPoint.NumPoints"/> may have changed.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by NumPoints may have changed.")]
		public const long SfNumPoints = (long)Sf0;

		/// <summary>
		/// This bit will be set in the <see cref="CogChangedEventArgs.StateFlags"/> property of
		/// the EventArgs passed to the <see cref="Changed"/> event handler every
		/// time the value returned by <see cref="CogNPointToNPoint.GetGroupAPointX"/> may have changed.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GetGroupAPointX may have changed.")]
		public const long SfGetGroupAPointX = (long)(Sf0 << 1);

		/// <summary>
		/// This bit will be set in the <see cref="CogChangedEventArgs.StateFlags"/> property of
		/// the EventArgs passed to the <see cref="Changed"/> event handler every
		/// time the value returned by <see cref="CogNPointToNPoint.GetGroupAPointY"/> may have changed.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GetGroupAPointY may have changed.")]
		public const long SfGetGroupAPointY = (long)(Sf0 << 2);

		/// <summary>
		/// This bit will be set in the <see cref="CogChangedEventArgs.StateFlags"/> property of
		/// the EventArgs passed to the <see cref="Changed"/> event handler every
		/// time the value returned by <see cref="CogNPointToNPoint.GetGroupBPointX"/> may have changed.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GetGroupBPointX may have changed.")]
		public const long SfGetGroupBPointX = (long)(Sf0 << 3);

		/// <summary>
		/// This bit will be set in the <see cref="CogChangedEventArgs.StateFlags"/> property of
		/// the EventArgs passed to the <see cref="Changed"/> event handler every
		/// time the value returned by <see cref="CogNPointToNPoint.GetGroupBPointY"/> may have changed.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GetGroupBPointY may have changed.")]
		public const long SfGetGroupBPointY = (long)(Sf0 << 4);

		/// <summary>
		/// This bit will be set in the <see cref="CogChangedEventArgs.StateFlags"/> property of
		/// the EventArgs passed to the <see cref="Changed"/> event handler every
		/// time the value returned by <see cref="CogNPointToNPoint.DOFsToCompute"/> may have changed.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by DOFsToCompute may have changed.")]
		public const long SfDOFsToCompute = (long)(Sf0 << 5);

		/// <summary>
		/// This bit will be set in the <see cref="CogChangedEventArgs.StateFlags"/> property of
		/// the EventArgs passed to the <see cref="Changed"/> event handler every
		/// time the value returned by <see cref="CogNPointToNPoint.ComputationMode"/> may have changed.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by ComputationMode may have changed.")]
		public const long SfComputationMode = (long)(Sf0 << 6);

		private CogChangedEventHandler changedHandler;
		[CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
		public virtual event CogChangedEventHandler Changed
		{
			// The combine or remove followed by the assignment is not atomic. Locking on the
			// instance keeps concurrent subscribers from losing each other.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this.changedHandler = (CogChangedEventHandler)global::System.Delegate.Combine(this.changedHandler, value);
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				this.changedHandler = (CogChangedEventHandler)global::System.Delegate.Remove(this.changedHandler, value);
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		protected virtual void raise_Changed(global::System.Object value0, global::Cognex.VisionPro.CogChangedEventArgs value1)
		{
			// Copying to a local means a concurrent remove between the null check and the call
			// cannot turn it into a null call.
			CogChangedEventHandler handler = this.changedHandler;
			if(handler != null)
			{
				handler(value0, value1);
			}
		}

		protected override global::System.ComponentModel.PropertyDescriptorCollection GetProperties(global::System.Attribute[] attributes)
		{
			ArrayList list = new ArrayList(base.GetProperties(attributes));
			Type type = typeof(CogNPointToNPoint);
			// Adds four descriptors per point index, so 3 points add 12. With zero points only the
			// base properties are returned.
			for(int i = 0; i < this.NumPoints; i++)
			{
				// The same one-element index array serves as the argument for both the getter and
				// the setter of that point.
				object[] index = new object[1];
				index[0] = i;
				list.Add(new CogMethodDescriptor("GroupAPointX", type.GetMethod("GetGroupAPointX"), index , type.GetMethod("SetGroupAPointX"), index, type));
				list.Add(new CogMethodDescriptor("GroupAPointY", type.GetMethod("GetGroupAPointY"), index , type.GetMethod("SetGroupAPointY"), index, type));
				list.Add(new CogMethodDescriptor("GroupBPointX", type.GetMethod("GetGroupBPointX"), index , type.GetMethod("SetGroupBPointX"), index, type));
				list.Add(new CogMethodDescriptor("GroupBPointY", type.GetMethod("GetGroupBPointY"), index , type.GetMethod("SetGroupBPointY"), index, type));
			}
			return new PropertyDescriptorCollection(list.ToArray(typeof(PropertyDescriptor)) as PropertyDescriptor[]);
		}

		/// <summary>
		/// Lets the finalizer path still reach base.Finalize in the finally block even when the
		/// native release raises a corrupted-state exception.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			// True means an explicit Dispose call. False means the finalizer, which must also
			// chain to base.Finalize.
			if(disposing)
			{
				dtor();
			}
			else
			{
				try
				{
					sb();
				}
				finally
				{
					base.Finalize();
				}
			}
		}

		public override sealed void Dispose()
		{
			Dispose(true);
			// The native object is already released, so finalization is suppressed to avoid a
			// second release.
			GC.SuppressFinalize(this);
		}

		[CogDocNone()]
		protected class CreatorClass : ICogComanagedCreator
		{
			public virtual IntPtr CreateInstance(IntPtr impl)
			{
				// The GCHandle keeps the new wrapper reachable until the receiver of this pointer
				// frees the handle.
				return (IntPtr)GCHandle.Alloc(new CogNPointToNPoint(impl));
			}
		}
	}
}
