using Cognex.VisionPro;
using System;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace Cognex.VisionPro
{
    public class CogEllipticalArcEditEventMulticaster : Cognex.VisionPro.Interop.__CogEllipticalArcEdit
    {
        private CogEllipticalArcEdit parent;

        public CogEllipticalArcEditEventMulticaster(CogEllipticalArcEdit parent)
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
