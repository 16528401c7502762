/*
 * Shows the selection of the active web page editor in a property grid and turns grid edits into
 * commands on that editor's queue. Each editor change tears down the subscription to the previous
 * editor's selector before attaching to the new one. Selection events are throttled to 100 ms and
 * handled on the dispatcher before the grid is refreshed.
 */
using System;
using System.Reactive.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Internal.Commands;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.Actions;

namespace Cognex.Designer.WebHMI.IDE.DocumentEditors
{
    /// <summary>
    /// Interaction logic for WebUIPropertyGrid.xaml
    /// </summary>
    internal partial class WebUIPropertyGrid : EditorContent
    {
        private object _selectedObject;
        private WebUIDocumentEditor _editor;
        private WebElementSelector _selector;
        private IDisposable _subscription;
        private bool _isUpdatingSelection;

        public WebUIPropertyGrid(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
            this.InitializeComponent();
            // Grid edits are routed through SetProperty so they run as queued commands instead of
            // being written to the object directly.
            pGridTwo.SetPropertyOverride = SetProperty;
        }

        private object SelectedObject
        {
            set
            {
                // Reassignment happens only when the reference changes, or whenever the current
                // value is null, so a null to null set still refreshes the grid.
                if (_selectedObject == null || _selectedObject != value)
                {
                    _selectedObject = value;
                    UpdatePropertyGrid();
                }
            }
        }

        private void UpdatePropertyGrid()
        {
            pGridTwo.SelectedObject = _selectedObject;
        }

        protected override void OnEditorChanged()
        {
            if (_editor != null)
            {
                // Disposing the old subscription detaches the handler from the previous editor's
                // selector, so its events no longer reach this grid.
                _subscription.Dispose();
                _subscription = null;
            }

            _editor = ActiveEditor as WebUIDocumentEditor;
            if (_editor != null)
            {
                _selector = _editor.WebElementSelector;
                var eventObservable = Observable.FromEventPattern(
                    (h) => _selector.SelectionChanged += h,
                    (h) => _selector.SelectionChanged -= h);

                // A burst of selection events produces one update, 100 ms after the last one.
                // ObserveOn moves that update to the dispatcher captured at subscription time,
                // because the throttle timer fires off the UI thread and the grid is a UI element.
                _subscription = eventObservable.Throttle(TimeSpan.FromSeconds(0.1)).ObserveOn(System.Reactive.Concurrency.DispatcherScheduler.Current).Subscribe(e => OnSelectionChanged(e.Sender, e.EventArgs));
            }

            // Refreshes the grid right away for the new editor instead of waiting for its first
            // selection event; with no web editor the grid is cleared.
            OnSelectionChanged(null, EventArgs.Empty);
        }

        private void OnSelectionChanged(object sender, object e)
        {
            // This flag guards against reentry if refreshing the grid raises another selection
            // change while one is being handled.
            if (_isUpdatingSelection)
            {
                return;
            }

            Console.WriteLine("GridTwo Prop");
            _isUpdatingSelection = true;

            // When the page itself is the sender, the grid is cleared instead of showing page
            // properties.
            if (sender is WebPage)
            {
                SelectedObject = null;
            }
            else if (_editor != null)
            {
                // With two or more elements selected, the whole array goes to the grid so one edit
                // applies to all of them. Otherwise Single is shown.
                if (_editor.WebElementSelector.Multiple.Length > 1)
                {
                    SelectedObject = _editor.WebElementSelector.Multiple;
                }
                else
                {
                    SelectedObject = _editor.WebElementSelector.Single;
                }
            }
            else
            {
                SelectedObject = null;
            }

            _isUpdatingSelection = false;
        }

        private void SetProperty(object sender, string property, object value)
        {
            ICommand command = null;
            // An array sender comes from a multi-selection and becomes a single command covering
            // every component in it.
            var selectionComponents = sender as IApplicationComponent[];
            if (selectionComponents != null)
            {
                command = new SetPropertyCommand(selectionComponents, property, value);
            }
            else if (sender is IApplicationComponent applicationComponent && applicationComponent.Handle != null)
            {
                command = new SetPropertyCommand(sender, property, value);
            }

            if (command != null)
            {
                // When no editor is active, the edit is dropped.
                this.ActiveEditor?.Queue.AppendNewCommand(command);
            }
        }
    }
}
