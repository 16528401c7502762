/*
 * Adapters implement interop edit-callback interfaces and turn each Change callback into the
 * owning control's event, passing that control as sender and a new empty EventArgs.
 */
using System;
using Cognex.VisionPro.Interop;

namespace Cognex.VisionPro
{
	public class CogPointMarkerEditEventMulticaster : Cognex.VisionPro.Interop.__CogPointMarkerEdit
	{
		private CogPointMarkerEdit parent;
       public CogPointMarkerEditEventMulticaster(CogPointMarkerEdit parent)
		{
			// Change dereferences this reference, so a null parent fails on the first callback.
			this.parent = parent;
		}

		virtual public void Change()
		{
			EventArgs e = new EventArgs();
			parent.RaiseOnChange(parent, e);
		}

	}

	public class CogLineEditEventMulticaster : Cognex.VisionPro.Interop.__CogLineEdit
	{
		private CogLineEdit parent;
		public CogLineEditEventMulticaster(CogLineEdit parent)
		{
          this.parent = parent;
		}

		virtual public void Change()
		{
			// The same forwarding pattern applies to the line edit control.
			System.EventArgs e = new System.EventArgs();
			parent.RaiseOnChange(parent, e);
		}

	}

}
