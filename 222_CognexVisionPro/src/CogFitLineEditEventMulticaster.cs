/*
 * Forwards the interop Resize callback to the owning CogFitLineEdit, which raises its resize event
 * with empty arguments.
 */
using System;

namespace Cognex.VisionPro
{
	public class CogFitLineEditEventMulticaster : Cognex.VisionPro.Interop.__CogFitLineEdit
	{
		private CogFitLineEdit parent;
		
		public CogFitLineEditEventMulticaster(CogFitLineEdit parent)
		{
			this.parent = parent;
		}
		
		public virtual void Resize()
		{
			EventArgs e = new System.EventArgs();
			parent.RaiseOnResizeEvent(parent, e);
		}
	}
}
