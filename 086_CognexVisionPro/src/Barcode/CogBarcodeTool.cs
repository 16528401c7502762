/*
 * Wraps a native barcode tool for the CogToolBase tool framework. GetComPointer creates the native
 * pointer lazily from the shared static factory, unless the IntPtr constructor supplies one. In
 * both serialization directions the base class handles its own data first, and then the native
 * pointer is passed with the same SerializationInfo to Module1.sw or Module1.sv.
 * CogComanagedToolUtility builds the current and last-run records from the native pointer, while
 * InternalRun does no work of its own. CreatorClass wraps pointers it is given in new tools and
 * returns them as GCHandle values.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Barcode
{
	[Serializable]
	[CogDocSummary("Tool that finds, decodes, and optionally grades one or more symbols.")]
	[CogDocRemarks("this class is deprecated. Please use CogIDTool instead")]
	[CogDefaultToolInputTerminal(0, "InputImage", "InputImage")]
	[CogDefaultToolOutputTerminal(0, "Results.Count", "Results.Count")]
	[CogDefaultToolOutputTerminal(1, "Results.Item[0].OwnedDecoded.Valid", "Results.Item[0].OwnedDecoded.Valid")]
	[Editor("Cognex.VisionPro.Barcode.CogBarcodeEditV2, Cognex.VisionPro.Barcode.Controls, Version=59.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
	[Obsolete("Please use CogIDTool instead.", false)]
	public partial class CogBarcodeTool : CogToolBase, IDaltaVanInternal, IDisposable
	{
		[CogDocNone]
		private static ccComFactory __factory;

		/// <summary>
		/// Excluded from field serialization, because a raw pointer has no meaning outside this
		/// process; the native state is written through GetObjectData instead.
		/// </summary>
		[field: NonSerialized]
		[CogDocNone]
		private unsafe ICogBarcodeTool_Disp* __com;

		[CogDocNone]
		private bool __disposed;

		[CogDocNone]
		private static ICogComanagedCreator Creator;

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordEnable may have changed.")]
		public static long SfLastRunRecordEnable;

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordDiagEnable may have changed.")]
		public static long SfLastRunRecordDiagEnable;

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CurrentRecordEnable may have changed.")]
		public static long SfCurrentRecordEnable;

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by InputImage may have changed.")]
		public static long SfInputImage;

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Region may have changed.")]
		public static long SfRegion;

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by RunParams may have changed.")]
		public static long SfRunParams;

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Results may have changed.")]
		public static long SfResults;

		private static long Sf0;

		private static long forceInit;

		[CogDocNone]
		internal unsafe ICogBarcodeTool_Disp* GetComPointer()
		{
			if (__disposed)
			{
				// Thrown before any creation, so a disposed tool never gets a new native object.
				throw new ObjectDisposedException("CogBarcodeTool");
			}
			if (__com == null)
			{
				// On the first use with no pointer, the static factory is asked for a native
				// object and the result is handed to attachCom.
				attachCom((ICogBarcodeTool_Disp*)__factory.CreateInstance());
			}
			ICogBarcodeTool_Disp* result = __com;
			// Keeps the tool reachable until the pointer has been read, so the wrapper can't be
			// collected while the call is still using it.
			GC.KeepAlive(this);
			return result;
		}

		private unsafe CogBarcodeTool(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// The base constructor has already restored the base tool's data. __com is still null
			// here, so GetComPointer creates a fresh native object, which then receives info and
			// context.
			Module1.sw((IUnknown*)GetComPointer(), info, context);
			GC.KeepAlive(this);
		}

		[CogDocSummary("Constructs a new instance of this class.")]
		public CogBarcodeTool()
		{
		}

		[CogDocSummary("Constructs a new instance of this class using com pointer.")]
		public CogBarcodeTool(IntPtr impl)
		{
			((IDaltaVanInternal)this).SetImpl(impl);
		}

		[CogDocNone]
		unsafe IntPtr IDaltaVanInternal.GetImpl()
		{
			return new IntPtr(GetComPointer());
		}

		protected override unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The base class writes its data first, which matches the order in which the
			// serialization constructor reads it back.
			base.GetObjectData(info, context);
			Module1.sv((IUnknown*)GetComPointer(), info, context);
			GC.KeepAlive(this);
		}

		[CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject.")]
		protected override object Clone()
		{
			return new CogBarcodeTool(this);
		}

		protected unsafe override void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable)
		{
			// Only the native pointer and the new record are passed on; currentRecordEnable is not
			// used here.
			CogComanagedToolUtility.CreateCurrentRecord(new IntPtr(GetComPointer()), newRecord);
			GC.KeepAlive(this);
		}

		protected unsafe override void InternalCreateLastRunRecord(ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
		{
			// Only the native pointer and the new record are passed on; neither
			// lastRunRecordEnable nor lastRunRecordDiagEnable is used here.
			CogComanagedToolUtility.CreateLastRunRecord(new IntPtr(GetComPointer()), newRecord);
			GC.KeepAlive(this);
		}

		[CogDocNone]
		protected override CogToolResultConstants InternalRun(ref string message)
		{
			// Returns the value cast from -1 without doing any work, and leaves message as it was.
			return (CogToolResultConstants)(-1);
		}

		private void DisposeAndFinalize()
		{
			GC.SuppressFinalize(this);
			// Takes the path with disposing set to false, unlike a call through IDisposable.
			Dispose(disposing: false);
		}

		[CogDocNone]
		private class CreatorClass : ICogComanagedCreator
		{
			public virtual IntPtr CreateInstance(IntPtr impl)
			{
				// The normal GCHandle keeps the new tool alive until the receiver of the IntPtr
				// frees the handle.
				return GCHandle.ToIntPtr(GCHandle.Alloc(new CogBarcodeTool(impl)));
			}

			public CreatorClass()
			{
			}
		}
	}
}
