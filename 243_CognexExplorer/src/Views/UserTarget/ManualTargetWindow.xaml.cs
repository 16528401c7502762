namespace Cognex.Explorer.Views.UserTarget
{
    using System.Diagnostics.CodeAnalysis;
    using System.Linq.Expressions;
    using System.Net;
    using System.Text.RegularExpressions;
    using System.Windows;
    using System.Windows.Controls;

    using Cognex.Designer.Themes.Controls;
    using Cognex.Explorer.ViewModels;

    /// <summary>
    /// Interaction logic for ManualTargetWindow.xaml
    /// </summary>
    public partial class ManualTargetWindow : DesignerDialogWindow
    {
        private _ViewModel m_ViewModel = new _ViewModel();

        public ManualTargetWindow()
        {
            this.InitializeComponent();
            this.DataContext = this.m_ViewModel;
        }

        public string ControllerAddress
        {
            get => this.m_ViewModel.Address;
            set => this.m_ViewModel.Address = value;
        }

        /// <summary>
        /// OK button was clicked
        /// </summary>
        /// <param name="sender"><see cref="T:System.Object" />.</param>
        /// <param name="e"><see cref="T:System.Windows.RoutedEventArgs" />.</param>
        private void Ok_Click(object sender, RoutedEventArgs e) => this.DialogResult = true;

        /// <summary>
        /// View model holding the address entered in the dialog
        /// </summary>
        private class _ViewModel : ViewModelBase
        {
            private string m_Address;
            public string Address
            {
                get => this.m_Address;
                set
                {
                    this.m_Address = value;
                    this.ValidateAddress();
                }
            }

            public bool IsValid => !this.HasErrors;

            private bool IsValidIpAddress(string address)
            {
                if (string.IsNullOrWhiteSpace(address))
                {
                    return false;
                }

                // This check isn't technically required since we would utilize the
                // IPAddress.TryParse check below, but we use this check instead in order to prevent
                // the creation of an IPV6 address if entered
                if (!new Regex(Constants.IPV4AddressRegexPattern).IsMatch(address))
                {
                    return false;
                }

                return IPAddress.TryParse(address, out _);
            }

            private string ValidateIpAddress(string address)
            {
                // Stays null when the address is a usable IPv4 address, which clears the error.
                string result = default;

                if (this.IsValidIpAddress(address))
                {
                    if (this.Address == IPAddress.Any.ToString())
                    {
                        return string.Format(System.Globalization.CultureInfo.CurrentCulture, Strings.IpAddressInvalidMessage);
                    }
                    else if (this.Address == IPAddress.None.ToString())
                    {
                        return string.Format(System.Globalization.CultureInfo.CurrentCulture, Strings.IpAddressInvalidMessage);
                    }
                }
                else
                {
                    result = Strings.IPAddressIsNotAValidNetworkAddress;
                }

                return result;
            }

            /// <summary>
            /// Runs on every assignment, including null, so HasErrors always reflects the current
            /// text.
            /// </summary>
            private void ValidateAddress()
            {
                // Verify the primary network address
                string errorText = this.ValidateIpAddress(this.Address);

                // IsValid is derived from HasErrors, so its change is raised only after the error
                // is recorded.
                this.SetError(() => this.Address, errorText);
                this.OnPropertyChanged(nameof(this.IsValid));
            }
        }
    }
}
