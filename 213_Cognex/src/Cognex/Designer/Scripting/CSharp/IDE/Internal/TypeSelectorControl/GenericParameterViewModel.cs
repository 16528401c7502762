/*
 * Wraps one custom generic parameter for a type selector and holds the type the user picked for
 * it. Setting DataType turns a System.Type into a selector item through TypeSelectorHelpers and
 * the type provider. That item is then assigned through SelectedType, so both properties raise
 * change notifications and the internal TypeChanged event fires. Equality and hashing compare the
 * parameter name and the selected item, so two view models with the same name and the same
 * selection are equal.
 */
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Scripting.CSharp.Internal.TypeProvider;
using System;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.Scripting.CSharp.IDE.Internal.TypeSelectorControl
{
    public class GenericParameterViewModel : NotifyObject
    {
        /// <summary>
        /// Only the parameter's Name is read here.
        /// </summary>
        private readonly CustomGenericParameter parameter;

        /// <summary>
        /// Used only when DataType is set, to map a System.Type to a selector item.
        /// </summary>
        private readonly ICSharpTypeProvider typeProvider;

        private TypeSelectorItemViewModel selectedType;

        internal event EventHandler TypeChanged;

        public GenericParameterViewModel(CustomGenericParameter p, ICSharpTypeProvider typeProvider)
        {
            parameter = p;
            this.typeProvider = typeProvider;
        }

        public Type DataType
        {
            get
            {
                // Stays null until a type is chosen, so DataType reads null as well.
                return selectedType?.DataType;
            }
            set
            {
                // Going through SelectedType means that setting DataType also raises both
                // notifications and TypeChanged.
                SelectedType = TypeSelectorHelpers.ResolveType(value, typeProvider);
            }
        }

        public string ParameterName
        {
            get
            {
                return parameter.Name;
            }
        }

        public TypeSelectorItemViewModel SelectedType
        {
            get
            {
                return selectedType;
            }
            set
            {
                // There is no equality check, so assigning the same item again still notifies
                // listeners and fires TypeChanged.
                selectedType = value;
                OnPropertyChanged(() => SelectedType);
                OnPropertyChanged(() => DataType);
                OnTypeChanged();
            }
        }

        internal bool IsValid
        {
            get
            {
                // Returns true only once some type has been selected.
                if (selectedType == null)
                {
                    return false;
                }
                return selectedType != null;
            }
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // The same reference returns true at once. Otherwise the runtime types must match
            // exactly, so a subclass instance never equals a base instance.
            if (!ReferenceEquals(this, obj))
            {
                if (obj.GetType() != GetType())
                {
                    return false;
                }
                return Equals((GenericParameterViewModel)obj);
            }
            return true;
        }

        public override int GetHashCode()
        {
            // The hash mixes the name and the selection. Picking another type changes the hash of
            // the same instance.
            return (ParameterName != null ? ParameterName.GetHashCode() : 0) * 397 ^ (selectedType != null ? selectedType.GetHashCode() : 0);
        }

        public static bool operator ==(GenericParameterViewModel left, GenericParameterViewModel right)
        {
            // object.Equals handles null on either side before it calls the override.
            return object.Equals(left, right);
        }

        public static bool operator !=(GenericParameterViewModel left, GenericParameterViewModel right)
        {
            return !object.Equals(left, right);
        }

        protected bool Equals(GenericParameterViewModel other)
        {
            // The parameter is assumed to be non-null. The public override checks for null before
            // calling this.
            if (object.Equals(ParameterName, other.ParameterName))
            {
                return object.Equals(selectedType, other.selectedType);
            }
            return false;
        }

        protected virtual void OnTypeChanged()
        {
            this.TypeChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
