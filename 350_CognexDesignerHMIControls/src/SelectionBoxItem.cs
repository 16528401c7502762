/*
 * Holds one entry of a selection list: a display name, a string value and a set of expression
 * bindings on its own properties. Each binding is built by a ControlBindingFactory and kept in a
 * BindingCollection. Only descriptors (property name plus expression) are serialized, and on load
 * the Bindings setter rebuilds live bindings through AddBinding. Enabled forwards to the
 * collection, which the owning SelectionBox switches on and off for every item.
 */
using System.Collections.Generic;
using Cognex.Designer.Core.Bindings;
using System.ComponentModel;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Expressions;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.HMI.Internal.Bindings;
using BindableAttribute = Cognex.Designer.Core.BindableAttribute;
using CategoryAttribute = Cognex.Designer.Core.CategoryAttribute;
using DisplayNameAttribute = Cognex.Designer.Core.DisplayNameAttribute;

namespace Cognex.Designer.HMI.Controls
{
    [DisplayName(typeof(Properties.Resources), "SelectionBoxItem")]
    [DataContract(Name="SelectionBoxItem")]
    public class SelectionBoxItem : IBindableObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Both fields are also created in OnDeserializing, because data contract deserialization
        /// does not run the constructor and the Bindings setter needs them.
        /// </summary>
        private BindingCollection _bindings;
        private ControlBindingFactory _bindingFactory;

        #region IBindableObject Members

        [DataMember]
        public BindingDescriptor[] Bindings
        {
            // Converts the stored bindings into plain descriptors so they can be written as a data
            // member.
            get { return _bindings.ToDescriptorArray(); }

            set
            {
                if (value == null)
                {
                    return;
                }

                // Each descriptor is turned into a live binding through AddBinding and added to
                // whatever bindings are already present; a null array leaves them unchanged.
                foreach (BindingDescriptor b in value)
                {
                    AddBinding(b.BoundPropertyName, b.Expression);
                }
            }
        }



        public bool Enabled
        {
            get
            {
                return _bindings.Enabled;
            }
            set { _bindings.Enabled = value; }
        }

        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region MEMBER VARIABLES

        private string _name;

        [DataMember]
        [DisplayName(typeof(Properties.Resources), "DisplayedName")]
        [Category(typeof(Properties.Resources), "Appearance")]
        [Bindable]
        [Editable(UpdateSourceTrigger.PropertyChanged)]
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                // The SelectionBox shows items through DisplayMemberPath "Name", so raising this
                // notification lets the displayed text follow changes.
                OnPropertyChanged("Name");
            }
        }

        private string _value;

        [DataMember]
        [DisplayName(typeof(Properties.Resources), "Value")]
        [Category(typeof(Properties.Resources), "Appearance")]
        [Editable(UpdateSourceTrigger.PropertyChanged)]
        public string Value
        {
            get { return _value; }
            // Raises no change notification, unlike Name; SelectionBox matches SelectedValue
            // against this through SelectedValuePath.
            set { _value = value; }
        }

        #endregion

        public void AddBinding(string propertyName, ExpressionData expression)
        {
            IBinding binding = _bindingFactory.CreateControlBinding(this, propertyName, expression);
            _bindings.Add(new BindingDescriptor { BoundPropertyName = propertyName, Expression = expression, Binding = binding });
        }


        public BindingDescriptor GetBinding(string name)
        {
            return _bindings.GetBinding(name);
        }

        public void RemoveBinding(string propertyName)
        {
            _bindings.Remove(propertyName);
        }

        public override string ToString()
        {
            // Returns null when no name has been set.
            return _name;
        }

        #region Protected Methods

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Reads the delegate into a local first, so an unsubscribe between the null check and
            // the call cannot leave a null to invoke.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler == null)
            {
                return;
            }
            handler(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        public SelectionBoxItem()
        {
            _bindings = new BindingCollection();
            _bindingFactory = new ControlBindingFactory();
        }

        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            _bindings = new BindingCollection();
            _bindingFactory = new ControlBindingFactory();
        }
    }
}
