/*
 * Defines a WPF user control base whose dependency properties route their change notifications to
 * virtual hooks that derived selectors override; every hook is empty here. Setting
 * LocallyDefinedTypes calls RegisterLocallyDefinedTypes with the new collection, setting
 * ResultViewMode calls UpdateHighlighting, and setting either IsFilteringAllowed or Filter calls
 * UpdateFilter. Derived selectors report a chosen type through the OnTypeUpdated overloads, which
 * raise TypeUpdated with this control as the sender.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.TypeLoader;
using Cognex.Designer.Core.Tags;

namespace Cognex.Designer.IDE.Controls.Internal.TypeBrowser
{
    /// <summary>
    /// Base class for all type selector controls.
    /// </summary>
    public class TypeSelectorBase : UserControl
    {
        /// <summary>
        /// Locally defined types.
        /// </summary>
        public static readonly DependencyProperty LocallyDefinedTypesProperty =
            DependencyProperty.Register(nameof(LocallyDefinedTypes), typeof(IEnumerable<Type>),
                typeof(TypeSelectorBase), new PropertyMetadata(null, SupportedTypesChanged));

        /// <summary>
        /// Complex types search enabled.
        /// </summary>
        public static readonly DependencyProperty ComplexTypeSearchEnabledProperty =
            DependencyProperty.Register(nameof(ComplexTypeSearchEnabled), typeof(bool), typeof(TypeSelectorBase),
                new PropertyMetadata(false));
        
        /// <summary>
        /// Init type browser with view mode.
        /// </summary>
        public static readonly DependencyProperty ResultViewModeProperty =
            DependencyProperty.Register(nameof(ResultViewMode), typeof(ResultViewMode), typeof(TypeSelectorBase),
                new PropertyMetadata(ResultViewMode.History | ResultViewMode.PredefinedTypes | ResultViewMode.AllRegisteredTypes | ResultViewMode.GeneralShortList, ResultViewModeChanged));

        /// <summary>
        /// Specifies if the filtering is allowed.
        /// </summary>
        public static readonly DependencyProperty IsFilteringAllowedProperty =
            DependencyProperty.Register(nameof(IsFilteringAllowed), typeof(bool), typeof(TypeSelectorBase),
                new PropertyMetadata(default(bool), IsFilteringAllowedChanged));

        /// <summary>
        /// Types used to filter the selectable types.
        /// </summary>
        public static readonly DependencyProperty FilterProperty =
            DependencyProperty.Register(nameof(Filter), typeof(IEnumerable<Type>),
                typeof(TypeSelectorBase),
                new PropertyMetadata(null, IsFilteringAllowedChanged));

        /// <summary>
        /// Type browser fires this event when a new type has been selected.
        /// </summary>
        public event EventHandler<ValueChangedEventArgs> TypeUpdated;

        /// <summary>
        /// Setting this through the setter, a style or a binding all go through
        /// SupportedTypesChanged, which hands the new collection to RegisterLocallyDefinedTypes.
        /// </summary>
        public IEnumerable<Type> LocallyDefinedTypes
        {
            get { return (IEnumerable<Type>)GetValue(LocallyDefinedTypesProperty); }
            set { SetValue(LocallyDefinedTypesProperty, value); }
        }

        /// <summary>
        /// The default combines the History, PredefinedTypes, AllRegisteredTypes and
        /// GeneralShortList flags, so a selector left unset starts with all four.
        /// </summary>
        public ResultViewMode ResultViewMode
        {
            get { return (ResultViewMode)GetValue(ResultViewModeProperty); }
            set { SetValue(ResultViewModeProperty, value); }
        }

        /// <summary>
        /// No change callback is registered for this property, so setting it calls no hook; derived
        /// code has to read it when it needs the value.
        /// </summary>
        public bool ComplexTypeSearchEnabled
        {
            get { return (bool)GetValue(ComplexTypeSearchEnabledProperty); }
            set { SetValue(ComplexTypeSearchEnabledProperty, value); }
        }

        public bool IsFilteringAllowed
        {
            get { return (bool)GetValue(IsFilteringAllowedProperty); }
            set { SetValue(IsFilteringAllowedProperty, value); }
        }

        /// <summary>
        /// Shares the IsFilteringAllowedChanged callback with IsFilteringAllowed, so replacing the
        /// filter collection also reaches UpdateFilter.
        /// </summary>
        public IEnumerable<Type> Filter
        {
            get { return (IEnumerable<Type>) GetValue(FilterProperty); }
            set { SetValue(FilterProperty, value); }
        }

        /// <summary>
        /// A plain CLR property rather than a dependency property, so it cannot be a binding target
        /// and raises no change notification when assigned.
        /// </summary>
        public virtual ISupportedTypes TypeProvider { get; set; }
        /// <summary>
        /// Empty in the base; derived selectors override it to accept a type chosen from outside
        /// the control.
        /// </summary>
        public virtual void UpdateType(Type t)
        {
        }

        protected virtual void RegisterLocallyDefinedTypes(IEnumerable<Type> predefinedTypes)
        {
        }

        /// <summary>
        /// Notify the subscribers that the value/selection has changed.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected virtual void OnTypeUpdated(ValueChangedEventArgs e)
        {
            // The null-conditional call skips raising the event when no handler is subscribed.
            TypeUpdated?.Invoke(this, e);
        }

        protected virtual void OnTypeUpdated(Type newValue)
        {
            var type = TypeUpdated;
            // Wraps the bare type in ValueChangedEventArgs so callers need not build the
            // arguments; the handler list is read once into a local, so the null check and the
            // call use the same delegate.
            type?.Invoke(this, new ValueChangedEventArgs(newValue));
        }

        protected virtual void UpdateHighlighting()
        {
        }

        protected virtual void UpdateFilter()
        {
        }

        static private void SupportedTypesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is TypeSelectorBase typeSelector)
            {
                if (e.OldValue != e.NewValue)
                {
                    // The as cast yields null when the property is cleared, so an override must
                    // accept a null collection.
                    typeSelector.RegisterLocallyDefinedTypes(e.NewValue as IEnumerable<Type>);
                }
            }
        }

        static private void ResultViewModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var txBr = d as TypeSelectorBase;
            if (txBr == null)
                return;
            // Runs on every ResultViewMode change with no old-versus-new comparison, unlike the
            // other two callbacks.
            txBr.UpdateHighlighting();
        }

        static private void IsFilteringAllowedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var txBr = d as TypeSelectorBase;
            if (txBr == null)
                return;

            if (e.NewValue != e.OldValue)
            {
                // Both the flag and the filter collection land here, so an override should read
                // both properties rather than rely on which one changed.
                txBr.UpdateFilter();
            }
        }
    }
}
