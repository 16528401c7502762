/*
 * Edits a value through an EncryptedPasswordEntry control, binding the editor's value to the
 * control's PasswordObscuredProperty rather than to plain password text.
 */
using Cognex.Designer.Controls;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.IDE.TypeEditors.Internal
{
  [ExportTypeEditor("encryptedpassword", new Type[] { })]
  internal class EncryptedPasswordEditor : TypeEditor<Cognex.Designer.IDE.Controls.Internal.EncryptedPasswordEntry>
  {
    protected override void SetValueDependencyProperty()
    {
      this.ValueProperty = Cognex.Designer.IDE.Controls.Internal.EncryptedPasswordEntry.PasswordObscuredProperty;
    }
  }
}
