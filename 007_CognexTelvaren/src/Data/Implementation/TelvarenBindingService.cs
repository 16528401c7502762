using System;
using System.Collections.Generic;
using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.Data.Implementation
{
	/// <summary>
	/// Holds at most one binding per target property, keyed by the target's BrowseName.
	/// </summary>
	public class TelvarenBindingService : ITelvarenBindingService
	{
		private readonly object _target;
		
		public event EventHandler BindingChanged;
		
		private readonly Dictionary<string, ITelvarenBinding> _bindings = new Dictionary<string, ITelvarenBinding>();

		/// <summary>
		/// Initializes a new <see cref="TelvarenBindingService"/> instance.
		/// </summary>
		/// <param name="target">The object on which bindings will apply.</param>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="target"/> is <c>null</c>.
		/// </exception>
		public TelvarenBindingService(object target)
		{
			if (target == null)
			{
				throw new ArgumentNullException("target");
			}
			_target = target;
		}

		private void OnBindingChanged()
		{
			if (BindingChanged != null)
			{
				BindingChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Gets a dynamic value that represents the named property from the target object.
		/// </summary>
		/// <param name="name">The name of the property.</param>
		/// <returns>The dynamic value.</returns>
		public ITelvarenDynamicValue GetProperty(string name)
		{
			return TelvarenDynamicValue.GetDynamicValue(_target, name);
		}

		public void AddBinding(ITelvarenBinding binding)
		{
			// Dictionary.Add throws when the property is already bound; SetBinding clears the old
			// binding first to avoid this.
			_bindings.Add(binding.Target.BrowseName, binding);
			OnBindingChanged();
		}

		void ITelvarenBindingService.ClearBinding(string targetProperty)
		{
			ITelvarenBinding binding;
			if (_bindings.TryGetValue(targetProperty, out binding))
			{
				binding.Dispose();
				_bindings.Remove(targetProperty);
				OnBindingChanged();
			}
		}

		/// <summary>
		/// BindingChanged is raised even when no bindings existed.
		/// </summary>
		void ITelvarenBindingService.ClearAllBindings()
		{
			foreach (KeyValuePair<string, ITelvarenBinding> pair in _bindings)
			{
				pair.Value.Dispose();
			}
			_bindings.Clear();
			OnBindingChanged();
		}
		
		ITelvarenBinding ITelvarenBindingService.GetBinding(string targetProperty)
		{
			ITelvarenBinding binding;
			_bindings.TryGetValue(targetProperty, out binding);
			return binding;
		}
	}
}
