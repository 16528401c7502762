using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Modbus.IDE.Internal.Documents;
using Cognex.Designer.Modbus.IDE.Internal.Helpers;
using Cognex.Designer.UI.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;

namespace Cognex.Designer.Modbus.IDE.Internal.ViewModels
{
    /// <summary>
    /// Object model for tag creation, validation, and <code>ICommand</code> handling for <see cref="CreateTagWindow"/>.
    /// </summary>
    public class CreateTagWindowViewModel : NotifyObject, IDataErrorInfo
    {
        /// <summary>
        /// Built on first read and reused; the parameter must be the dialog window, and setting its
        /// DialogResult closes it.
        /// </summary>
        private ICommand _acceptCommand;

        private ICommand _cancelCommand;

        private bool _isValid;

        private string _tagName;

        private Type _type;

        /// <summary>
        /// A command that accepts the dialog and closes the window.
        /// </summary>
        public ICommand AcceptCommand => _acceptCommand ?? (_acceptCommand = new RelayCommand<CreateTagWindow>(window => window.DialogResult = true));

        /// <summary>
        /// Returns the set of types that can be created as a tag.
        /// </summary>
        public IEnumerable<Type> AllowedTypes
        {
            get
            {
                // Only these types are offered, and the sequence is rebuilt each time it is
                // enumerated.
                yield return typeof(bool);
                yield return typeof(short);
                yield return typeof(ushort);
                yield return typeof(int);
                yield return typeof(uint);
                yield return typeof(long);
                yield return typeof(ulong);
                yield return typeof(decimal);
                yield return typeof(bool[]);
                yield return typeof(short[]);
                yield return typeof(byte[]);
                yield return typeof(string);
                yield return typeof(float);
                yield return typeof(double);
            }
        }

        /// <summary>
        /// A command that closes the window.
        /// </summary>
        public ICommand CancelCommand => _cancelCommand
                                         ??
                                         (_cancelCommand =
                                             new RelayCommand<CreateTagWindow>(window => window.DialogResult = false));

        /// <inheritdoc cref="IDataErrorInfo"/>
        public string Error => string.Empty;

        /// <summary>
        /// Computed field indicating whether validation currently passes.
        /// </summary>
        public bool IsValid
        {
            get => _isValid;
            private set
            {
                // The change is raised only on a real flip, so bound controls refresh once per
                // transition.
                if (_isValid == value)
                {
                    return;
                }

                _isValid = value;
                OnPropertyChanged(() => IsValid);
            }
        }

        /// <summary>
        /// Gets or sets the name of the new tag.
        /// </summary>
        public string TagName
        {
            get => _tagName;

            set
            {
                // Skipping identical values avoids redundant notifications and revalidation when
                // bindings write back the same text.
                if (_tagName == value)
                {
                    return;
                }

                _tagName = value;
                OnPropertyChanged(() => TagName);
                // Revalidate after the notification so IsValid reflects the new name, since a name
                // change alone can flip validity.
                UpdateIsValid();
            }
        }

        /// <summary>
        /// Gets or sets the type of the new tag.
        /// </summary>
        public Type Type
        {
            get => _type;

            set
            {
                if (_type == value)
                {
                    return;
                }

                _type = value;
                OnPropertyChanged(() => Type);
                // A cleared type makes the dialog invalid even when the name passes.
                UpdateIsValid();
            }
        }

        /// <inheritdoc cref="IDataErrorInfo"/>
        public string this[string columnName] =>
            columnName == nameof(TagName)
                ? TagHelpers.ValidateNewTag(TagName ?? string.Empty)
                : columnName == nameof(Type) && Type == null
                    ? "A tag type must be selected."
                    : string.Empty;

        /// <summary>
        /// Caches the result of validation that marks an error in any property as invalid data.
        /// </summary>
        internal void UpdateIsValid()
        {
            // Valid only when the validator returns null, empty or whitespace for the name and a
            // type is chosen. IsValid stays false until a setter first runs.
            IsValid = string.IsNullOrWhiteSpace(TagHelpers.ValidateNewTag(TagName))
                      && Type != null;
        }
    }
}
