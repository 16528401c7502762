/*
 * Adds a context-menu command that edits a configurable block's property definitions in a modal
 * BlockPropertyConfiguration window. The edited definitions are written back to the block only
 * when the dialog returns true. The command is shown only for ConfigurableBlock subjects whose
 * type carries no FixedPinConfigurationAttribute.
 */
using System.Composition;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Sequences.IDE.Internal.Windows;
using Cognex.Designer.Sequences.Internal;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    [ExportContextMenuEntry(
        typeof(Sequences.IDE.Properties.Resources), "_ConfigureIO", null,
        OrderSet = 0.0,
        CategorySet = "0New")]

    [Shared]
    class ConfigureIOMenuItem : SingleSubjectMenuItem
    {
        protected override void InternalExecuteDefault(object subject)
        {
            BlockPropertyConfiguration window = new BlockPropertyConfiguration();
            // The cast throws InvalidCastException for any subject that is not a
            // ConfigurableBlock.
            window.PropertyDefinitions = ((ConfigurableBlock)subject).PropertyDefinitions;
            var result = WindowManager.ShowCenteredDialog(window);
            if (result != null && result.Value == true)
            {
                ((ConfigurableBlock)subject).PropertyDefinitions = window.PropertyDefinitions;
            }
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            ConfigurableBlock block = subject as ConfigurableBlock;
            if (block == null)
                return false;
            // Attributes are read from the block's runtime type, not from a declared base type.
            AttributeLoader<FixedPinConfigurationAttribute> attributeLoader = new AttributeLoader<FixedPinConfigurationAttribute>(block.GetType());
            return !attributeLoader.AttributesFound;
        }
    }
}
