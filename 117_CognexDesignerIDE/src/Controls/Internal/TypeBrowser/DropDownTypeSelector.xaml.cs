/*
 * Presents a drop-down of types built from the type provider's available types plus the base
 * class's locally defined types. Each entry is labelled through the injected name resolver, and
 * any type contained in Filter is left out. Assigning TypeProvider or changing the filter clears
 * and rebuilds that list. The selection lives in the SelectedType dependency property, whose
 * change callback reports the chosen Type through OnTypeUpdated. UpdateType works the other way:
 * it selects the entry matching a given Type and shows that type's name in the watermark.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.TypeLoader;
using System.Composition;

namespace Cognex.Designer.IDE.Controls.Internal.TypeBrowser
{
    /// <summary>
    /// Interaction logic for DropDownTypeSelector.xaml
    /// </summary>
    [Export(typeof(TypeSelectorBase))]
    public partial class DropDownTypeSelector : TypeSelectorBase
    {
        private ISupportedTypes typeProvider;
        private readonly ITypeNameResolver typeNameResolver;

        private readonly ObservableCollection<DropDownTypeViewModel> types =
            new ObservableCollection<DropDownTypeViewModel>();

        /// <summary>
        /// Defaults to null and routes every change through TypeChanged.
        /// </summary>
        public static readonly DependencyProperty SelectedTypeProperty =
            DependencyProperty.Register("SelectedType",
                typeof(DropDownTypeViewModel),
                typeof(DropDownTypeSelector),
                new PropertyMetadata(null, TypeChanged));

        public override ISupportedTypes TypeProvider
        {
            get
            {
                return typeProvider;
            }

            set
            {
                typeProvider = value;
                UpdateSupportedTypes();
            }
        }

        private void UpdateSupportedTypes()
        {
            // Clearing before the null check means a null provider leaves an empty list rather
            // than stale entries.
            types.Clear();

            if (typeProvider == null)
            {
                return;
            }

            IEnumerable<DropDownTypeViewModel> defaultAliases = typeProvider.AvailableTypes.Select(a => new DropDownTypeViewModel(a, typeNameResolver.GetAliasFor(a)));
            // When LocallyDefinedTypes is null the null-conditional yields null, which is replaced
            // below by an empty array so Union always has two sequences.
            IEnumerable<DropDownTypeViewModel> customAliases = this.LocallyDefinedTypes?.Select(a => new DropDownTypeViewModel(a, this.typeNameResolver.GetAliasFor(a)));
            if (customAliases == null)
            {
                customAliases = new DropDownTypeViewModel[0];
            }

            // Both queries are lazy, so view models and alias lookups are created here during
            // enumeration. Filter acts as an exclusion list: a type it contains is skipped.
            foreach (DropDownTypeViewModel type in defaultAliases.Union(customAliases))
            {
                if (this.Filter == null || !this.Filter.Contains(type.Type))
                {
                    this.types.Add(type);
                }
            }
        }

        public DropDownTypeSelector()
        {
            this.InitializeComponent();
        }

        [ImportingConstructor]
        public DropDownTypeSelector(ITypeNameResolver typeNameResolver)
            : this()
        {
            this.typeNameResolver = typeNameResolver;
        }

        public IEnumerable<DropDownTypeViewModel> Types
        {
            get
            {
                return this.types;
            }
        }

        public DropDownTypeViewModel SelectedType
        {
            get
            {
                return (DropDownTypeViewModel)this.GetValue(SelectedTypeProperty);
            }

            set
            {
                this.SetValue(SelectedTypeProperty, value);
            }
        }

        public override void UpdateType(Type t)
        {
            if (t != null)
            {
                // A null type leaves the watermark showing its previous text.
                this.watermarkText.Text = t.Name.Split('.').LastOrDefault();
            }

            // Yields null when no entry has type t, for example after the filter removed it, and
            // throws if two entries share t. A changed value fires TypeChanged and therefore
            // OnTypeUpdated.
            this.SelectedType = types.SingleOrDefault(p => p.Type == t);
        }

        public string OriginalTypeName { get; private set; }

        protected override void UpdateFilter()
        {
            this.UpdateSupportedTypes();
        }

        private void TypeSelector_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            this.typeCombo.Focus();
            // Marking the event handled stops further handlers from processing the focus that was
            // moved onto the combo box.
            e.Handled = true;
        }

        private static void TypeChanged(DependencyObject a, DependencyPropertyChangedEventArgs b)
        {
            var typeSelector = a as DropDownTypeSelector;
            if (typeSelector == null)
            {
                return;
            }

            // The same instance means nothing changed. A cleared (null) selection is not reported
            // either, so OnTypeUpdated is never called with null from here.
            if (b.OldValue == b.NewValue)
            {
                return;
            }
            
            var newValue = b.NewValue as DropDownTypeViewModel;
            if (newValue == null)
            {
                return;
            }

            typeSelector.OnTypeUpdated(newValue.Type);
        }
    }
}
