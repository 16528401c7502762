using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.IDE.ToolWindows.Internal;
using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using DataFormats = System.Windows.DataFormats;
using DragDrop = System.Windows.DragDrop;
using DragDropEffects = System.Windows.DragDropEffects;
using IDataObject = System.Windows.IDataObject;
using Path = System.IO.Path;

namespace Cognex.Designer.InSight.IDE.Playback
{
	/// <summary>
	/// Represents the Playback tool window.
	/// </summary>
	[ExportToolWindow(ToolWindowName = "playback")]
	public partial class PlaybackToolWindow : ToolViewModelBase, IDisposable
	{
		/// <summary>
		/// Position of a drag/drop relative to an image.
		/// </summary>
		private enum DropPosition
		{
			Left,
			Center,
			Right
		}

		/// <summary>
		/// Called when [property changed].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
		private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(PlaybackViewModel.CurrentImageSet))
				OnImageSetChanged(ViewModel.CurrentImageSet);
			else if (e.PropertyName == nameof(PlaybackViewModel.NewImageSet))
				OnImageSetChanged(ViewModel.NewImageSet);
		}

		/// <summary>
		/// Called when [device environment mode changed].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="args">The <see cref="DevEnvModeChangedEventArgs"/> instance containing the event data.</param>
		protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
		{
			// The window is enabled only in Debug and Edit modes. The mode is also stored so the
			// drag handlers can refuse in Run mode.
			IsEnabled = args.Mode == DevEnvMode.Debug || args.Mode == DevEnvMode.Edit;
			_mode = args.Mode;
		}

		/// <summary>
		/// Called when [editor changed].
		/// </summary>
		protected override void OnEditorChanged()
		{
			base.OnEditorChanged();
			ViewModel.OnEditorChanged();
		}

		/// <summary>
		/// Handles the PreviewMouseDoubleClick event of the ctlImageSets control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
		private void ctlImageSets_OriginalSourceDoubleClicked(object sender, MouseButtonEventArgs e)
		{
			// The double-clicked element is mapped back to its top-level container in
			// ctlImageSets, so clicking any nested image selects the whole image set.
			var listBoxItem = ItemsControl.ContainerFromElement(ctlImageSets, e.OriginalSource as DependencyObject) as ContentPresenter;
			if (listBoxItem == null) return;
			ViewModel.OnImageSetSelected(listBoxItem.DataContext as ImageSet);
		}

		/// <summary>
		/// Called when [preview mouse left button down].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
		private void OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			// The press point is stored for the drag threshold check, and the move handler is
			// attached only while the button is down. Any earlier one is removed first, since a drag
			// takes the button release, and it is removed again on button up.
			_dragInfo = e.GetPosition(null);
			(sender as System.Windows.Controls.Image)?.RemoveHandler(UIElement.PreviewMouseMoveEvent, new MouseEventHandler(OnPreviewMouseMove));
			(sender as System.Windows.Controls.Image)?.AddHandler(UIElement.PreviewMouseMoveEvent, new MouseEventHandler(OnPreviewMouseMove));
		}

		/// <summary>
		/// Called when [preview mouse left button up].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
		private void OnPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			(sender as System.Windows.Controls.Image)?.RemoveHandler(UIElement.PreviewMouseMoveEvent, new MouseEventHandler(OnPreviewMouseMove));
		}

		/// <summary>
		/// Called when [preview mouse move].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
		private void OnPreviewMouseMove(object sender, MouseEventArgs e)
		{
			// Run mode disables dragging out, matching the drag-in handlers.
			if (_mode == DevEnvMode.Run) return;

			var point = e.GetPosition(null);
			var diff = _dragInfo - point;
			if (e.LeftButton != MouseButtonState.Pressed) return;
			// A drag starts only after the pointer moves past the system drag threshold on either
			// axis, so ordinary clicks and double-clicks do not start one.
			if (!(Math.Abs(diff.X) > SystemParameters.MinimumHorizontalDragDistance) && !(Math.Abs(diff.Y) > SystemParameters.MinimumVerticalDragDistance))
				return;
			var playbackImage = ((sender as System.Windows.Controls.Image)?.DataContext as PlaybackImage);
			// Placeholders have no file behind them, so there is nothing to drag out.
			if (playbackImage == null || playbackImage.IsPlaceholder)
				return;
			// FileDrop lets other applications receive the file path. The Playback entry lets a
			// drop in this window find the source image so it can remove it after a move.
			var dataObject = new DataObject(DataFormats.FileDrop, new[] { playbackImage.Path });
			dataObject.SetData(Playback, playbackImage);
			// Give option to move or copy
			var dragDropEffects = DragDropEffects.Copy | DragDropEffects.Move;
			DragDrop.DoDragDrop(sender as DependencyObject, dataObject, dragDropEffects);
		}

		/// <summary>
		/// Determines whether the specified file name has an image extension.
		/// </summary>
		/// <param name="fileName">The file name.</param>
		/// <returns><c>true</c> if the specified file name has an image extension; otherwise, <c>false</c></returns>
		private bool ExtensionIsImage(string fileName)
		{
			var isImage = false;
			var extension = Path.GetExtension(fileName);
			if (extension != null)
			{
				extension = extension.ToUpperInvariant();
				if (extension == ".BMP" || extension == ".PNG")
					isImage = true;
			}
			return isImage;
		}

		/// <summary>
		/// Handles the DragEnter and DragOver events of the camera images controls.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="DragEventArgs"/> instance containing the event data.</param>
		private void ctlImageSets_DragEnter(object sender, DragEventArgs e)
		{
			if (_mode == DevEnvMode.Run) return;
			// Ctrl held means copy, otherwise move. A browser drag is forced to Copy below,
			// because there is no source file to remove.
			var eff = (e.KeyStates & DragDropKeyStates.ControlKey) != 0 ? DragDropEffects.Copy : DragDropEffects.Move;
			var itemsControl = sender as ItemsControl;
			if (itemsControl == null) return;
			var cameraImages = itemsControl.DataContext as CameraImages;
			if (cameraImages == null || !cameraImages.IsWritable || !cameraImages.HasRoom)
			{
				e.Effects = DragDropEffects.None;
				e.Handled = true;
				return;
			}

			string[] files;
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				files = e.Data.GetData(DataFormats.FileDrop) as string[];
			}
			else if (e.Data.GetDataPresent("FileGroupDescriptor"))
			{
				eff = DragDropEffects.Copy;
				files = GetTempFiles(e, false);
			}
			else
			{
				e.Effects = DragDropEffects.None;
				e.Handled = true;
				return;
			}

			// Any one image-named file is enough to accept the drag. QueueImageOp then skips the
			// non-image names one by one.
			if (files?.Any(ExtensionIsImage) != true)
			{
				//only allow valid image types to be dragged-and-dropped
				e.Effects = DragDropEffects.None;
				e.Handled = true;
				return;
			}

			DropPosition where;
			var destImage = GetPlaybackImageAtDragPosition(itemsControl, e, out where);
			// A placeholder accepts a drop anywhere on it. A real image accepts one only on its
			// outer thirds, where a new image can be inserted beside it.
			if (destImage != null && destImage.IsPlaceholder)
			{
				e.Effects = eff;
			}
			else
			{
				e.Effects = DragDropEffects.None;
				switch (where)
				{
					case DropPosition.Left:
					case DropPosition.Right:
						e.Effects = eff;
						break;
				}
			}
			e.Handled = true;
		}

		/// <summary>
		/// Handles the Drop event of the camera images controls.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="DragEventArgs"/> instance containing the event data.</param>
		private void ctlImageSets_Drop(object sender, DragEventArgs e)
		{
			var items = sender as ItemsControl;
			if (items == null) return;
			var cameraImages = items.DataContext as CameraImages;
			if (cameraImages == null || !cameraImages.IsWritable)
				return;//can't copy images if not in write mode

			DropPosition where;
			var destImage = GetPlaybackImageAtDragPosition(items, e, out where);
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				var files = e.Data.GetData(DataFormats.FileDrop) as string[];
				if (destImage == null) return;
				QueueImageOp(cameraImages, destImage, where, files);
				e.Handled = true;
				// Ctrl held, alone or with another modifier, means a copy, so the dragged source
				// image is kept, as DragEnter showed. Without Ctrl the source is removed.
				if ((e.KeyStates & DragDropKeyStates.ControlKey) != 0) return;
				// Only drags that started in this window carry the Playback entry, so files
				// dropped from Explorer are never removed.
				if (!e.Data.GetDataPresent(Playback)) return;
				var source = e.Data.GetData(Playback) as PlaybackImage;
				if (source == null || !source.CanRemove()) return;
				source.OnRemove();
				return;
			}

			if (!e.Data.GetDataPresent("FileGroupDescriptor")) return;
			string[] tempFiles = GetTempFiles(e, true);
			if (tempFiles == null) return;
			QueueImageOp(cameraImages, destImage, where, tempFiles);
			e.Handled = true;
		}

		/// <summary>
		/// Gets the temporary files.
		/// </summary>
		/// <param name="e">The <see cref="DragEventArgs"/> instance containing the event data.</param>
		/// <param name="force">if set to <c>true</c> the dragged contents are written to the temporary file.</param>
		/// <returns></returns>
		private string[] GetTempFiles(DragEventArgs e, bool force)
		{
			string[] resultFiles = null;
			var stream = (Stream)e.Data.GetData("FileGroupDescriptor");
			// Only the first 512 bytes of the descriptor stream are read, and only the first name
			// in it is used, so a multi-file browser drag yields at most one temporary file.
			var fileContent = new byte[512];
			stream.Read(fileContent, 0, 512);
			var sb = new StringBuilder("");
			for (var j = 76; j < fileContent.Length && fileContent[j] != 0; ++j)
				sb.Append(Convert.ToChar(fileContent[j]));
			stream.Close();
			var fileName = Path.GetFileName(sb.ToString());
			// Path.GetFileName strips any directory part, and empty, "." and ".." are rejected, so
			// the combined path always stays directly inside the temp folder.
			if (string.IsNullOrEmpty(fileName) || fileName == "." || fileName == "..")
				return null;
			var path = Path.Combine(Path.GetTempPath(), fileName);

			// DragEnter and DragOver pass false so that hovering never writes to disk. Only Drop
			// passes true and creates or overwrites the file in the temp folder.
			if (force)
			{
				var data = (MemoryStream)e.Data.GetData("FileContents", true);
				try
				{
					var bytes = new byte[data.Length];
					data.Position = 0;
					data.Read(bytes, 0, (int)data.Length);
					using (var fs = new FileStream(path, FileMode.Create))
					{
						fs.Write(bytes, 0, bytes.Length);
						fs.Close();
					}
				}
				finally
				{
					// Disposed in finally so the dragged-content stream is released even when
					// writing the temp file throws.
					data?.Dispose();
				}
			}

			if (!string.IsNullOrEmpty(path))
			{
				resultFiles = new[] { path };
			}
			return resultFiles;
		}

		/// <summary>
		/// Queues the image op.
		/// </summary>
		/// <param name="cameraImages">The camera images.</param>
		/// <param name="destImage">The destination image.</param>
		/// <param name="where">The drag/drop position.</param>
		/// <param name="fileNames">The file names.</param>
		private void QueueImageOp(CameraImages cameraImages, PlaybackImage destImage, DropPosition where, string[] fileNames)
		{
			var playbackImage = destImage;
			var isFirst = true;

			foreach (var fileName in fileNames)
			{
				// HasRoom is checked again for each file, so a drop larger than the free space
				// stops adding once the set is full.
				if (!ExtensionIsImage(fileName) || !cameraImages.HasRoom)
					continue;
				var path = cameraImages.CopyLocalIfNecessary(fileName);
				if (string.IsNullOrEmpty(path))
					continue;

				// The first accepted file fills a placeholder or goes left or right of the target.
				// Every later file is added to the right of the previous one, which keeps the
				// dropped order. For example, dropping A,B,C left of X gives A,B,C,X.
				if (isFirst)
				{
					// A Center drop on a non-placeholder sets nothing and leaves playbackImage on
					// the target, so the remaining files are added after the target.
					if (playbackImage.IsPlaceholder)
					{
						playbackImage.Path = path;
					}
					else if (where == DropPosition.Left)
					{
						var newImage = new PlaybackImage { Path = path };
						cameraImages.Add(playbackImage, true, newImage);
						playbackImage = newImage;
					}
					else if (where == DropPosition.Right)
					{
						var newImage = new PlaybackImage { Path = path };
						cameraImages.Add(playbackImage, false, newImage);
						playbackImage = newImage;
					}
					isFirst = false;
				}
				else
				{
					var newImage = new PlaybackImage { Path = path };
					cameraImages.Add(playbackImage, false, newImage);
					playbackImage = newImage;
				}
			}
		}

		/// <summary>
		/// Called when [image set changed].
		/// </summary>
		/// <param name="set">The set.</param>
		private void OnImageSetChanged(ImageSet set)
		{
			if (set == null) return;
			// Property changes may be raised off the UI thread, and containers can only be touched
			// on the dispatcher thread.
			if (Dispatcher.CheckAccess())
				BringImageSetIntoView(set);
			else
				Dispatcher.Invoke(() => BringImageSetIntoView(set));
		}

		/// <summary>
		/// Brings the container of the image set into view.
		/// </summary>
		/// <param name="set">The set.</param>
		private void BringImageSetIntoView(ImageSet set)
		{
			// The container is null when the set's container has not been generated yet. In that
			// case nothing is scrolled.
			var container = ctlImageSets.ItemContainerGenerator.ContainerFromItem(set) as FrameworkElement;
			container?.BringIntoView();
		}

		/// <summary>
		/// Gets the playback image at drag position.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="DragEventArgs"/> instance containing the event data.</param>
		/// <param name="where">The drag/drop position.</param>
		/// <returns></returns>
		private PlaybackImage GetPlaybackImageAtDragPosition(ItemsControl sender, DragEventArgs e, out DropPosition where)
		{
			PlaybackImage playbackImage = null;
			where = DropPosition.Center;
			if (sender == null) return null;
			var items = ((System.Collections.IEnumerable)sender.Items).GetEnumerator();

			try
			{
				while (items.MoveNext())
				{
					var propertyValue = items.Current;
					var itemContainer = sender.ItemContainerGenerator.ContainerFromItem(propertyValue) as FrameworkElement;
					if (itemContainer == null) continue;
					var template = sender.ItemTemplate;
					var image = template.FindName("image", itemContainer) as System.Windows.Controls.Image;
					var point = image.TranslatePoint(new Point(0, 0), sender);
					var rect = new Rect(point.X, point.Y, image.ActualWidth, image.ActualHeight);
					var mousePos = e.GetPosition(sender);
					playbackImage = propertyValue as PlaybackImage;
					where = DropPosition.Right;
					// The image is split into thirds. With a width of 90 starting at 0, x<30 is
					// Left, x<60 is Center, and x<90 is Right. A pointer past the right edge moves
					// on to the next item.
					if (mousePos.X < rect.Left + rect.Width / 3.0)
					{
						where = DropPosition.Left;
						break;
					}
					if (mousePos.X < rect.Left + (rect.Width * 2.0 / 3.0))
					{
						where = DropPosition.Center;
						break;
					}
					if (mousePos.X < rect.Right)
					{
						where = DropPosition.Right;
						break;
					}
				}
			}
			finally
			{
				// The non-generic enumerator may or may not be IDisposable, so it is disposed only
				// when it is.
				if (items is IDisposable disposable)
					disposable.Dispose();
			}
			// If no item contains the pointer, this is the last item that was checked, with where
			// set to Right, or null when the list is empty.
			return playbackImage;
		}

		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
		/// </summary>
		void IDisposable.Dispose()
		{
			// Unsubscribing first stops changes raised during disposal from calling back into this
			// window.
			ViewModel.PropertyChanged -= OnPropertyChanged;
			ViewModel.Dispose();
		}
	}
}
