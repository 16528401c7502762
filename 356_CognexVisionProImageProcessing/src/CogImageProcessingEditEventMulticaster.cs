using System;
using Cognex.VisionPro;
using Cognex.VisionPro.ImageProcessing;

namespace Cognex.VisionPro.ImageProcessing
{
	/// <summary>
	/// Event delegate used by the CogCopyRegionEdit control.
	/// </summary>
	public class CogCopyRegionEditEventMulticaster : Cognex.VisionPro.Interop.__CogCopyRegionEdit
	{
		CogCopyRegionEdit parent;
		public CogCopyRegionEditEventMulticaster(CogCopyRegionEdit parent)
		{
			this.parent = parent;
		}
		/// <summary>
		/// Called from the native control through the __CogCopyRegionEdit event interface, and
		/// forwarded so the wrapper raises its own Resize event.
		/// </summary>
		public virtual void Resize()
		{
			EventArgs e = new EventArgs();
			// The wrapper, not this sink, is the sender, so handlers receive the managed control.
			parent.RaiseOnResizeEvent(parent, e);
		}
	}
	/// <summary>
	/// Event delegate used by the CogAffineTransformEdit control.
	/// </summary>
	public class CogAffineXformEditEventMulticaster : Cognex.VisionPro.Interop.__CogAffineXformEdit
	{
		CogAffineTransformEdit parent;
		public CogAffineXformEditEventMulticaster(CogAffineTransformEdit parent)
		{
			this.parent = parent;
		}
		/// <summary>
		/// Same forwarding as CogCopyRegionEditEventMulticaster.Resize.
		/// </summary>
		public virtual void Resize()
		{
			EventArgs e = new EventArgs();
			parent.RaiseOnResizeEvent(parent, e);
		}
	}
	/// <summary>
	/// Event delegate used by the CogSobelEdgeEdit control.
	/// </summary>
	public class CogSobelEdgeEditEventMulticaster : Cognex.VisionPro.Interop.__CogSobelEdgeEdit
	{
		CogSobelEdgeEdit parent;
		public CogSobelEdgeEditEventMulticaster(CogSobelEdgeEdit parent)
		{
			this.parent = parent;
		}
		/// <summary>
		/// Same forwarding as CogCopyRegionEditEventMulticaster.Resize.
		/// </summary>
		public virtual void Resize()
		{
			EventArgs e = new EventArgs();
			parent.RaiseOnResizeEvent(parent, e);
		}
	}

}
