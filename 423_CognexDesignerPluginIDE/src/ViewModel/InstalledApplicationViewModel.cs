/*
 * Holds an installed application's product code, upgrade code and version as editable text, and
 * converts them to and from the model's Guid and Version values. CreateModel builds a fresh model
 * from the text, UpdateModel writes it into the current model, and RefreshFromModel copies the
 * model back into the text. ValidateProperty checks that each text is present and parses, and
 * ValidateAll runs that check for all three properties. Each setter raises a change notification
 * only when the new string differs from the stored one.
 */
using Cognex.Designer.UI.Utils;
using System;
using System.ComponentModel;
using System.Text;

namespace Cognex.Designer.Plugin.IDE.ViewModel
{
    public partial class InstalledApplicationViewModel : ViewModelBase<InstalledApplication>
    {
        #region Variables
        /// <summary>
        /// Kept as raw text so that input which does not yet parse can still be held and reported
        /// by validation.
        /// </summary>
        private string _productCode;
        private string _upgradeCode;
        private string _version;
        #endregion

        #region Bindable Variables
        public string UpgradeCode
        {
            get => _upgradeCode;
            set
            {
                // This is an exact string comparison, so "1.0" and "1.0.0", or the same GUID in
                // different letter case, count as a change.
                if (_upgradeCode != value)
                {
                    _upgradeCode = value;
                    OnPropertyChanged("UpgradeCode");
                }
            }
        }
        public string ProductCode
        {
            get => _productCode;
            set
            {
                if (_productCode != value)
                {
                    _productCode = value;
                    OnPropertyChanged("ProductCode");
                }
            }
        }
        public string Version
        {
            get => _version;
            set
            {
                if (_version != value)
                {
                    _version = value;
                    OnPropertyChanged("Version");
                }
            }
        }
        #endregion

        #region Constructor
        public InstalledApplicationViewModel()
        {
        }
        #endregion

        #region ViewModel Override Methods
        /// <summary>
        /// Returns a new model and leaves Model untouched; "2.1" becomes Version 2.1, while "2"
        /// fails to parse because Version needs at least major and minor.
        /// </summary>
        public override InstalledApplication CreateModel()
        {
            var installedApplication = new InstalledApplication();
            // Guid.Parse throws on text that is not a GUID; ValidateProperty rejects such text, so
            // after validation passes the codes here can be parsed.
            installedApplication.ProductCode = Guid.Parse(ProductCode);
            installedApplication.UpgradeCode = Guid.Parse(UpgradeCode);
            installedApplication.Version = System.Version.Parse(Version);

            return installedApplication;
        }
        /// <summary>
        /// With a null Model, updateOrCreate true first installs an empty model, and false throws
        /// instead.
        /// </summary>
        public override InstalledApplication UpdateModel(bool updateOrCreate = true)
        {
            if (Model == null)
            {
                if (updateOrCreate)
                {
                    SetModel(new InstalledApplication());
                }
                else
                {
                    throw new NullReferenceException("Model is null");
                }
            }
            // Parsing runs after SetModel, so a parse failure here can leave a newly created,
            // empty model in place.
            Model.ProductCode = Guid.Parse(ProductCode);
            Model.UpgradeCode = Guid.Parse(UpgradeCode);
            Model.Version = System.Version.Parse(Version);

            return Model;
        }
        /// <summary>
        /// Requires a model; ToString writes GUIDs as lowercase hyphenated text, so refreshed text
        /// can differ from what was typed and raise change notifications.
        /// </summary>
        public override void RefreshFromModel()
        {
            if (Model == null)
            {
                throw new NullReferenceException("Model is null");
            }
            UpgradeCode = Model.UpgradeCode.ToString(); ;
            ProductCode = Model.ProductCode.ToString();
            Version = Model.Version.ToString();
        }
        #endregion

        #region Base ViewModel Validation Methods
        protected override bool ValidateProperty(string propertyName, out string errorMessage)
        {
            switch (propertyName)
            {
                case "UpgradeCode":
                    // The blank check comes first, so the "not a valid" message is given only for
                    // non-blank text.
                    if (String.IsNullOrWhiteSpace(UpgradeCode))
                    {
                        errorMessage = "UpgradeCode cannot be empty.";
                    }
                    else if (!Guid.TryParse(UpgradeCode, out _))
                    {
                        errorMessage = "UpgradeCode is not a valid GUID.";
                    }
                    else
                    {
                        errorMessage = string.Empty;
                    }
                    break;
                case "ProductCode":
                    if (String.IsNullOrWhiteSpace(ProductCode))
                    {
                        errorMessage = "ProductCode cannot be empty.";
                    }
                    else if (!Guid.TryParse(ProductCode, out _))
                    {
                        errorMessage = "ProductCode is not a valid GUID.";
                    }
                    else
                    {
                        errorMessage = string.Empty;
                    }
                    break;
                case "Version":
                    if (String.IsNullOrWhiteSpace(Version))
                    {
                        errorMessage = "Version cannot be empty.";
                    }
                    else if (!System.Version.TryParse(Version, out _))
                    {
                        errorMessage = "Version is not a valid version.";
                    }
                    else
                    {
                        errorMessage = string.Empty;
                    }
                    break;
                // Properties not named here always pass.
                default:
                    errorMessage = string.Empty;
                    break;
            }
            // Blank or whitespace fails, and so does text that would not parse.
            return string.IsNullOrEmpty(errorMessage);
        }

        /// <summary>
        /// Checks the three properties in a fixed order and passes only if the builder is still
        /// empty afterwards.
        /// </summary>
        protected override bool ValidateAll(out string errorMessage)
        {
            var sb = new StringBuilder();
            AddIfError("ProductCode", ref sb);
            AddIfError("UpgradeCode", ref sb);
            AddIfError("Version", ref sb);

            errorMessage = sb.ToString();

            return string.IsNullOrEmpty(errorMessage);
        }
        #endregion
    }
}
