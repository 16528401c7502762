/*
 * Evaluates a WPF Binding against any object by making that object the element's DataContext and
 * reading the bound Value dependency property. A binding is attached through the constructor or
 * WriteBinding, then ReadValue or ReadValueWithContext supplies the source object. The assigned
 * DataContext stays in place between calls unless it is cleared.
 */
namespace BindingControls
{
    internal class BindableElement<T> : System.Windows.FrameworkElement
    {
        public BindableElement()
        {
        }

        public BindableElement(System.Windows.Data.Binding d)
        {
            SetBinding(BindableElement<T>.ValueProperty, d);
        }
        private System.Windows.Data.Binding binding;
        public T Value
        {
            get
            {
                return (T)GetValue(BindableElement<T>.ValueProperty);
            }
            set
            {
                SetValue(BindableElement<T>.ValueProperty, value);
            }
        }
        public System.Windows.Data.Binding ReadBinding()
        {
            return binding;
        }
        public void WriteBinding(System.Windows.Data.Binding d)
        {
            binding = d;
            SetBinding(BindableElement<T>.ValueProperty, binding);
        }

        public void ClearDataContext()
        {
            DataContext = null;
        }
        public T ReadValueWithContext(object d, bool e)
        {
            // Assigning DataContext makes the binding resolve against d before Value is read; when
            // e is true the context is reset afterwards, so d is not held after the call.
            DataContext = d;
            var value = Value;
            if (e)
            {
                DataContext = null;
            }
            return value;
        }
        public T ReadValue(object d)
        {
            // The context is left in place, so Value keeps resolving against d until
            // ClearDataContext or another read replaces it.
            DataContext = d;
            return Value;
        }
        static BindableElement()
        {
            // The metadata default is default(T), for example 0 for int or null for reference
            // types, which Value returns while no binding supplies a value.
            ValueProperty = System.Windows.DependencyProperty.Register(pjJjM9SkFEqdQbkftu.MldNkQVjVMU3g3gNiv.GO3eldYi0S(68), typeof(T), typeof(BindableElement<T>), new System.Windows.PropertyMetadata(default(T)));
        }
        public static readonly System.Windows.DependencyProperty ValueProperty;
    }
}
