/*
 * Edits a password through PasswordEntry, binding its Password dependency property as the value.
 * Nothing else is configured.
 */
namespace Cognex.Designer.IDE.TypeEditors.Internal
{
    using Cognex.Designer.IDE.Controls.Internal;

    using Xceed.Wpf.Toolkit;

    [ExportTypeEditor("password")]
    internal class PasswordEditor : TypeEditor<PasswordEntry>
    {
        /// <summary>
        /// Marks the value dependency property.
        /// </summary>
        protected override void SetValueDependencyProperty()
        {
            this.ValueProperty = PasswordEntry.PasswordProperty;
        }
    }
}
