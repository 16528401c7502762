using System;
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.InSight.Multicam.Device;
using Cognex.Designer.InSight.Multicam.IDE.Properties;
using LocalResources = Cognex.Designer.InSight.Multicam.IDE.Properties.Resources;

namespace Cognex.Designer.InSight.Multicam.IDE.Exports.MenuItems {

  /// <inheritdoc />
  /// <summary>
  /// Menu item for configuring an In-Sight device
  /// </summary>
  [ExportContextMenuEntry( typeof( LocalResources ), "_ConfigureInSight", null, OrderSet = 1, CategorySet = "1Config" )]
  [Export( typeof( IObjectEditor ) )]
  [Shared]
  public class ConfigInSightMenuItem : SingleSelectionMenuItem,
                                       IObjectEditor {
        /// <summary>
        /// Never assigned in the shown code, so any call through it depends on it being set
        /// elsewhere.
        /// </summary>
        private readonly IDocumentManager _IDEFacade;

    /// <summary>
    /// Opens the editor for the monitored device, not for the monitor node itself; other subjects
    /// are ignored.
    /// </summary>
    protected override void ExecuteDefault( IBaseNode node ) {
      // Get DeviceStatusMonitor from explorer node
      var deviceStatusMonitor = node.Subject as DeviceStatusMonitor;
      if ( deviceStatusMonitor != null ) {
          _IDEFacade.OpenEditor( deviceStatusMonitor.Device, "" );
      }
    }

    /// <summary>
    /// Enabled only in project mode and only for monitors whose device is an InSightDevice.
    /// </summary>
    protected override bool GetIsEnabled( IBaseNode node ) {
      return ( node.Subject is DeviceStatusMonitor &&
               ( node.Subject as DeviceStatusMonitor ).Device is InSightDevice && ModeProvider.Mode == DevEnvMode.ProjectMode );
    }

    /// <summary>
    /// Visibility uses the monitor UID prefix, not the device type, so the entry may show while
    /// disabled.
    /// </summary>
    protected override bool GetIsVisible( IBaseNode node ) {
      return node.Subject is DeviceStatusMonitor &&
             ( node.Subject as DeviceStatusMonitor ).UID.StartsWith( InSightDevice.TypeUID );
    }

    /// <summary>
    /// Opens the editor for the given subject
    /// </summary>
    /// <param name="subject">Subject</param>
    /// <param name="path">Path</param>
    void IObjectEditor.Open( IApplicationComponent subject, string path ) {
        // Passes the path through unchanged, while the menu path always passes an empty path.
        _IDEFacade.OpenEditor( subject, path );
    }

    /// <summary>
    /// Determines if the subject is a status monitor of an In-Sight device.
    /// </summary>
    /// <param name="subject"></param>
    /// <param name="path"></param>
    /// <returns></returns>
    bool IObjectEditor.CanOpen( IApplicationComponent subject, string path ) {
      // Matches the same subjects that enable the menu entry, but without the mode check.
      return subject is DeviceStatusMonitor && ( subject as DeviceStatusMonitor ).Device is InSightDevice;
    }
  }
}
