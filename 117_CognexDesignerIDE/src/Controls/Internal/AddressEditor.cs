/*
 * An auto-complete box that suggests DataDiscoveryService.DiscoveredData items containing the
 * typed text.
 */
using System.Windows.Controls;
using Cognex.Designer.IDE.Internal.Services;

namespace Cognex.Designer.IDE.Controls.Internal
{
    public class AddressEditor : AutoCompleteBox
    {
        public AddressEditor()
        {
            ItemsSource = DataDiscoveryService.DiscoveredData;
            FilterMode = AutoCompleteFilterMode.Contains;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Once the template is applied, its part named Text gets keyboard focus if that part
            // is a TextBox.
            if (GetTemplateChild("Text") is TextBox textBox)
            {
                textBox.Focus();
            }
        }
    }
}
