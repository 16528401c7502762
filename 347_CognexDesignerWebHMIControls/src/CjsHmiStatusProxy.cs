/*
 * Describes an HMI busy-status control with one property of its own, HideWhenReady. It also
 * re-exposes the base ToolTip and TabIndex so they can carry attributes here. HideWhenReady keeps
 * its own field and notifies only on real changes, while the other two forward straight to the
 * base.
 */
using System;
using Cognex.Designer.Core;
using Cognex.Designer.Resources;
using Cognex.Designer.Utils;
using Cognex.ServiceLocator;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Devices;
using Cognex.Designer.Implementation;
using Cognex.Designer.WebHMI.Controls.DataProviders;

namespace Cognex.Designer.WebHMI.Controls
{
    [DefaultComponentName("HMIBusy")]
    [Category("Status")]
    [DisplayName("HMI Busy")]
    [Description(typeof(ControlResources), "CjsHMIStatusProxy_Description")]
    [TypeName("CjsHMIStatus")]
    public class CjsHMIStatusProxy : CjsControlBaseProxy
    {
        [
            Bindable, Saved,
            Editable(true),
            DisplayName("Hide When Ready"),
            Category(typeof(ControlResources), "CjsHMIStatusProxy_Props_HideWhenReady_Category")
        ]
        public bool HideWhenReady
        {
            get { return hideWhenReady; }
            set
            {
                // Object.Equals compares the boxed bools by value. Setting false on a new
                // instance, where hideWhenReady starts false, returns early with no NotifyChange.
                if (Object.Equals(value, hideWhenReady))
                    return;

                hideWhenReady = value;
                NotifyChange("HideWhenReady");
            }
        }

        private bool hideWhenReady;

        [Bindable, Saved]
        public new string ToolTip
        {
            // Bindable and Saved, unlike TabIndex below, which is Saved only; the value itself
            // stays in base.ToolTip.
            get
            {
                return base.ToolTip;
            }
            set
            {
                base.ToolTip = value;
            }
        }

        // Add access to base properties for 'Saved' XML
        // attribute support to work.
        [Saved]
        public new int TabIndex
        {
            get
            {
                return base.TabIndex;
            }
            set
            {
                base.TabIndex = value;
            }
        }

    }

}
