/*
 * Keeps a property grid in step with the selection of the active web UI document editor, and turns
 * property edits into commands on that editor's queue. OnEditorChanged drops any earlier
 * subscription, subscribes to the new editor's selection events, then forces one refresh.
 * OnSelectionChanged picks null, one element or the array of elements and hands it to
 * SetSelectedObject, which pushes it to pGridTwo when the target changes. SetPropertyValue wraps a
 * change in a SetPropertyCommand for the undoable queue.
 */
using System;
using System.Windows.Controls;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Commands;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.Actions;
using Cognex.Designer.WebHMI.IDE.Properties;

namespace Cognex.Designer.WebHMI.IDE.DocumentEditors
{
    /// <summary> Interaction logic for WebUIPropertyGrid.xaml </summary>
    internal partial class WebUIPropertyGrid
    {
        private object selectedObject;
        /// <summary>
        /// Guards against re-entry while a selection is being applied to the grid.
        /// </summary>
        private bool isUpdatingSelection;
        private WebUIDocumentEditor documentEditor;
        private WebElementSelector elementSelector;
        /// <summary>
        /// Holds the selection event subscription, so switching editors can stop the old one from
        /// firing.
        /// </summary>
        private IDisposable selectionSubscription;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnEditorChanged()
        {
            // Disposing first stops the previous editor's selector from driving this grid.
            if (selectionSubscription != null) {
                selectionSubscription.Dispose();
                selectionSubscription = null;
            }

            documentEditor = ActiveEditor as WebUIDocumentEditor;
            if (documentEditor != null) {
                elementSelector = documentEditor.WebElementSelector;

                // Throttle waits for 0.1 s without further events, so a burst of selection changes
                // yields only its last one. ObserveOn then runs the handler on the dispatcher
                // captured here.
                selectionSubscription =
                    System.Reactive.Linq.Observable.FromEventPattern<EventHandler, EventArgs>(
                            a => elementSelector.SelectionChanged += a, a => elementSelector.SelectionChanged -= a)
                        .Throttle(System.TimeSpan.FromSeconds(0.1))
                        .ObserveOn(DispatcherScheduler.Current)
                        .Subscribe(
                            a => this.OnSelectionChanged(a.Sender, a.EventArgs));
            }

            // Forces an immediate refresh, since the throttled stream only fires on a later
            // change; with no web editor this clears the grid.
            this.OnSelectionChanged(null, EventArgs.Empty);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSelectionChanged(object sender, object e) {
            if (this.isUpdatingSelection)
                return;

            Console.WriteLine("Not Page);");
            this.isUpdatingSelection = true;

            // A page sender empties the grid, and the guard flag must be reset before returning.
            if (sender is WebPage) {
                this.SetSelectedObject(null);
                this.isUpdatingSelection = false;
                return;
            }

            if (documentEditor != null) {
                // With zero or one selected, Single is shown; with three selected, the whole array
                // goes to the grid for multi-object editing.
                if (documentEditor.WebElementSelector.Multiple.Length <= 1)
                    this.SetSelectedObject(documentEditor.WebElementSelector.Single);
                else
                    this.SetSelectedObject(documentEditor.WebElementSelector.Multiple);
            } else {
                this.SetSelectedObject(null);
            }

            this.isUpdatingSelection = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetSelectedObject(object a) {
            // A null current value always refreshes, even when the new value is also null.
            if (this.selectedObject == null || this.selectedObject != a)
            {
                this.selectedObject = a;
                this.RefreshPropertyGrid();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshPropertyGrid() {
            this.pGridTwo.SelectedObject = this.selectedObject;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetPropertyValue(object a, string b, object c) {
            ICommand iCommand = null;
            // An array becomes one command over all its components; a single component needs a
            // non-null Handle, and any other type queues nothing.
            if (a is IApplicationComponent[]) {
                IApplicationComponent[] handle = a as IApplicationComponent[];

                if (handle != null)
                    iCommand = new SetPropertyCommand(handle, b, c);
            } else if (a is IApplicationComponent) {
                if ((a as IApplicationComponent).Handle != null)
                    iCommand = new SetPropertyCommand(a, b, c);
            }

            if (iCommand != null)
                ((DocumentEditor) ActiveEditor).Queue.AppendNewCommand(iCommand);
        }
    }
}
