/*
 * Shows the web elements selected in the active web page editor in a property grid and turns the
 * grid's edits into undoable commands. When the active editor changes, the subscription to the old
 * selector is dropped and a new one is made to the new editor's selector. Selection events are
 * throttled and sent back to the dispatcher before the grid is refreshed. Property edits are
 * caught through the grid's set-property override and appended to the editor's command queue
 * instead of being written directly.
 */
using System;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Controls;

using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Internal.Commands;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.Actions;
using Cognex.Designer.IDE.Documents;

namespace Cognex.Designer.WebHMI.IDE.DocumentEditors
{
    /// <summary>
    /// A property grid that represents properties of the web elements selected in the active 
    /// webpage editor. A single selected element or a multiple selection is displayed.
    /// </summary>
    internal partial class WebUIPropertyGrid : EditorContent
    {
        #region Fields
        /// <summary>
        /// Object now shown in the grid: null, a single element, or the multiple-selection array.
        /// </summary>
        private object _selectedObject;
        /// <summary>
        /// Re-entrancy guard, so that a selection change raised while the grid's object is being
        /// replaced is ignored.
        /// </summary>
        private bool _isUpdatingSelection;
        private WebUIDocumentEditor _editor;
        private WebElementSelector _selector;
        private IDisposable _selectionSubscription;
        #endregion

        /// <summary>
		/// Initializes a new instance of the <see cref="WebUIPropertyGrid"/> class.
		/// </summary>
		public WebUIPropertyGrid()
        {
            InitializeComponent();
            // Routes every property the grid would set through SetPropertyHandler, so that edits
            // go through the editor's command queue.
            pGridTwo.SetPropertyOverride = SetPropertyHandler;
        }

        private object SelectedObject
        {
            set
            {
                // Reference check, so that the same object is not reloaded into the grid; a null
                // value still clears the grid each time.
                if (_selectedObject != null && _selectedObject == value)
                    return;

                _selectedObject = value;
                UpdatePropertyGrid();
            }
        }

        private void UpdatePropertyGrid()
        {
            pGridTwo.SelectedObject = _selectedObject;
        }

        private void OnSelectionChanged(object sender, EventArgs e)
        {
            if (_isUpdatingSelection)
                return;

            Console.WriteLine("Selection changed");
            _isUpdatingSelection = true;

            // A web page as the sender means the page itself is selected, not an element, so the
            // grid is cleared.
            if (sender is WebPage)
            {
                SelectedObject = null;
            }
            else if (_editor != null)
            {
                // For example, two selected elements show the array in the grid, so one edit
                // applies to both; one element shows Single instead.
                if (_editor.WebElementSelector.Multiple.Length > 1)
                {
                    SelectedObject = _editor.WebElementSelector.Multiple;
                }
                else
                {
                    SelectedObject = _editor.WebElementSelector.Single;
                }
            }

            _isUpdatingSelection = false;
        }

        private void SetPropertyHandler(object target, string propertyName, object value)
        {
            var applicationComponent = target as IApplicationComponent;
            var secondTarget = target as IApplicationComponent[];
            ICommand command = null;

            // The array case is tested first; a single component is only edited when it has a
            // Handle, otherwise no command is queued.
            if (secondTarget != null)
            {
                command = new SetPropertyCommand(secondTarget, propertyName, value);
            }
            else if (applicationComponent != null && applicationComponent.Handle != null)
            {
                command = new SetPropertyCommand(target, propertyName, value);
            }

            if (command != null && _editor != null)
            {
                _editor.Queue.AppendNewCommand(command);
            }
        }

        protected override void OnEditorChanged()
        {
            if (_editor != null)
            {
                // The old subscription exists only when a previous web editor was set, so it is
                // disposed only then.
                _selectionSubscription.Dispose();
                _selectionSubscription = null;
            }

            _editor = ActiveEditor as WebUIDocumentEditor;

            if (_editor != null)
            {
                _selector = _editor.WebElementSelector;
                // Throttle keeps only the last event of a burst that arrives less than 0.1 s
                // apart, and ObserveOn moves handling to the dispatcher that is current when the
                // subscription is built.
                _selectionSubscription = Observable
                    .FromEventPattern(
                        handler => _selector.SelectionChanged += handler,
                        handler => _selector.SelectionChanged -= handler)
                    .Throttle(TimeSpan.FromSeconds(0.1))
                    .ObserveOn(System.Reactive.Concurrency.DispatcherScheduler.Current)
                    .Subscribe(x => OnSelectionChanged(x.Sender, x.EventArgs));
            }

            // Refreshes the grid at once for the new editor, without waiting for a selection
            // event.
            OnSelectionChanged(null, EventArgs.Empty);
        }
    }
}
