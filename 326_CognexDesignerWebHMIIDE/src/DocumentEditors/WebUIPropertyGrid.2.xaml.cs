/*
 * Shows the active web UI editor's selected elements in a property grid and turns edits made in
 * that grid into commands on the editor's command queue. When the active editor changes, the old
 * selection-change subscription is disposed and a new one is made on the new editor's element
 * selector. Bursts of selection changes are throttled and handled on the dispatcher, where Refresh
 * picks either the single element or the array of selected elements. The grid's
 * SetPropertyOverride routes each edit through SetProperty, so changes go through
 * SetPropertyCommand instead of being written straight to the objects.
 */
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Commands;
using Cognex.Designer.IDE.ToolWindows;
using System;
using System.Collections.Generic;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI.IDE.DocumentEditors
{
    /// <summary>
    /// Interaction logic for WebUIPropertyGrid.xaml
    /// </summary>
    internal partial class WebUIPropertyGrid : EditorContent
    {
        public WebUIPropertyGrid(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
            InitializeComponent();
            // Edits made in the grid go through SetProperty so that they become queued commands.
            pGridTwo.SetPropertyOverride = SetProperty;
        }

        protected override void OnEditorChanged()
        {
            if (webUIEditor != null)
            {
                // The old subscription must be released, or the previous editor's selector would
                // keep pushing refreshes into this grid.
                observeSubscription.Dispose();
                observeSubscription = null;
            }

            webUIEditor = ActiveEditor as WebUIDocumentEditor;
            if (webUIEditor != null)
            {
                WebElementSelector = webUIEditor.WebElementSelector;
                // Throttle emits only after 0.1 s with no further change: changes at 0, 0.05 and
                // 0.12 s produce a single refresh at about 0.22 s. ObserveOn moves that refresh
                // onto the dispatcher, because Throttle emits on a timer thread.
                observeSubscription = Observable.FromEventPattern(
                    s => WebElementSelector.SelectionChanged += s,
                    s => WebElementSelector.SelectionChanged -= s)
                    .Throttle(TimeSpan.FromSeconds(0.1))
                    .ObserveOn(DispatcherScheduler.Current)
                    .Subscribe(a => Refresh(a.Sender, a.EventArgs));
            }

            // Refreshes at once, without waiting for a selection event, so the grid shows the new
            // editor's selection or is cleared when the editor is not a web UI editor.
            Refresh(null, EventArgs.Empty);
        }

        private void Refresh(object sender, object e)
        {
            // Guards against re-entry while a selection is being applied to the grid.
            if (updateInProcess)
            {
                return;
            }

            System.Console.WriteLine("WebUIPropertyGrid - UniformGrid1.IsEnabled=false");
            updateInProcess = true;

            // A WebPage as sender clears the grid. The initial call passes null, so it falls
            // through to the editor's current selection.
            bool isWebPage = sender is Cognex.Designer.WebHMI.Controls.WebPage;
            if (isWebPage)
            {
                CurrentSelection = null;
            }
            else if (webUIEditor != null)
            {
                // A selection of zero or one element shows Single; two or more show the whole
                // Multiple collection, so the grid edits them together.
                if (webUIEditor.WebElementSelector.Multiple.Length <= 1)
                {
                    CurrentSelection = webUIEditor.WebElementSelector.Single;
                }
                else
                {
                    CurrentSelection = webUIEditor.WebElementSelector.Multiple;
                }
            }
            else
            {
                CurrentSelection = null;
            }

            updateInProcess = false;
        }

        private object CurrentSelection
        {
            set
            {
                // Skips the update only when the same non-null object is set again; null is always
                // applied, so clearing always reaches the grid.
                if (currentSelection != null && currentSelection == value)
                {
                    return;
                }

                currentSelection = value;
                UpdateSelectionInfo();
            }
        }

        private void UpdateSelectionInfo()
        {
            pGridTwo.SelectedObject = currentSelection;
        }

        void SetProperty(object target, string propertyPath, object newValue)
        {
            ICommand command;

            // An array target, as shown for a multi-selection, becomes one command covering every
            // component in it.
            var targets = target as IApplicationComponent[];
            if (targets != null)
            {
                command = new SetPropertyCommand(targets, Tuple.Create(propertyPath, newValue));
            }
            else
            {
                // A single component is only edited when it has a non-null Handle; any other
                // target leaves command null, and the edit is dropped.
                command = (target as IApplicationComponent)?.Handle != null
                    ? new SetPropertyCommand(new[] { (IApplicationComponent)target }, Tuple.Create(propertyPath, newValue))
                    : null;
            }

            if (command != null)
            {
                ((DocumentEditor)ActiveEditor).Queue.AppendNewCommand(command);
            }
        }

        IDisposable observeSubscription;
        WebUIDocumentEditor webUIEditor;
        Selection<IWebElement> WebElementSelector { set; get; }
        object currentSelection;
        private bool updateInProcess = false;
    }
}
