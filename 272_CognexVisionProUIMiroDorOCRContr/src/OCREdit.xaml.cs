/*
 * WPF editor for an OCR tool that ties the tool's operator, a view model and the training result
 * visualizers together. Outside design mode, the constructor builds the view model and wires its
 * events. Each SubjectChanged moves the Operator subscription to the new tool's operator, and when
 * that operator reports it is trained, the by-character view is re-sorted. Picking an item in
 * either overview visualizer switches to the train tab, loads that training data, prefills an
 * empty assignment from the OCR result and selects the record. Tab changes refresh the visualizers
 * and, after fielding edits, the unlabeled results.
 */
namespace Cognex.VisionProUI.MiroDor.OCR.Controls;

using EventArgs = System.EventArgs;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using MivaNix;
using MivaNix.ELCore;
using MivaNix.MiroDor;
using Cognex.VisionProUI.Controls.Internal.Controls;
using Cognex.VisionProUI.Implementation;
using Cognex.VisionProUI.Implementation.Internal;
using Cognex.VisionProUI.MiroDor.OCR.Controls.Properties;
using Drawing = System.Drawing;

/// <summary>
/// The Optical Character Recognition (OCR) tool edit.
/// </summary>
[System.ComponentModel.ToolboxItem(true)]
[Drawing.ToolboxBitmap(typeof(OCREdit))]
[ToolToToolEditorMap(typeof(OCRTool), typeof(OCREdit), typeof(Resources), "OCREdit", "MiroDor")]
public partial class OCREdit : WpfToolEditBase<OCRTool>, IDisposable
{
    /// <summary>State flag raised when the trained state of the operator changes.</summary>
    private const long TrainedChangedFlag = 16L;

    /// <summary>The view model used for this control.</summary>
    private readonly OCREditViewModel _viewModel;

    /// <summary>
    /// Backing field for Operator; the setter keeps exactly one Changed subscription, on the
    /// current value.
    /// </summary>
    private OCROperator _operator;

    /// <summary>
    /// Whether the fielding tab was selected at the previous tab change, used to detect leaving it.
    /// </summary>
    private bool _isFieldingSelected;

    /// <summary>Initializes a new instance of the <see cref="OCREdit"/> class.</summary>
    public OCREdit()
    {
        // The layout loads before the design-mode return, but in design mode _viewModel stays null
        // and no handlers are attached.
        this.InitializeComponent();

        if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
        {
            return;
        }

        this._viewModel = new OCREditViewModel();
        this.ViewModel = this._viewModel;
        this.DataContext = this._viewModel;
        // The view model only raises the request; the class list editor performs the actual add.
        this._viewModel.AddCharacterRequested += (sender, args) => classNameListEditor.AddClass();
        // The binding is set once the control has loaded, with the view model as DataContext. If
        // RecordCollectionDisplay is null, no binding is made.
        this.Loaded += (sender, args) => this.RecordCollectionDisplay?.SetBinding(RecordCollectionDisplayControl.SelectedRecordKeyProperty, nameof(OCREditViewModel.SelectedRecordKey));

        this.SubjectChanged += this.OnSubjectChanged;
    }

    private void OnSubjectChanged(object sender, EventArgs e)
    {
        // A null Subject sets Operator to null, which only detaches the old operator.
        this.Operator = this.Subject?.Operator;
    }

    /// <summary>Gets or sets the corresponding Operator for the current tool.</summary>
    public OCROperator Operator
    {
        get => this._operator;
        set
        {
            // The handler is detached before replacing the value, so an operator swapped out no
            // longer reaches this editor. Setting the same operator again detaches it and
            // reattaches it once.
            if (this._operator != null)
            {
                this._operator.Changed -= this.OperatorOnChanged;
            }

            this._operator = value;

            if (this._operator != null)
            {
                this._operator.Changed += this.OperatorOnChanged;
            }
        }
    }

    private void OperatorOnChanged(object sender, ChangedEventArgs e)
    {
        // The character list is re-sorted only when the trained-state flag (16) is set and the
        // operator now reports Trained.
        if (StateFlagExtensions.HasFlag(e.StateFlags, TrainedChangedFlag))
        {
            if ((sender as OCROperator)?.Trained == true)
            {
                // Dispatcher.Invoke runs the sort on the control's UI thread and blocks the caller
                // until it finishes.
                this.Dispatcher.Invoke(() => this.trainingResultByCharacter.SortCharacterItems());
            }
        }
    }

    /// <inheritdoc />
    public override double DesiredHeight => 700;

    /// <inheritdoc />
    public override double DesiredWidth => 850;

