/*
 * Type editor registered under the key filepath that shows a file-path control, seeding its text,
 * filter and path-exists check from the attach arguments.
 */
using System;
using System.Linq;
using Cognex.Designer.IDE.Controls.Internal;

namespace Cognex.Designer.IDE.TypeEditors.Internal
{
    [ExportTypeEditor("filepath")]
    internal class FilePathEditor : TypeEditor<FilePathEditControl>
    {
        public override void Attach(object initialValue, Type expectedDataType, object[] options)
        {
            base.Attach(initialValue, expectedDataType, options);

            Editor.Value = initialValue == null ? string.Empty : initialValue.ToString();
            Editor.Filter = options == null ? string.Empty : options.FirstOrDefault()?.ToString() ?? string.Empty;
            // The second option, if any, is passed to Convert.ToBoolean, so a missing option gives
            // false and a string such as "true" gives true.
            Editor.CheckPathExists = Convert.ToBoolean(options != null ? options.Skip(1).FirstOrDefault() : false);
        }

        protected override void SetValueDependencyProperty()
        {
            ValueProperty = FilePathEditControl.ValueProperty;
        }
    }
}
