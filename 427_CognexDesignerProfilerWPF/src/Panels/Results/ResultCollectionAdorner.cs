using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Cognex.Designer.EZ;
using Cognex.Designer.EZ.LinqEx;
using Cognex.Designer.EZ.Models;
using Cognex.Designer.EZ.Models.Terminals;
using Cognex.Designer.Profiler.Models.GUITools;
using Cognex.Designer.Profiler.ViewModels.ResultsPanel;
using Cognex.Designer.Profiler.ViewModels.Tools;

namespace Cognex.Designer.Profiler.WPF.Panels.Results
{
  public class ResultCollectionAdorner : Adorner
  {
    private static readonly Color _darkColor = Colors.LightGray;
    private static readonly Color _lightColor = Colors.SkyBlue;

    private ResultItemCollectionViewModel _vm;

    private readonly ListBox _listBox;
    private readonly Pen _penDefault;
    private readonly Pen _penBlue;
    private readonly IAppSyncContextProvider _dispatcher;
    private readonly List<IResultItemViewModel> _subscribedResults = new List<IResultItemViewModel>();

    // ReSharper disable once UnusedParameter.Local
    private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      // unsubscribe old collection and terminals changed event
      if (_vm != null)
      {
        // Handlers are detached from every item of the old collection before the reference is
        // replaced, so the old items no longer hold this adorner alive or trigger redraws.
        _vm.Results.ForEach(OnResultUnmodified);
        _vm.Results.CollectionChanged -= OnResultCollectionChanged;
      }

      // update pointer to selected vm
      _vm = (AdornedElement as ListBox)?.DataContext as ResultItemCollectionViewModel;

      // subscribe collections when adorner is data-bound
      if (_vm != null)
      {
        _vm.Results.ForEach(OnResultModified);
        _vm.Results.CollectionChanged += OnResultCollectionChanged;
      }
    }

