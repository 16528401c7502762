/*
 * Shows the properties of whatever is selected in the active web editor and sends edits back as
 * undoable commands. When the active editor changes, the grid drops its subscription to the old
 * editor's selector and subscribes to the new one's SelectionChanged, throttled and moved onto the
 * dispatcher. A selection of more than one element is shown as an array, a single element is shown
 * as itself, and the page or the lack of an editor shows nothing. Property edits made in the grid
 * go through SetComponentProperty into the active editor's command queue.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Controls;

using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Commands;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.Actions;
using Cognex.Designer.WebHMI.IDE.WebEditors;

namespace Cognex.Designer.WebHMI.IDE.DocumentEditors {
  internal partial class WebUIPropertyGrid : EditorContent {
    private object _subject;
    /// <summary>
    /// Guards against re-entering OnSelectionChanged while a selection is being applied.
    /// </summary>
    private bool _updatingSelection;
    private WebUIDocumentEditor _webEditor;
    private IDisposable _windowEvents;
    private WebElementSelector selector;

    public WebUIPropertyGrid(IDevEnvModeProvider modeProvider) : base(modeProvider) {
      InitializeComponent();
      pGridTwo.SetPropertyOverride = SetComponentProperty;
      pGridTwo.RenameComponentAction = WebEditors.WebHMIActions.Rename;
    }

    private object Subject {
      set {
        // The grid is refreshed when the value changes by reference, or whenever the current
        // subject is null, so setting null twice still refreshes it.
        if (_subject == null || _subject != value) {
          _subject = value;
          UpdateDebug();
        }
      }
    }

    private void OnSelectionChanged(object sender, object e) {
      if (_updatingSelection) {
        return;
      }

      Console.WriteLine("#CFG# Refresh of PropertyGrid during selection change is blocked"); //used in test automation
      _updatingSelection = true;

      if (sender is WebPage) {
        Subject = null;
      } else if (_webEditor != null) {
        // When Multiple holds one element or none, Single is shown instead of an array.
        if (_webEditor.WebElementSelector.Multiple.Length > 1) {
          Subject = _webEditor.WebElementSelector.Multiple;
        } else {
          Subject = _webEditor.WebElementSelector.Single;
        }
      } else {
        Subject = null;
      }
      _updatingSelection = false;
    }

    private void UpdateDebug() {
      pGridTwo.SelectedObject = _subject;
    }

    private void SetComponentProperty(object cmp, string name, object value) {
      ICommand command = null;
      // An array edit becomes one command over all the components. A single component also needs a
      // non-null Handle; otherwise no command is built and the edit is dropped.
      var components = cmp as IApplicationComponent[];
      if (components != null) {
        command = new SetPropertyCommand(components, name, value);
      } else if (cmp is IApplicationComponent comp && comp.Handle != null) {
        command = new SetPropertyCommand(comp, name, value);
      }

      if (command != null) {
        ActiveEditor.Queue.AppendNewCommand(command);
      }
    }

    protected override void OnEditorChanged() {
      if (_webEditor != null) {
        // The previous subscription is disposed first so the old editor's selector stops driving
        // this grid.
        _windowEvents.Dispose();
        _windowEvents = null;
      }

      _webEditor = ActiveEditor as WebUIDocumentEditor;
      if (_webEditor != null) {
        selector = _webEditor.WebElementSelector;
        _windowEvents = Observable.FromEventPattern(
            x => selector.SelectionChanged += x,
            x => selector.SelectionChanged -= x)
          .Throttle(TimeSpan.FromSeconds(0.1))
          .ObserveOn(DispatcherScheduler.Current)
          .Subscribe(x => OnSelectionChanged(x.Sender, x.EventArgs));
      }

      // Refreshes right away so the grid shows the new editor's current selection, or clears,
      // without waiting for an event.
      OnSelectionChanged(null, EventArgs.Empty);
    }
  }
}
