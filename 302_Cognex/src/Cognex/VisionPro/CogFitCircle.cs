/*
 * Wraps a native circle-fitting object whose input points are addressed by index. It uses the same
 * lazy native-pointer, serialization, Changed-event and disposal scheme as CogEllipticalArc. Its
 * GetProperties override expands the point list into one X and one Y descriptor per index. Each
 * descriptor binds GetX/SetX or GetY/SetY with that index, so a property browser can show and edit
 * every point.
 */
namespace Cognex.VisionPro {
	using System;
	using Cognex.VisionPro;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using System.Runtime.ExceptionServices;
	using System.ComponentModel;
	using Cognex.VisionPro.Implementation.Internal;
	using Cognex.VisionPro.Implementation;
	using System.Collections;
	using System.Reflection;
	using System.Runtime.Serialization;

	#region CogFitCircle
	///<summary>
	/// Class for fitting an circle to a set of points.
	///</summary>
	[Serializable()]
	[CogDocSummary("Class for fitting an circle to a set of points.")]
	[CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFitCircle\"]/CONTENT' />")]
	public partial class CogFitCircle : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent {
		#region Members, types and indices
		[NonSerialized()]
		[CogDocNone()]
		protected unsafe ICogFitCircle_Disp* __com;
		[CogDocNone()]
		protected bool __disposed;

		/// <summary>
		/// Holds the same bit as SfNumPoints.
		/// </summary>
		private const long Sf0 = 1L;
		/// <summary>
		/// Change bits are powers of two from 1 to 32, each tested on its own. For example, a mask
		/// of 6 (2 + 4) reports that GetX and GetY may have changed while NumPoints did not.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by NumPoints may have changed.")]
		public const long SfNumPoints = 1L;
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GetX may have changed.")]
		public const long SfGetX = 2L;
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GetY may have changed.")]
		public const long SfGetY = 4L;
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by NumToIgnore may have changed.")]
		public const long SfNumToIgnore = 8L;
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by RadiusConstraintEnabled may have changed.")]
		public const long SfRadiusConstraintEnabled = 16L;
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by RadiusConstraint may have changed.")]
		public const long SfRadiusConstraint = 32L;

		private static long forceInit;
		#endregion

		#region Creation, initialization, serialization and finalization
		/// <summary>
		/// Shared by every instance; supplies a new native object whenever GetComPointer finds none
		/// attached.
		/// </summary>
		[CogDocNone()]
		protected static ccComFactory __factory;
		[CogDocNone()]
		protected class CreatorClass : ICogComanagedCreator {
			/// <summary>
			/// The GCHandle keeps the new wrapper alive while native code holds only the returned
			/// IntPtr.
			/// </summary>
			public virtual unsafe IntPtr CreateInstance(IntPtr impl) {
				return (IntPtr)GCHandle.Alloc(new CogFitCircle(impl));
			}
		}
		[CogDocNone()]
		protected static ICogComanagedCreator Creator;
		/// <summary>
		/// Throws once disposed, otherwise creates the native object on first use; every native
		/// access in this class passes through here.
		/// </summary>
		[CogDocNone()]
		internal virtual unsafe ICogFitCircle_Disp* GetComPointer() {
			if(__disposed) {
				throw new ObjectDisposedException("CogFitCircle");
			} else if(__com == null) {
				attachCom((ICogFitCircle_Disp*)__factory.CreateInstance());
			}
			return __com;
		}

		///<summary>
		/// Constructs a new instance of this class.
		///</summary>
		[CogDocSummary("Constructs a new instance of this class.")]
		public CogFitCircle() {
		}

		///<summary>
		/// Constructs a new instance of this class using com pointer.
		///</summary>
		[CogDocSummary("Constructs a new instance of this class using com pointer.")]
		public CogFitCircle(IntPtr impl) {
			this.SetImpl(impl);
		}

		[CogDocNone()]
		unsafe IntPtr IDaltaVanInternal.GetImpl() {
			return (IntPtr)GetComPointer();
		}

		/// <summary>
		/// GetComPointer creates an empty native object first, and ReadSerializationData then fills
		/// it with the stored points and settings.
		/// </summary>
		private unsafe CogFitCircle(SerializationInfo info, StreamingContext context) {
			Module1.ReadSerializationData((IUnknown*)GetComPointer(), info, context);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.
		/// </summary>
		[CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
		private void dispose() {
			this.killComIfOwner();
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) {
			this.GetObjectData(info, context);
		}

		/// <summary>
		/// Only a context that includes the Persistence flag clears HasChanged; other serialization
		/// contexts leave it unchanged.
		/// </summary>
		protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context) {
			Module1.WriteSerializationData((IUnknown*)GetComPointer(), info, context);
			if ((context.State & StreamingContextStates.Persistence) != 0) {
				((ICogHasChanged)this).HasChanged = false;
			}
			GC.KeepAlive(this);
		}

		object ICloneable.Clone() {
			return Clone();
		}

		///<summary>
		/// Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method;
		/// other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject
		///</summary>
		[CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
		protected virtual Object Clone() {
			return new CogFitCircle(this);
		}
		#endregion

		#region Virtual Members and StateFlags
		/// <summary>
		/// Built once per class on first request and shared by every instance; the static lock on
		/// getStateFlags prevents two copies.
		/// </summary>
		static private StateFlagsCollection _stateFlags = null;

		[MethodImpl(MethodImplOptions.Synchronized)]
		private static StateFlagsCollection getStateFlags() {
			if(_stateFlags == null) {
				_stateFlags = new StateFlagsCollection(typeof(CogFitCircle));
			}
			return _stateFlags;
		}

		StateFlagsCollection ICogChangedEvent.StateFlags {
			get {return getStateFlags();}
		}
		#endregion

		#region Member Events
		/// <summary>
		/// Null until the first subscriber; add and remove lock the instance.
		/// </summary>
		private CogChangedEventHandler changedHandler = null;
		///<summary>
		/// Occurs when one or more parts of the object's state may have changed.
		///</summary>
		[CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
		public virtual event CogChangedEventHandler Changed {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {this.changedHandler = (CogChangedEventHandler)System.Delegate.Combine(this.changedHandler, value);}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {this.changedHandler = (CogChangedEventHandler)System.Delegate.Remove(this.changedHandler, value);}
		}
		[System.Runtime.CompilerServices.SpecialName()]
		protected virtual void raise_Changed(object value0, CogChangedEventArgs value1) {
			CogChangedEventHandler handler;
			handler = this.changedHandler;
			// Checks the local copy rather than the field, so a concurrent unsubscribe cannot null
			// it between the test and the call.
			if  (handler != null) {
				handler(value0, value1);
			}
		}
		#endregion

		/// <summary>
		/// Starts from the base descriptors and appends an X and a Y descriptor for each index from
		/// 0 to NumPoints - 1. With NumPoints = 3, six entries are added, named X, Y, X, Y, X, Y,
		/// for indices 0, 0, 1, 1, 2, 2. With NumPoints = 0, only the base list is returned.
		/// </summary>
		protected override PropertyDescriptorCollection GetProperties(Attribute[] attributes) {
			ArrayList properties = new ArrayList(base.GetProperties(attributes));

			Type t = typeof(CogFitCircle);
			int i;
			object[] index;
			for (i = 0; i < this.NumPoints; i++) {
				// A new one-element array for each point; the same array is passed as the argument
				// for both that point's getter and its setter.
				index = new object[] {i};
				properties.Add(new CogMethodDescriptor("X", t.GetMethod("GetX"), index, t.GetMethod("SetX"), index, t));
				properties.Add(new CogMethodDescriptor("Y", t.GetMethod("GetY"), index, t.GetMethod("SetY"), index, t));
			}

			// Every entry, whether base or added, must be a PropertyDescriptor, or ToArray throws
			// InvalidCastException.
			return new PropertyDescriptorCollection((PropertyDescriptor[])(properties.ToArray(typeof(PropertyDescriptor))));
		}

		[HandleProcessCorruptedStateExceptions()]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
			if (disposing) {
				this.dispose();
			} else {
				this.killComIfOwner();
			}
		}
		public sealed override void Dispose() {
			this.Dispose(true);
			// Called after the native object has been released, so the runtime will not finalize
			// this instance again.
			GC.SuppressFinalize(this);
		}
	}
	#endregion

}
