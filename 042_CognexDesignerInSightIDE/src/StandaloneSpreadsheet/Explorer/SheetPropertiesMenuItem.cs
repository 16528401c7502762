/*
 * Shared "_Properties" context-menu entry in the "4Prop" category that edits a sheet's trigger and
 * camera. IsVisible shows it only when every selected node is a SheetNode. IsEnabled further
 * requires online mode and exactly one selected node. Execute opens a modal properties dialog and,
 * only when it is confirmed, copies the chosen trigger generator and camera back into the sheet.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Composition;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.InSight.IDE.StandaloneSpreadsheet.Explorer
{
    [Shared,
    ExportContextMenuEntry(typeof(Properties.Resources), "_Properties", CategorySet = "4Prop", OrderSet = 1)]
    class SheetPropertiesMenuItem : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {              
        /// <summary>
        /// Passed to each properties window so the dialog can offer cameras to choose from.
        /// </summary>
        readonly IDeviceService _deviceService;

        [ImportingConstructor]
        public SheetPropertiesMenuItem(IDevEnvModeProvider modeProvider, IDeviceService deviceService)
            : base(modeProvider)
        {
            _deviceService = deviceService;
        }

        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes)
        {
            return null;
        }

        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] selectedNodes)
        {
            return null;
        }

        public bool IsVisible(IBaseNode[] selectedNodes)
        {
            // All() is true for an empty array, so without the Length check an empty selection
            // would show the entry.
            return selectedNodes.Length > 0 && selectedNodes.All(node => node is SheetNode);
        }

        public override bool IsEnabled(IBaseNode[] selectedNodes)
        {
            // With two SheetNodes selected the entry is visible but disabled, and in any mode
            // other than Online it is always disabled.
            return (ModeProvider.Mode == DevEnvMode.Online && selectedNodes.Length == 1);
        }

        public void Execute(IBaseNode[] selectedNodes)
        {
            // Under IsEnabled's single-selection rule, First() is the only selected node.
            StandaloneSheet standaloneSheet = selectedNodes.First().Subject as StandaloneSheet;
            if (standaloneSheet == null)
                return;
            StandaloneSheetPropertiesWindow window = new StandaloneSheetPropertiesWindow(standaloneSheet, _deviceService);

            // ShowCenteredDialog returns a nullable bool, and GetValueOrDefault maps null to
            // false.
            bool? dialogResult = WindowManager.ShowCenteredDialog(window);
            // The sheet is changed only on an explicit true result, so cancelling or closing the
            // dialog leaves it untouched.
            if (dialogResult.GetValueOrDefault() == true)
            {
                // These casts throw InvalidCastException if the window's ViewModel is not a
                // StandaloneSheetPropertiesViewModel.
                standaloneSheet.StartGenerator = ((StandaloneSheetPropertiesViewModel)window.ViewModel).TriggerSelectionViewModel.SelectedTaskTrigger.TriggerGenerator;
                standaloneSheet.SelectedDevice = ((StandaloneSheetPropertiesViewModel)window.ViewModel).SelectedCamera;
            }
        }
    }
}
