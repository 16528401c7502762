/*
 * Evaluates a WPF binding outside the visual tree. A binding is set on a typed dependency property
 * of a plain element, and setting the element's DataContext to a source object lets the binding
 * resolve against it. The current value is then read back through Value. Callers apply a binding
 * first, then call ReadValueFrom or ReadValueThenClear once per source object.
 */
using System.Windows;
using System.Windows.Data;
using BoundValueControls;

namespace BoundValueControls
{
    internal class BindableValueHost<T> : FrameworkElement
    {
        private Binding currentBinding;
        public static readonly DependencyProperty ValueProperty;
        public BindableValueHost()
        {
        }
        public BindableValueHost(Binding binding)
        {
            // This binding is not stored in currentBinding, so GetBinding returns null until
            // ApplyBinding is called.
            SetBinding(ValueProperty, binding);
        }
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
        public Binding GetBinding()
        {
            return currentBinding;
        }
        public void ApplyBinding(Binding binding)
        {
            SetBinding(ValueProperty, currentBinding = binding);
        }
        public void ClearDataContext()
        {
            DataContext = null;
        }
        public T ReadValueThenClear(object dataContext, bool clear)
        {
            DataContext = dataContext;
            var value = Value;
            if (clear)
            {
                // With clear false the source object stays as DataContext until the next read
                // replaces it.
                DataContext = null;
            }
            return value;
        }
        public T ReadValueFrom(object dataContext)
        {
            DataContext = dataContext;
            return Value;
        }

        static BindableValueHost()
        {
            ValueProperty = DependencyProperty.Register("UNREADABLE_PROPERTY_NAME", typeof(T), typeof(BindableValueHost<T>), new PropertyMetadata(default(T)));
        }
    }
}
