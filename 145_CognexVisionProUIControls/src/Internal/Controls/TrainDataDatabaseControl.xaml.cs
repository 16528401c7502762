/*
 * Displays a list of TrainData items and exposes the collection, the selection and two commands as
 * dependency properties for the hosting view. Selection changes in the list are mirrored into an
 * ObservableCollection supplied by the host. A double click on an item runs
 * ItemDoubleClickedCommand with that item. The remaining properties have no change callbacks in
 * this code-behind.
 */
using MivaNix.ELCore;
using MivaNix.ELCore.Implementation;
using Cognex.VisionProUI.Controls.Internal.Controls;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Cognex.VisionProUI.Controls.Internal.Controls
{
    /// <summary>
    /// TrainDataDatabaseControl.xaml の相互作用ロジック
    /// </summary>
    public partial class TrainDataDatabaseControl : UserControl
    {
        #region Properties

        public static readonly DependencyProperty TrainingDataProperty =
            DependencyProperty.Register("TrainingData", typeof(ReadOnlyCollectionOfTrainDataPtr), typeof(TrainDataDatabaseControl));

        public ReadOnlyCollectionOfTrainDataPtr TrainingData
        {
            get => (ReadOnlyCollectionOfTrainDataPtr)GetValue(TrainingDataProperty);
            set => SetValue(TrainingDataProperty, value);
        }

        /// <summary>
        /// The control never creates this collection. It only adds to and removes from whatever
        /// collection the host assigns, and does nothing while that is null.
        /// </summary>
        public static readonly DependencyProperty SelectedTrainingDataItemsProperty =
            DependencyProperty.Register("SelectedTrainingDataItems", typeof(ObservableCollection<TrainData>), typeof(TrainDataDatabaseControl));

        public ObservableCollection<TrainData> SelectedTrainingDataItems
        {
            get => (ObservableCollection<TrainData>)GetValue(SelectedTrainingDataItemsProperty);
            set => SetValue(SelectedTrainingDataItemsProperty, value);
        }
        /// <summary>
        /// Two-way by default, so a binding on it receives a selection made inside the control.
        /// </summary>
        public static readonly DependencyProperty SelectedTrainDataProperty =
            DependencyProperty.Register("SelectedTrainData", typeof(TrainData), typeof(TrainDataDatabaseControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public TrainData SelectedTrainData
        {
            get => (TrainData)GetValue(SelectedTrainDataProperty);
            set => SetValue(SelectedTrainDataProperty, value);
        }

        /// <summary>
        /// Defaults to Visible. It has no callback, so the value is only stored for bindings to
        /// read.
        /// </summary>
        public static readonly DependencyProperty ItemContextMenuVisibilityProperty =
            DependencyProperty.Register("ItemContextMenuVisibility", typeof(Visibility), typeof(TrainDataDatabaseControl), new PropertyMetadata(Visibility.Visible));

        public Visibility ItemContextMenuVisibility
        {
            get => (Visibility)GetValue(ItemContextMenuVisibilityProperty);
            set => SetValue(ItemContextMenuVisibilityProperty, value);
        }

        public static readonly DependencyProperty RerunItemCommandProperty =
            DependencyProperty.Register("RerunItemCommand", typeof(ICommand), typeof(TrainDataDatabaseControl));

        public ICommand RerunItemCommand
        {
            get => (ICommand)GetValue(RerunItemCommandProperty);
            set => SetValue(RerunItemCommandProperty, value);
        }

        public static readonly DependencyProperty ItemDoubleClickedCommandProperty =
            DependencyProperty.Register("ItemDoubleClickedCommand", typeof(ICommand), typeof(TrainDataDatabaseControl));

        public ICommand ItemDoubleClickedCommand
        {
            get => (ICommand)GetValue(ItemDoubleClickedCommandProperty);
            set => SetValue(ItemDoubleClickedCommandProperty, value);
        }
        #endregion

        #region Methods
        public TrainDataDatabaseControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Removed items are processed before added ones, so the mirror drops old selections before
        /// taking new ones. Every item is cast to TrainData, so any other item type makes the loop
        /// throw InvalidCastException.
        /// </summary>
        private void ListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            foreach (TrainData removedItem in e.RemovedItems)
            {
                SelectedTrainingDataItems?.Remove(removedItem);
            }
            foreach (TrainData addedItem in e.AddedItems)
            {
                SelectedTrainingDataItems?.Add(addedItem);
            }
        }

        /// <summary>
        /// A ClickCount above one means the second click of a double click, and any further click
        /// of a triple click, runs the command. The argument is the clicked element's DataContext
        /// as TrainData, which is null when that element is bound to something else.
        /// </summary>
        private void ImageDatabaseItem_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount > 1)
            {
                var trainData = (sender as FrameworkElement)?.DataContext as TrainData;
                ItemDoubleClickedCommand?.Execute(trainData);
            }
        }
        #endregion
    }
}
