using System.Windows;

using Cognex.Designer.Utils;

namespace Cognex.Designer.IDE.Controls.Internal
{
    /// <summary>
    /// Password entry that also exposes the password
    /// XOR-encrypted and Base64-encoded in PasswordObscured.
    /// </summary>
    internal class EncryptedPasswordEntry: PasswordEntry
    {

        public static readonly DependencyProperty PasswordObscuredProperty = DependencyProperty.Register("PasswordObscured", typeof(string), typeof(PasswordEntry), new FrameworkPropertyMetadata(""));

        static EncryptedPasswordEntry()
        {
            PasswordProperty.OverrideMetadata(typeof(EncryptedPasswordEntry), new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.None, OnPasswordChanged));
        }

        /// <summary>
        /// OnPasswordChanged callback
        /// </summary>
        /// <param name="dep">The dependency object</param>
        /// <param name="args">The new password (in plain text)</param>
        static void OnPasswordChanged(DependencyObject dep, DependencyPropertyChangedEventArgs args)
        {
            dep.SetValue(PasswordObscuredProperty, StringUtil.XOREncryptAndBase64(args.NewValue as string));
        }
    }
}
