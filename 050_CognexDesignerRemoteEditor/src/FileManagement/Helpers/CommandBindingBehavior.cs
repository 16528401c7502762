/*
 * Defines an attached property that, whenever it is given a CommandBindingCollection on a
 * UIElement, appends those bindings to that element's own CommandBindings. The static constructor
 * registers the property with a change callback, and the Set and Get accessors write and read it,
 * ignoring a null element. Bindings are added only inside the callback, so assigning a different
 * collection later leaves the earlier bindings in place.
 */
using System.Windows;
using System.Windows.Input;

namespace Cognex.Designer.Remote.Editor.FileManagement.Helpers
{
    /// <summary>
    /// Represents the CommandBindingBehavior.
    /// </summary>
    public abstract class CommandBindingBehavior
    {
        #region Fields

        /// <summary>
        /// Assigned in the static constructor, so it is registered before either accessor can run.
        /// </summary>
        static readonly DependencyProperty RegisterCommandBindingsProperty;

        #endregion

        #region Public methods

        /// <summary>
        /// Sets the register command bindings.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetRegisterCommandBindings(UIElement element, CommandBindingCollection value)
        {
            if (element == null)
            {
                // A null element is silently ignored rather than throwing.
                return;
            }

            element.SetValue(RegisterCommandBindingsProperty, value);
        }

        /// <summary>
        /// Gets the register command bindings.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>CommandBindingCollection.</returns>
        public static CommandBindingCollection GetRegisterCommandBindings(UIElement element)
        {
            if (element == null)
            {
                return null;
            }

            return (CommandBindingCollection)element.GetValue(RegisterCommandBindingsProperty);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// WPF raises this only when the stored value actually changes, so assigning the same
        /// collection instance again does not add its bindings a second time.
        /// </summary>
        static void OnRegisterCommandBindingsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var element = d as UIElement;
            if (element == null)
            {
                return;
            }

            // NewValue is null when the property is cleared, and in that case nothing is removed
            // from the element.
            var bindings = e.NewValue as CommandBindingCollection;
            if (bindings != null)
            {
                element.CommandBindings.AddRange(bindings);
            }
        }

        #endregion

        #region Constructors

        static CommandBindingBehavior()
        {
            // The name and the Get/Set accessor pair let XAML use this as an attached property;
            // the default value is null.
            RegisterCommandBindingsProperty = DependencyProperty.RegisterAttached("RegisterCommandBindings",
                typeof(CommandBindingCollection),
                typeof(CommandBindingBehavior),
                new PropertyMetadata(null, OnRegisterCommandBindingsChanged));
        }

        #endregion
    }
}
