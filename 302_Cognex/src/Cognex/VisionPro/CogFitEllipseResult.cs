using System;
using System.ComponentModel;
using System.Xml.Schema;
using CogGuid = System.Guid;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using System.Collections;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
namespace Cognex.VisionPro
{
/// <summary>
/// <p>This object contains the ouput from the Fit Ellipse tool.</p>
/// </summary>
/// <remarks><p>
/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogFitEllipseResult"]/CONTENT' />
/// </p></remarks>
[CogDocSummary("The result from fitting an ellipse to a set of points.")]
[CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFitEllipseResult\"]/CONTENT' />")]
[Serializable]
public partial class CogFitEllipseResult : CogObjectBase, IDaltaVanInternal, ISerializable, ICloneable
{
	[CogDocNone] static protected ccComFactory __factory;

	/// <summary>
	/// Not serialized because the native address is only valid in this process. It is recreated on
	/// demand by GetComInstance.
	/// </summary>
	[NonSerialized()] [CogDocNone] new unsafe protected ICogFitEllipseResult_Disp* comPointer;

	[CogDocNone] protected bool __disposed;

	[CogDocNone] static protected ICogComanagedCreator Creator;
	#region Construction/Disposal

	/// <summary>
	/// Throws ObjectDisposedException after disposal. Otherwise it creates the native object on
	/// first use, so the result is never null.
	/// </summary>
	[CogDocNone] internal unsafe virtual ICogFitEllipseResult_Disp* GetComInstance()
	{
		if (__disposed)
			throw new System.ObjectDisposedException("CogFitEllipseResult");
		if (comPointer==null)
			attachCom((ICogFitEllipseResult_Disp*)__factory.CreateInstance());
		return comPointer;
	}

	
	/// <summary>
	/// Constructs a new instance of this class.
	/// </summary>
	[CogDocSummary("Constructs a new instance of this class.")]
	public CogFitEllipseResult ()
	{
	}

		
	/// <summary>
	/// Constructs a new instance of this class using com pointer.
	/// </summary>
	[CogDocSummary("Constructs a new instance of this class using com pointer.")]
	public CogFitEllipseResult (System.IntPtr impl)
	{
		SetImpl(impl);
	}


	[CogDocNone] unsafe System.IntPtr IDaltaVanInternal.GetImpl()
	{
		System.IntPtr impl = new System.IntPtr((void*)GetComInstance());
		return impl;
	}

	#endregion

	#region Serialization

	void ISerializable.GetObjectData (SerializationInfo info, StreamingContext context)
	{
		GetObjectData(info, context);
	}

	// Constructor called by deserialization
	private unsafe CogFitEllipseResult (SerializationInfo info, StreamingContext context)
	{
		// A new native object is created before the saved state is handed to it, because
		// comPointer is not serialized.
		Module1.bdq((IUnknown*)GetComInstance(), info, context);
      // Keeps the wrapper reachable until the native call has finished with the raw pointer.
      GC.KeepAlive(this);
	}

	/// <summary>
	/// <p>Serializes this object.  Commonly called by serialization formatters.</p>
	/// </summary>
	protected virtual unsafe void GetObjectData (SerializationInfo info, StreamingContext context)
	{
		// State owned by COM object.
		Module1.bdp((IUnknown*)GetComInstance(), info, context);
		GC.KeepAlive(this);
	}

	#endregion

	#region Copying/Cloning
	/// <summary>
	/// Forwards to the virtual Clone, so a derived override also runs through ICloneable.
	/// </summary>
	object ICloneable.Clone ()
	{
		return
		 (Clone());
	}

	/// <summary>
	/// <p>Returns a deep copy of this class instance.  Derived classes that implement Clone should override this
	/// method; other clients who wish to clone this instance should call ICloneable.Clone.
	/// See also CogSerializer.DeepCopyObject</p>
	/// </summary>
	[CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
	protected virtual object Clone ()
	{
		return (new CogFitEllipseResult(this));
	}
	#endregion

	#region Run Behavior

	/// <summary>
	/// This class declares no Changed event, so callbacks from the native object are accepted and
	/// ignored.
	/// </summary>
	[CogDocNone] void IDaltaVanInternal.OnEvent (System.IntPtr pviid, int dispID, int numArgs, System.IntPtr pvArgs)
	{
	}
	#endregion

	#region Methods

	/// <summary>
	/// Adds four read-only descriptors per point (X, Y, Used, Distance), which is why every setter
	/// is null. With NumPoints 3 this adds 12 descriptors; with 0 only the base properties remain.
	/// </summary>
	protected override PropertyDescriptorCollection GetProperties (Attribute[] attributes)
	{
		ArrayList propDescs = new ArrayList((ICollection)base.GetProperties(attributes));
		Type me = typeof(CogFitEllipseResult);
		for (int i = 0; i < NumPoints; ++i) {
			object[] listIdx = new object[]{i};
			propDescs.Add(new CogMethodDescriptor("X", me.GetMethod("GetX"), listIdx, null, null, me));
			propDescs.Add(new CogMethodDescriptor("Y", me.GetMethod("GetY"), listIdx, null, null, me));
			propDescs.Add(new CogMethodDescriptor("Used", me.GetMethod("GetUsed"), listIdx, null, null, me));
			propDescs.Add(new CogMethodDescriptor("Distance", me.GetMethod("GetDistance"), listIdx, null, null, me));
		}
		return new PropertyDescriptorCollection(
		 (propDescs.ToArray(typeof(PropertyDescriptor)) as PropertyDescriptor[]));
	}

	#endregion

	#region Dispose

	/// <summary>
	/// <p>Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.</p>
	/// </summary>
	[CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
	private void DestroyInstance ()
	{
		ReleaseNative();
	}

	[HandleProcessCorruptedStateExceptions] protected virtual void Dispose ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
			DestroyInstance();
		else
			ReleaseNative();
	}

	/// <summary>
	/// The native object is released here, so finalization is suppressed to avoid a second release.
	/// </summary>
	public sealed override void Dispose ()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
	#endregion
	#region Nested Creator Class
	
	[CogDocNone] protected class CreatorClass : ICogComanagedCreator
	{
		public virtual System.IntPtr CreateInstance (System.IntPtr impl)
		{
			// The GCHandle returned as IntPtr keeps the new wrapper alive until the handle is
			// freed.
			return ((System.IntPtr)GCHandle.Alloc(new CogFitEllipseResult(impl)));
		}

	}
	#endregion
}

}
