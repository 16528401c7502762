/*
 * Holds one editable pin row with a name and a type, and reports per-row validation errors to the
 * ValidatedRow base. Property setters raise change notifications so bound views refresh.
 * IsDuplicateName is set from outside the row, and it feeds the validation errors.
 */
using System;
using System.Collections.Generic;
using Cognex.Designer.Controls.Validation;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.IDE.Properties;

namespace Cognex.Designer.Sequences.IDE.Internal.Windows.ViewModel
{
    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    public class PinInfo : ValidatedRow
    {
        private bool _isDuplicateName;
        private string _name;
        private Type _type;
        private Pin _originalPin;

        public PinInfo(string name, Type type)
        {
            _name = name;
            _type = type;
        }

        public bool CanEdit => OriginalPin.CanEdit();

        public string Name
        {
            get => _name;
            set
            {
                // Ordinal comparison, so a change in case alone, such as "a" to "A", still counts
                // as a change and raises a notification.
                if (!string.Equals(_name, value, StringComparison.Ordinal))
                {
                    _name = value;
                    OnPropertyChanged(nameof(Name));
                }
            }
        }

        public Type Type
        {
            get => _type;
            set
            {
                if (_type != value)
                {
                    // The null check runs only after the inequality test, so setting null when the
                    // type is already null does nothing. The constructor does not check for null,
                    // so a null type is reported by GetRowLevelErrors instead.
                    if (value == null)
                        throw new ArgumentNullException(nameof(value), "Type must not be null.");

                    _type = value;
                    OnPropertyChanged(nameof(Type));
                    // TypeName is derived from _type, so both notifications are needed.
                    OnPropertyChanged(nameof(TypeName));
                }
            }
        }

        public string TypeName
        {
            get => SystemTypeResolver.TypeToName(_type);
            // Routed through Type, so if TypeFromName yields null the setter throws.
            set => Type = SystemTypeResolver.TypeFromName(value);
        }

        internal Pin OriginalPin
        {
            get => _originalPin;
            private set => _originalPin = value;
        }

        internal bool IsDuplicateName
        {
            get => _isDuplicateName;
            set
            {
                _isDuplicateName = value;
                OnPropertyChanged(nameof(IsDuplicateName));
                // Also notifies "Error" so bindings re-read the row's error text when the flag
                // changes.
                OnPropertyChanged("Error");
            }
        }

        protected override IEnumerable<TableError> GetRowLevelErrors()
        {
            // IsShortNameValid fills message through ref. Errors are yielded in order (name
            // validity, duplicate, missing type), each tied to its column.
            string message = "";
            if (!ObjectRegister.IsShortNameValid(Name, ref message))
                yield return new TableError(message, new[] { nameof(Name) });
            if (_isDuplicateName)
                yield return new TableError(Resources.DuplicateNames, new[] { nameof(Name) });
            if (_type is null)
                yield return new TableError(Resources.TypeNotSpecified, new[] { nameof(Type) });
        }
    }
}
