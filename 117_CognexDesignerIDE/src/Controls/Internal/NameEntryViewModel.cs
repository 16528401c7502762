/*
 * Keeps a short name and a parent namespace path, joins them into a dotted full name, and
 * validates both against the register resolved from the service locator. Every constructor
 * resolves the register first. The handle constructor then passes the handle to SetModel, and
 * RefreshFromModel copies the model's parent name and short name into the two properties.
 * Validation takes one of two routes. With a model set, only the rename rule on the short name
 * applies. Without one, the short name must be non-empty and valid, and the full name must be well
 * formed and not already registered.
 */
using System.Collections.Generic;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Properties;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;

namespace Cognex.Designer.IDE.Controls.Internal
{
    using Resources = Cognex.Designer.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// View model class for editing a short name.
    /// </summary>
    public sealed class NameEntryViewModel : ViewModelBase<Handle>
    {
        /// <summary>
        /// Resolved once in each constructor and used for the existence and rename checks during
        /// validation.
        /// </summary>
        private readonly IRegister _register;
        private string _parentPath;
        private string _shortName;

        /// <summary>
        /// Creates an instance of the <see cref="NameEntryViewModel"/> class without a name; the
        /// editor sets one (or a model) later.
        /// </summary>
        public NameEntryViewModel()
        {
            _register = Locator.Current.GetInstance<IRegister>();
        }

        /// <summary>
        /// Creates an instance of the <see cref="NameEntryViewModel"/> class.
        /// </summary>
        public NameEntryViewModel(string shortName, string parentPath)
        {
            _register = Locator.Current.GetInstance<IRegister>();
            ShortName = shortName;
            ParentPath = parentPath;
        }
        /// <summary>
        /// Creates an instance of the <see cref="NameEntryViewModel"/> class.
        /// </summary>
        public NameEntryViewModel(Handle handle)
        {
            _register = Locator.Current.GetInstance<IRegister>();
            SetModel(handle);
        }

        /// <summary>
        /// The current shortname of the handle.
        /// </summary>
        public string ShortName
        {
            get { return _shortName; }
            set
            {
                _shortName = value;
                OnPropertyChanged(nameof(ShortName));
            }
        }

        /// <summary>
        /// The current parent namespace path.
        /// </summary>
        public string ParentPath
        {
            get { return _parentPath; }
            set
            {
                _parentPath = value;
                OnPropertyChanged(nameof(ParentPath));
            }
        }
        /// <summary>
        /// The full name built from the parent namespace path and the short name.
        /// </summary>
        public string FullName
        {
            get
            {
                // Example: ParentPath "A.B" with ShortName "c" gives "A.B.c". An empty ShortName
                // gives "A.B." with a trailing dot, and both empty give an empty string.
                var fullName = string.Empty;
                if (!string.IsNullOrEmpty(ParentPath))
                    fullName = ParentPath + ".";

                if (string.IsNullOrEmpty(ShortName))
                    return fullName;

                fullName = fullName + ShortName;
                return fullName;
            }
        }
        /// <inheritdoc />
        public override void RefreshFromModel()
        {
            if (Model != null)
            {
                // The parent is cast to Handle to read its Name. A handle without a parent gives a
                // null path, so FullName is then just the short name.
                ParentPath = Model.Parent != null ? ((Handle)Model.Parent).Name : null;
                ShortName = Model.ShortName;
            }
            else
            {
                ParentPath = null;
                ShortName = null;
            }
        }

        /// <inheritdoc />
        protected override IEnumerable<string> GetPropertiesToValidate()
        {
            return new[] {nameof(ShortName), nameof(ParentPath)};
        }

        /// <inheritdoc />
        protected override bool ValidateProperty(string propertyName, out string errorMessage)
        {
            errorMessage = string.Empty;

            switch (propertyName)
            {
                case nameof(ShortName):
                    return ValidateShortName(ref errorMessage);
                case nameof(ParentPath):
                    return ValidateParentPath(ref errorMessage);
            }
            // Reached only for property names the switch does not handle. Since errorMessage is
            // still empty here, such properties count as valid.
            return string.IsNullOrWhiteSpace(errorMessage);
        }

        private bool ValidateParentPath(ref string errorMessage)
        {
            // With a model set, the parent path always passes, and the rename check on ShortName
            // is the only rule applied.
            if (Model != null)
                return true;

            var message = string.Empty;
            // With no parent, the full name equals the short name, so the qualified-name format
            // check is skipped and only uniqueness is tested.
            if (string.IsNullOrEmpty(ParentPath))
            {
                if (_register.Exists(FullName))
                {
                    errorMessage = Resources.NameAlreadyExists;
                    return false;
                }

                return true;
            }

            if (!ObjectRegister.IsFullyQualifiedNameValid(FullName, ref message))
            {
                errorMessage = message;
                return false;
            }

            if (_register.Exists(FullName))
            {
                errorMessage = Resources.NameAlreadyExists;
                return false;
            }

            return true;
        }

        private bool ValidateShortName(ref string errorMessage)
        {
            if (Model != null)
            {
                // Rename rules are delegated to ObjectRegister with the register and the current
                // model. The empty and format checks below do not run in this case.
                return ObjectRegister.IsRenameValid(_register, Model, ShortName, ref errorMessage);
            }
            if (string.IsNullOrEmpty(ShortName))
            {
                errorMessage = Resources.NameCanNotBeEmpty;
                return false;
            }
            if (!ObjectRegister.IsShortNameValid(ShortName, ref errorMessage))
                return false;
            // The short name is also rejected when the combined full name fails the parent path
            // rules. A duplicate name therefore reports an error on both properties.
            return ValidateParentPath(ref errorMessage);
        }
    }
}
