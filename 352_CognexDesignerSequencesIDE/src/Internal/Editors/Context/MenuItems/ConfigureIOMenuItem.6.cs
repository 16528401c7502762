/*
 * Adds a Configure I/O context-menu entry for configurable blocks. It edits the block's property
 * definitions in a centred modal dialog and writes them back only when the dialog returns true.
 */
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.IDE.Internal.Windows;
using Cognex.Designer.UI.Utils;
using System.Composition;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    [ExportContextMenuEntry(HeaderSet = "_Configure I/O", OrderSet = 0, CategorySet = "0New")]
    [Shared]
    internal class ConfigureIOMenuItem : SingleSubjectMenuItem
    {
        protected override void InternalExecuteDefault(object subject)
        {
            BlockPropertyConfiguration window = new BlockPropertyConfiguration();
            window.PropertyDefinitions = ((ConfigurableBlock)subject).PropertyDefinitions;
            var dialogResult = WindowManager.ShowCenteredDialog(window);
            // A false or null result leaves the block's definitions untouched.
            if (dialogResult.HasValue && dialogResult.Value == true)
                ((ConfigurableBlock)subject).PropertyDefinitions = window.PropertyDefinitions;
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            var configurable = subject as ConfigurableBlock;
            if (null == configurable)
                return false;

            // The entry is hidden when the block's type carries FixedPinConfigurationAttribute,
            // and for any subject that is not a ConfigurableBlock.
            return new AttributeLoader<FixedPinConfigurationAttribute>(configurable.GetType()).AttributesFound == false;
        }
    }
}
