/*
 * Provides a type editor under the "webhmi_disabled" key that shows no hosted content and no
 * expand button.
 */
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.IDE.TypeEditors;

namespace Cognex.Designer.WebHMI.IDE.TypeEditors
{
    [ExportTypeEditor("webhmi_disabled")]
    internal class DisabledEditor : AdvancedTypeEditor
    {
        /// <summary>
        /// Sets the control's properties as necessary.
        /// </summary>
        protected override void SetControlProperties()
        {
            // The base setup runs first so the two assignments below take precedence over anything
            // it sets.
            base.SetControlProperties();
            this.Editor.HostedContent = "";

            this.Editor.ExpandButtonVisible = false;
        }
    }
}
