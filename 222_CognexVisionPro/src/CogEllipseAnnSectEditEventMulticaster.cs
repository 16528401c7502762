/*
 * Relays change callbacks that arrive through the interop editor interface to the owning
 * elliptical annulus section edit object.
 */
namespace Cognex.VisionPro
{
    using Cognex.VisionPro.Interop;
    using System;

    public class CogEllipseAnnSectEditEventMulticaster : __CogEllipseAnnSectEdit
    {
        private CogEllipticalAnnulusSectionEdit parent;

        public CogEllipseAnnSectEditEventMulticaster(CogEllipticalAnnulusSectionEdit parent)
        {
            this.parent = parent;
        }

        public virtual void Change()
        {
            // Plain EventArgs tell handlers that a change happened, not what changed.
            EventArgs eventArgs = new EventArgs();
            this.parent.RaiseOnChange(this.parent, eventArgs);
        }
    }
}
