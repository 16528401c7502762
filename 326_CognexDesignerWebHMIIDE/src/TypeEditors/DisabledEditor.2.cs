/*
 * Registers under the webhmi_disabled key an advanced editor whose hosted text is cleared and
 * whose expand button is hidden.
 */
using Cognex.Designer.IDE.TypeEditors;

namespace Cognex.Designer.WebHMI.IDE.TypeEditors
{
    [ExportTypeEditor("webhmi_disabled")]
    class DisabledEditor : AdvancedTypeEditor
    {
        protected override void SetControlProperties()
        {
            base.SetControlProperties();

            Editor.HostedContent = "";
            Editor.ExpandButtonVisible = false;
        }
    }
}
