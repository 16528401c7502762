using System;
using Cognex.Designer.Core.Internal.TypeLoader;
using Cognex.Designer.Core.ObjectModel;

namespace Cognex.Designer.IDE.Controls.Internal.TypeBrowser
{
    /// <summary>
    /// A view model that represents a generic parameter with a selected type.
    /// </summary>
    public class GenericParameterViewModel : NotifyObject
    {
        private readonly CustomGenericParameter _parameter;
        private TypeSelectorItemViewModel _selectedType;
        private EventHandler _typeChanged;

        #region Public Properties

        /// <summary>
        /// Gets the name of the generic parameter.
        /// </summary>
        public string ParameterName => _parameter.Name;

        /// <summary>
        /// Gets the or sets the type associated with this generic parameter.
        /// </summary>
        public TypeSelectorItemViewModel SelectedType
        {
            get => _selectedType;
            set
            {
                _selectedType = value;
                OnPropertyChanged(() => SelectedType);
                // Raised after the property notification and on every set, even when the same
                // value is assigned again.
                OnTypeChanged();
            }
        }

        internal event EventHandler TypeChanged
        {
            add => _typeChanged += value;
            remove => _typeChanged -= value;
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="GenericParameterViewModel"/> class for a given generic argument type.
        /// </summary>
        /// <param name="p">The generic parameter that is represented by this view model.</param>
        public GenericParameterViewModel(CustomGenericParameter p)
        {
            _parameter = p;
        }

        /// <summary>
        /// Returns a value indicating whether this <see cref="GenericParameterViewModel"/> has 
        /// valid selected type.
        /// </summary>
        internal bool IsValid => !(_selectedType == null) && _selectedType != null;

        /// <summary>
        /// Invokes the <see cref="TypeChanged"/> event.
        /// </summary>
        protected virtual void OnTypeChanged()
        {
            _typeChanged?.Invoke(this, EventArgs.Empty);
        }

        #region IEquatable

        protected bool Equals(GenericParameterViewModel other)
        {
            // Equality depends on the mutable selected type, so the hash code changes when
            // SelectedType is set. Instances should not be changed while they are held in hashed
            // collections.
            return Equals(ParameterName, other.ParameterName) && Equals(_selectedType, other._selectedType);
        }

        #endregion

        #region Public overrides

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Exact runtime types must match, so a subclass instance is never equal to a base
            // instance even when the name and selected type agree.
            if (obj.GetType() != GetType()) return false;
            return Equals((GenericParameterViewModel)obj);
        }

        public override int GetHashCode()
        {
            // Mixes both hashes so that swapping the name and the selected type gives different
            // values, and a null part counts as 0. For example, name hash 5 with no selected type
            // gives 5 * 397 ^ 0 = 1985.
            return (ParameterName != null ? ParameterName.GetHashCode() : 0) * 397 ^
                   (_selectedType != null ? _selectedType.GetHashCode() : 0);
        }

        public static bool operator ==(GenericParameterViewModel left, GenericParameterViewModel right)
        {
            // Goes through object.Equals, which handles null operands before calling the override.
            // Two nulls compare equal, and one null compares unequal, without recursing into this
            // operator.
            return Equals(left, right);
        }

        public static bool operator !=(GenericParameterViewModel left, GenericParameterViewModel right)
        {
            return !Equals(left, right);
        }

        #endregion
    }
}
