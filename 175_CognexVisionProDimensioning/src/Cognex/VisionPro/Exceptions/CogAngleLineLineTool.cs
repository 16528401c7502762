namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// The exception that is thrown when mapping the supplied input circle to the selected space
	/// of the input image would produce an ellipse.
	/// </summary>
	[System.Serializable]
	public class CogDimensioningCircleWouldBeEllipseException : Cognex.VisionPro.Exceptions.CogException
	{
		/// <summary>
		/// Serialization constructor; the base class restores its own state from the stream.
		/// </summary>
		protected CogDimensioningCircleWouldBeEllipseException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) :
			base(info, ctxt)
		{ }
		/// <summary>
		/// Wraps an underlying failure so the original error stays reachable through
		/// InnerException.
		/// </summary>
		public CogDimensioningCircleWouldBeEllipseException(string message, System.Exception innerException) : 
			base(message, innerException)
		{
		}
		public CogDimensioningCircleWouldBeEllipseException(string message) : base(message) { }
		public CogDimensioningCircleWouldBeEllipseException() { }
	}

}

namespace Cognex.VisionPro.Dimensioning
{
	/// <summary>
	/// Tool that measures the angle between two lines.
	/// </summary>
	/// <remarks>
	/// <include file='CognexDimensioning.merged.xml' path='//interface[@name="ICogAngleLineLineTool"]/CONTENT' />
	/// </remarks>
	[System.Serializable]
	[System.ComponentModel.Editor("Cognex.VisionPro.Dimensioning.CogAngleLineLineEditV2, Cognex.VisionPro.Dimensioning.Controls , Version=87.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
	[Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminalAttribute(0, "Angle", "Angle")]
	[Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(1, "LineA", "LineA")]
	[Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(2, "LineB", "LineB")]
	[Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(0, "InputImage", "InputImage")]
	public partial class CogAngleLineLineTool : Cognex.VisionPro.Implementation.CogToolBase, Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, System.IDisposable
	{
		#region Com Interfaces
		#region _ICogAngleLineLineTool
		/// <summary>
		/// The native pointer is never written to the stream, so after deserialization it starts
		/// null and GetCom creates a fresh native object.
		/// </summary>
		[System.NonSerialized]
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected unsafe ICogAngleLineLineTool_Disp* ComPointer;
		/// <summary>
		/// One factory is shared by every instance of this class and is used only when an instance
		/// has no native object yet.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected static Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		internal virtual unsafe ICogAngleLineLineTool_Disp* GetCom()
		{
			// Checked before the lazy create so that a disposed wrapper never builds a new native
			// object.
			if(__disposed)
			{
				throw new System.ObjectDisposedException("CogAngleLineLineTool");
			}
			// Lazy creation: the first access on a default-constructed or deserialized instance
			// attaches a new native object, and later calls reuse it.
			if(ComPointer==null)
			{
				attachCom((ICogAngleLineLineTool_Disp*) __factory.CreateInstance());
			}
			return (ICogAngleLineLineTool_Disp*) ComPointer;
		}
		#endregion _ICogAngleLineLineTool

		#endregion Com Interfaces

		#region constructor/destructor
		/// <summary>
		/// The base restores its part first; the native state is then loaded into the object that
		/// GetCom creates.
		/// </summary>
		private unsafe CogAngleLineLineTool(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) :
			base(info,context)
		{
			// If loading throws, the finally block disposes the half-built wrapper so its native
			// object is released before the exception propagates.
			bool success=false;
			try
			{
				Module1.jl((IUnknown*) GetCom(),info,context);
				// Keeps this wrapper alive until the native call returns, so a finalizer cannot
				// release the pointer while the call is still using it.
				System.GC.KeepAlive(this);
				success=true;
			}
			finally
			{
				if(!success) base.Dispose(true);
			}
		}
		/// <summary>
		/// Constructs a new instance of this class.
		/// </summary>
		public CogAngleLineLineTool()
		{}
		/// <summary>
		/// Constructs a new instance of this class using com pointer.
		/// </summary>
		public CogAngleLineLineTool(System.IntPtr impl)
		{
			// Same pattern as deserialization: a failed SetImpl leaves nothing attached that still
			// needs releasing.
			bool success=false;
			try
			{
				SetImpl(impl);
				success=true;
			}
			finally
			{
				if(!success) base.Dispose(true);
			}
		}
		#endregion constructor/destructor

		#region IDaltaVanInternal
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		unsafe System.IntPtr Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl()
		{
			// Goes through GetCom, so this throws once disposed and creates the native object if
			// none exists yet.
			System.IntPtr __impl=new System.IntPtr(GetCom());
			return __impl;
		}
		#endregion IDaltaVanInternal

		#region overrides
		#region serializer
		/// <summary>
		/// The base writes its fields first and the native state follows, the same order the
		/// serialization constructor reads them back in.
		/// </summary>
		protected override unsafe void GetObjectData(System.Runtime.Serialization.SerializationInfo info,System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info,context);
			Module1.jk((IUnknown*) GetCom(),info,context);
			System.GC.KeepAlive(this);
		}
		#endregion serializer

		#region Clone
		/// <summary>
		/// Returns a deep copy of this class instance.
		/// Derived classes that implement Clone should override this method;
		/// other clients who wish to clone this instance should call ICloneable.Clone.
		/// See also CogSerializer.DeepCopyObject.
		/// </summary>
		protected override object Clone()
		{
			// Uses a copy constructor declared in another part of this partial class.
			return new CogAngleLineLineTool(this);
		}
		#endregion
		#region InternalCreateCurrentRecord
		protected override unsafe void InternalCreateCurrentRecord(Cognex.VisionPro.ICogRecord newRecord, int currentRecordEnable)
		{
			// GetCom creates the native object if needed, so a record can be built before the tool
			// has run.
			System.IntPtr __impl=new System.IntPtr(GetCom());
			Cognex.VisionPro.Implementation.Internal.CogComanagedToolUtility.CreateCurrentRecord(__impl,newRecord);
			System.GC.KeepAlive(this);
		}
		#endregion InternalCreateCurrentRecord
		#region InternalCreateLastRunRecord
		protected override unsafe void InternalCreateLastRunRecord(Cognex.VisionPro.ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
		{
			System.IntPtr __impl=new System.IntPtr(GetCom());
			Cognex.VisionPro.Implementation.Internal.CogComanagedToolUtility.CreateLastRunRecord(__impl,newRecord);
			System.GC.KeepAlive(this);
		}
		#endregion InternalCreateLastRunRecord
		#endregion overrides
		#region IDisposable Members
		/// <summary>
		/// Releases all resources used by this object.
		/// Do not attempt to access an object after it has been disposed.
		/// </summary>
		private unsafe void Dispose1()
		{
			pp();
		}
		/// <summary>
		/// Lets native access violations raised during release reach this method, so the finally
		/// still runs and the base class is always disposed.
		/// </summary>
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override unsafe void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			// Both branches release the native side before the base; only the flag passed to the
			// base differs.
			if(disposing)
			{
				try
				{
					Dispose1();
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
					pp();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
		#endregion
		#region Bit definitions
		#region _ICogAngleLineLineTool
		/// <summary>
		/// Same value as SfLastRunRecordEnable, the lowest bit this tool defines.
		/// </summary>
		private const long Sf0=0x20;
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the value returned by
		/// LastRunRecordEnable may have changed.
		/// </summary>
		public const long SfLastRunRecordEnable=0x20;
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the value returned by
		/// LastRunRecordDiagEnable may have changed.
		/// </summary>
		public const long SfLastRunRecordDiagEnable=0x40;
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the value returned by
		/// CurrentRecordEnable may have changed.
		/// </summary>
		public const long SfCurrentRecordEnable=0x80;
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the value returned by
		/// InputImage may have changed.
		/// </summary>
		public const long SfInputImage=0x100;
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the value returned by
		/// LineA may have changed.
		/// </summary>
		public const long SfLineA=0x200;
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the value returned by
		/// LineB may have changed.
		/// </summary>
		public const long SfLineB=0x400;
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the value returned by
		/// Angle may have changed.
		/// </summary>
		public const long SfAngle=0x800;
		#endregion _ICogAngleLineLineTool
		#endregion Bit definitions

		#region ICreator
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected static Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected class CreatorClass : Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator
		{
			public virtual System.IntPtr CreateInstance(System.IntPtr impl)
			{
				// The handle keeps the new wrapper reachable from native code; whoever receives
				// the IntPtr must free it, or the wrapper is never collected.
				return (System.IntPtr) System.Runtime.InteropServices.GCHandle.Alloc(new CogAngleLineLineTool(impl));
			}
		}
		#endregion ICreator

		#region Misc
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected bool __disposed = false;
		/// <summary>
		/// Private and unused in this part.
		/// </summary>
		private static long forceInit=0;
		#endregion
	}
}
