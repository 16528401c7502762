/*
 * Type editor registered as "webhmi_disabled" that clears the hosted content and hides the expand
 * button, so the property shows but offers nothing to open or edit.
 */
using System;
using System.ComponentModel;
using Cognex.Designer.IDE.TypeEditors;
using Cognex.Designer.WebHMI.Controls.Properties;
using Cognex.Designer.WebHMI.IDE.Properties;

namespace Cognex.Designer.WebHMI.IDE.TypeEditors.Internal
{
    [ExportTypeEditor("webhmi_disabled")]
    internal class DisabledEditor : AdvancedTypeEditor
    {
        /// <summary>Initializes a new instance of the <see cref="DisabledEditor"/> class.</summary>
        public DisabledEditor()
        {
        }

        /// <inheritdoc/>
        public override void Attach(object initialValue, Type expectedDataType, object[] options)
        {
            base.Attach(initialValue, expectedDataType, options);
        }

        /// <inheritdoc/>
        protected override void SetControlProperties()
        {
            base.SetControlProperties();
            Editor.HostedContent = "";
            // Both values are set after the base call so they replace anything the base applies;
            // without the expand button there is no way to reach an editing dialog.
            Editor.ExpandButtonVisible = false;
        }
    }
}
