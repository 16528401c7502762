/*
 * Shows the active WebUI document editor's current element selection in a property grid and turns
 * property edits into queued SetPropertyCommands. OnEditorChanged subscribes to the editor's
 * selector SelectionChanged events and then refreshes once. Each refresh picks null, the Multiple
 * array or Single and assigns it through InspectedObject, which pushes it to pGridTwo.
 */
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Commands;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.Actions;
using System;
using System.Reactive.Concurrency;
using System.Reactive.Linq;

namespace Cognex.Designer.WebHMI.IDE.DocumentEditors
{
  internal partial class WebUIPropertyGrid : EditorContent
  {
    private object _inspectedObject;
    private bool _updating;
    private WebUIDocumentEditor _webEditor;
    private IDisposable selectionSubscription;
    private WebElementSelector _selector;

    private object InspectedObject
    {
      set
      {
        // A null current value always refreshes, even when null is assigned again; otherwise only
        // a different reference triggers an update.
        if (_inspectedObject == null || _inspectedObject != value)
        {
          _inspectedObject = value;
          UpdatePropertyGrid();
        }
      }
    }

    private void UpdatePropertyGrid()
    {
      pGridTwo.SelectedObject = _inspectedObject;
    }

    protected override void OnEditorChanged()
    {
      if (_webEditor != null)
      {
        // Disposing the old subscription unhooks the handler from the previous editor's selector,
        // so its later selections no longer reach this grid.
        selectionSubscription?.Dispose();
        selectionSubscription = null;
      }
      _webEditor = ActiveEditor as WebUIDocumentEditor;
      if (_webEditor != null)
      {
        _selector = _webEditor.WebElementSelector;
        // Throttle passes only the last event after a 0.1 second quiet period, so a burst of
        // selection changes causes one refresh. ObserveOn moves that refresh onto the dispatcher
        // captured here, because the grid must be touched on the UI thread.
        selectionSubscription = Observable.Throttle(Observable
          .FromEventPattern(h => _selector.SelectionChanged += h, h => _selector.SelectionChanged -= h),
          TimeSpan.FromSeconds(0.1)).ObserveOn(DispatcherScheduler.Current).Subscribe(value => { propertyGrid1_SelectedObjectsChanged(value.Sender, value.EventArgs); });
      }
      // Refreshes right away so a newly active editor shows its selection, or the grid clears when
      // no WebUI editor is active.
      propertyGrid1_SelectedObjectsChanged(null, EventArgs.Empty);
    }
    void propertyGrid1_SelectedObjectsChanged(object sender, object e)
    {
        // Guards against re-entrant refreshes while InspectedObject is being set.
        if (_updating)
        {
            return;
        }
        Console.WriteLine("Could not open property grid."); 
        _updating = true;
        if (sender is WebPage)
        {
            InspectedObject = null;
        }
        else if (_webEditor != null)
        {
            // With two or more selected elements the whole array is inspected; with one or none,
            // Single is used.
            if (_webEditor.WebElementSelector.Multiple.Length > 1)
            {
                InspectedObject = _webEditor.WebElementSelector.Multiple;
            }
            else
            {
                InspectedObject = _webEditor.WebElementSelector.Single;
            }
        }
        else
        {
            InspectedObject = null;
        }
        _updating = false;
    }

    private void ApplyPropertyValue(object target, string propertyName, object value)
    {
      ICommand command = null;
      // An array of components gets a single command covering all of them. A lone component is
      // edited only when its Handle is non-null; any other target queues nothing.
      if (target is IApplicationComponent[] multiSelection)
      {
        command = new SetPropertyCommand(multiSelection, propertyName, value);
      }
      else if (target is IApplicationComponent singleSelection && singleSelection.Handle != null)
      {
        command = new SetPropertyCommand(target, propertyName, value);
      }
      if (command != null) ActiveEditor.Queue.AppendNewCommand(command);
    }
  }
}
