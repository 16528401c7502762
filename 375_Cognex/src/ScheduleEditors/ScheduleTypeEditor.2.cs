/*
 * An enum type editor for schedule properties that offers only the supported event schedule types
 * and starts on the first of them.
 */
namespace ScheduleEditors
{
    using System;
    using System.Linq;

    using Cognex.Designer.Devices.IO.Helpers;
    using Cognex.Designer.IDE.TypeEditors;
    using Cognex.Designer.IDE.TypeEditors.Internal;

    using static Cognex.Designer.Devices.IO.Helpers.Constants;

    /// <summary>
    /// Schedule type editor.
    /// </summary>
    [ExportTypeEditor("scheduleTypeEditor")]
    internal class ScheduleTypeEditor : EnumEditor
    {
        /// <inheritdoc />
        public override void Attach(object propertyValue, Type type, object[] metadata)
        {
            base.Attach(propertyValue, type, metadata);
            // Limits the choices for the given enum type to the SupportedEventScheduleTypes list.
            this.SetItemSource(SupportedEventScheduleTypes, type);
            // Replaces the incoming property value with the first supported type, or with the
            // default value if the list is empty.
            this.Editor.SelectedValue = SupportedEventScheduleTypes.FirstOrDefault();
        }
    }
}
