/*
 * Offers an enum-style editor, exported under the key "scheduleTypeEditor", that limits its
 * choices to the supported event schedule types and, after the base attach, preselects the first
 * of them.
 */
namespace ScheduleEditors
{
    using Cognex.Designer.Devices.IO.Helpers;
    using Cognex.Designer.IDE.TypeEditors;
    using Cognex.Designer.IDE.TypeEditors.Internal;
    using System;
    using System.Linq;

    [ExportTypeEditor("scheduleTypeEditor")]
    class ScheduleTypeEditor : EnumEditor
    {
        public override void Attach(object value, Type type, object[] additionalValues)
        {
            base.Attach(value, type, additionalValues);

            this.SetItemSource(Constants.SupportedEventScheduleTypes, type);
            this.Editor.SelectedValue = Constants.SupportedEventScheduleTypes.FirstOrDefault();
        }
    }
}
