/*
 * Evaluates a WPF binding against any object: a binding is attached to the Value dependency
 * property, and setting DataContext to an object makes Value read as the binding's result for it.
 * Attach a binding first, then call ReadValue or GetValueFor.
 */
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Data;

// (the part's own assembly attributes are left to the library's build/AssemblyInfo.cs)
#pragma warning disable CS1591

namespace BindingBridge
{
	internal class BindableValueElement<T> : FrameworkElement
	{
		private Binding binding;

		public static readonly DependencyProperty ValueProperty;

		public T Value
		{
			get
			{
				return (T)GetValue(ValueProperty);
			}
			set
			{
				SetValue(ValueProperty, value);
			}
		}

		public BindableValueElement()
		{
		}

		public BindableValueElement(Binding binding)
		{
			SetBinding(ValueProperty, binding);
		}

		public Binding GetBinding()
		{
			return binding;
		}

		public void UpdateBinding(Binding binding)
		{
			this.binding = binding;
			// Storing the binding first lets GetBinding return it, and each call replaces the
			// binding on Value.
			SetBinding(ValueProperty, this.binding);
		}

		public void ClearDataContext()
		{
			base.DataContext = null;
		}

		/// <summary>
		/// If clearAfterRead is false, the object stays the DataContext until it is cleared.
		/// </summary>
		public T ReadValue(object dataContext, bool clearAfterRead)
		{
			base.DataContext = dataContext;
			T result = Value;
			if (clearAfterRead)
			{
				base.DataContext = null;
			}
			return result;
		}

		public T GetValueFor(object dataContext)
		{
			base.DataContext = dataContext;
			return Value;
		}

		/// <summary>
		/// Runs once for each closed type T and registers Value with default(T) as its default.
		/// </summary>
		static BindableValueElement()
		{
			ValueProperty = DependencyProperty.Register(MFf5Xb2kkEf8k9fgKf.YWC5hJPy3vfNQ04cL5.v3F0b04O5n(68), typeof(T), typeof(BindableValueElement<T>), new PropertyMetadata(default(T)));
		}
	}
}
