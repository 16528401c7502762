/*
 * Shows a tab strip from the window's template, filled from a collection of content-page view
 * models and kept in step with one selected page. OnApplyTemplate looks up the template's tab
 * control, binds its selection both ways to SelectedContent, then binds its items to TabItems.
 * Later changes to TabItems rebind the items through the change callback. Until a template
 * supplies the tab control, both binding steps do nothing.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Cognex.Explorer.ViewModels;

namespace Cognex.Themes.Controls
{
    /// <summary>
    /// The ExplorerMainWindow type.
    /// </summary>
    [TemplatePart(Name = "PART_HeaderTab", Type = typeof(TabControl))]
    [System.CLSCompliant(true)]
    public abstract class ExplorerMainWindow : Window
    {
        /// <summary>
        /// Identifies the <see cref="TabItems"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TabItemsProperty =
            DependencyProperty.Register(
                "TabItems",
                typeof(IEnumerable<IContentPageViewModel>),
                typeof(ExplorerMainWindow),
                new PropertyMetadata(null, OnTabItemsChanged));

        /// <summary>
        /// Identifies the <see cref="SelectedContent"/> dependency property.
        /// </summary>
        internal static readonly DependencyProperty SelectedContentProperty =
            DependencyProperty.Register(
                "SelectedContent",
                typeof(object),
                typeof(ExplorerMainWindow),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        /// <summary>
        /// Set in OnApplyTemplate; it stays null when the template has no part of that name, and
        /// then both Bind methods return without binding.
        /// </summary>
        private TabControl HeaderTab;

        /// <summary>
        /// Gets or sets the selected content.
        /// </summary>
        internal IContentPageViewModel SelectedContent
        {
            // Registered as object, so this cast throws on read when the stored value, such as an
            // item the tab selected, is not an IContentPageViewModel.
            get { return (IContentPageViewModel)GetValue(SelectedContentProperty); }
            set { SetValue(SelectedContentProperty, value); }
        }

        /// <summary>
        /// Gets or sets the tab items.
        /// </summary>
        internal IEnumerable<IContentPageViewModel> TabItems
        {
            get { return (IEnumerable<IContentPageViewModel>)GetValue(TabItemsProperty); }
            set { SetValue(TabItemsProperty, value); }
        }

        private static void OnTabItemsChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var wnd = sender as ExplorerMainWindow;
            // Setting the same collection reference again is skipped, so the existing binding is
            // not replaced.
            if (wnd == null || e.OldValue == e.NewValue) return;
            wnd.BindHeaderTab(e.NewValue);
        }

        private void BindHeaderTab(object itemsSource)
        {
            var tab = HeaderTab;
            if (tab == null)
            {
                return;
            }

            // With no Path, the binding yields the collection itself, and a null collection leaves
            // the tab empty. Each call replaces the earlier ItemsSource binding.
            tab.SetBinding(ItemsControl.ItemsSourceProperty, new Binding()
            {
                Source = itemsSource,
                Mode = BindingMode.OneWay,
            });
        }

        /// <inheritdoc />
        public override void OnApplyTemplate()
        {
            HeaderTab = (TabControl)Template.FindName("PART_HeaderTab", this);
            BindSelectedContent();
            ApplyTemplate();
            // TabItems set before the template was applied met a null HeaderTab and were not bound
            // then, so they are bound here once the part is found.
            BindHeaderTab(TabItems);
        }

        private void BindSelectedContent()
        {
            var tab = HeaderTab;
            if (tab == null)
            {
                return;
            }

            // Picking a tab writes into SelectedContent, and setting SelectedContent selects that
            // tab.
            tab.SetBinding(Selector.SelectedItemProperty, new Binding()
            {
                Source = this,
                Path = new PropertyPath(SelectedContentProperty),
                Mode = BindingMode.TwoWay,
            });
        }
    }
}
