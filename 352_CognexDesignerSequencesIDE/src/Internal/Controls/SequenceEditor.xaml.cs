/*
 * Supplies the sequence editor's selection, keyboard shortcuts, zoom buttons, concurrent-block
 * markers, pin previews and run commands. Selection lives in two places, the view model's
 * SelectedElements and the static BlockSelectionManager, and is copied between them when the
 * document gains or loses current status. When items are added, each block's OffsetXChanged is
 * routed to OnDispatcherInit, so moving, adding or removing a block rebuilds the concurrent-blocks
 * X markers on the UI thread.
 */
namespace Cognex.Designer.Sequences.IDE.Internal.Controls
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Collections.Specialized;
  using System.Linq;
  using System.Windows;
  using System.Windows.Input;

  using Cognex.Designer.Core;
  using Cognex.Designer.Core.ObjectModel;
  using Cognex.Designer.Editor.Modes;
  using Cognex.Designer.IDE.Documents;
  using Cognex.Designer.IDE.Explorer;
  using Cognex.Designer.IDE.Extensions;
  using Cognex.Designer.Sequences.Internal;
  using Cognex.Designer.Sequences.Internal.Blocks;
  using Cognex.Designer.Sequences.IDE.Internal.Actions;
  using Cognex.Designer.Sequences.IDE.Internal.Editors;
  using Cognex.Designer.Sequences.IDE.Internal.Views;
  using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;

  [TemplatePart(Name = "PART_Canvas", Type = typeof(SmartCanvas))]
  public partial class SequenceEditor : DocumentEditor, IPlaybackTarget
  {
    /// <summary>
    /// Gets the selected nodes.
    /// </summary>
    /// <returns>Returns the selected node collection.</returns>
    public IEnumerable<IBaseNode> GetSelectedNodes()
    {
      // Matches blocks in the manager's selection to view-model elements by handle name, resolves
      // each block's BlockView through the canvas container, and collects its view model.
      var selectedNodes = new List<IBaseNode>();

      foreach (var block in BlockSelectionManager.Multiple.ToList())
      {
        foreach (var element in this.ViewModel.SequenceElements)
        {
          if (element is IBlockViewModel elementViewModel
            && elementViewModel.Model.Handle.Name == block.Handle.Name)
          {
            var blockView = this.canvas.ItemContainerGenerator
              .ContainerFromItem(element)
              .FindVisualChild<BlockView>(2);

            selectedNodes.Add(blockView.ViewModel);
          }
        }
      }

      // A link is added only when both its From and To handles are among the selected blocks, e.g.
      // selecting A and B includes link A→B but not B→C.
      foreach (var link in this.ViewModel.Model.Links)
      {
        var hasAncestorHandle = selectedNodes.Any((node) => node.Handle.Name == link.From.Handle.Name);
        var hasDescendantHandle = selectedNodes.Any((node) => node.Handle.Name == link.To.Handle.Name);

        if (hasAncestorHandle && hasDescendantHandle)
        {
          selectedNodes.Add(new SubjectNodeWrapper(link));
        }
      }

      return selectedNodes;
    }

    private void OnKeyDown(object sender, KeyEventArgs e)
    {
      // F6 runs the sequence only in Run mode, and marking it handled makes the check below skip
      // every other shortcut.
      if (e.Key == Key.F6 && this.Mode == DevEnvMode.Run)
      {
        this.RunSequence();
        e.Handled = true;
      }

      if (e.Handled)
      {
        return;
      }

      if (e.Key == Key.Delete)
      {
        Actions.Edit.Delete();
        e.Handled = true;
        return;
      }

      // Only the Control bit is tested, so Ctrl+Shift+C still copies.
      if ((Keyboard.Modifiers & ModifierKeys.Control) > 0)
      {
        if (e.Key == Key.C)
        {
          Actions.Edit.Copy();
          e.Handled = true;
          return;
        }

        if (e.Key == Key.X)
        {
          Actions.Edit.Cut();
          e.Handled = true;
          return;
        }

        if (e.Key == Key.V)
        {
          Actions.Edit.Paste(null);
          e.Handled = true;
        }
      }
    }

    private void OnPreviewKeyDown(object sender, KeyEventArgs e)
    {
      // If focus is not on a SmartCanvasItem bound to a block view model, SelectElement receives
      // null.
      var canvasItem = Keyboard.FocusedElement as SmartCanvasItem;
      var blockViewModel = canvasItem?.DataContext as IBlockViewModel;

      this.ViewModel.SelectElement(blockViewModel);
    }

    /// <inheritdoc/>
    protected override void OnCurrentDocumentChanged(bool isCurrent)
    {
      // When the document stops being current, the shared selection is cleared. When it becomes
      // current, the selection is rebuilt from this view model's selected blocks.
      if (!isCurrent)
      {
        // This is responsible for clearing the selection at drag&drop scenarios
        BlockSelectionManager.ClearSelection();
        return;
      }

      var selecetedObjects = new List<IBlock>();

      foreach (var block in this.ViewModel.SelectedElements
        .OfType<IBlockViewModel>())
      {
        selecetedObjects.Add(block.Model);
      }

      BlockSelectionManager.AddToSelection(selecetedObjects);
    }

    private void OnZoomOut(object sender, RoutedEventArgs e)
    {
      this.canvas.ZoomOut();
      // Each zoom handler reads the canvas scale after zooming, so the reported zoom factor
      // follows the canvas.
      this.UpdateZoomFactor(this.canvas.ViewModel.Scale);
    }

    private void OnZoomIn(object sender, RoutedEventArgs e)
    {
      this.canvas.ZoomIn();
      this.UpdateZoomFactor(this.canvas.ViewModel.Scale);
    }

    private void OnZoom100(object sender, RoutedEventArgs e)
    {
      this.canvas.ZoomTo100();
      this.UpdateZoomFactor(this.canvas.ViewModel.Scale);
    }

    private void OnAutoZoom(object sender, RoutedEventArgs e)
    {
      this.canvas.ZoomToFit();
      this.UpdateZoomFactor(this.canvas.ViewModel.Scale);
    }

    private void OnDispatcherInit(object sender, EventArgs e)
    {
      // Also serves as the OffsetXChanged handler attached to each block.
      this.RecalculateXPositions();
    }

    private void RecalculateXPositions()
    {
      // Calls from other threads are queued with BeginInvoke and return at once, so the rebuild
      // runs later on the UI thread.
      if (!this.Dispatcher.CheckAccess())
      {
        this.Dispatcher.BeginInvoke(new Action(this.RecalculateXPositions));
        return;
      }

      // Only the first concurrent-blocks view model on the canvas is updated. Without one, nothing
      // happens.
      var concurrentBlocksVM = this.canvas.Items.Cast<object>()
        .Where((item) => item is SequenceConcurrentBlocksViewModel)
        .FirstOrDefault() as SequenceConcurrentBlocksViewModel;

      if (concurrentBlocksVM == null)
      {
        return;
      }

      // Rebuilds the list from scratch with the distinct X offsets of blocks in the main task
      // range, e.g. blocks at 100, 100 and 250 give [100, 250].
      concurrentBlocksVM.XPositions.Clear();

      foreach (var block in this.ViewModel.Model.Blocks)
      {
        var blockX = block.OffsetX;

        if (!this.canvas.IsXPositionInMainTaskRange(blockX, block))
        {
          continue;
        }

        if (concurrentBlocksVM.XPositions.Contains(blockX))
        {
          continue;
        }

        concurrentBlocksVM.XPositions.Add(blockX);
      }

      // With no positions, Y0 and Y2 keep their previous values.
      if (!concurrentBlocksVM.XPositions.Any())
      {
        return;
      }

      var screeningRect = BlockScreeningController.GetScreeningRect(this.canvas);

      // Y0 sits half a height above the rect's Y and Y2 one and a half heights below it, e.g.
      // Y=200, Height=40 gives Y0=180 and Y2=260.
      concurrentBlocksVM.Y0 = screeningRect.Y - (screeningRect.Height / 2);
      concurrentBlocksVM.Y2 = screeningRect.Y + (screeningRect.Height * 1.5);
    }

    private void SubscribeChangeConcurrentBlocksHandler(IBlock block)
    {
      // Must stay paired with the unsubscribe below, since adding the handler twice would run the
      // rebuild twice per move.
      block.OffsetXChanged += this.OnDispatcherInit;
    }

    private void UnsubscribeChangeConcurrentBlocksHandler(IBlock block)
    {
      block.OffsetXChanged -= this.OnDispatcherInit;
    }

    private void OnItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      // Removed blocks are detached first. New task points are then converted from screen to
      // logical coordinates before new blocks are subscribed.
      if (e.OldItems != null)
      {
        foreach (var item in (IEnumerable)e.OldItems)
        {
          if (item is IBlock block)
          {
            this.UnsubscribeChangeConcurrentBlocksHandler(block);
          }
        }
      }

      if (e.NewItems != null)
      {
        foreach (var item in (IEnumerable)e.NewItems)
        {
          var taskPoint = item as ITaskPoint;
          var block = item as IBlock;

          if (taskPoint != null)
          {
            var point = this.canvas.GetLogicalPosition(new Point(taskPoint.OffsetX, taskPoint.OffsetY));

            // An item that is both a task point and a block gets its logical X translated by the
            // canvas. Other task points store the logical X directly, and Y is always logical.
            taskPoint.OffsetX = block is null ? point.X : this.canvas.TranslateOffsetXToScreenVal(point.X, block);
            taskPoint.OffsetY = point.Y;
          }

          if (block is null)
          {
            continue;
          }

          this.SubscribeChangeConcurrentBlocksHandler(block);
        }
      }

      // Runs after every collection change, even when no items were added or removed.
      this.RecalculateXPositions();
    }

    private void ContentOnMouseMove(object sender, MouseEventArgs e)
    {
      // Requires exactly Control (an equality test, unlike the bitmask in OnKeyDown), mouse
      // capture on the canvas, and no link being drawn.
      if (Keyboard.Modifiers == ModifierKeys.Control
          && Mouse.CapturedDevice == this.canvas
          && !this.ViewModel.IsDrawingAnLink)
      {
        // A scale factor of 10 means previews appear only for selected blocks within 50 units of
        // the cursor, since 50 × 10 reaches the 500 limit.
        HandlePinPreview(e, this.canvas, null, false, 10);
      }
    }

    private static void HandlePinPreview(MouseEventArgs e, SmartCanvas sc, Type pinTypeToIgnore = null,
    bool showOnlyLinkedOutPins = false, double scaleFactor = 1)
    {
      // Preview unlinked outpins on blocks
      var sequenceEditor = sc.FindAncestor<SequenceEditor>();
      // Only selected blocks of the enclosing SequenceEditor are considered. Without an editor
      // ancestor, the list is empty and nothing changes.
      IEnumerable<IBlockViewModel> viewModels;

      if (sequenceEditor != null)
      {
        viewModels = sequenceEditor.ViewModel.SelectedElements.OfType<IBlockViewModel>();
      }
      else
      {
         viewModels = new List<IBlockViewModel>();
      }

      foreach (var viewModel in viewModels)
      {
        UpdatePinPreview(viewModel, e, sc, pinTypeToIgnore, showOnlyLinkedOutPins, scaleFactor);
      }
    }

    private static void UpdatePinPreview(IBlockViewModel viewModel, MouseEventArgs e, SmartCanvas sc, Type pinTypeToIgnore = null,
    bool showOnlyLinkedOutPins = false, double scaleFactor = 1)
    {
      // The scaled distance is both the threshold test and the value passed to EnablePinPreviews.
      var distance = viewModel.GetDistanceToMouseCursor(e, sc) * scaleFactor;

      if (distance < 500)
      {
        viewModel.EnablePinPreviews(pinTypeToIgnore, distance, showOnlyLinkedOutPins);
      }
      else
      {
        viewModel.DisablePinPreviews();
      }
    }

    /// <inheritdoc />
    public void UpdateGrid()
    {
      // Does nothing until the template canvas exists, and otherwise copies the snap flag onto it.
      if (this.canvas == null)
      {
        return;
      }

      this.canvas.SnapToGrid = this.shouldSnapToGrid;
    }

    /// <inheritdoc />
    protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
    {
      // Only sources implementing ITaskMouseEventHandler receive the logical position. Subject
      // must be a Sequence, or the cast throws.
      if (!(e.OriginalSource is ITaskMouseEventHandler handler))
      {
        return;
      }

      var point = this.canvas.GetLogicalPosition(e);
      handler.OnTaskMouseDown(this, new TaskMouseDownEventArgs((Sequence)this.Subject, e, point));
    }

    private void RunSequence(object sender, MouseButtonEventArgs e)
    {
      // Each mouse handler forwards to the matching parameterless run method.
      this.RunSequence();
    }

    private void RunBlocksToEnd(object sender, MouseButtonEventArgs e)
    {
      this.RunBlocksToEnd();
    }

    private void RunBlocksFromTo(object sender, MouseButtonEventArgs e)
    {
      this.RunBlocksFromTo();
    }

    private void RunBlocks(object sender, MouseButtonEventArgs e)
    {
      this.RunBlocks();
    }

    private void ViewRun(object sender, RoutedEventArgs e)
    {
      // Opens the parent of the selected sub-task only when that parent is a Sequence. Otherwise
      // the click does nothing.
      if (this.selectedSubTask?.Parent is Sequence parentSequence)
      {
        this.documentManager.OpenDocument(parentSequence, "");
      }
    }
  }
}
