using System;
using System.Reflection;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Data.Implementation;

namespace Cognex.Telvaren.Data
{
	/// <summary>
	/// Provides methods for manipulating data bindings.
	/// </summary>
	public static class TelvarenBindingOperations
	{
		/// <summary>
		/// Sets the binding for the target property, using browse paths instead of references to
		/// the underlying objects.
		/// </summary>
		public static void SetBinding(object target, string targetProperty, object source, string sourcePath, TelvarenBindingMode mode)
		{
			// Throws MissingMemberException when the property cannot be resolved, so a mistyped
			// path fails here instead of producing a binding that silently does nothing.
			ITelvarenDynamicValue targetValue = TelvarenDynamicValue.GetDynamicValue(target, targetProperty);
			if (targetValue == null)
			{
				throw new MissingMemberException("Missing member: " + target.GetType().Name + "." + targetProperty);
			}
			ITelvarenDynamicValue sourceValue = TelvarenDynamicValue.GetDynamicValue(source, sourcePath);
			if (sourceValue == null)
			{
				throw new MissingMemberException("Missing member: " + source.GetType().Name + "." + sourcePath);
			}
			TelvarenBindingOperations.SetBinding(target, targetValue, sourceValue, mode);
		}

		/// <summary>
		/// Sets the binding for the target property.
		/// </summary>
		public static void SetBinding(object target, ITelvarenDynamicValue targetValue, ITelvarenDynamicValue sourceValue, TelvarenBindingMode mode)
		{
			// Default is treated as TwoWay, so changes flow both ways unless a mode is named.
			if (mode == TelvarenBindingMode.Default)
			{
				mode = TelvarenBindingMode.TwoWay;
			}
			// Resolved before the null check on targetValue, so a target without a binding service
			// fails first with InvalidOperationException.
			ITelvarenBindingService binder = GetBinder(target);

			if (targetValue == null)
			{
				throw new ArgumentNullException("targetValue");
			}

			TelvarenBinding binding = new TelvarenBinding(targetValue, sourceValue, mode);
			// Any existing binding on the same property is disposed first; otherwise AddBinding
			// would throw on the duplicate dictionary key.
			binder.ClearBinding(targetValue.BrowseName);
			binder.AddBinding(binding);
		}

		/// <summary>
		/// Clears the binding for the target property.
		/// </summary>
		public static void ClearBinding(object target, string targetProperty)
		{
			ITelvarenBindingService binder = GetBinder(target);
			binder.ClearBinding(targetProperty);
		}

		/// <summary>
		/// Clears all bindings for the target object.
		/// </summary>
		public static void ClearAllBindings(object target)
		{
			ITelvarenBindingService binder = GetBinder(target);
			binder.ClearAllBindings();
		}

		/// <summary>
		/// Gets the binding for the target object and property, or <c>null</c> if there is no
		/// binding.
		/// </summary>
		public static ITelvarenBinding GetBinding(object target, string targetProperty)
		{
			ITelvarenBindingService binder = GetBinder(target);
			return binder.GetBinding(targetProperty);
		}

		/// <summary>
		/// Indicates whether the target property has a data binding.
		/// </summary>
		public static bool IsDataBound(object target, string targetProperty)
		{
			return (GetBinding(target, targetProperty) != null);
		}

		/// <summary>
		/// Only targets that are ITelvarenServiceProvider and return an ITelvarenBindingService can
		/// be bound; anything else throws InvalidOperationException.
		/// </summary>
		private static ITelvarenBindingService GetBinder(object target)
		{
			if (target == null)
			{
				throw new ArgumentNullException("target");
			}
			ITelvarenBindingService binder = null;
			ITelvarenServiceProvider provider = target as ITelvarenServiceProvider;
			if (provider != null)
			{
				binder = (ITelvarenBindingService)provider.GetService(typeof(ITelvarenBindingService));
			}
			if (binder == null)
			{
				throw new InvalidOperationException("The given target object does not support data binding.");
			}
			return binder;
		}
	}
}
