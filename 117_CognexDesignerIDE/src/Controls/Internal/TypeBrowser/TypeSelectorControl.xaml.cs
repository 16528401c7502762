/*
 * A WPF control that wraps a replaceable TypeSelectorBase and keeps it in step with the control's
 * dependency properties. The constructor builds a default selector through the located
 * ITypeSelectorFactory, and each TypeContext change builds a new one. Most property callbacks
 * forward the new value to the current selector and do nothing while no selector exists. The
 * selected type moves both ways: a SelectedValue change is pushed into the selector with
 * UpdateType and raised as a bubbling routed event, while the selector's TypeUpdated writes the
 * chosen type back into SelectedValue.
 */
namespace Cognex.Designer.IDE.Controls.Internal.TypeBrowser {
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using Cognex.Designer.Core.Internal.TypeLoader;
    using Cognex.Designer.Core.Tags;
    using Cognex.Designer.UI.Utils;
    using System.Windows.Controls;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Interaction logic for TypeSelectorControl.xaml
    /// </summary>
    [System.Windows.Markup.ContentProperty("Selector")]
    public partial class TypeSelectorControl : UserControl, INotifyPropertyChanged {
        /// <summary>
        /// The default turns on four result-view flags together; later changes are forwarded to the
        /// selector's ResultViewMode.
        /// </summary>
        public static readonly DependencyProperty ResultViewProperty =
            DependencyProperty.Register("ResultView", typeof(ResultViewMode), typeof(TypeSelectorControl),
                new PropertyMetadata(ResultViewMode.History | ResultViewMode.PredefinedTypes | ResultViewMode.AllRegisteredTypes |
                                     ResultViewMode.GeneralShortList,
                    OnResultViewChanged));

        /// <summary>
        /// Any change to this property throws away the current selector and builds a new one for
        /// the new context.
        /// </summary>
        public static readonly DependencyProperty TypeContextProperty = DependencyProperty.Register("TypeContext",
            typeof(object),
            typeof(TypeSelectorControl), new PropertyMetadata(OnTypeContextChanged));

        /// <summary>
        /// Defaults to true and is forwarded to the selector's IsFilteringAllowed.
        /// </summary>
        public static readonly DependencyProperty IsFilteringAllowedProperty = DependencyProperty.Register(
            "IsFilteringAllowed",
            typeof(bool), typeof(TypeSelectorControl), new PropertyMetadata(true, OnIsFilteringAllowedChanged));

        /// <summary>
        /// Defaults to null and is handed to the selector as its Filter.
        /// </summary>
        public static readonly DependencyProperty FilterProperty = DependencyProperty.Register("Filter",
            typeof(IEnumerable<Type>), typeof(TypeSelectorControl),
            new PropertyMetadata(null, OnFilterChanged));

        /// <summary>
        /// Changes here flow into the selector and raise SelectedValueChangedEvent; the selector's
        /// own updates also land here.
        /// </summary>
        public static readonly DependencyProperty SelectedValueProperty =
            DependencyProperty.Register("SelectedValue", typeof(Type), typeof(TypeSelectorControl),
                new FrameworkPropertyMetadata(null,
                    SelectedValueChanged));

        /// <summary>
        /// Forwarded to the selector on change, and copied again whenever a new selector is
        /// assigned.
        /// </summary>
        public static readonly DependencyProperty LocallyDefinedTypesProperty =
            DependencyProperty.Register("LocallyDefinedTypes", typeof(IEnumerable<Type>), typeof(TypeSelectorControl),
                new PropertyMetadata(null,
                    OnLocallyDefinedTypesChanged));

        /// <summary>
        /// Defaults to true and maps onto the selector's ComplexTypeSearchEnabled.
        /// </summary>
        public static readonly DependencyProperty IsComplexTypeSelectorEnabledProperty =
            DependencyProperty.Register("IsComplexTypeSelectorEnabled", typeof(bool), typeof(TypeSelectorControl),
                new PropertyMetadata(true, OnIsComplexTypeSelectorEnabledChanged));

        /// <summary>
        /// Resolved once in the constructor and reused for every selector built afterwards,
        /// including those built on TypeContext changes.
        /// </summary>
        private readonly ITypeSelectorFactory typeSelectorFactory;
        /// <summary>
        /// A plain field rather than a dependency property, so changes are announced through
        /// PropertyChanged instead.
        /// </summary>
        private TypeSelectorBase selector;
        /// <summary>
        /// Raised by RaiseSelectedValueEvent with the old and new values, and bubbles up the
        /// element tree.
        /// </summary>
        public static readonly RoutedEvent SelectedValueChangedEvent = EventManager.RegisterRoutedEvent("SelectedValueChanged", RoutingStrategy.Bubble, typeof(EventHandler), typeof(TypeSelectorControl));

