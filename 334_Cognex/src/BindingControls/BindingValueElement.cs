// ReSharper disable once CheckNamespace
namespace BindingControls
{
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Data;

    /// <summary>
    /// Reads a value through a WPF binding. A binding is attached to ValueProperty, then
    /// DataContext is pointed at a source object, so the binding resolves against that object and
    /// Value returns what it produced.
    /// </summary>
    internal class BindingValueElement<T> : FrameworkElement
    {
        /// <summary>
        /// Kept only so GetBinding can hand the binding back; the live connection is the one
        /// SetBinding creates on ValueProperty.
        /// </summary>
        private Binding binding;

        public static readonly DependencyProperty ValueProperty;        

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BindingValueElement()
        {
    
        }

        public T Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (T)GetValue(ValueProperty); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue(ValueProperty, value); }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public Binding GetBinding()
        {
            return binding;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public void SetValueBinding(Binding value)
        {
            binding = value;
            // Replaces any earlier binding on ValueProperty, so each element evaluates one binding
            // at a time.
            SetBinding(ValueProperty, binding);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearDataContext()
        {
            DataContext = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public T ReadValueThenClear(object dataContext, bool clear)
        {
            DataContext = dataContext;
            // Value is read immediately after the DataContext assignment, so the result is
            // whatever the binding yields for the new context.
            T result = Value;
            // When clear is false the context stays attached, which makes this call behave like
            // ReadValueFrom.
            if (clear)
            {
                DataContext = null;
            }
            return result;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public T ReadValueFrom(object dataContext)
        {
            // The context is left in place, so the binding keeps referring to dataContext until
            // ClearDataContext or another read replaces it.
            DataContext = dataContext;
            return Value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static BindingValueElement()
        {
            // Each closed generic type runs its own static constructor, so every T registers a
            // separate property owned by BindingValueElement<T>, defaulting to default(T).
            ValueProperty = DependencyProperty.Register(StringTable.Psn1OvD2Xx(68), typeof(T), typeof(BindingValueElement<T>), new PropertyMetadata(default(T)));
        }
    }
}
