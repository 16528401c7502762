/*
 * An enum type editor that limits its choices to Constants.SupportedEventScheduleTypes and
 * preselects the first one.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Composition;
using System.Windows.Controls;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.IDE.TypeEditors;
using Cognex.Designer.IDE.TypeEditors.Internal;

namespace TypeEditors
{
    [ExportTypeEditor("scheduleTypeEditor")]
    class ScheduleTypeEditor : EnumEditor
    {
        public override void Attach(object component, Type type, object[] args)
        {
            base.Attach(component, type, args);
            base.SetItemSource(Constants.SupportedEventScheduleTypes, type);
            // If the supported list is empty, FirstOrDefault gives the element type's default
            // instead.
            Editor.SelectedValue = Constants.SupportedEventScheduleTypes.FirstOrDefault();
        }
    }
}
