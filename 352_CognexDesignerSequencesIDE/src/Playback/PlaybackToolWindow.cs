/*
 * Code-behind for the playback tool window, which shows image acquisitions and lets the user
 * rearrange them by drag and drop. It enables itself only in Design or Idle mode, passes editor
 * changes and filmstrip double-clicks to the PlaybackViewModel, and scrolls the filmstrip to each
 * frame the view model reports through NewFrame. Images dragged out of a burst are tracked from
 * mouse-down to mouse-move. Files dropped on a burst are inserted at a position found by splitting
 * each image into thirds. Files dropped on a camera border create or overwrite frames, depending
 * on whether Ctrl or Alt is held.
 */
using Cognex.Designer.Communications;
using Cognex.Designer.Devices;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.IDE.ToolWindows.Internal;
using Cognex.Designer.Sequences;
using System;
using System.IO;
using  System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Image = System.Windows.Controls.Image;

namespace Cognex.Designer.Sequences.IDE.Playback
{
  /// <summary>
  /// Show the image acquisitions used for playback
  /// </summary>
  [ExportToolWindow(ToolWindowName = "playback")]
  public partial class PlaybackToolWindow : ToolViewModelBase, IDisposable
  {
    /// <summary>
    /// Same value as the ToolWindowName given to the export attribute above.
    /// </summary>
    public const string ToolName = "playback";

    #region fields

    /// <summary>
    /// Receives every action from the window; its PropertyChanged subscription is removed in
    /// Dispose.
    /// </summary>
    private readonly PlaybackViewModel playbackViewModel;
    /// <summary>
    /// Last mode reported by OnDevEnvModeChanged; the drag handlers test it against Test.
    /// </summary>
    private DevEnvMode devEnvMode;
    /// <summary>
    /// Which third of an image the pointer is over: Left inserts before the image, Right inserts
    /// after it, and Center is accepted only over a placeholder.
    /// </summary>
    private enum DropBorder
    {
      Left,
      Center,
      Right,
    }

    // Required to detect intial drag motion in the image view.
    private Point posInitialDrag = new Point();

    #endregion

    //-------------------------------------------------------------------------

    #region Overrides of ToolViewModelBase

    protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
    {
      // Playback disabled in test mode because acquired images are aspected to be created on the fly.
      IsEnabled = args.Mode == DevEnvMode.Design || args.Mode == DevEnvMode.Idle;
      // Kept so the drag handlers can refuse work in Test mode on their own, separately from
      // IsEnabled.
      devEnvMode = args.Mode;
    }

    protected override void OnEditorChanged()
    {
      base.OnEditorChanged();

      // The view model is notified only after the base class has handled the change.
      playbackViewModel.OnEditorChanged();
    }

    #endregion

    //-------------------------------------------------------------------------

    #region IDisposable

    void IDisposable.Dispose()
    {
      // Unsubscribing first means no property notification raised while the view model is disposed
      // reaches this window.
      playbackViewModel.PropertyChanged -= OnPlaybackViewModelPropertyChanged;
      playbackViewModel.Dispose();
    }

    #endregion

    //-------------------------------------------------------------------------

    #region Private event handlers

    private void OnPlaybackViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      // Only NewFrame changes lead to scrolling; every other property change is ignored.
      if (e.PropertyName == nameof(PlaybackViewModel.NewFrame))
      {
        // SingleOrDefault gives null when no frame wraps the new model, and
        // BringCurrentFrameToView ignores null; more than one match throws.
        var newFrame = ((FilmstripViewModel) playbackViewModel.FilmstripViewModel).Frames.SingleOrDefault(f => f.Model == playbackViewModel.NewFrame);
        BringCurrentFrameToView(newFrame);
      }
    }

