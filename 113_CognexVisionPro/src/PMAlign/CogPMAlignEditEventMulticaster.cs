/*
 * Relays the interop resize callback to the owning CogPMAlignEdit, which then raises its own
 * resize event.
 */
namespace Cognex.VisionPro.PMAlign
{
	using System;
	using System.Runtime.Serialization.Formatters.Soap;
	using System.Drawing.Drawing2D;
	using System.Resources;

	using Cognex.VisionPro;
	using Cognex.VisionPro.Interop;
	using Cognex.VisionPro.Interop.Core;
	using Cognex.VisionPro.Interop.PMAlign;
	using Cognex.VisionPro.Core;
	using Cognex.VisionPro.Controls;

	public class CogPMAlignEditEventMulticaster : Cognex.VisionPro.Interop.__CogPMAlignEdit
	{
		CogPMAlignEdit parent;

		public CogPMAlignEditEventMulticaster(CogPMAlignEdit parent)
		{
			this.parent = parent;
		}

		public virtual void Resize()
		{
			System.EventArgs e = new System.EventArgs();
			// The parent is passed as sender, so handlers see the edit control rather than this
			// relay object.
			parent.RaiseOnResizeEvent(parent, e);
		}

	}
}
