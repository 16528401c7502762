/*
 * Adds a context-menu entry that is shown only for a DeviceStatusMonitor whose Device implements
 * IConfigurablePrecisionIODevice. Its default action opens that device in the document editor with
 * an empty path.
 */
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Devices.IO.IDE.Properties;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;

namespace Cognex.Designer.Devices.IO.IDE.Editors
{
    using Resources = Cognex.Designer.Devices.IO.IDE.Properties.Resources;
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._PrecisionIOConfiguration), null, OrderSet = 1d, CategorySet = "2PrecisionIO")]
    [Shared]
    public partial class PrecisionIOMenuItem : SingleSubjectMenuItem
    {
        protected override void InternalExecuteDefault(object subject)
        {
	  IConfigurablePrecisionIODevice device = (subject as DeviceStatusMonitor).Device as IConfigurablePrecisionIODevice;
            // An empty path matches the precision IO document provider, whose CanOpen accepts only
            // null or whitespace paths.
            DocumentManager.OpenEditor(device, "");
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            DeviceStatusMonitor monitor = subject as DeviceStatusMonitor;
            if (monitor is null)
            {
                return false;
            }

            // A monitor whose Device is null or of any other type fails this is-check, which hides
            // the entry.
            if (!(monitor.Device is IConfigurablePrecisionIODevice))
            {
                return false;
            }

            return true;
        }
    }
}
