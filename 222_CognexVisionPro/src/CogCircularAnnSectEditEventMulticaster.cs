/*
 * Relays change callbacks that arrive through the interop editor interface to the owning circular
 * annulus section edit object.
 */
namespace Cognex.VisionPro
{
    using System;
    using Cognex.VisionPro.Interop;

    public class CogCircularAnnSectEditEventMulticaster : __CogCircularAnnSectEdit
    {
        private CogCircularAnnulusSectionEdit parent;

        public CogCircularAnnSectEditEventMulticaster(CogCircularAnnulusSectionEdit parent)
        {
            this.parent = parent;
        }

        public virtual void Change()
        {
            EventArgs args = new EventArgs();
            // The parent is passed as the sender, and the arguments carry no data.
            this.parent.RaiseOnChange(this.parent, args);
        }
    }
}
