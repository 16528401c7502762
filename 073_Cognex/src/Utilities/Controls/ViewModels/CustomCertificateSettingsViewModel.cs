/*
 * Lets the user pick a custom certificate as a public key file and a private key file, or holds
 * certificate content supplied through Initialize. The path setters raise change notifications for
 * the derived file-name and IsValid properties, and HasChangedStream emits whenever either path
 * changes. The browse commands send an OpenFileViewModel through Broadcast and store its chosen
 * file. GetCertificate then reads each chosen file, falling back to the stored content for any key
 * without a path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Cognex.Launcher.Controls.ViewModels.Common;
using Cognex.Mvvm;
using Cognex.Utilities.Controls.ViewModels.Common;
using Cognex.Utilities.Sdk.API.Controller.SecureConnectionConfiguration;

namespace Cognex.Utilities.Controls.ViewModels
{
    public class CustomCertificateSettingsViewModel : StandaloneViewModel
    {
        public CustomCertificateSettingsViewModel()
        {
            // Each notification is mapped to Unit, so subscribers learn only that a path changed,
            // not which one.
            HasChangedStream = this.OnPropertiesChange(
                    $"{nameof(PrivateKeyPath)}", $"{nameof(PublicKeyPath)}")
                .Select(ul => Unit.Default);

            BrowsePublicKeyCommand = new AsyncDelegateCommand(BrowsePublicKey);
            BrowsePrivateKeyCommand = new AsyncDelegateCommand(BrowsePrivateKey);
        }

        public string PrivateKeyPath
        {
            get => _privateKeyPath;
            set
            {
                if (SetField(ref _privateKeyPath, value, nameof(PrivateKeyPath)))
                {
                    FirePropertyChangedExplicit(nameof(PrivateKeyFileName));
                    FirePropertyChangedExplicit(nameof(IsValid));
                }
            }
        }

        public string PrivateKeyFileName => GetFileName(PrivateKeyPath, _privateKeyContent, Properties.Resources.LoadedCustomCertificatePlaceholder);

        public string PublicKeyPath
        {
            get => _publicKeyPath;
            set
            {
                if (SetField(ref _publicKeyPath, value, nameof(PublicKeyPath)))
                {
                    FirePropertyChangedExplicit(nameof(PublicKeyFileName));
                    FirePropertyChangedExplicit(nameof(IsValid));
                }
            }
        }

        public string PublicKeyFileName => GetFileName(PublicKeyPath, _publicKeyContent, Properties.Resources.LoadedCustomCertificatePlaceholder);

        public IObservable<Unit> HasChangedStream { get; }

        public AsyncDelegateCommand BrowsePublicKeyCommand { get; }

        public AsyncDelegateCommand BrowsePrivateKeyCommand { get; }

        public bool IsValid
        {
            get
            {
                // Valid when both paths are non-blank or both stored contents are non-empty; a
                // path for one key with stored content only for the other passes neither check.
                if (!String.IsNullOrWhiteSpace(PrivateKeyPath) && !String.IsNullOrWhiteSpace(PublicKeyPath))
                {
                    return true;
                }

                if (!String.IsNullOrEmpty(_privateKeyContent) && !String.IsNullOrEmpty(_publicKeyContent))
                {
                    return true;
                }

                return false;
            }
        }

        public Certificate GetCertificate()
        {
            // Each key uses its file if a path is set and otherwise the content from Initialize.
            // Files are read at call time, so a file moved after browsing makes File.ReadAllText
            // throw here.
            return new Certificate(
                PublicKeyPath != null ? File.ReadAllText(PublicKeyPath) : _publicKeyContent,
                PrivateKeyPath != null ? File.ReadAllText(PrivateKeyPath) : _privateKeyContent);
        }

        public void Initialize(Certificate customCertificate)
        {
            // Rsa goes to the private key and Cert to the public one, matching GetCertificate's
            // argument order. Paths are not cleared, so a path chosen earlier still wins over this
            // content.
            _privateKeyContent = customCertificate.Rsa;
            _publicKeyContent = customCertificate.Cert;
            // The contents are plain fields with no setter, so the dependent properties must be
            // notified by hand.
            FirePropertyChangedExplicit(nameof(IsValid));
            FirePropertyChangedExplicit(nameof(PublicKeyFileName));
            FirePropertyChangedExplicit(nameof(PrivateKeyFileName));
        }

        /// <summary>
        /// For example, a path ending in "server.rsa" gives "server.rsa"; a null path with stored
        /// content gives the placeholder; both null give an empty string.
        /// </summary>
        private string GetFileName(string path, string content, string placeholder)
        {
            if (path != null)
            {
                return Path.GetFileName(path);
            }

            return content == null ? String.Empty : placeholder;
        }

        private async Task BrowsePublicKey()
        {
            // A cancelled dialog yields null, which clears any earlier path and falls back to
            // stored content.
            PublicKeyPath = await LoadCertificatePath("CERT");
        }

        private async Task BrowsePrivateKey()
        {
            PrivateKeyPath = await LoadCertificatePath("RSA");
        }

        private async Task<string> LoadCertificatePath(string fileType)
        {
            // For "RSA" this builds one filter whose label uses "RSA" and whose pattern is
            // "*.rsa".
            var viewModel = new OpenFileViewModel
            {
                Filters = new List<FileViewModel.FileFilter>()
                {
                    new FileViewModel.FileFilter(String.Format(Properties.Resources.FilesOfType, fileType.ToUpper()), $"*.{fileType.ToLower()}")
                }
            };

            // When Broadcast returns false, no file is taken and the method returns null.
            if (await Broadcast(viewModel))
            {
                return viewModel.ChosenFile;
            }

            return null;
        }

        private string _privateKeyPath;
        private string _publicKeyPath;
        private string _privateKeyContent;
        private string _publicKeyContent;
    }
}