    // ReSharper disable once UnusedParameter.Local
    private void OnResultCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      switch (e.Action)
      {
        case NotifyCollectionChangedAction.Add:
          // New items are hooked up so later changes to their terminals or expansion trigger a
          // redraw.
          e.NewItems.Cast<IResultItemViewModel>().ForEach(OnResultModified);

          break;

        // On Reset the collection normally supplies no OldItems, so every attached item is detached
        // and the current items are attached again.
        case NotifyCollectionChangedAction.Reset:
          _subscribedResults.ToList().ForEach(OnResultUnmodified);
          _vm?.Results.ForEach(OnResultModified);

          break;

        case NotifyCollectionChangedAction.Remove:
          // Each removed item is detached from both its property and input-source events,
          // mirroring what Add attached.
          e.OldItems.Cast<IResultItemViewModel>().ForEach(OnResultUnmodified);

          break;
      }
      // update adorner
      InvalidateVisual();
    }

    private void OnResultModified(IResultItemViewModel vm)
    {
      // update adorner if any change happens
      vm.PropertyChanged += OnResultModified;
      ((ITool) vm.Tool).InputSourceChanged += OnTerminalChanged;
      _subscribedResults.Add(vm);
    }

    private void OnResultUnmodified(IResultItemViewModel vm)
    {
      // update adorner if any change happens
      vm.PropertyChanged -= OnResultModified;
      ((ITool) vm.Tool).InputSourceChanged -= OnTerminalChanged;
      _subscribedResults.Remove(vm);
    }

    // ReSharper disable once UnusedParameter.Local
    private void OnResultModified(object sender, PropertyChangedEventArgs e)
    {
      // Only terminal or expansion changes move the arrows; any other property change is ignored
      // so unrelated updates do not force a redraw.
      if ((e.PropertyName != "Terminal") && (e.PropertyName != "IsExpanded"))
        return;

      InvalidateVisual();
    }

    // ReSharper disable once UnusedParameter.Local
    private void OnTerminalChanged(object sender, TerminalChangedEventArgs e)
    {
      InvalidateVisual();
    }

    /// <summary>
    ///   Redraw if any changes occure.
    /// </summary>
    private void InvalidateVisual()
    {
      // make sure this method is called from the UI Thread
      if (_dispatcher.Dispatcher.InvokeRequired)
        _dispatcher.Dispatcher.BeginInvoke(new Action(InvalidateVisual), null);
      else
        base.InvalidateVisual();
    }

    protected override void OnRender(DrawingContext drawingContext)
    {
      if (_vm == null)
        return;

      var selectedVm = _listBox.SelectedItem as IResultItemViewModel;

      if (selectedVm == null)
        return;

      if (selectedVm.Tool.ToolType == GUIToolTypes.Fork)
        return;

      // A terminal counts as selected only while the item is expanded, so a collapsed item always
      // draws arrows for the whole tool.
      TerminalVisibilityViewModel selectedTerminalVm = selectedVm.IsExpanded
        ? (TerminalVisibilityViewModel) ((TerminalCollectionViewModel) selectedVm.Terminals).SelectedItem
        : null;

      // tools feeding the selected tool, only when no terminal is selected
      var inputTools = selectedTerminalVm == null
        ? ((ITool) selectedVm.Tool).Inputs
          .Select(input => input.Source?.Tool)
          .SelectNotNulls()
          .Where(tool => (tool as IGUITool)?.ToolType != GUIToolTypes.Fork)
        : null;

      // When a terminal is selected, inputTools is null and no input arrows are drawn; only
      // outgoing arrows from that terminal remain.
      var vms = _vm.Results.Where(vm => inputTools != null && inputTools.Contains((ITool) vm.Tool)).ToArray();

      var toolChain = ((IGUITool) selectedVm.Tool).ToolChain;
      IEnumerable<IGUITool> outputTools = toolChain.GetDestinationToolsOf<IGUITool>((IGUITool) selectedVm.Tool);

      if (selectedTerminalVm != null)
      {
        // only tools that are fed by the selected terminal
        outputTools = outputTools.Where(tool => tool.Inputs.Any(input => input.Source == selectedTerminalVm.Terminal));
      }

      var vms2 = _vm.Results.Where(vm => outputTools.Contains((IGUITool) vm.Tool)).ToArray();

      DrawConnections(drawingContext, selectedVm, selectedTerminalVm, vms, vms2);
    }

    private void DrawConnections(DrawingContext drawingContext, IResultItemViewModel selectedVm,
      TerminalVisibilityViewModel selectedTerminalVm, IResultItemViewModel[] inputVms, IResultItemViewModel[] outputVms)
    {
      // output terminal of the selected tool
      System.Windows.Rect sta;
      if (!CalculatePositions(out sta, selectedVm, selectedTerminalVm))
        return;

      // height of one item object in ListBox
      var heightOfTool = (sta.Bottom - sta.Top) / 3;
      var heightOffset = (sta.Bottom - sta.Top) / 2;

      var inputOffset = (outputVms != null && outputVms.Length > 0) ? heightOfTool : heightOffset;
      var outputOffset = (inputVms != null && inputVms.Length > 0) ? heightOfTool * 2 : heightOffset;

      if (inputVms != null)
      {
        foreach (var vm1 in inputVms)
        {
          System.Windows.Rect dest;

          if (vm1.IsExpanded)
          {
            // outputs of this tool that go in to the selected tool
            var oTerminals = ((ITool) vm1.Tool).Outputs
              .Where(oTerminal => ((ITool) selectedVm.Tool).Inputs.Any(iTerminal => iTerminal.Source == oTerminal))
              .ToList();

            foreach (var oTerminal in oTerminals)
            {
              // use the terminal that is attached
              TerminalVisibilityViewModel terminalVisibilityViewModel1 =
                ((TerminalCollectionViewModel) vm1.Terminals).Items.FirstOrDefault(t => t.Terminal == oTerminal);
              if (terminalVisibilityViewModel1 == null)
                continue;

              // An item whose container is not generated, for example one scrolled out of a
              // virtualized list, skips only this arrow.
              if (!CalculatePositions(out dest, vm1, terminalVisibilityViewModel1))
                continue;

              // Input arrows extend 9 pixels to the side and output arrows 16, so the two sets of
              // vertical segments do not overlap.
              DrawArrow(drawingContext, dest, heightOffset, sta, inputOffset, 9, _penDefault);
            }
          }
          else
          {
            // if tool is collapsed, only use the whole item
            if (!CalculatePositions(out dest, vm1, null))
              return;

            DrawArrow(drawingContext, dest, heightOffset, sta, inputOffset, 9, _penDefault);
          }
        }
      }

      if (outputVms == null)
        return;

      foreach (var vm1 in outputVms)
      {
        System.Windows.Rect dest;

        // dest is one of the outputTools
        if (!CalculatePositions(out dest, vm1, null))
          return;

        DrawArrow(drawingContext, sta, outputOffset, dest, heightOffset, 16, _penBlue);
      }
    }

    /// <summary>
    /// The path runs out horizontally from 5 pixels past the source's left edge by minLength, then
    /// vertically to the destination row, and back to 2 pixels past the start, where an arrowhead 4
    /// wide and 6 tall points left.
    /// </summary>
    private void DrawArrow(DrawingContext drawingContext, System.Windows.Rect src, double srcOffset, System.Windows.Rect dest, double destOffset,
      double minLength, Pen pen)
    {
      var pointAtom = new Point(src.X + 5, src.Y + srcOffset);
      var pointStart = new Point(pointAtom.X + minLength, pointAtom.Y);
      var pointMid = new Point(pointStart.X, dest.Y + destOffset);
      var pointEnd = new Point(pointAtom.X + 2, pointMid.Y);

      // arrow head at the destination
      var arrowTip = new Point(pointEnd.X - 2, pointEnd.Y);
      var arrowTop = new Point(arrowTip.X + 4, pointEnd.Y - 3);
      var arrowBottom = new Point(arrowTop.X, pointEnd.Y + 3);

      drawingContext.DrawLine(pen, pointAtom, pointStart);
      drawingContext.DrawLine(pen, pointStart, pointMid);
      drawingContext.DrawLine(pen, pointMid, pointEnd);
      drawingContext.DrawLine(pen, arrowTop, arrowTip);
      drawingContext.DrawLine(pen, arrowBottom, arrowTip);
    }

    /// <summary>
    /// Returns false when any visual in the chain is missing, with rect left at its default;
    /// callers must not draw with it then.
    /// </summary>
    private bool CalculatePositions(out System.Windows.Rect rect, IResultItemViewModel src, TerminalVisibilityViewModel offset = null)
    {
      rect = default(System.Windows.Rect);

      // get ListBoxItem
      var srcItem = _listBox.ItemContainerGenerator.ContainerFromItem(src) as ListBoxItem;
      if (srcItem == null)
        return false;

      if (offset != null)
      {
        // get ListBoxItem of the terminal
        var lb = srcItem.GetChildOfType<ListBox>("TerminalBox");
        // The terminal's container is looked up inside the item's nested "TerminalBox" list, so
        // the arrow attaches to that terminal row instead of to the whole item.
        srcItem = lb?.ItemContainerGenerator.ContainerFromItem(offset) as ListBoxItem;
        if (srcItem == null)
          return false;
      }

      // get grid
      var terminalPanel = srcItem.GetChildOfType<Grid>();
      if (terminalPanel == null)
        return false;

      // Positions are measured from the element named "InputView", so a template without it draws
      // nothing.
      var element = terminalPanel.Children.OfType<FrameworkElement>().FirstOrDefault(fe => fe.Name == "InputView");
      if (element == null)
        return false;

      // The element's origin is converted into list box coordinates, which match the adorner's own
      // drawing space over that list box.
      var pos = element.TransformToVisual(_listBox).Transform(default(Point));
      rect = new System.Windows.Rect(pos, element.RenderSize);
      return true;
    }

    protected override Size MeasureOverride(Size constraint)
    {
      var result = base.MeasureOverride(constraint);
      // A redraw is requested on every measure pass, because the item containers may have moved
      // even when the list box size stays the same.
      InvalidateVisual();
      return result;
    }

    // ReSharper disable once UnusedParameter.Local
    private void OnListBoxSizeChanged(object sender, SizeChangedEventArgs e)
    {
      // update location of arrow
      InvalidateVisual();
    }

    // ReSharper disable once UnusedParameter.Local
    private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // update new selected Item
      InvalidateVisual();
    }
  }
}
