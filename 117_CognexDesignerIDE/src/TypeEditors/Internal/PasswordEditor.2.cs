/*
 * Edits values tagged as passwords with a PasswordEntry control, whose PasswordProperty is the
 * dependency property the base editor binds values through.
 */
using Cognex.Designer.IDE.Controls.Internal;
using System.Windows;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.IDE.TypeEditors.Internal
{
    [ExportTypeEditor("password")]
    internal class PasswordEditor : TypeEditor<PasswordEntry>
    {
        protected override void SetValueDependencyProperty()
        {
            ValueProperty = PasswordEntry.PasswordProperty;
        }
    }
}
