/*
 * Dialog window that lists block property definitions and returns a true DialogResult when OK is
 * clicked. Definitions assigned to it are rebuilt into new instances, which the list displays and
 * the getter returns.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Themes.Controls;

namespace Cognex.Designer.Sequences.IDE.Internal.Windows
{
    /// <summary>
    /// Interaction logic for BlockPropertyConfiguration.xaml
    /// </summary>
    internal partial class BlockPropertyConfiguration : DesignerDialogWindow
    {
        /// <summary>
        /// Ensures the OK handler is subscribed only once, even if InitializeUI runs again.
        /// </summary>
        private bool loaded;
        private ConfigurableBlock.BlockPropertyDefinition[] _propertyDefinitions;

        public BlockPropertyConfiguration()
        {
            this.InitializeComponent();
            this.InitializeUI();
        }

        public ConfigurableBlock.BlockPropertyDefinition[] PropertyDefinitions
        {
            get
            {
                return this._propertyDefinitions;
            }
            set
            {
                // Each definition is built anew from the given one, so the list and the getter
                // hold these new instances rather than the caller's; a null array makes Select
                // throw.
                this._propertyDefinitions = value.Select((d) => new ConfigurableBlock.BlockPropertyDefinition(d)).ToArray();
                this.lstPropertyDefinitions.ItemsSource = this._propertyDefinitions;
            }
        }

        private void DesignerDialogWindow_OkButtonClicked(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window opened with ShowDialog.
            this.DialogResult = true;
        }

        private void InitializeUI()
        {
            if (this.loaded)
            {
                return;
            }

            this.loaded = true;
            this.OkButtonClicked += this.DesignerDialogWindow_OkButtonClicked;
        }
    }
}
