/*
 * Shows the active web editor's selection in a property grid and queues grid edits as commands on
 * that editor. On each editor change it disposes the old subscription and subscribes to the new
 * editor's WebElementSelector.SelectionChanged, throttled and marshalled to the dispatcher. Each
 * selection event puts the multi-selection array, the single element, or null for the page
 * background into the grid. Edits return through SetValue.
 */
using System;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Internal.Commands;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.Actions;
using Cognex.Designer.WebHMI.IDE.WebEditors;
using IObservable = Cognex.Designer.Remote.ObjectModel.IObservable;

namespace Cognex.Designer.WebHMI.IDE.DocumentEditors
{
  /// <summary>
  /// Interaction logic for WebUIPropertyGrid.xaml
  /// </summary>
  internal partial class WebUIPropertyGrid : EditorContent
  {
    object _element;
    /// <summary>
    /// Re-entrancy guard, set while OnSelectionChanged runs so that a nested call it triggers
    /// returns at once.
    /// </summary>
    bool controlSelectionChanging = false;
    private WebUIDocumentEditor _webUIDocumentEditor;
    private IDisposable _subscription;
    private WebElementSelector _webElementSelector;

    public WebUIPropertyGrid(IDevEnvModeProvider modeProvider)
      : base(modeProvider)
    {
      InitializeComponent();
      pGridTwo.SetPropertyOverride = SetValue;

      // Rename action overrides
      pGridTwo.RenameComponentAction = (component, name) => WebHMIActions.Rename(component, name);
    }

    object Selection
    {
      set
      {
        // A null current element always refreshes the grid; otherwise the grid refreshes only when
        // a different object arrives.
        if (_element == null || _element != value)
        {
          _element = value;
          UpdatePropertyGrid();
        }
      }
    }

    void OnSelectionChanged(object sender, object e)
    {
      if (controlSelectionChanging)
        return;

      Console.WriteLine("OnSelectionChanged");
      controlSelectionChanging = true;

      //NOTE: Sender is page when you select the background, if not null then the websdkWrapper otherwise it will be a page since web selector is null
      if (sender is WebPage)
      {
        Selection = null;
        controlSelectionChanging = false;
        return;
      }
      if (_webUIDocumentEditor != null)
      {
        // More than one selected element shows the whole array so the grid edits them together;
        // otherwise the single element is shown.
        if (_webUIDocumentEditor.WebElementSelector.Multiple.Length > 1)
        {
          Selection = _webUIDocumentEditor.WebElementSelector.Multiple;
        }
        else
        {
          Selection = _webUIDocumentEditor.WebElementSelector.Single;
        }
      }
      else
      {
        Selection = null;
      }

      controlSelectionChanging = false;
    }

    void UpdatePropertyGrid()
    {
      pGridTwo.SelectedObject = _element;
    }

    void SetValue(object subject, string path, object value)
    {
      ICommand cmd = null;
      // Component arrays always become a command, and a single component does so only when its
      // Handle is set; anything else is dropped.
      if (subject is IApplicationComponent[])
      {
        cmd = new SetPropertyCommand((subject as IApplicationComponent[]), path, value);
      }
      else if (subject is IApplicationComponent)
      {
        if ((subject as IApplicationComponent).Handle != null)
        {
          cmd = new SetPropertyCommand(subject, path, value);
        }
      }
      if (cmd != null)
      {
        ActiveEditor?.Queue.AppendNewCommand(cmd);
      }
    }

    protected override void OnEditorChanged()
    {
      if (_webUIDocumentEditor != null)
      {
        // Dispose before rebinding so events from the previous editor's selector stop reaching
        // this grid.
        _subscription.Dispose();
        _subscription = null;
      }

      _webUIDocumentEditor = ActiveEditor as WebUIDocumentEditor;
      if (_webUIDocumentEditor != null)
      {
        _webElementSelector = _webUIDocumentEditor.WebElementSelector;
        // Throttle waits for 0.1 s of quiet, so a burst of selection events yields one update
        // carrying the last sender; ObserveOn returns it to the dispatcher that owns the grid.
        _subscription = Observable
          .FromEventPattern(h => _webElementSelector.SelectionChanged += h,
            h => _webElementSelector.SelectionChanged -= h)
          .Throttle(TimeSpan.FromSeconds(0.1))
          .ObserveOn(DispatcherScheduler.Current)
          .Subscribe(s => { OnSelectionChanged(s.Sender, s.EventArgs); });
      }

      // Refresh at once for the new editor instead of waiting for its first event; with no
      // WebUIDocumentEditor this clears the grid.
      OnSelectionChanged(null, EventArgs.Empty);
    }
  }
}
