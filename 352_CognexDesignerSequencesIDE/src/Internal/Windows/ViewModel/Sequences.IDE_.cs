/*
 * Holds the editable rows of a pin table. PinInfoCollection is a named observable list of PinInfo
 * rows. Each PinInfo carries a name and a System.Type and raises change notifications for data
 * binding. It overrides ValidatedRow's GetRowLevelErrors to report a column-specific error for an
 * invalid short name or a missing type.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

using Cognex.Designer.Sequences;

using Cognex.Designer.Controls.Validation;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.IDE.Properties;


namespace Cognex.Designer.Sequences.IDE.Internal.Windows.ViewModel
{
    public class PinInfoCollection : ObservableCollection<PinInfo>
    {
        public PinInfoCollection(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    public class PinInfo : ValidatedRow
    {
        /// <summary>
        /// The type may be null here even though the Type setter rejects null; such a row is then
        /// flagged by GetRowLevelErrors.
        /// </summary>
        public PinInfo(string name, Type type)
        {
            _name = name;
            _type = type;
        }

        public bool CanEdit => OriginalPin.CanEdit();

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        public Type Type
        {
            get
            {
                return _type;
            }
            set
            {
                if (_type != value)
                {
                    // Null is rejected only when it differs from the current value, so assigning
                    // null to a row whose type is already null does nothing.
                    if (value == null)
                    {
                        throw new ArgumentNullException(nameof(value));
                    }

                    _type = value;
                    OnPropertyChanged("Type");
                    // TypeName is derived from _type, so it must be announced whenever Type
                    // changes.
                    OnPropertyChanged("TypeName");
                }
            }
        }

        public string TypeName
        {
            get
            {
                return SystemTypeResolver.TypeToName(_type);
            }

            set
            {
                // Goes through the Type setter, so a name that resolves to null throws
                // ArgumentNullException, and resolving to the current type raises no notification.
                Type = SystemTypeResolver.TypeFromName(value);
            }
        }

        internal Pin OriginalPin { get; private set; }

        internal bool IsDuplicateName
        {
            get
            {
                return _isDuplicateName;
            }
            set
            {
                // Unlike Name and Type, this notifies on every assignment, even when the value is
                // unchanged.
                _isDuplicateName = value;
                OnPropertyChanged("IsDuplicateName");

                // Also announces NameCellToolTip, so bindings to that property name re-read it
                // when the duplicate state changes.
                this.OnPropertyChanged("NameCellToolTip");
            }
        }

        protected override IEnumerable<TableError> GetRowLevelErrors()
        {
            // IsShortNameValid fills this through ref with the message to show when the name
            // fails.
            string nameError = "";
            if (!ObjectRegister.IsShortNameValid(_name, ref nameError))
            {
                // Each error is tied to a column name: Name here and Type below. One row can yield
                // both errors.
                yield return new TableError(nameError, new[] { "Name" });
            }

            if (_type == null)
            {
                yield return new TableError(
                    Resources.TypeNotSpecified,
                    new[] { "Type" });
            }
        }

        private string _name;
        private Type _type;

        private bool _isDuplicateName;
    }
}
