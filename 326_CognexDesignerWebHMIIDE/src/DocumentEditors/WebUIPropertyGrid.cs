/*
 * Shows the active web document editor's current element selection in a property grid. Each time
 * the active editor changes, the old subscription is disposed and a new one listens to that
 * editor's WebElementSelector. The grid is then refreshed once straight away. Selection events are
 * throttled and handled on the dispatcher thread, and a guard flag stops nested handling.
 * SetProperty wraps edits in a SetPropertyCommand and appends it to the active editor's command
 * queue.
 */
#pragma warning disable 1591

namespace Cognex.Designer.WebHMI.IDE.DocumentEditors {
    using System;
    using Cognex.Designer.IDE.Controls;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.Internal.Commands;
    using Cognex.Designer.IDE.ToolWindows;
    using Cognex.Designer.Core;
    using Cognex.Designer.WebHMI.IDE.Actions;
    using Cognex.Designer.WebHMI.Controls;
    using System.ComponentModel;
    using System.Reactive.Linq;
    
    
    /// <summary>
    /// WebUIPropertyGrid.xaml の相互作用ロジック
    /// </summary>
    internal partial class WebUIPropertyGrid : EditorContent {
        
        /// <summary>
        /// Holds the subscription to the current selector's SelectionChanged; it is disposed before
        /// it is replaced, so events from a previous editor stop reaching this grid.
        /// </summary>
        private IDisposable disposable;

        private WebUIDocumentEditor editor;

        private WebElementSelector selection;

        private object selectedObject;

        /// <summary>
        /// Re-entrancy guard: while set, nested HandleSelectionChanged calls return at once.
        /// </summary>
        private bool isHandlingSelection;

        private object SelectedObject {
            set {
                // Only a repeated non-null reference is skipped; assigning null always goes
                // through to the grid, so clearing is never lost.
                if (this.selectedObject != null && this.selectedObject == value) {
                    return;
                }
                this.selectedObject = value;
                this.UpdateSelection();
            }
        }

        protected override void OnEditorChanged() {
            if (this.disposable != null) {
                this.disposable.Dispose();
                this.disposable = null;
            }
            this.editor = this.ActiveEditor as WebUIDocumentEditor;
            if(this.editor != null) {
                this.selection = this.editor.WebElementSelector;
                // Throttle passes on only the last event of a burst that has no 0.1 s gap.
                // ObserveOn then moves it to the dispatcher captured when this runs, because
                // Throttle emits from a timer thread.
                this.disposable = Observable.FromEventPattern(e => this.selection.SelectionChanged += e, e => this.selection.SelectionChanged -= e).Throttle(TimeSpan.FromSeconds(0.1)).ObserveOn(System.Reactive.Concurrency.DispatcherScheduler.Current)
                                   .Subscribe(e => this.HandleSelectionChanged(e.Sender, e.EventArgs));
            }
            // The null sender forces an immediate refresh, which shows the new editor's selection
            // or clears the grid when the active editor is not a web editor.
            this.HandleSelectionChanged(null, EventArgs.Empty);
        }

        /// <summary>
        /// 現在の選択オブジェクトを<see cref="pGridTwo"/>に適用する。
        /// </summary>
        private void UpdateSelection() {
            this.pGridTwo.SelectedObject = this.selectedObject;
        }

        private void HandleSelectionChanged(object sender, EventArgs args) {
            if (this.isHandlingSelection) {
                return;
            }
            Console.WriteLine("Selection changed.");
            this.isHandlingSelection = true;
            if (sender is WebPage) {
                this.SelectedObject = null;
            } else if (this.editor != null) {
                // For example, three selected elements put the Multiple array into the grid, while
                // zero or one uses Single.
                if (1 < this.editor.WebElementSelector.Multiple.Length) {
                    this.SelectedObject = this.editor.WebElementSelector.Multiple;
                } else {
                    this.SelectedObject = this.editor.WebElementSelector.Single;
                }
            } else {
                this.SelectedObject = null;
            }
            this.isHandlingSelection = false;
        }

        private void SetProperty(object component, string property, object value) {
            // An array gets one command covering every element; a single component gets one only
            // if its Handle is not null; anything else queues nothing.
            IApplicationComponent[] componentArray = component as IApplicationComponent[];
            ICommand command = null;
            if (componentArray != null) {
                command = new SetPropertyCommand(componentArray, property, value);
            } else if (component is IApplicationComponent && (component as IApplicationComponent).Handle != null) {
                command = new SetPropertyCommand(component, property, value);
            }
            if(command != null) {
                this.ActiveEditor.Queue.AppendNewCommand(command);
            }
        }
    }
}

#pragma warning restore 1591
