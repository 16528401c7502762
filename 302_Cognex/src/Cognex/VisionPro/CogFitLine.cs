/*
 * Wraps a native line-fitting object that holds an indexed list of X/Y points, and exposes it with
 * change notification, cloning and serialization. Every native call goes through GetComPointer,
 * which builds the native object from the shared factory on first use and throws once the wrapper
 * is disposed. Changed subscribers are kept in one delegate field guarded by synchronized
 * accessors, and the state-flag description for the type is built once and shared. GetProperties
 * adds one X and one Y entry per point, so property grids can edit each point.
 */
using System;
using System.ComponentModel;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
	[System.Serializable]
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Class for fitting a line to a set of points.")]
	[Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexCore.merged.xml\' path=\'//interface[@name=\"ICogFitLine\"]/CONTENT\' />")]
	public partial class CogFitLine : Cognex.VisionPro.Implementation.CogObjectBase, Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, System.IDisposable, System.ICloneable, System.Runtime.Serialization.ISerializable, Cognex.VisionPro.Implementation.ICogHasChanged, ICogChangedEvent
	{
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected static Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;

		[System.NonSerialized()]
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected unsafe global::ICogFitLine_Disp* __com;

		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected bool __disposed;

		/// <summary>
		/// Checks disposal before creating anything, so a disposed wrapper never gets a fresh
		/// native object. Otherwise it attaches the factory result and returns __com.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		internal virtual unsafe global::ICogFitLine_Disp* GetComPointer()
		{
			if (this.__disposed)
			{
				throw new System.ObjectDisposedException("CogFitLine");
			}
			if (this.__com == null)
			{
				this.attachCom((global::ICogFitLine_Disp*) __factory.CreateInstance());
			}
			return this.__com;
		}

		/// <summary>
		/// Creates the native object and fills it from the serialized native state.
		/// </summary>
		private unsafe CogFitLine(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			global::ComStateSerializer.Read((global::IUnknown*) this.GetComPointer(), info, context);
			// Holds the wrapper alive across the native read, so finalization cannot free the
			// object behind the pointer.
			System.GC.KeepAlive(this);
		}

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class.")]
		public CogFitLine() : 
				base()
		{
		}

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
		public CogFitLine(System.IntPtr impl) : 
				base()
		{
			// Adopts an existing native object rather than creating a new one.
			this.SetImpl(impl);
		}

		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		unsafe System.IntPtr Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl()
		{
			System.IntPtr result = new System.IntPtr((void*) this.GetComPointer());
			return result;
		}

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
		private void DisposeManaged()
		{
			this.DisposeUnmanaged();
		}

		/// <summary>
		/// Both paths release the native object through DisposeUnmanaged; disposing only chooses
		/// whether the managed path is taken first.
		/// </summary>
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			if ((disposing == true))
			{
				this.DisposeManaged();
			}
			else
			{
				this.DisposeUnmanaged();
			}
		}

		/// <summary>
		/// After an explicit dispose, finalization is suppressed, so the runtime does not also
		/// finalize this object.
		/// </summary>
		public sealed override void Dispose()
		{
			this.Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected class CreatorClass : Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator
		{
			/// <summary>
			/// Returns a GCHandle to a new wrapper around the given native pointer. The wrapper
			/// stays reachable until that handle is freed.
			/// </summary>
			public virtual System.IntPtr CreateInstance(System.IntPtr impl)
			{
				return (System.IntPtr) System.Runtime.InteropServices.GCHandle.Alloc(new Cognex.VisionPro.CogFitLine(impl));
			}
		}

		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected static Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;

		/// <summary>
		/// The point-related change bits are 1, 2, 4 and 8, so edits to X and Y values together are
		/// reported as 2 | 4 = 6. Sf0 matches the lowest bit.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by" +
			" NumPoints may have changed.")]
		public const long SfNumPoints = 1;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by" +
			" GetX may have changed.")]
		public const long SfGetX = 2;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by" +
			" GetY may have changed.")]
		public const long SfGetY = 4;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by" +
			" NumToIgnore may have changed.")]
		public const long SfNumToIgnore = 8;

		private const long Sf0 = 1;

		private static System.Int64 forceInit;

		private CogChangedEventHandler changedHandlers;

		private static StateFlagsCollection _stateFlags;

		StateFlagsCollection ICogChangedEvent.StateFlags
		{
			get
			{
				return getStateFlags();
			}
		}

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Occurs when one or more parts of the object\'s state may have changed.")]
		public virtual event CogChangedEventHandler Changed
		{
			// The synchronized add and remove accessors lock on this instance, so concurrent
			// subscribers cannot lose each other's updates to the combined delegate.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this.changedHandlers = (CogChangedEventHandler)System.Delegate.Combine(this.changedHandlers, value);
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				this.changedHandlers = (CogChangedEventHandler)System.Delegate.Remove(this.changedHandlers, value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		protected virtual void raise_Changed(object value0, Cognex.VisionPro.CogChangedEventArgs value1)
		{
			// The handler list is copied to a local first, so a remove on another thread between
			// the null check and the call cannot make the call fail.
			CogChangedEventHandler eventDelegate = this.changedHandlers;
			if ((eventDelegate != null))
			{
				eventDelegate(value0, value1);
			}
		}

		/// <summary>
		/// Synchronized on the type, so concurrent first callers build only one
		/// StateFlagsCollection, which every instance then shares.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		private static StateFlagsCollection getStateFlags()
		{
			if (_stateFlags == null)
			{
				_stateFlags = new StateFlagsCollection(typeof(CogFitLine));
			}
			return _stateFlags;
		}

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
		protected virtual object Clone()
		{
			return new Cognex.VisionPro.CogFitLine(this);
		}

		protected virtual unsafe void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			global::ComStateSerializer.Write((global::IUnknown*) this.GetComPointer(), info, context);
			// Only a save whose context includes the Persistence bit marks the object unchanged.
			// For example, a context of only Clone leaves HasChanged as it was.
			if (System.Runtime.Serialization.StreamingContextStates.Persistence == (context.State & System.Runtime.Serialization.StreamingContextStates.Persistence))
			{
				((Cognex.VisionPro.Implementation.ICogHasChanged)(this)).HasChanged = false;
			}
			System.GC.KeepAlive(this);
		}

		/// <summary>
		/// These explicit interface members forward to the protected virtual methods, so derived
		/// classes can override serialization and cloning.
		/// </summary>
		void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			GetObjectData((info), (context));
		}

		object System.ICloneable.Clone()
		{
			return (object) (Clone());
		}

		/// <summary>
		/// Adds an X and a Y descriptor per point, each bound to the Get and Set methods with that
		/// point's index. With NumPoints of 3, the base list grows by six entries.
		/// </summary>
		protected override System.ComponentModel.PropertyDescriptorCollection GetProperties(System.Attribute[] attributes)
		{
			System.Collections.ArrayList properties = new System.Collections.ArrayList(base.GetProperties(attributes));
			System.Type type = typeof(Cognex.VisionPro.CogFitLine);
			for (int i = 0; i < NumPoints; ++i)
			{
				object[] index = {i};
				properties.Add(new Cognex.VisionPro.Implementation.CogMethodDescriptor("X", type.GetMethod("GetX"), index, type.GetMethod("SetX"), index, type));
				properties.Add(new Cognex.VisionPro.Implementation.CogMethodDescriptor("Y", type.GetMethod("GetY"), index, type.GetMethod("SetY"), index, type));
			}
			return new System.ComponentModel.PropertyDescriptorCollection((System.ComponentModel.PropertyDescriptor[])properties.ToArray(typeof(System.ComponentModel.PropertyDescriptor)));
		}
	}

}
