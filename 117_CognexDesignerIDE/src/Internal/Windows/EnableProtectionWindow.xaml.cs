/*
 * Dialog window that asks for a password twice and exposes it only when both entries are non-empty
 * and identical. The constructor announces the match flag once and focuses the first entry on
 * load. After that, the routed-event handler re-announces the flag whenever an entry may have
 * changed, so bound elements re-read it.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System;
using Cognex.Designer.Themes;
using Cognex.Designer.Themes.Controls;
namespace Cognex.Designer.IDE.Internal.Windows
{
    public partial class EnableProtectionWindow : DesignerDialogWindow, INotifyPropertyChanged
    {
        /// <summary>
        /// Both entries must be non-empty, and string.Equals compares them ordinally and
        /// case-sensitively, so "abc" and "ABC" do not match.
        /// </summary>
        public bool IsMatchingPassword => (!string.IsNullOrEmpty(FirstPassword != null ? FirstPassword.Password : null) && !string.IsNullOrEmpty(SecondPassword != null ? SecondPassword.Password : null) && string.Equals(FirstPassword.Password, SecondPassword.Password));
        /// <summary>
        /// Callers get an empty string, never null, when the entries are missing or differ.
        /// </summary>
        public string Password => IsMatchingPassword ? FirstPassword.Password : string.Empty;
        public event PropertyChangedEventHandler PropertyChanged;

        public EnableProtectionWindow()
        {
            InitializeComponent();
            // Raised once after InitializeComponent so bindings pick up the starting value.
            OnPropertyChanged(nameof(IsMatchingPassword));
            Loaded += (sender, args) => FirstPassword.Focus();
        }

        public EnableProtectionWindow(string title) : this()
        {
            Title = title;
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged == null)
                return;
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Raises the notification on every call, even if the flag did not actually change.
        /// </summary>
        private void OnIsMatchingPasswordMayHaveChanged(object sender, System.Windows.RoutedEventArgs e) => OnPropertyChanged(nameof(IsMatchingPassword));
    }
}
