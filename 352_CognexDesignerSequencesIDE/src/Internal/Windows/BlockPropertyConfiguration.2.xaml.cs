/*
 * Shows block property definitions in a list for editing and reports acceptance through
 * DialogResult. The setter builds a new definition from each one passed in and binds those, so
 * callers read the edited set back from PropertyDefinitions after the dialog returns true.
 */
#nullable enable

using System.Linq;
using System.Windows;
using Cognex.Designer.Themes.Controls;

namespace Cognex.Designer.Sequences.IDE.Internal.Windows
{
    /// <summary>
    /// Interaction logic for BlockPropertyConfiguration.xaml
    /// </summary>
    internal partial class BlockPropertyConfiguration : DesignerDialogWindow
    {
        private ConfigurableBlock.BlockPropertyDefinition[]? _definitions;

        public BlockPropertyConfiguration()
        {
            InitializeComponent();
            OkButtonClicked += BlockPropertyConfiguration_OkButtonClicked;
        }

        public ConfigurableBlock.BlockPropertyDefinition[]? PropertyDefinitions
        {
            get
            {
                return this._definitions;
            }
            set
            {
                // Value must not be null, because Select throws on a null source.
                this._definitions = value!.Select(d => new ConfigurableBlock.BlockPropertyDefinition(d)).ToArray();

                this.lstPropertyDefinitions.ItemsSource = this._definitions;
            }
        }

        private void BlockPropertyConfiguration_OkButtonClicked(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }
    }
}
