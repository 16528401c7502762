/*
 * Wraps a native tool object, reached through a COM-style interface pointer, in a managed
 * CogToolBase subclass. Every native access goes through GetComPointer, which throws once the
 * object is marked disposed and otherwise creates the native instance on first use. Each
 * constructor runs ExtraDotNetCtor or its serialization variant under a guard that disposes the
 * half-built object if setup throws. Serialization, record building and the IDaltaVanInternal
 * pointer all hand the same native pointer to helper code. Dispose releases it through col()
 * before the base class runs its own disposal.
 */
using System;

namespace Cognex.VisionPro
{
	[global::System.Serializable]
	[global::System.ComponentModel.Editor("Cognex.VisionPro.CogDataAnalysisEditV2, Cognex.VisionPro.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
	[global::Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(0L, "RunParams.Item[\"Channel 0\"].CurrentValue", "RunParams.Item[\"Channel 0\"].CurrentValue")]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The CogDataAnalysisTool encapsulates all of the objects required to perform toleran" +
		"cing, statistical analysis, and buffering of data over a set of data analysis cha" +
		"nnels.")]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogDataAnalysisT" +
		"ool\"]/CONTENT' />")]
	public partial class CogDataAnalysisTool : global::Cognex.VisionPro.Implementation.CogToolBase, global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, global::System.IDisposable
	{
		/// <summary>
		/// Not serialized because a raw native address is meaningless in another process; a
		/// deserialized instance starts with null here and gets its native object through
		/// GetComPointer.
		/// </summary>
		[global::System.NonSerialized]
		[global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected unsafe global::ICogDataAnalysisTool_Disp* ComPointer;

		/// <summary>
		/// GetComPointer checks this flag first, so once it is set, every member that needs the
		/// native object throws ObjectDisposedException instead of touching a released pointer.
		/// </summary>
		[global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected bool __disposed;

		/// <summary>
		/// Static and shared by all instances; GetComPointer calls it only when an instance has no
		/// native object attached yet.
		/// </summary>
		[global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected static unsafe global::Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;

		/// <summary>
		/// Static instance of the nested CreatorClass, used to build managed wrappers around native
		/// pointers supplied from outside.
		/// </summary>
		[global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected static global::Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator = new CogDataAnalysisTool.CreatorClass();

		private const long Sf0 = 32L;

		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value" +
			" returned by RunParams may have changed.")]
		public const long SfRunParams = 32L;

		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value" +
			" returned by Results may have changed.")]
		public const long SfResults = 64L;

		private static long forceInit;
		/// <summary>
		/// Lazy accessor: the first call on an instance with no native object creates one through
		/// __factory and passes it to attachCom, and later calls return the same ComPointer without
		/// creating another.
		/// </summary>
		[global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		internal virtual unsafe global::ICogDataAnalysisTool_Disp* GetComPointer()
		{
			if (__disposed)
				throw new global::System.ObjectDisposedException("CogDataAnalysisTool");
			if (ComPointer == null)
			{
				attachCom((global::ICogDataAnalysisTool_Disp*)__factory.CreateInstance());
			}
			return ComPointer;
		}

		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class.")]
		public unsafe CogDataAnalysisTool()
		{
			// The flag is set only after ExtraDotNetCtor returns, so if it throws, the finally
			// block sees false and calls base.Dispose(true) before the exception, which is not
			// caught, reaches the caller.
			bool bl = false;
			try
			{
				ExtraDotNetCtor();
				bl = true;
			}
			finally
			{
				if (!bl)
					base.Dispose(true);
			}
		}

		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
		public unsafe CogDataAnalysisTool(global::System.IntPtr impl)
		{
			bool bl = false;
			try
			{
				// Attaches the supplied native pointer before any other setup, so this instance
				// wraps an existing native object and GetComPointer will not create a new one.
				SetImpl(impl);
				ExtraDotNetCtor();
				bl = true;
			}
			finally
			{
				if (!bl)
					base.Dispose(true);
			}
		}

		[global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		unsafe global::System.IntPtr global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl()
		{
			// Goes through GetComPointer, so asking for the pointer after disposal throws, and
			// asking before first use creates the native object.
			global::System.IntPtr result = new global::System.IntPtr((void*)GetComPointer());
			return result;
		}

		private unsafe CogDataAnalysisTool(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
			bool bl = false;
			try
			{
				// The base class restores its part from info first, then bdq fills the native
				// object that GetComPointer supplies; GetObjectData writes in the same order, and
				// the two must stay in step.
				global::Module1.bdq((global::IUnknown*)GetComPointer(), info, context);
				ExtraDotNetSerializationCtor(info, context);
				// Keeps this reachable until the native call has returned, so the finalizer, which
				// calls col(), cannot run while the pointer is still in use.
				global::System.GC.KeepAlive(this);
				bl = true;
			}
			finally
			{
				if (!bl)
					base.Dispose(true);
			}
		}

		protected override unsafe void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			// Base data is written first and native data second, matching the read order in the
			// serialization constructor.
			base.GetObjectData(info, context);
			global::Module1.bdp((global::IUnknown*)GetComPointer(), info, context);
			global::System.GC.KeepAlive(this);
		}

		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Cl" +
			"one should override this method; other clients who wish to clone this instance s" +
			"hould call ICloneable.Clone. See also CogSerializer.DeepCopyObject.")]
		protected override object Clone()
		{
			// Builds the copy through the constructor that takes an existing CogDataAnalysisTool.
			return new CogDataAnalysisTool(this);
		}

		protected override unsafe void InternalCreateCurrentRecord(global::Cognex.VisionPro.ICogRecord newRecord, int currentRecordEnable)
		{
			// Record building is delegated to CogComanagedToolUtility, which receives the raw
			// native pointer.
			global::System.IntPtr __impl = new global::System.IntPtr((void*)GetComPointer());
			global::Cognex.VisionPro.Implementation.Internal.CogComanagedToolUtility.CreateCurrentRecord(__impl, newRecord);
			global::System.GC.KeepAlive(this);
		}

		protected override unsafe void InternalCreateLastRunRecord(global::Cognex.VisionPro.ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
		{
			global::System.IntPtr __impl = new global::System.IntPtr((void*)GetComPointer());
			global::Cognex.VisionPro.Implementation.Internal.CogComanagedToolUtility.CreateLastRunRecord(__impl, newRecord);
			global::System.GC.KeepAlive(this);
		}

		[global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected override global::Cognex.VisionPro.CogToolResultConstants InternalRun(ref string message)
		{
			return (global::Cognex.VisionPro.CogToolResultConstants)(-1);
		}

		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an obj" +
			"ect after it has been disposed.")]
		private void DisposeManaged()
		{
			// Called only on the explicit-dispose path; the finalizer path calls col() directly.
			col();
		}

		[global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		public void ExtraDotNetCtor()
		{
			// The constructor and serialization-constructor paths shown here all set
			// OptimizeIneffectiveChanges to false on DataBindings, and so does
			// ExtraDotNetCopyCtor.
			this.DataBindings.OptimizeIneffectiveChanges = false;
		}

		[global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		public void ExtraDotNetCopyCtor(CogDataAnalysisTool other)
		{
			this.DataBindings.OptimizeIneffectiveChanges = false;
		}

		[global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		public void ExtraDotNetSerializationCtor(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			this.DataBindings.OptimizeIneffectiveChanges = false;
		}

		[global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected class CreatorClass : global::Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator
		{
			public unsafe virtual global::System.IntPtr CreateInstance(global::System.IntPtr impl)
			{
				// The GCHandle keeps the new wrapper alive until the handle is freed; whoever
				// receives the returned IntPtr owns the handle and must call Free, or the wrapper
				// is never collected.
				return (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc(new CogDataAnalysisTool(impl));
			}
		}

		[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0)
		{
			// A_0 is true on an explicit Dispose and false on the finalizer path; both release
			// through col(), and the finally blocks make sure base.Dispose runs even if col()
			// throws.
			if (A_0)
			{
				try
				{
					DisposeManaged();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					col();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}

	}
}
