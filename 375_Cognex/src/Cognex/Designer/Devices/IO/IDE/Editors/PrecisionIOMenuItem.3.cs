/*
 * Adds a Precision I/O configuration entry to the explorer context menu for device status
 * monitors. Choosing it opens the editor for the monitored communication card.
 */
using Cognex.Designer.Devices.IO;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Devices.IO.IDE.Properties;
using System.Composition;

namespace Cognex.Designer.Devices.IO.IDE.Editors
{
  [Shared]
  [ExportContextMenuEntry(typeof(Resources), "_PrecisionIOConfiguration", OrderSet = 1, CategorySet = "2PrecisionIO")]
  public class PrecisionIOMenuItem : SingleSubjectMenuItem
  {
    protected override void InternalExecuteDefault(object subject)
    {
      var monitor = subject as DeviceStatusMonitor;
      ICommunicationCard device = monitor.Device as ICommunicationCard;
      // The empty path meets the blank-path requirement in CommCardDocumentProvider.CanOpen.
      documentManager.OpenEditor(device, string.Empty);
    }
    
    /// <summary>
    /// The entry shows only for a status monitor whose device is a communication card component.
    /// Any other subject, including null, hides it.
    /// </summary>
    protected override bool InternalGetIsVisible(object subject)
    {
      var monitor = subject as DeviceStatusMonitor;
      if (monitor == null) return false;
      if (!(monitor.Device is ICommunicationCardComponent)) return false;
      return true;
    }
  }
}
