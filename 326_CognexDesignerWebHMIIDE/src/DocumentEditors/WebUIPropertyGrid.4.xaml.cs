/*
 * Shows the active document editor's selected web elements in a property grid and sends edits made
 * in the grid to the editor's command queue. OnEditorChanged subscribes to the editor's
 * WebElementSelector SelectionChanged event, throttled and marshalled to the UI dispatcher.
 * HandleSelectionChanged then picks either the multi-selection array or the single element and
 * hands it to the grid through the Selected setter. The grid's SetPropertyOverride points at
 * SetPropertyMultipleWebElements, which wraps each change in a SetPropertyCommand.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Reactive.Concurrency;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.IDE.Internal;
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
        object selected;
        /// <summary>
        /// Set while a selection is being applied, so any nested call returns at once.
        /// </summary>
        bool handlingSelection;
        WebUIDocumentEditor webUIDocumentEditor;
        WebElementSelector webElementSelector;
        IDisposable throttleDisposable;

        public WebUIPropertyGrid()
        {
            InitializeComponent();
            // Grid edits go to this method instead of being written straight to the object, so
            // they pass through the editor's command queue.
            this.pGridTwo.SetPropertyOverride = this.SetPropertyMultipleWebElements;
        }

        void HandleSelectionChanged(object sender, object e)
        {
            if (this.handlingSelection)
            {
                return;
            }

            Console.WriteLine("Selection changed");
            this.handlingSelection = true;
            // When the sender is a page, the grid is cleared rather than showing the page.
            if (sender is WebPage)
            {
                this.Selected = null;
                this.handlingSelection = false;
                return;
            }

            if (this.webUIDocumentEditor != null)
            {
                // With two or more elements the whole array is shown so they can be edited
                // together; otherwise Single is used.
                if (this.webUIDocumentEditor.WebElementSelector.Multiple.Length > 1)
                {
                    this.Selected = this.webUIDocumentEditor.WebElementSelector.Multiple;
                }
                else
                {
                    this.Selected = this.webUIDocumentEditor.WebElementSelector.Single;
                }
            }
            else
            {
                this.Selected = null;
            }

            this.handlingSelection = false;
        }

        object Selected
        {
            set
            {
                // A reference comparison, and a null current value always passes, so assigning
                // null while already null still refreshes the grid.
                if (this.selected == null || this.selected != value)
                {
                    this.selected = value;
                    this.UpdatePropertyGrid();
                }
            }
        }

        void UpdatePropertyGrid()
        {
            this.pGridTwo.SelectedObject = this.selected;
        }

		void SetPropertyMultipleWebElements(object items, string propertyName, object value)
		{
            SetPropertyCommand command;
            // A single component needs a non-null Handle to get a command; an array of components
            // is accepted as is; any other input is ignored.
            if (items is IApplicationComponent component && component.Handle != null)
            {
                command = new SetPropertyCommand(items, propertyName, value);
            }
            else if (items is IApplicationComponent[] applicationComponents)
            {
                command = new SetPropertyCommand(applicationComponents, propertyName, value);
            }
            else
            {
                command = null;
            }

            if (command != null)
            {
                this.ActiveEditor.Queue.AppendNewCommand(command);
            }
        }

        protected override void OnEditorChanged()
        {
            if (this.webUIDocumentEditor != null)
            {
                // This only runs when a subscription was made, because throttleDisposable is set
                // every time webUIDocumentEditor is non-null.
                this.throttleDisposable.Dispose();
                this.throttleDisposable = null;
            }

            this.webUIDocumentEditor = this.ActiveEditor as WebUIDocumentEditor;

            if (this.webUIDocumentEditor != null)
            {
                this.webElementSelector = this.webUIDocumentEditor.WebElementSelector;

                // Throttle waits for 0.1 s of quiet and delivers only the last event, so a burst
                // of selection changes refreshes the grid once, on the dispatcher.
                this.throttleDisposable =
                    Observable
                    .FromEventPattern(
                        h => this.webElementSelector.SelectionChanged += h,
                        h => this.webElementSelector.SelectionChanged -= h)
                    .Throttle(TimeSpan.FromSeconds(0.1))
                    .ObserveOn(DispatcherScheduler.Current)
                    .Subscribe(a => HandleSelectionChanged(a.Sender, a.EventArgs));
            }

            // Refreshes the grid at once for the new editor, or clears it when there is none,
            // without waiting for a selection event.
            HandleSelectionChanged(null, EventArgs.Empty);
        }
    }
}
