/*
 * Code-behind for a tab that shows training data in several list views inside CategoryDataGrid.
 * The two selection handlers keep only one list view selected at a time by clearing the others,
 * then copy the selection into the view model and repaint the items' backgrounds. The view model's
 * SelectedTrainData is cleared only once no list view holds a selection. Mouse-wheel input over a
 * list view is passed to its parent, so the outer container scrolls instead of the list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows;
using System.Collections;
using System.Windows.Media;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using Cognex.VisionPro.Implementation.Controls;
using Cognex.VisionPro.Implementation.ExtensionMethods;
using Microsoft.Win32;

using Color = System.Windows.Media.Color;
using SystemColors = System.Drawing.SystemColors;
using Cognex.VisionPro.ELClassify.Controls.ViewModels;
using Cognex.VisionPro.ELClassify;
using Cognex.VisionPro.ELClassify.ImageCache;

namespace Cognex.VisionPro.ELClassify.Controls.SubControls
{
    internal partial class CogTrainingDataTab : CogWpfEditBase<CogTrainingDataTabViewModel>
    {
        public CogTrainingDataTab()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The view model lives in DataContext, so the getter returns null while DataContext holds
        /// any other type.
        /// </summary>
        public sealed override CogTrainingDataTabViewModel ViewModel 
        { 
            get => DataContext as CogTrainingDataTabViewModel;
            set => DataContext = value; 
        }

        /// <summary>
        /// Clearing the other lists raises their own SelectionChanged events, so these handlers can
        /// re-enter with a null SelectedItem; the All check below then leaves SelectedTrainData
        /// unchanged while some list still has a selection.
        /// </summary>
        private void OnUnlabeledSelectionChanged(object sender, SelectionChangedEventArgs args)
        {
            ListView listView = (ListView)sender;
            IEnumerable<ListView> allListViews = CategoryDataGrid.FindChildrenOfType<ListView>();
            if (listView.SelectedItem != null)
            {
                foreach (ListView eachCategorySelectionListView in allListViews)
                {
                    if (eachCategorySelectionListView != listView)
                    {
                        eachCategorySelectionListView.SelectedItems.Clear();
                    }
                }
                ViewModel.SelectedTrainData = listView.SelectedItem as CogTrainDataViewModel;
            }
            else
            {
                if (allListViews.All(lv => lv.SelectedItem == null))
                {
                    ViewModel.SelectedTrainData = null;
                }
            }
            // Only the sender's selection is stored here. With several items selected,
            // SelectedTrainData above is the list's SelectedItem, not the whole set.
            ViewModel.SelectedUnlabeledItems = listView.SelectedItems.Cast<CogTrainDataViewModel>().ToList();
            // The System.Drawing color is rebuilt from its R, G and B bytes as a WPF Color, and
            // every item gets a new brush on each change.
            foreach (ListViewItem lvi in GetListViewItemsFromList(listView)) lvi.Background = lvi.IsSelected ? new SolidColorBrush(Color.FromRgb(SystemColors.ControlDarkDark.R, SystemColors.ControlDarkDark.G, SystemColors.ControlDarkDark.B)) : new SolidColorBrush(System.Windows.Media.Colors.Transparent);
        }
        /// <summary>
        /// Same steps as the unlabeled handler, except that the selection is stored in
        /// SelectedLabeledItems.
        /// </summary>
        private void OnLabeledSelectionChanged(object sender, SelectionChangedEventArgs args)
        {
            ListView listView = (ListView)sender;
            IEnumerable<ListView> allListViews = CategoryDataGrid.FindChildrenOfType<ListView>();
            if (listView.SelectedItem != null)
            {
                foreach (ListView eachCategorySelectionListView in allListViews)
                {
                    if (eachCategorySelectionListView != listView)
                    {
                        eachCategorySelectionListView.SelectedItems.Clear();
                    }
                }
                ViewModel.SelectedTrainData = listView.SelectedItem as CogTrainDataViewModel;
            }
            else
            {
                if (allListViews.All(lv => lv.SelectedItem == null))
                {
                    ViewModel.SelectedTrainData = null;
                }
            }
            ViewModel.SelectedLabeledItems = listView.SelectedItems.Cast<CogTrainDataViewModel>().ToList();
            foreach (ListViewItem lvi in GetListViewItemsFromList(listView)) lvi.Background = lvi.IsSelected ? new SolidColorBrush(Color.FromRgb(SystemColors.ControlDarkDark.R, SystemColors.ControlDarkDark.G, SystemColors.ControlDarkDark.B)) : new SolidColorBrush(System.Windows.Media.Colors.Transparent);
        }
        private void ListView_PreviewMouseWheel(object sender, System.Windows.Input.MouseWheelEventArgs e)
        {
            if (sender is not ListView list) { return; }

            // Marking the event handled stops the ListView from scrolling itself. A fresh
            // MouseWheel event with the same delta is then raised on the parent. If the parent is
            // not a UIElement, the wheel input is dropped.
            e.Handled = true;
            MouseWheelEventArgs eVertical = new(e.MouseDevice, e.Timestamp, e.Delta)
            {
                RoutedEvent = UIElement.MouseWheelEvent,
                Source = sender
            };

            if (list.Parent is UIElement parent)
            {
                parent.RaiseEvent(eVertical);
            }
        }

        /// <summary>
        /// Collects the item containers found under the list view by the FindChildrenOfType
        /// extension.
        /// </summary>
        public static IEnumerable<ListViewItem> GetListViewItemsFromList(ListView listView) => listView.FindChildrenOfType<ListViewItem>();
    }
}
