using Cognex.VisionPro;
using System;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace Cognex.VisionPro
{
    public class CogPolygonEditEventMulticaster : Cognex.VisionPro.Interop.__CogPolygonEdit
    {
        private CogPolygonEdit parent;

        public CogPolygonEditEventMulticaster(CogPolygonEdit parent)
		{
			this.parent = parent;
		}

		public virtual void Change()
		{
			EventArgs e = new EventArgs();
			this.parent.RaiseOnChange(this.parent, e);
		}
}
}