        /// <summary>
        /// The factory must be resolved before CreateDefaultTypeSelector runs, and the default
        /// selector exists before InitializeComponent, so bindings set up there can already see a
        /// Selector.
        /// </summary>
        public TypeSelectorControl() {
            this.typeSelectorFactory =
                Cognex.ServiceLocator.Locator.Current.GetInstanceOrDefault<ITypeSelectorFactory>();
            // In the designer no selector is created, so the forwarding callbacks all return
            // early.
            if (!WpfApplication.IsInDesignMode() && this.Selector == null) {
                this.Selector = this.CreateDefaultTypeSelector();
            }
            this.InitializeComponent();
        }

        /// <summary>
        /// The value is passed to the factory; when it is a string it also serves as the key for
        /// looking up ISupportedTypes.
        /// </summary>
        public object TypeContext
        {
            get { return this.GetValue(TypeContextProperty); }
            set
            {
                this.SetValue(TypeContextProperty, value);
            }
        }

        public ResultViewMode ResultView
        {
            get { return (ResultViewMode) this.GetValue(ResultViewProperty); }
            set { this.SetValue(ResultViewProperty, value); }
        }

        public bool IsFilteringAllowed
        {
            get { return (bool) this.GetValue(IsFilteringAllowedProperty); }
            set { this.SetValue(IsFilteringAllowedProperty, value); }
        }

        public IEnumerable<Type> Filter {
            get { return (IEnumerable<Type>)this.GetValue(FilterProperty); }
            set { this.SetValue(FilterProperty, value); }
        }

        public bool IsComplexTypeSelectorEnabled
        {
            get { return (bool) this.GetValue(IsComplexTypeSelectorEnabledProperty); }
            set { this.SetValue(IsComplexTypeSelectorEnabledProperty, value); }
        }

        public IEnumerable<Type> LocallyDefinedTypes {
            get { return (IEnumerable<Type>)this.GetValue(LocallyDefinedTypesProperty); }
            set { this.SetValue(LocallyDefinedTypesProperty, value); }
        }

        public TypeSelectorBase Selector
        {
            get { return this.selector; }
            set
            {
                this.selector = value;
                if (this.selector != null) {
                    // This pushes an existing SelectedValue to the new selector before subscribing
                    // to TypeUpdated. Any TypeUpdated raised by that call therefore does not reach
                    // OnTypeUpdated. The setter copies only the selected type and
                    // LocallyDefinedTypes onto the new selector. ResultView, IsFilteringAllowed,
                    // Filter and IsComplexTypeSelectorEnabled are copied when a TypeContext change
                    // builds a selector, and otherwise reach it only when they change afterwards.
                    if (this.SelectedValue != null) {
                        this.UpdateTypeValue(this.SelectedValue);
                    }

                    this.selector.TypeUpdated += this.OnTypeUpdated;

                    this.selector.LocallyDefinedTypes = this.LocallyDefinedTypes;
                }
                // Raised even when the new selector is null, so anything bound to Selector
                // refreshes either way.
                this.OnPropertyChanged(nameof(Selector));
            }
        }

        public Type SelectedValue
        {
            get { return (Type) this.GetValue(SelectedValueProperty); }
            set { this.SetValue(SelectedValueProperty, value); }
        }

        /// <summary>
        /// Assigning through the Selector setter hooks TypeUpdated and pushes the current
        /// SelectedValue. The four settings the setter does not copy are set here afterwards. If
        /// the factory returns null, Selector becomes null and later forwarding callbacks become
        /// no-ops.
        /// </summary>
        private static void OnTypeContextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            if (!(d is TypeSelectorControl control))
                return;

            control.Selector = control.CreateDefaultTypeSelector(e.NewValue);
            if (control.Selector != null) {
                control.Selector.ResultViewMode = control.ResultView;
                control.Selector.IsFilteringAllowed = control.IsFilteringAllowed;
                control.Selector.Filter = control.Filter;
                control.Selector.ComplexTypeSearchEnabled = control.IsComplexTypeSelectorEnabled;
            }
        }

