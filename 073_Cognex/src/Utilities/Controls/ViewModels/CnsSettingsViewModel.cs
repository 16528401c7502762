/*
 * Holds editable connection settings (an address, a password and a read-only host name) for a
 * settings view, and reports whether they are valid. A change to Address or Password goes through
 * SetField, and IsValid is re-announced only when the value really changed. HostName is set only
 * through Initialize, which seeds all three values from a Cns record. The command does not touch
 * the settings: it only asks the injected opener to show the support page.
 */
using System;
using System.Linq;
using System.Security;
using System.Windows.Input;
using Cognex.Extensions;
using Cognex.Mvvm;
using Cognex.Utilities.Controls.ViewModels.Common;
using Cognex.Utilities.Controls.ViewModels.Interfaces;
using Cognex.Utilities.Sdk.API.Controller.SecureConnectionConfiguration;
using System.Reactive.Linq;
using System.Reactive;

namespace Cognex.Utilities.Controls.ViewModels
{
    public class CnsSettingsViewModel : StandaloneViewModel
    {
        private readonly IWebPageOpener webPageOpener;
        private readonly ICnsUtilities cnsUtilities;
        private string address;
        private SecureString password;
        private string hostName;
        /// <summary>
        /// Emits one Unit for each change of Address, Password or HostName, so subscribers learn
        /// that something changed but not which value.
        /// </summary>
        private readonly IObservable<Unit> hasChanged;
        private readonly ICommand getCnsCommand;

        public CnsSettingsViewModel(IWebPageOpener webPageOpener, ICnsUtilities cnsUtilities)
        {
            this.webPageOpener = webPageOpener;
            this.cnsUtilities = cnsUtilities;
            this.hasChanged = this.OnPropertiesChange(nameof(Address), nameof(Password), nameof(HostName))
                .Select(_ => Unit.Default);
            this.getCnsCommand = new DelegateCommand(this.GetCns);
        }

        public IObservable<Unit> HasChangedStream => this.hasChanged;

        public ICommand GetCnsCommand => this.getCnsCommand;

        public string Address
        {
            get => this.address;
            set
            {
                // SetField returns false when the new value equals the stored one, and then no
                // IsValid notification follows.
                if (!this.SetField(ref this.address, value, nameof(this.Address)))
                {
                    return;
                }

                this.FirePropertyChangedExplicit(nameof(this.IsValid));
            }
        }

        public SecureString Password
        {
            get => this.password;
            set
            {
                if (!this.SetField(ref this.password, value, nameof(this.Password)))
                {
                    return;
                }

                this.FirePropertyChangedExplicit(nameof(this.IsValid));
            }
        }

        public string HostName
        {
            get => this.hostName;
            private set
            {
                this.SetField(ref this.hostName, value, nameof(this.HostName));
            }
        }

        /// <summary>
        /// Password must be non-null here; Initialize ensures this. For example, an address of "  "
        /// with any password gives false, because whitespace-only addresses count as empty.
        /// </summary>
        public bool IsValid => !string.IsNullOrWhiteSpace(this.Address) && this.Password.Length > 0;

        public void Initialize(Cns cns, string hostName)
        {
            this.HostName = hostName;
            // An absent Cns or null password still yields an empty, non-null SecureString, so
            // IsValid is false rather than throwing. Set before Address, so that the IsValid
            // change Address raises can be read.
            this.Password = this.GetSecureString(cns?.Password);
            this.Address = cns?.Address;
        }

        /// <summary>
        /// Copies the input one character at a time into a new SecureString; a null input leaves it
        /// empty with length zero.
        /// </summary>
        private SecureString GetSecureString(string inputString)
        {
            SecureString secureString = new SecureString();

            inputString?.ForEach(c =>
            {
                secureString.AppendChar(c);
            });

            return secureString;
        }

        /// <summary>
        /// Ignores the current settings and only asks the opener to show the support page.
        /// </summary>
        private void GetCns()
        {
            this.webPageOpener.OpenCnsSupportPage();
        }
    }
}
