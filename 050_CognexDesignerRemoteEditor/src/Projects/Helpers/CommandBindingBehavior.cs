using System.Windows;
using System.Windows.Input;


namespace Cognex.Designer.Remote.Editor.Projects.Helpers
{
    /// <summary>
    ///     Utility class for attaching command binding logic to a UI element. This allows
    ///     commands to be implemented and referenced by controls not in the same WPF framework
    ///     element tree.
    /// 
    ///     USAGE:
    ///         In the XAML, create a CommandBindingCollection object in the Resources section of your
    ///         View, and populate the collections with CommandBinding objects pointing to your commands.
    ///         Then override the Attached Property as shown in your View, and bind it to the Resources.
    /// 
    /// </summary>
    public static class CommandBindingBehavior
    {

        /// <summary>
        /// Registered as an attached property so any element can carry it; the change callback does
        /// the actual work, since WPF never copies these bindings into the element's own
        /// CommandBindings by itself.
        /// </summary>
        private static readonly DependencyProperty RegisterCommandBindingsProperty =
                DependencyProperty.RegisterAttached(
                "RegisterCommandBindings",
                typeof(CommandBindingCollection),
                typeof(CommandBindingBehavior),
                new PropertyMetadata(
                    null,
                    new PropertyChangedCallback(OnRegisterCommandBindingsPropertyChanged)));


        public static void SetRegisterCommandBindings(UIElement element, CommandBindingCollection value)
        {
            if (null != element)
                element.SetValue(RegisterCommandBindingsProperty, value);
        }

        /// <summary>
        /// Returns null for a null element as well as for an element with no collection set.
        /// </summary>
        public static CommandBindingCollection GetRegisterCommandBindings(UIElement element)
        {
            if (null == element)
                return null;

            return
                (CommandBindingCollection)element.GetValue(
                    RegisterCommandBindingsProperty);
        }


        private static void OnRegisterCommandBindingsPropertyChanged(
            DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var targetElement = sender as UIElement;

            var newBindingCollection = e.NewValue as CommandBindingCollection;
            // Clearing the property (null or another type) leaves previously added bindings in
            // place; nothing is removed.
            if (newBindingCollection == null)
                return;

            if (null != targetElement)
            {
                // Bindings are appended, so each newly assigned collection adds to whatever the
                // element already holds, and duplicates are not filtered.
                targetElement.CommandBindings.AddRange(newBindingCollection);
            }
        }

    }
}
