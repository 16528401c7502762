using System.Windows;

namespace Cognex.Mvvm.Wpf
{
    /// <summary>
    /// <para>
    /// This is a helper tool that allows the code behind to easily observe a differnt value. It is often useful
    /// in cases where many values in the viewmodel may need to trigger an event or call some method, but due to a lack
    /// of multiple triggers, it cannot be easily achieved through xaml.
    /// </para>
    /// 
    /// <para>
    /// An example might be when a collection is populated from a viewmodel and we also need to know the first element
    /// of the collection immediately after it's been populated. We can assign a value in the viewmodel to the current value,
    /// and also subscribe to a collection changed event on an <see cref="BaseViewModelCollection{ViewModel, Model}"/> and when the
    /// collection changes within the viewmodel, we update the current value.
    /// </para>
    /// 
    /// <para>
    /// In the code behind we might register xaml binding in the constructor:
    /// </para>
    /// 
    /// <code>
    /// var bindableProperty = new CodeBehindPropertyBinding();
    /// bindableProperty.CurrentValueChanged += BindableProperty_CurrentValueChanged;
    /// this.SetBinding(CodeBehindPropertyBinding.CurrentValueProperty, binding);
    /// </code>
    /// 
    /// <para>
    /// And then handle the notification:
    /// </para>
    /// 
    /// <code>
    /// private void BindableProperty_CurrentValueChanged(Step oldValue, Step newValue)
    /// {
    ///     FirstStep = newValue;
    /// }
    /// </code>
    /// </summary>
    /// <typeparam name="T">The type contained in the property bag.</typeparam>
    public class CodeBehindPropertyBinding<T> : DependencyObject
    {
        /// <summary>
        /// The default value is default(T). Setting a value equal to the current one raises no
        /// change callback, which is the case ForceRefresh covers.
        /// </summary>
        public static readonly DependencyProperty CurrentValueProperty =
            DependencyProperty.Register(nameof(CurrentValue), typeof(T), typeof(CodeBehindPropertyBinding<T>),
                new PropertyMetadata(default(T), PropertyChaged));

        public T CurrentValue
        {
            get { return (T)GetValue(CurrentValueProperty); }
            set { SetValue(CurrentValueProperty, value); }
        }

        public delegate void BindingValueChangedCallback(T oldValue, T newValue);
        public event BindingValueChangedCallback CurrentValueChanged;

        /// <summary>
        /// The casts succeed because WPF only stores values of type T in this property. With a
        /// reference type T, null is passed through unchanged.
        /// </summary>
        private void OnPropertyChanged(object oldValue, object newValue)
        {
            CurrentValueChanged?.Invoke((T)oldValue, (T)newValue);
        }

        /// <summary>
        /// This callback is static because DependencyProperty metadata is shared across instances.
        /// It sends the change to the instance that owns the property, and the "as" cast skips any
        /// object of another type.
        /// </summary>
        private static void PropertyChaged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            (dependencyObject as CodeBehindPropertyBinding<T>)?.OnPropertyChanged(e.OldValue, e.NewValue);
        }

        /// <summary>
        /// Forces a refresh of the CurrentValueChanged event. It is somestimes useful to fake or manually update
        /// what the refresh was so that one of the events in the chain can be triggered.
        /// </summary>
        public void ForceRefresh()
        {
            // The event is raised with the same value as both old and new, so handlers run even
            // though nothing changed.
            CurrentValueChanged?.Invoke(CurrentValue, CurrentValue);
        }
    }
}
