/*
 * Wraps a native object holding the outcome of a line fit, and exposes read-only per-point data
 * for property browsing. The native object is obtained through GetComPointer, which creates it
 * from the shared factory on first use and throws after disposal. Serialization, cloning and
 * disposal all go through that pointer, and native event notifications are discarded.
 */
using System;
using System.ComponentModel;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
	[System.Serializable]
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The result from fitting a line to a set of points.")]
	[Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexCore.merged.xml\' path=\'//interface[@name=\"ICogFitLineResult\"]/CONTENT\' />")]
	public partial class CogFitLineResult : Cognex.VisionPro.Implementation.CogObjectBase, Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, System.IDisposable, System.ICloneable, System.Runtime.Serialization.ISerializable
	{
		/// <summary>
		/// One factory, shared by all instances, creates the native result on demand.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected static Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;

		/// <summary>
		/// Raw native pointer. The native state is serialized through ComStateSerializer rather
		/// than as this field's value.
		/// </summary>
		[System.NonSerialized()]
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected unsafe global::ICogFitLineResult_Disp* __com;

		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected bool __disposed;

		/// <summary>
		/// Disposal is checked before lazy creation, so a disposed result never rebuilds its native
		/// object.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		internal virtual unsafe global::ICogFitLineResult_Disp* GetComPointer()
		{
			if (this.__disposed)
			{
				throw new System.ObjectDisposedException("CogFitLineResult");
			}
			if (this.__com == null)
			{
				this.attachCom((global::ICogFitLineResult_Disp*) __factory.CreateInstance());
			}
			return this.__com;
		}

		/// <summary>
		/// Creates the native object and loads the serialized native state into it.
		/// </summary>
		private unsafe CogFitLineResult(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			global::ComStateSerializer.Read((global::IUnknown*) this.GetComPointer(), info, context);
			System.GC.KeepAlive(this);
		}

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class.")]
		public CogFitLineResult() : 
				base()
		{
		}

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
		public CogFitLineResult(System.IntPtr impl) : 
				base()
		{
			// Adopts an existing native result object instead of creating one.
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
		/// The disposing flag only decides whether the managed path runs first; the native object
		/// is released through DisposeUnmanaged either way.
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
		/// An explicit dispose suppresses finalization, so the runtime does not also finalize this
		/// object.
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
			/// Wraps the native pointer in a new managed result and returns a GCHandle to it. The
			/// wrapper stays alive until that handle is freed.
			/// </summary>
			public virtual System.IntPtr CreateInstance(System.IntPtr impl)
			{
				return (System.IntPtr) System.Runtime.InteropServices.GCHandle.Alloc(new Cognex.VisionPro.CogFitLineResult(impl));
			}
		}

		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected static Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
		protected virtual object Clone()
		{
			return new Cognex.VisionPro.CogFitLineResult(this);
		}

		/// <summary>
		/// Writes only the native state. This class does not implement ICogHasChanged, so nothing
		/// is reset after a persistent save.
		/// </summary>
		protected virtual unsafe void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			global::ComStateSerializer.Write((global::IUnknown*) this.GetComPointer(), info, context);
			System.GC.KeepAlive(this);
		}

		/// <summary>
		/// These explicit interface members route to the protected virtual methods, so derived
		/// classes can change serialization and cloning.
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
		/// Native event notifications are accepted and discarded.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		void Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.OnEvent(System.IntPtr pviid, System.Int32 dispID, System.Int32 numArgs, System.IntPtr pvArgs)
		{
		}

		/// <summary>
		/// Adds four read-only descriptors per point (X, Y, Used and Distance), each with a null
		/// setter so grids cannot edit them. With NumPoints of 2, the list gains eight entries.
		/// </summary>
		protected override System.ComponentModel.PropertyDescriptorCollection GetProperties(System.Attribute[] attributes)
		{
			System.Collections.ArrayList properties = new System.Collections.ArrayList(base.GetProperties(attributes));
			System.Type type = typeof(Cognex.VisionPro.CogFitLineResult);
			for (int i = 0; i < NumPoints; ++i)
			{
				object[] index = {i};
				properties.Add(new Cognex.VisionPro.Implementation.CogMethodDescriptor("X", type.GetMethod("GetX"), index, null, null, type));
				properties.Add(new Cognex.VisionPro.Implementation.CogMethodDescriptor("Y", type.GetMethod("GetY"), index, null, null, type));
				properties.Add(new Cognex.VisionPro.Implementation.CogMethodDescriptor("Used", type.GetMethod("GetUsed"), index, null, null, type));
				properties.Add(new Cognex.VisionPro.Implementation.CogMethodDescriptor("Distance", type.GetMethod("GetDistance"), index, null, null, type));
			}
			return new System.ComponentModel.PropertyDescriptorCollection((System.ComponentModel.PropertyDescriptor[])properties.ToArray(typeof(System.ComponentModel.PropertyDescriptor)));
		}
	}

}
