using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Templates.IDE.Properties;
using System.Linq;
using System.Runtime.CompilerServices;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Internal;
using System.Composition;

namespace Cognex.Designer.Templates.IDE.Internal.ContextMenu
{
    using Resources = Cognex.Designer.Templates.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// This class represents the context menu item "Export" for the solution explorer
    /// </summary>
    [Shared
    , ExportContextMenuEntry(typeof (Resources), "_Export"
        , OrderSet = 2
        , CategorySet = "2ExportImport"
        , IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/ExporttoScript_9881.png"
        )
    ]
    internal class ExportMenuItem : BaseMenuItem
    {
        /// <summary>Determines whether the specified node is visible.</summary>
        /// <param name="selectedNodes">The selected nodes.</param>
        /// <returns><c>true</c> if the menu item shall be visible, otherwise <c>false</c>.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // An empty or missing selection hides the entry, since All would return true for an
            // empty sequence.
            if (selectedNodes == null || !selectedNodes.Any())
            {
                return false;
            }

            // all selected nodes must be exportable
            return selectedNodes.All(n => n.Subject is IExportable);
        }

        /// <summary>Determines whether this instance is enabled.</summary>
        /// <param name="selectedNodes">The selected nodes.</param>
        /// <returns><c>true</c> if this menu item shall be enabled, otherwise <c>false</c>.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool IsEnabled(IBaseNode[] selectedNodes)
        {
            if (!base.IsEnabled(selectedNodes))
            {
                return false;
            }

            // Export is offered only while the environment is in Running mode; every other mode
            // disables it.
            if (ModeProvider.Mode != DevEnvMode.Running)
            {
                return false;
            }
            // The cast cannot fail here only because IsVisible required every subject to be
            // IExportable.
            var exportables = selectedNodes.Select(n => (IExportable)n.Subject).ToArray();

            // A single item that cannot export disables the whole entry rather than exporting the
            // rest.
            if (!exportables.All(e => e.CanExport()))
            {
                return false;
            }

            // The selection must be uniform: either every item has a single import target or none
            // has. A mix of both falls through and returns false.
            if (exportables.All(e => TemplateRegister.GetSingleImportTarget(e.GetType()) != null))
            {
                return true;
            }

            return exportables.All(e => TemplateRegister.GetSingleImportTarget(e.GetType()) == null);
        }

        /// <summary>
        /// Executes this instance.
        /// </summary>
        /// <param name="selectedNodes">The selected nodes.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Execute(IBaseNode[] selectedNodes)
        {
            // Relies on the same IExportable guarantee as IsEnabled; the whole selection is passed
            // in one call.
            var exportables = selectedNodes.Select(n => (IExportable)n.Subject).ToArray();
            ImportExportHelper.StartExport(exportables);
        }
    }
}
