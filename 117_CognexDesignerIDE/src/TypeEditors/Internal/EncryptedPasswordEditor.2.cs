/*
 * Registers an editor under the key "encryptedpassword" that edits values with an
 * EncryptedPasswordEntry control, binding the value to that control's PasswordObscuredProperty
 * rather than to a plain-text password property.
 */
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Controls.Internal;

namespace Cognex.Designer.IDE.TypeEditors.Internal
{
    [ExportTypeEditor("encryptedpassword")]
    internal class EncryptedPasswordEditor : TypeEditor<EncryptedPasswordEntry>
    {
        /// <summary>
        /// Sets the <see cref="TypeEditor{TEditControl}.ValueProperty"/> to the 
        /// <see cref="EncryptedPasswordEntry.PasswordObscuredProperty"/> 
        /// </summary>
        protected override void SetValueDependencyProperty()
        {
            ValueProperty = EncryptedPasswordEntry.PasswordObscuredProperty;
        }
    }
}
