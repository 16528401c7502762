/*
 * Lets the user edit a configurable block's property definitions in a modal dialog, offered only
 * for blocks whose type does not declare a fixed pin configuration.
 */
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Sequences.IDE.Internal.Windows;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.UI.Utils;
using System.Composition;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources;
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._ConfigureIO), OrderSet = 0, CategorySet = "0New")]
    [Shared]
    internal class ConfigureIOMenuItem : SingleSubjectMenuItem
    {
        protected override void InternalExecuteDefault(object subject)
        {
            var config = new BlockPropertyConfiguration();
            config.PropertyDefinitions = ((ConfigurableBlock)subject).PropertyDefinitions;

            // modal
            var r = WindowManager.ShowCenteredDialog(config);
            // The dialog result is a nullable bool, so a null or false result (dialog cancelled or
            // closed) leaves the block unchanged; only true writes the edited definitions back.
            if (r ?? false)
            {
                ((ConfigurableBlock)subject).PropertyDefinitions = config.PropertyDefinitions;
            }
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            var b = subject as ConfigurableBlock;
            if (b == null)
                return false;

            // Hidden when FixedPinConfigurationAttribute is found on the block's runtime type, so
            // blocks with fixed pins are never offered reconfiguration.
            return !new AttributeLoader<FixedPinConfigurationAttribute>(b.GetType()).AttributesFound;
        }
    }
}
