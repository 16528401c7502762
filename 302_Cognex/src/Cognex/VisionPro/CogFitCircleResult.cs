/*
 * Wraps a native, read-only record of a circle fit. It uses the same lazy native-pointer,
 * serialization and disposal scheme as CogFitCircle, but has no change bits or events, and its
 * OnEvent hook has an empty body. GetProperties shows each point's X, Y, Used and Distance values
 * in a property browser, with no setters bound.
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

	#region CogFitCircleResult
	/// <summary>
	/// The result from fitting a circle to a set of points.
	/// </summary>
	[Serializable()]
	[CogDocSummary("The result from fitting a circle to a set of points.")]
	[CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFitCircleResult\"]/CONTENT' />")]
	public partial class CogFitCircleResult : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, ISerializable {
		#region Members, types and indices
		/// <summary>
		/// Pointer to the native result object. It is excluded from serialization; GetObjectData
		/// writes the native state through Module1 instead.
		/// </summary>
		[NonSerialized()]
		[CogDocNone()]
		protected unsafe ICogFitCircleResult_Disp* __com;
		[CogDocNone()]
		protected bool __disposed;
		#endregion

		#region Creation, initialization, serialization and finalization
		[CogDocNone()]
		protected static ccComFactory __factory;
		[CogDocNone()]
		protected class CreatorClass : ICogComanagedCreator {
			public virtual unsafe IntPtr CreateInstance(IntPtr impl) {
				return (IntPtr)GCHandle.Alloc(new CogFitCircleResult(impl));
			}
		}
		[CogDocNone()]
		protected static ICogComanagedCreator Creator;
		/// <summary>
		/// Throws once disposed; otherwise creates an empty native result on first use if none was
		/// attached.
		/// </summary>
		[CogDocNone()]
		internal virtual unsafe ICogFitCircleResult_Disp* GetComPointer() {
			if(__disposed) {
				throw new ObjectDisposedException("CogFitCircleResult");
			} else if(__com == null) {
				attachCom((ICogFitCircleResult_Disp*)__factory.CreateInstance());
			}
			return __com;
		}

		///<summary>
		/// Constructs a new instance of this class.
		///</summary>
		[CogDocSummary("Constructs a new instance of this class.")]
		public CogFitCircleResult() {
		}

		///<summary>
		/// Constructs a new instance of this class using com pointer.
		///</summary>
		[CogDocSummary("Constructs a new instance of this class using com pointer.")]
		public CogFitCircleResult(IntPtr impl) {
			this.SetImpl(impl);
		}

		[CogDocNone()]
		unsafe IntPtr IDaltaVanInternal.GetImpl() {
			return (IntPtr)GetComPointer();
		}

		/// <summary>
		/// Fills a freshly created native object from the stored data; KeepAlive holds this wrapper
		/// until the native read returns.
		/// </summary>
		private unsafe CogFitCircleResult(SerializationInfo info, StreamingContext context) {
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
		/// Unlike CogFitCircle, there is no HasChanged reset on a persistence save, because this
		/// class does not implement ICogHasChanged.
		/// </summary>
		protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context) {
			Module1.WriteSerializationData((IUnknown*)GetComPointer(), info, context);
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
			return new CogFitCircleResult(this);
		}

		/// <summary>
		/// Empty body: native notifications sent to this wrapper have no effect.
		/// </summary>
		[CogDocNone()]
		unsafe void IDaltaVanInternal.OnEvent(IntPtr pviid, int dispID, int numArgs, IntPtr pvArgs) {
		}
		#endregion

		/// <summary>
		/// For each index from 0 to NumPoints - 1, adds four descriptors bound only to getters.
		/// With NumPoints = 2, the base list gains eight entries: X, Y, Used and Distance for index
		/// 0, then the same four for index 1.
		/// </summary>
		protected override PropertyDescriptorCollection GetProperties(Attribute[] attributes) {
			ArrayList properties = new ArrayList(base.GetProperties(attributes));

			Type t = typeof(CogFitCircleResult);
			int i;
			object[] index;
			for (i = 0; i < this.NumPoints; i++) {
				index = new object[] {i};
				// Passing null for the setter method and its index means no setter is bound to the
				// descriptor.
				properties.Add(new CogMethodDescriptor("X", t.GetMethod("GetX"), index, null, null, t));
				properties.Add(new CogMethodDescriptor("Y", t.GetMethod("GetY"), index, null, null, t));
				properties.Add(new CogMethodDescriptor("Used", t.GetMethod("GetUsed"), index, null, null, t));
				properties.Add(new CogMethodDescriptor("Distance", t.GetMethod("GetDistance"), index, null, null, t));
			}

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
			// Called after the release, so the runtime will not finalize this instance again.
			GC.SuppressFinalize(this);
		}
	}
	#endregion

}
