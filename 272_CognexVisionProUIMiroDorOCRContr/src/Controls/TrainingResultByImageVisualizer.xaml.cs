/*
 * A WPF user control that shows training data in a data grid through a view model built from
 * whatever is assigned to Subject, and keeps the grid selection in step with two selection
 * properties, Selected (a TrainData) and SelectedCharacter (a character assignment). Assigning
 * Subject disposes the previous view model and builds a new one from Tool, the new subject and the
 * dispatcher captured at construction. It also subscribes to the view model's refresh requests,
 * which re-render the grid items on the UI thread. A change to either selection property finds the
 * matching grid item and raises the bubbling SelectionChanged routed event unless
 * _suspendChangedEvent is set. The double-click handlers set that flag while they update both
 * properties, so one event is raised at the end.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MivaNix.ELCore;
using MivaNix.ELCore.Implementation;
using MivaNix.MiroDor;
using MivaNix.MiroDor.Implementation;
using Cognex.VisionProUI.MiroDor.OCR.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace Cognex.VisionProUI.MiroDor.OCR.Controls.Controls
{
    /// <summary>
    /// Interaction logic for TrainingResultByImageVisualizer.xaml
    /// </summary>
    public partial class TrainingResultByImageVisualizer : UserControl
    {
        /// <summary>
        /// Captured once in the constructor and handed to every view model that OnSubjectChanged
        /// creates.
        /// </summary>
        private readonly Dispatcher _dispatcher;
        /// <summary>
        /// True only inside the double-click handlers. While it is set, the property-changed
        /// callbacks update the grid but skip raising SelectionChanged, so the handler can set both
        /// properties and then raise a single event.
        /// </summary>
        private bool _suspendChangedEvent;

        // ReSharper disable once MemberCanBePrivate.Global
        public static readonly DependencyProperty ToolProperty =
            DependencyProperty.Register(
                nameof(Tool),
                typeof(OCRTool),
                typeof(TrainingResultByImageVisualizer),
                new PropertyMetadata(null));

        // ReSharper disable once MemberCanBePrivate.Global
        // ReSharper disable once MemberCanBeInternal
        public static readonly DependencyProperty SubjectProperty =
                DependencyProperty.Register(
                        nameof(Subject),
                        typeof(object),
                        typeof(TrainingResultByImageVisualizer),
                        new PropertyMetadata(null, OnSubjectChanged));
                        
        // ReSharper disable once MemberCanBeInternal
        // ReSharper disable once MemberCanBePrivate.Global
        public static readonly DependencyProperty RectangleSizeProperty =
                DependencyProperty.Register(
                    nameof(RectangleSize),
                    typeof(Size),
                    typeof(TrainingResultByImageVisualizer));

        /// <summary>
        /// Only this class holds the key, so ViewModel can be written only through its protected
        /// setter.
        /// </summary>
        private static readonly DependencyPropertyKey ViewModelPropertyKey =
                DependencyProperty.RegisterReadOnly(
                        nameof(ViewModel),
                        typeof(TrainingImageByImageVisualizerViewModel),
                        typeof(TrainingResultByImageVisualizer),
                        new PropertyMetadata(null));

        // ReSharper disable once MemberCanBeInternal
        public static readonly DependencyProperty ViewModelProperty = ViewModelPropertyKey.DependencyProperty;

        /// <summary>
        /// A null new value does nothing, so the grid selection and the event are left untouched.
        /// The double-click handlers rely on this when they set SelectedCharacter to null.
        /// </summary>
        private static void OnSelectedCharacterChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is TrainingResultByImageVisualizer control)
            {
                var newValue = e.NewValue;
                var assignment = newValue as ICharacterAssignment;
                if (assignment != null)
                {
                    // The selection is cleared first, so the grid ends with nothing selected when
                    // no item matches the character.
                    control.datagrid.SelectedItem = null;

                    var resData = control.Subject as TrainDataDatabase;
                    if (resData != null)
                    {
                        // Picks the first training entry whose assignment collection contains the
                        // original assignment behind the selected character, then selects the
                        // view-model item wrapping that entry.
                        control.datagrid.SelectedItem = FindItem(control, resData.TrainingData.FirstOrDefault(p => ((CollectionOfClassItemToShapeAssignmentPtr)p.Assignments).Contains(assignment.GetOriginalAssignment<ClassItemToShapeAssignment>())));
                        if (!control._suspendChangedEvent)
                        {
                            RaiseChangedEvent(control);
                        }
                    }
                    else
                    {
                        // For unlabeled results the match is by class identifier, looked up in
                        // every class score of every character result, not only the top one.
                        var results = control.Subject as UnlabeledResults;
                        if (results != null)
                        {
                            foreach (var result in results.TrainingData)
                            {
                                foreach (var characterResult in result.Results.CharacterResults)
                                {
                                    foreach (var classResult in characterResult.ClassScores)
                                    {
                                        if (classResult.ClassItem.Identifier == assignment.Character.Identifier)
                                        {
                                            // The loops do not stop at a match, so the last match
                                            // wins. If results A and B both carry a class score
                                            // with the character's identifier, B's item ends up
                                            // selected.
                                            control.datagrid.SelectedItem = FindItem(control, result.TrainData);
                                        }
                                    }
                                }
                            }
                            // The event is raised even when no item matched and the grid is left
                            // with no selection.
                            if (!control._suspendChangedEvent)
                            {
                                RaiseChangedEvent(control);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Dispatcher.Invoke runs the refresh synchronously on the control's thread. This lets the
        /// view model's RefreshRequested fire from any thread.
        /// </summary>
        public void Refresh()
        {
            Dispatcher.Invoke(() =>
            {
                datagrid.Items.Refresh();
            });
        }

        // ReSharper disable once MemberCanBePrivate.Global
        public static readonly RoutedEvent SelectionChangedEvent =
            EventManager.RegisterRoutedEvent(
                nameof(SelectionChanged),
                RoutingStrategy.Bubble,
                typeof(RoutedEventHandler), 
                typeof(TrainingResultByImageVisualizer));

        // ReSharper disable once MemberCanBePrivate.Global
        public event RoutedEventHandler SelectionChanged
        {
            add { AddHandler(SelectionChangedEvent, value); }
            remove { RemoveHandler(SelectionChangedEvent, value); }
        }

        /// <summary>
        /// Returns null when there is no view model, which happens when Subject is neither
        /// supported type, or when no item's TrainData equals the argument. The static Equals also
        /// copes with null on either side.
        /// </summary>
        private static object FindItem(TrainingResultByImageVisualizer control, object trainData)
        {
            return control.ViewModel?.Items.FirstOrDefault(p => Equals(p.TrainData, trainData));
        }

        private static void RaiseChangedEvent(TrainingResultByImageVisualizer control)
        {
            var newEventArgs = new RoutedEventArgs(SelectionChangedEvent, control);
            control.RaiseEvent(newEventArgs);
        }

        // ReSharper disable once MemberCanBePrivate.Global
        public ICharacterAssignment SelectedCharacter
        {
            get => (ICharacterAssignment)GetValue(SelectedCharacterProperty);
            set => SetValue(SelectedCharacterProperty, value);
        }

        // ReSharper disable once MemberCanBePrivate.Global
        public static readonly DependencyProperty SelectedCharacterProperty =
            DependencyProperty.Register(
                nameof(SelectedCharacter),
                typeof(ICharacterAssignment),
                typeof(TrainingResultByImageVisualizer),
                new PropertyMetadata(null, OnSelectedCharacterChanged));

        /// <summary>
        /// Setting Selected to a value that has no item in the view model leaves the grid with no
        /// selection, and the event is still raised.
        /// </summary>
        private static void OnSelectedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is TrainingResultByImageVisualizer control)
            {
                control.datagrid.SelectedItem = FindItem(control, e.NewValue);

                if (!control._suspendChangedEvent)
                {
                    RaiseChangedEvent(control);
                }
            }
        }

        // ReSharper disable once MemberCanBePrivate.Global
        public static readonly DependencyProperty SelectedProperty =
            DependencyProperty.Register(
                nameof(Selected),
                typeof(TrainData),
                typeof(TrainingResultByImageVisualizer),
                new PropertyMetadata(null, OnSelectedChanged));

        // ReSharper disable once MemberCanBePrivate.Global
        public TrainData Selected
        {
            get => (TrainData)GetValue(SelectedProperty);
            set => SetValue(SelectedProperty, value);
        }

        /// <summary>
        /// Rebuilds the view model for the new subject. The old one is always torn down, even when
        /// the new value is null or of another type.
        /// </summary>
        private static void OnSubjectChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var behavior = d as TrainingResultByImageVisualizer;
            if (behavior == null)
            {
                return;
            }

            if (behavior.ViewModel != null)
            {
                // Unsubscribes before disposing so the old view model can no longer refresh this
                // control's grid.
                behavior.ViewModel.RefreshRequested -= behavior.OnRefreshRequested;
                behavior.ViewModel.Dispose();
                behavior.ViewModel = null;
            }

            var existingResults = e.NewValue as TrainDataDatabase;
            // Any other subject type, including null, leaves ViewModel null. The grid then has no
            // view model, and FindItem returns null.
            if (existingResults != null)
            {
                // Tool is read only at this point and has no change callback. A later change to
                // Tool therefore does not rebuild the view model, so Tool should be set before
                // Subject.
                behavior.ViewModel = new TrainingImageByImageVisualizerViewModel(behavior.Tool, existingResults, behavior._dispatcher);
            }
            else
            {
                var unlabeledResults = e.NewValue as UnlabeledResults;
                if (unlabeledResults != null)
                {
                    behavior.ViewModel = new TrainingImageByImageVisualizerViewModel(behavior.Tool, unlabeledResults, behavior._dispatcher);
                }
            }

            if (behavior.ViewModel != null)
            {
                behavior.ViewModel.RefreshRequested += behavior.OnRefreshRequested;
            }
        }

        private void OnRefreshRequested(object sender, EventArgs e)
        {
            Refresh();
        }

        // ReSharper disable once MemberCanBePrivate.Global
        public TrainingImageByImageVisualizerViewModel ViewModel
        {
            get => (TrainingImageByImageVisualizerViewModel)GetValue(ViewModelProperty);
            protected set => SetValue(ViewModelPropertyKey, value);
        }

        // ReSharper disable once MemberCanBePrivate.Global
        public OCRTool Tool 
        { 
            get => (OCRTool)GetValue(ToolProperty);
            set => SetValue(ToolProperty, value);
        }

        // ReSharper disable once MemberCanBeInternal
        // ReSharper disable once MemberCanBePrivate.Global
        public object Subject
        {
            get => GetValue(SubjectProperty);
            set => SetValue(SubjectProperty, value);
        }
        
        // ReSharper disable once MemberCanBeInternal
        // ReSharper disable once MemberCanBePrivate.Global
        public Size RectangleSize
        {
            get => (Size)GetValue(RectangleSizeProperty);
            set => SetValue(RectangleSizeProperty, value);
        }

        public TrainingResultByImageVisualizer()
        {
            // Grab the current dispatcher from the thread that was used to instantiate the control.
            _dispatcher = Dispatcher.CurrentDispatcher;
    
            InitializeComponent();
        }

        private void Image_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2)
            {
                _suspendChangedEvent = true;
                // The item is read from the grid's current selection, so after the double-click
                // Selected follows whatever row the grid had selected.
                Selected = (datagrid.SelectedItem as TrainingImageByImageVisualizerItemViewModel).TrainData;
                // Clearing the character does not touch the grid, because the character callback
                // ignores null.
                SelectedCharacter = null;
                _suspendChangedEvent = false;
                // Both properties are set at this point, so listeners see a consistent pair in the
                // single event.
                RaiseChangedEvent(this);
            }
        }

        /// <summary>
        /// Resolves a character double-clicked in a class editor to both the image that holds it
        /// and the character itself.
        /// </summary>
        private void ClassNameListView_ClassItemDoubleClicked(object sender, RoutedEventArgs e)
        {
            var classItemEditor = sender as CharacterClassEditor;
            if (classItemEditor == null)
            {
                return;
            }

            _suspendChangedEvent = true;
            // Yields null when the editor has no selection or an empty one. Selected then becomes
            // null as well, because no item contains a null assignment.
            var selectedChar = classItemEditor.Selection?.SingleOrDefault();
            Selected = ViewModel.Items.FirstOrDefault(p => p.Assignments.Contains(selectedChar))?.TrainData;
            // This is set after Selected, and its callback clears the grid selection and searches
            // again from Subject. The grid therefore ends on the row found by the character
            // lookup.
            SelectedCharacter = selectedChar;
            _suspendChangedEvent = false;
            RaiseChangedEvent(this);
        }
    }
}
