/*
 * Plain text-box editor for string properties; the base class binds the value through
 * TextBox.Text.
 */
using System.Windows.Controls;

namespace Cognex.Designer.IDE.TypeEditors.Internal
{
    [ExportTypeEditor("string", typeof(string))]
    class StringEditor : TypeEditor<TextBox>
    {
        protected override void SetValueDependencyProperty()
        {
            ValueProperty = TextBox.TextProperty;
        }
    }
}