    /// <inheritdoc />
    public override double DesiredMinHeight => 630;

    private void TrainingResultByImageVisualizer_SelectionChanged(object sender, RoutedEventArgs e)
    {
        if (this.trainingResultByImage.Selected == null)
        {
            return;
        }

        this.mainTabControl.SelectedItem = this.trainTab;

        // The assignment check below runs after this, so it sees the subject's state for the newly
        // selected image.
        this._viewModel.Subject.TrainingData = this.trainingResultByImage.Selected;

        // Only a null or empty assignment is prefilled. It comes from the OCR result of the
        // visualizer item whose TrainData matches, provided that result has character results. An
        // existing assignment is kept.
        if (this._viewModel.Subject.TrainingAssignment is not { } assignment ||
            !assignment.Any())
        {
            if (this.trainingResultByImage.ViewModel.Items.FirstOrDefault(p => {
                    return p.TrainData == this._viewModel.Subject.TrainingData;
                })?.Result is { } resultData &&
                resultData.CharacterResults?.Any() == true)
            {
                this._viewModel.Subject.TrainingAssignment = OCRHelper.Convert(resultData);
            }
        }

        // Invoking an empty action at ContextIdle priority waits until queued higher-priority
        // dispatcher work has run, before the selected character is set.
        Dispatcher.CurrentDispatcher.Invoke(() => { }, DispatcherPriority.ContextIdle);
        this._viewModel.SelectedTrainingCharacter = this.trainingResultByImage.SelectedCharacter;

        this._viewModel.SwitchToTrainImageRecord();
        e.Handled = true;
    }

    private void TrainingResultByCharacterVisualizer_SelectionChanged(object sender, RoutedEventArgs e)
    {
        if (this.trainingResultByCharacter.Selected == null)
        {
            return;
        }

        this.mainTabControl.SelectedItem = this.trainTab;

        this._viewModel.Subject.TrainingData = this.trainingResultByCharacter.Selected;

        if (this._viewModel.Subject.TrainingAssignment is not { } assignment ||
            !assignment.Any())
        {
            // Flattens every character's associations and keeps the result items of those tied to
            // the selected training data. When none match, FirstOrDefault gives null, and null is
            // passed to OCRHelper.Convert.
            var result = this.trainingResultByCharacter.ViewModel.Characters
                             .SelectMany(chars => chars.Associations, (chars, association) => new {chars, association})
                             .Where(a => a.association.TrainData == this._viewModel.Subject.TrainingData)
                             .Select(a => a.association.ResultItem);

            this._viewModel.Subject.TrainingAssignment = OCRHelper.Convert(result?.FirstOrDefault()?.Results);
        }

        Dispatcher.CurrentDispatcher.Invoke(() => { }, DispatcherPriority.ContextIdle);
        this._viewModel.SelectedTrainingCharacter = this.trainingResultByCharacter.SelectedCharacter;

        this._viewModel.SwitchToTrainImageRecord();
        e.Handled = true;
    }

    private void MainTabControl_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        // If the overview tab is selected, refresh the training result visualizers.
        if (e.Source == this.mainTabControl && this.overviewTab.IsSelected)
        {
            this.trainingResultByImage?.Refresh();
            this.trainingResultByCharacter?.Refresh();
            e.Handled = true;
        }

        // When leaving the fielding tab, refresh the unlabeled results if the fielding state has changed.
        if (this._isFieldingSelected && !this.FieldingTab.IsSelected)
        {
            // Refreshes happen only if the fielding observer has signalled a change since its last
            // reset.
            if (this._viewModel.FieldingChangeObserver?.Signalled == true)
            {
                // The reset comes before the refreshes, so the signal is cleared even if a refresh
                // throws. Any exception is discarded and the tab change continues.
                this._viewModel.FieldingChangeObserver?.Reset();
                try
                {
                    this._viewModel.UnlabeledResults?.Refresh();
                    this._viewModel.UnlabeledPretrainedResults?.Refresh();
                }
                catch (Exception )
                {
                }
            }
        }

        // Stores the current state for the next change; a null FieldingTab counts as not selected.
        this._isFieldingSelected = this.FieldingTab?.IsSelected == true;
    }

    /// <inheritdoc />
    public override void Dispose()
    {
        // Clearing Operator detaches its Changed handler. SubjectChanged is then removed so no new
        // operator gets attached before the view model and base are disposed.
        this.Operator = null;
        this.SubjectChanged -= this.OnSubjectChanged;
        ((IDisposable)this.ViewModel)?.Dispose();
        base.Dispose();
    }
}
