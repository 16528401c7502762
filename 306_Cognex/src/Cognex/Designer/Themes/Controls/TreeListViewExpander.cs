/*
 * Toggle button whose checked state mirrors IsExpanded on the nearest enclosing TreeViewItem. A
 * two-way binding carries item changes into IsChecked through the change callback, and user
 * toggles flow back through OnChecked and OnUnchecked.
 */
namespace Cognex.Designer.Themes.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;

    public class TreeListViewExpander : ToggleButton
    {
        /// <summary>
        /// Reuses TreeViewItem's IsExpanded property with a false default and a callback that
        /// copies each change into IsChecked.
        /// </summary>
        private static readonly DependencyProperty IsExpandedBinderProperty =
            TreeViewItem.IsExpandedProperty.AddOwner(typeof(TreeListViewExpander), new UIPropertyMetadata(false, OnIsExpandedBinderPropertyChanged));

        static TreeListViewExpander()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TreeListViewExpander), new FrameworkPropertyMetadata(typeof(TreeListViewExpander)));
        }

        public TreeListViewExpander()
        {
            // Walks up the visual tree to the first TreeViewItem.
            SetBinding(IsExpandedBinderProperty, new Binding
            {
                RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(TreeViewItem), 1),
                Path = new PropertyPath("IsExpanded"),
                Mode = BindingMode.TwoWay
            });
            IsExpanded = IsChecked.GetValueOrDefault();
        }

        public bool IsExpanded
        {
            get => (bool)GetValue(IsExpandedBinderProperty);
            set => SetValue(IsExpandedBinderProperty, value);
        }

        /// <summary>
        /// Assigning an equal value raises no Checked or Unchecked, so the handlers below don't
        /// loop.
        /// </summary>
        private static void OnIsExpandedBinderPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((TreeListViewExpander)d).IsChecked = (bool)e.NewValue;
        }

        protected override void OnChecked(RoutedEventArgs e)
        {
            // A null state counts as expanded here and as collapsed in OnUnchecked.
            IsExpanded = IsChecked.GetValueOrDefault(true);
            base.OnChecked(e);
        }

        protected override void OnUnchecked(RoutedEventArgs e)
        {
            IsExpanded = IsChecked.GetValueOrDefault();
            base.OnUnchecked(e);
        }
    }
}
