/*
 * Keeps binding descriptors keyed by bound property name, with at most one per property, and
 * switches their bindings on or off as a group. Add replaces an existing entry by calling Remove,
 * which disables the displaced binding before dropping it. Setting Enabled pushes the flag to the
 * bindings of the descriptors held at that moment. Descriptors added later keep whatever state
 * their binding already has until Enabled is set again.
 */
using Cognex.Designer.Core.Bindings;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Designer.HMI.Internal.Bindings
{
    public class BindingCollection
    {
        private readonly Dictionary<string, BindingDescriptor> _bindingDictionary;
        private bool _enabled;

        public BindingCollection()
        {
            _bindingDictionary = new Dictionary<string, BindingDescriptor>();
        }

        public bool Enabled
        {
            get => _enabled;
            set
            {
                _enabled = value;
                EnableChangeHandler();
            }
        }

        public void Add(BindingDescriptor descriptor)
        {
            // Replacing goes through Remove so the displaced binding is disabled rather than left
            // running.
            if (_bindingDictionary.ContainsKey(descriptor.BoundPropertyName))
            {
                Remove(descriptor.BoundPropertyName);
            }
            // The key is BoundPropertyName, so a null name makes Dictionary.Add throw
            // ArgumentNullException.
            _bindingDictionary.Add(descriptor.BoundPropertyName, descriptor);
        }

        public BindingDescriptor GetBinding(string bindingName)
        {
            if (string.IsNullOrEmpty(bindingName))
            {
                return null;
            }
            // An unknown name yields null instead of a KeyNotFoundException.
            return _bindingDictionary.ContainsKey(bindingName) ? _bindingDictionary[bindingName] : null;
        }

        public void Remove(string name)
        {
            if (_bindingDictionary.ContainsKey(name))
            {
                BindingDescriptor descriptor = _bindingDictionary[name];
                if (descriptor.Binding != null)
                {
                    descriptor.Binding.Enabled = false;
                }

                _bindingDictionary.Remove(name);
            }
        }

        public BindingDescriptor[] ToDescriptorArray()
        {
            return _bindingDictionary.Values.ToArray();
        }

        #region Helper methods

        private void EnableChangeHandler()
        {
            // Descriptors whose Binding is null are skipped.
            foreach(BindingDescriptor descriptor in _bindingDictionary.Values)
            {
                if (descriptor.Binding != null)
                {
                    descriptor.Binding.Enabled = _enabled;
                }
            }
        }

        #endregion
    }
}
