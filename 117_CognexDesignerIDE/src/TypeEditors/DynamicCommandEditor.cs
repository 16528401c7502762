/*
 * Registered as the "Command" editor for DynamicCommand values, it hosts a DynamicCommandControl.
 * After the base records the type and options, Attach sets the control's zone and then refreshes
 * its list.
 */
using System;
using System.Windows;
using Cognex.Designer.IDE.Internal.Commands;

namespace Cognex.Designer.IDE.TypeEditors
{
    [ExportTypeEditor("Command", new Type[] { typeof(Core.Functions.DynamicCommand) })]
    public class DynamicCommandEditor : TypeEditor<DynamicCommandControl>
    {
        public override void Attach(object initialValue, Type expectedDataType, object[] options)
        {
            base.Attach(initialValue, expectedDataType, options);

            // options must be a non-null array; a present first option must be a string, e.g. the
            // zone, or the cast throws.
            if ((options.Length > 0))
            {
                Editor.Zone = (string)options[0];
            }
            else
            {
                Editor.Zone = string.Empty;
            }
            Editor.UpdateList();
        }

        protected override void SetControlProperties()
        {
            base.SetControlProperties();
        }

        protected override void SetValueDependencyProperty()
        {
            ValueProperty = DynamicCommandControl.ValueProperty;
        }
    }
}
