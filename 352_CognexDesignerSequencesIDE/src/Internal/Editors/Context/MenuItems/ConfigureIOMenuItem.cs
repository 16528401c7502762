/*
 * Adds a context-menu entry that opens a BlockPropertyConfiguration dialog to edit a
 * ConfigurableBlock's property definitions. The edited definitions are written back to the block
 * only when the dialog returns true. The entry shows only for ConfigurableBlock subjects whose
 * runtime type has no FixedPinConfigurationAttribute.
 */
namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE;
    using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
    using Cognex.Designer.Sequences;
    using Cognex.Designer.Sequences.IDE.Internal.Windows;
    using Cognex.Designer.Sequences.IDE.Properties;
    using Cognex.Designer.Sequences.Internal;
    using Cognex.Designer.UI.Utils;
    using System.Composition;

    [Shared]
    [ExportContextMenuEntry(typeof(Resources), "_ConfigureIO", OrderSet = 0.0, CategorySet = "0New")]
    internal class ConfigureIOMenuItem : SingleSubjectMenuItem
    {
        [ImportingConstructor]
        public ConfigureIOMenuItem(IDevEnvModeProvider modeProvider) : base(modeProvider)
        {
        }

        protected override void InternalExecuteDefault(object subject)
        {
            // The dialog starts from the block's current definitions. The direct cast matches
            // InternalGetIsVisible, which shows the entry only for ConfigurableBlock subjects.
            BlockPropertyConfiguration dialog = new BlockPropertyConfiguration
            {
                PropertyDefinitions = ((ConfigurableBlock)subject).PropertyDefinitions
            };
            // Only a result of exactly true commits the changes; false or null leaves the block's
            // definitions as they were.
            if (WindowManager.ShowCenteredDialog(dialog) == true)
            {
                ((ConfigurableBlock)subject).PropertyDefinitions = dialog.PropertyDefinitions;
            }
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            if (!(subject is ConfigurableBlock configurableBlock))
            {
                return false;
            }
            // The attribute is looked up on the block's runtime type; when AttributesFound is true
            // the entry is hidden.
            return !new AttributeLoader<FixedPinConfigurationAttribute>(((object)configurableBlock).GetType()).AttributesFound;
        }
    }
}
