using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.IDE.TypeEditors;
using Cognex.Designer.IDE.TypeEditors.Internal;
using Cognex.Designer.Devices.IO.Helpers;

namespace NotificationModeEditors
{
    /// <summary>
    /// Notification Mode Editor.
    /// </summary>
    [ExportTypeEditor("notificationModeEditor")]
    internal class NotificationModeEditor : EnumEditor
    {
        /// <summary>
        /// Attaches the Editor to a Property.
        /// </summary>
        /// <param name="control">The Host Element of the Editor.</param>
        /// <param name="propertyType">Value Type of the Property.</param>
        /// <param name="attributes">Validation Attributes of a Property.</param>
        public override void Attach(object control, Type propertyType,
            object[] attributes)
        {
            base.Attach(control, propertyType, attributes);
            // Narrows the choices to the supported notification modes after the base editor has
            // been attached, so this list replaces whatever the base set up for the property type.
            SetItemSource(Constants.SupportedNotificationModes, propertyType);
            // Preselects the first supported mode; if the list is empty, FirstOrDefault gives null
            // and nothing is selected.
            Editor.SelectedValue = Constants.SupportedNotificationModes.FirstOrDefault();
        }
    }
}
