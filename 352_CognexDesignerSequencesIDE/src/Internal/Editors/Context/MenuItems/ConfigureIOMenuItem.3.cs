/*
 * Adds a context-menu command that opens the block property configuration dialog for one
 * configurable block. When the dialog is accepted, the command writes the edited property
 * definitions back to the block. The item is shown only for configurable blocks whose type has no
 * fixed pin configuration attribute.
 */
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.UI.Utils;
using System.Composition;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    [ExportContextMenuEntry(typeof(Resources), "_ConfigureIO", CategorySet = "0New", OrderSet = 0)]
    [Shared]
    class ConfigureIOMenuItem : SingleSubjectMenuItem
    {
        [ImportingConstructor]
        public ConfigureIOMenuItem(IDevEnvModeProvider modeProvider) :
            base(modeProvider)
        {
        }

        protected override void InternalExecuteDefault(object subject)
        {
            var window = new Internal.Windows.BlockPropertyConfiguration();

            // The dialog starts from the block's current definitions, so the user edits the
            // existing entries.
            window.PropertyDefinitions = ((ConfigurableBlock)subject).PropertyDefinitions;

            // Only a result equal to true copies the definitions back; any other result leaves the
            // block unchanged.
            if (WindowManager.ShowCenteredDialog(window) == true) 
            {
                ((ConfigurableBlock)subject).PropertyDefinitions = window.PropertyDefinitions;
            }
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            var configurableBlock = subject as ConfigurableBlock;
            if (configurableBlock != null)
            {
                return !new AttributeLoader<FixedPinConfigurationAttribute>(configurableBlock.GetType()).AttributesFound;
            }

            // Reached for a null subject or one that is not configurable, so the item is hidden.
            return false;
        }
    }
}
