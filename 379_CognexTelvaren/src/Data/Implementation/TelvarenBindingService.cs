/*
 * Keeps at most one binding per target property name for one component object, and raises
 * BindingChanged after each add or clear. GetProperty passes lookups to
 * TelvarenDynamicValue.GetDynamicValue for that object. Bindings are keyed by their Target's
 * BrowseName, which is also the name that ClearBinding and GetBinding take.
 */
using System;
using System.Collections.Generic;

namespace Cognex.Telvaren.Data.Implementation
{
    public class TelvarenBindingService : ITelvarenBindingService
    {
        private readonly object _target;
        /// <summary>
        /// Keyed by binding.Target.BrowseName, so a second binding for the same target makes
        /// Dictionary.Add throw ArgumentException and no event is raised.
        /// </summary>
        private readonly Dictionary<string, ITelvarenBinding> _bindings = new Dictionary<string, ITelvarenBinding>();

        public event EventHandler BindingChanged;

        public TelvarenBindingService(object target)
        {
            if (target == null)
                throw new ArgumentNullException("target");
            _target = target;
        }

        private void OnBindingChanged()
        {
            if (BindingChanged != null)
                BindingChanged(this, EventArgs.Empty);
        }

        #region ITelvarenBindingService Members

        public ITelvarenDynamicValue GetProperty(string name)
        {
            return TelvarenDynamicValue.GetDynamicValue(_target, name);
        }

        public void AddBinding(ITelvarenBinding binding)
        {
            _bindings.Add(binding.Target.BrowseName, binding);
            OnBindingChanged();
        }

        void ITelvarenBindingService.ClearBinding(string targetProperty)
        {
            ITelvarenBinding binding;
            if (_bindings.TryGetValue(targetProperty, out binding))
            {
                // Disposing first unhooks the binding's change handlers before the entry is
                // dropped.
                binding.Dispose();
                _bindings.Remove(targetProperty);
                OnBindingChanged();
            }
        }

        void ITelvarenBindingService.ClearAllBindings()
        {
            foreach (ITelvarenBinding binding in _bindings.Values)
                binding.Dispose();
            _bindings.Clear();
            // Raised even when there were no bindings to clear.
            OnBindingChanged();
        }

        ITelvarenBinding ITelvarenBindingService.GetBinding(string targetProperty)
        {
            ITelvarenBinding binding;
            _bindings.TryGetValue(targetProperty, out binding);
            // Null when no binding targets that name.
            return binding;
        }

        #endregion
    }
}