        /// <summary>
        /// The same shape repeats in the next callbacks: skip equal values, skip when there is no
        /// selector, otherwise forward the new value.
        /// </summary>
        private static void OnResultViewChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            if (e.NewValue == e.OldValue) {
                return;
            }

            if (!(d is TypeSelectorControl control) || control.Selector == null)
                return;

            control.Selector.ResultViewMode = (ResultViewMode) e.NewValue;
        }

        private static void OnIsFilteringAllowedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            if (e.NewValue == e.OldValue) {
                return;
            }

            if (!(d is TypeSelectorControl control) || control.Selector == null)
                return;

            control.Selector.IsFilteringAllowed = (bool) e.NewValue;
        }

        private static void OnFilterChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            if (e.NewValue == e.OldValue) {
                return;
            }

            if (!(d is TypeSelectorControl control) || control.Selector == null)
                return;

            control.Selector.Filter = (IEnumerable<Type>)e.NewValue;
        }

        private static void OnLocallyDefinedTypesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            if (e.OldValue == e.NewValue) {
                return;
            }

            if (!(d is TypeSelectorControl control) || control.Selector == null)
                return;

            // The "as" cast turns a value that is not an IEnumerable<Type> into null rather than
            // throwing.
            control.Selector.LocallyDefinedTypes = e.NewValue as IEnumerable<Type>;
        }

        private static void OnIsComplexTypeSelectorEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            if (e.NewValue == e.OldValue) {
                return;
            }

            if (!(d is TypeSelectorControl control) || control.Selector == null)
                return;

            control.Selector.ComplexTypeSearchEnabled = (bool) e.NewValue;
        }

        /// <summary>
        /// A null SelectedValue reaches the selector as typeof(object), while the property itself
        /// stays null. The routed event then reports the raw old and new values, either of which
        /// may be null.
        /// </summary>
        private static void SelectedValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            if (!(d is TypeSelectorControl control))
                return;

            if (e.NewValue == e.OldValue)
                return;

            // The selector is updated before the event is raised, so handlers of
            // SelectedValueChanged see a selector that already shows the new type.
            control.UpdateTypeValue(e.NewValue as Type ?? typeof(object));
            control.RaiseSelectedValueEvent(e.OldValue, e.NewValue);
        }

        /// <summary>
        /// Silently does nothing when no selector exists, for example in design mode or after the
        /// factory returned null.
        /// </summary>
        private void UpdateTypeValue(Type type) {
            if (this.Selector == null) {
                return;
            }

            this.Selector.UpdateType(type);
        }

        private void RaiseSelectedValueEvent(object oldValue, object newValue)
        {
            SelectedValueChangedEventArgs args = new SelectedValueChangedEventArgs(SelectedValueChangedEvent,
                oldValue, newValue);
            this.RaiseEvent(args);
        }

        /// <summary>
        /// Writing SelectedValue runs SelectedValueChanged, which pushes the type back into the
        /// selector and raises the routed event. A CurrentValue that is not a Type makes the cast
        /// throw InvalidCastException.
        /// </summary>
        private void OnTypeUpdated(object sender, ValueChangedEventArgs e) {
            this.SelectedValue = (Type) e.CurrentValue;
        }

        /// <summary>
        /// For a string name such as "Foo", ISupportedTypes is looked up under the key "Foo". When
        /// that lookup gives null, or the name is not a string (as with the constructor's null),
        /// the unkeyed registration is used instead. A null from the factory skips all of this and
        /// returns null.
        /// </summary>
        private TypeSelectorBase CreateDefaultTypeSelector(object name = null) {
            // A direct cast, so a non-null factory result that is not a TypeSelectorBase throws
            // here.
            TypeSelectorBase ret = (TypeSelectorBase)this.typeSelectorFactory.CreateTypeSelector(name);
            if (ret == null) {
                return null;
            }

            ISupportedTypes st = null;
            st = (name is string) ? Cognex.ServiceLocator.Locator.Current.GetInstanceOrDefault<ISupportedTypes>((string)name) : null;
            if (st == null)
                st = Cognex.ServiceLocator.Locator.Current.GetInstance<ISupportedTypes>();

            ret.TypeProvider = st;

            return ret;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The handler is copied to a local before the null check, so a subscriber that leaves
        /// between the check and the call cannot cause a null invocation. CallerMemberName fills in
        /// the calling property's name when none is given.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler == null) {
                return;
            }

            handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