    private void OnFilmstripPreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
      // Maps the clicked element up to the filmstrip item container that holds it; a click outside
      // every item gives null and is ignored.
      var container = ItemsControl.ContainerFromElement(ctlFilmstrip, e.OriginalSource as DependencyObject) as ContentPresenter;
      if (container != null)
      {
        // If the container's DataContext is not a FrameViewModel, null is passed as the selected
        // frame.
        playbackViewModel.OnFrameSelected((container.DataContext as FrameViewModel)?.Model);
      }
    }

    private void OnImagePreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      // Stored in window coordinates so that OnImagePreviewMouseMove can measure how far the
      // pointer has moved since the press.
      posInitialDrag = e.GetPosition(null);

      var image = sender as Image;
      var acquiredImage = image?.DataContext as AcquiredImage;
      // Placeholders cannot be dragged, so no move handler is attached for them.
      if (acquiredImage != null && acquiredImage.IsPlaceholder)
      {
        return;
      }

      if (image != null)
      {
        // Removing before adding keeps the handler to a single subscription if two presses arrive
        // without a release between them.
        image.PreviewMouseMove -= OnImagePreviewMouseMove;
        image.PreviewMouseMove += OnImagePreviewMouseMove;
      }
    }

    private void OnImagePreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
      var image = sender as Image;
      if (image != null)
      {
        // After the release, later moves over the image no longer count as a drag.
        image.PreviewMouseMove -= OnImagePreviewMouseMove;
      }
    }

    private void OnImagePreviewMouseMove(object sender, MouseEventArgs e)
    {
      if (devEnvMode == DevEnvMode.Test)
      {
        return;
      }

      var diff = posInitialDrag - e.GetPosition(null);
      if (e.LeftButton != MouseButtonState.Pressed)
      {
        return;
      }

      // A move within the system drag threshold on both axes is not yet a drag; with a threshold
      // of 4, a move of (3, 2) returns here.
      if (Math.Abs(diff.X) <= SystemParameters.MinimumHorizontalDragDistance &&
          Math.Abs(diff.Y) <= SystemParameters.MinimumVerticalDragDistance)
      {
        return;
      }

      var image = sender as Image;
      var acquiredImage = image?.DataContext as AcquiredImage;
      if (acquiredImage == null)
      {
        return;
      }

      var data = DragDropHelper.CreatePlaybackImageData(acquiredImage, image);
      // Both Copy and Move are offered; the burst drop target picks one based on Ctrl.
      DragDrop.DoDragDrop(image, data, DragDropEffects.Copy | DragDropEffects.Move);
    }

    private void OnBurstDragEnterOrOver(object sender, DragEventArgs e)
    {
      if (devEnvMode == DevEnvMode.Test)
      {
        return;
      }

      var itemsControl = sender as ItemsControl;
      if (itemsControl == null)
      {
        return;
      }

      // Marked handled before validation so the None effect set below is the one that applies.
      e.Handled = true;
      var burst = itemsControl.DataContext as Burst;
      // The drop is refused when the burst is read-only, full, or the data has no valid file
      // names.
      if (burst == null || !burst.IsWritable || !burst.HasRoom || !DragDropHelper.GetValidFileNames(e.Data).Any())
      {
        e.Effects = DragDropEffects.None;
        return;
      }

      // An image dragged from playback moves unless Ctrl is held; files from anywhere else are
      // always copied.
      e.Effects = DragDropHelper.HasPlaybackImage(e.Data) && (e.KeyStates & DragDropKeyStates.ControlKey) == 0
        ? DragDropEffects.Move
        : DragDropEffects.Copy;

      DropBorder dropBorder;
      var targetImage = GetDropTarget(itemsControl, e, out dropBorder);
      // Dropping on the middle third is allowed only on a placeholder; it is also refused when no
      // image was hit and the border stayed Center.
      if ((targetImage == null || !targetImage.IsPlaceholder) && dropBorder == DropBorder.Center)
      {
        e.Effects = DragDropEffects.None;
      }
    }

    private void OnBurstDrop(object sender, DragEventArgs e)
    {
      var itemsControl = sender as ItemsControl;
      var burst = itemsControl?.DataContext as Burst;
      if (burst == null)
      {
        return;
      }

      // GetInsertIndex gives -1 when no image is under the pointer, and nothing is inserted.
      var index = GetInsertIndex(e, itemsControl, burst);
      if (index < 0)
      {
        return;
      }

      var inserted = InsertFiles(burst, index, DragDropHelper.GetFiles(e.Data));

      // For a move, the source image is removed only if Ctrl was not held at drop time and
      // InsertFiles reports that every file was inserted.
      if ((e.KeyStates & DragDropKeyStates.ControlKey) == 0 && DragDropHelper.HasPlaybackImage(e.Data) && inserted)
      {
        var movedImage = (AcquiredImage) DragDropHelper.GetPlaybackImage(e.Data);
        if (movedImage != null && movedImage.CanRemove())
        {
          movedImage.Remove();
        }
      }

      e.Handled = true;
    }

    private void OnCameraDragEnterOrOver(object sender, DragEventArgs e)
    {
      if (devEnvMode == DevEnvMode.Test)
      {
        return;
      }

      var border = sender as Border;
      if (border == null)
      {
        return;
      }

      e.Handled = true;

      // The border must be bound to an acquisition device, and every dragged file name must end in
      // .bmp or .png.
      if (!(border.DataContext is IAcquisitionDevice) || !DragDropHelper.GetFileNames(e.Data).All(IsSupportedFile))
      {
        e.Effects = DragDropEffects.None;
        return;
      }

      if (!playbackViewModel.IsPlaybackDirectoryValid)
      {
        e.Effects = DragDropEffects.None;
        return;
      }

      // Keyboard state is read directly: Ctrl shows Copy, Alt shows Link, and otherwise Move.
      // These match the three actions chosen in OnCameraDrop.
      if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
      {
        e.Effects = DragDropEffects.Copy;
      }
      else if (Keyboard.IsKeyDown(Key.LeftAlt) || Keyboard.IsKeyDown(Key.RightAlt))
      {
        e.Effects = DragDropEffects.Link;
      }
      else
      {
        e.Effects = DragDropEffects.Move;
      }
    }

    private void OnCameraDrop(object sender, DragEventArgs e)
    {
      if (devEnvMode == DevEnvMode.Test)
      {
        return;
      }

      var border = sender as Border;
      if (border == null)
      {
        return;
      }

      e.Handled = true;
      var device = border.DataContext as IAcquisitionDevice;
      if (device == null)
      {
        return;
      }

      var files = DragDropHelper.GetValidFileNames(e.Data);
      // Ctrl creates a new frame with a burst, Alt overwrites from the last empty slot, and no
      // modifier overwrites from the start.
      if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
      {
        playbackViewModel.CreateFrameWithBurst(device.Port, files);
      }
      else if (Keyboard.IsKeyDown(Key.LeftAlt) || Keyboard.IsKeyDown(Key.RightAlt))
      {
        playbackViewModel.OverwriteFromLastEmpty(device.Port, files);
      }
      else
      {
        playbackViewModel.OverwriteFromBegining(device.Port, files);
      }
    }

    private void OnTextBoxKeyDown(object sender, KeyEventArgs e)
    {
      if (e.Key == Key.Return && sender is TextBox textBox)
      {
        // Return pushes the typed text to the bound source immediately, without waiting for the
        // binding's own update trigger.
        textBox.GetBindingExpression(TextBox.TextProperty).UpdateSource();
      }
    }

    #endregion

    //-------------------------------------------------------------------------

    #region Private methods
    private void BringCurrentFrameToView(FrameViewModel frame)
    {
      if (frame == null)
      {
        return;
      }

      // Dispatch because in non-UI thread exception may be thrown otherwise
      Dispatcher.Invoke(() => ScrollFrameIntoView(frame));
    }

    /// <summary>
    /// ContainerFromItem returns null for a frame whose container has not been generated, and then
    /// nothing scrolls.
    /// </summary>
    private void ScrollFrameIntoView(FrameViewModel frame)
    {
      (this.ctlFilmstrip.ItemContainerGenerator.ContainerFromItem(frame) as FrameworkElement)?.BringIntoView();
    }

    /// <summary>
    /// With images [A, B, C], a drop on the left third of B gives 1 and a drop on its right third
    /// gives 2. A drop past C gives 3, which appends. Any placeholder target gives 0.
    /// </summary>
    private static int GetInsertIndex(DragEventArgs e, ItemsControl itemsControl, Burst burst)
    {
      DropBorder dropBorder;
      var targetImage = GetDropTarget(itemsControl, e, out dropBorder);
      if (targetImage == null)
      {
        return -1;
      }

      if (targetImage.IsPlaceholder)
      {
        return 0;
      }

      var offset = dropBorder == DropBorder.Left ? 0 : 1;
      return burst.Images.IndexOf(targetImage) + offset;
    }

    /// <summary>
    /// Hit-tests the pointer against each image's width split into thirds. For an image 64 wide
    /// starting at X=10, X below 31.3 is Left, below 52.7 is Center and below 74 is Right. If the
    /// pointer lies past every image, the loop ends without a break and returns the last visited
    /// item with Right.
    /// </summary>
    private static AcquiredImage GetDropTarget(ItemsControl itemsControl, DragEventArgs e, out DropBorder dropBorder)
    {
      // With no items or no generated containers, the result is null with Center.
      dropBorder = DropBorder.Center;
      AcquiredImage targetImage = null;

      foreach (var item in itemsControl.Items)
      {
        var container = itemsControl.ItemContainerGenerator.ContainerFromItem(item) as FrameworkElement;
        if (container == null)
        {
          continue;
        }

        // The image is found by its template name inside each generated container.
        var image = itemsControl.ItemTemplate.FindName("imgAcquired", container) as Image;
        if (image == null)
        {
          continue;
        }

        // The image origin is translated into the ItemsControl's space so it can be compared with
        // the pointer position taken in that same space.
        var topLeft = image.TranslatePoint(new Point(0, 0), itemsControl);
        var bounds = new Rect(topLeft, new Size(image.ActualWidth, image.ActualHeight));
        var position = e.GetPosition(itemsControl);

        // Set before the tests, so a pointer past every image leaves the last visited item as the
        // target.
        targetImage = item as AcquiredImage;
        dropBorder = DropBorder.Right;
        if (position.X < bounds.Left + bounds.Width / 3)
        {
          dropBorder = DropBorder.Left;
          break;
        }

        if (position.X < bounds.Left + bounds.Width * 2 / 3)
        {
          dropBorder = DropBorder.Center;
          break;
        }

        if (position.X < bounds.Right)
        {
          dropBorder = DropBorder.Right;
          break;
        }
      }

      return targetImage;
    }

    /// <summary>
    /// Keeps the dropped order by advancing the index after each successful insert. A file that
    /// throws is skipped without advancing, and insertion stops once the burst has no room.
    /// Returns false when a file was not inserted.
    /// </summary>
    private bool InsertFiles(Burst burst, int index, string[] files)
    {
      var inserted = true;
      foreach (var file in files)
      {
        if (!burst.HasRoom)
        {
          return false;
        }

        try
        {
          burst.InsertAt(index, new AcquiredImage(file));
          index++;
        }
        catch (Exception)
        {
          inserted = false;
        }
      }
      return inserted;
    }

    private static bool IsSupportedFile(string fileName)
    {
      // ToUpperInvariant makes the test case-insensitive. A null name gives a null extension and a
      // name without an extension gives an empty one, and both are rejected.
      var extension = Path.GetExtension(fileName)?.ToUpperInvariant();
      return extension == ".BMP" || extension == ".PNG";
    }

    #endregion
  }
}
