/*
 * Hosts the playback image sets as a thumbnail grid bound to a PlaybackViewModel, scrolls to a set
 * when the view model reports a recording or new set, and enables itself only in the Offline or
 * Sequencing mode. Thumbnails can be dragged out as a single-path file drop that also carries the
 * PlaybackImage itself, and files can be dropped onto a writable CameraImages list. There they
 * fill a placeholder or are inserted beside the thumbnail under the pointer. The last mode seen is
 * kept in m_savedMode, and drags are refused while it is Online. A drag is armed by
 * left-button-down, which records m_mouseDownPoint and attaches the move handler; left-button-up
 * detaches it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using System.ComponentModel;

using Cognex.Designer.Devices.IO;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.IDE.ToolWindows.Internal;
using Cognex.Diagnostics;

namespace Cognex.Designer.InSight.IDE.Playback
{
	/// <summary>
	/// Interaction logic for PlaybackToolWindow.xaml
	/// </summary>
	[ExportToolWindow(ToolWindowName = "playback")]
	public partial class PlaybackToolWindow : ToolViewModelBase, IDisposable
	{
		#region Types / Fields

		/// <summary>
		/// The part of a thumbnail the mouse is over: its left, middle or right third.
		/// </summary>
		private enum MPL
		{
			Left,
			Center,
			Right
		}

		/// <summary>
		/// Created in the constructor, used as the DataContext and disposed in Dispose; its
		/// PropertyChanged events drive thumbnail scrolling.
		/// </summary>
		private PlaybackViewModel m_viewModel;
		/// <summary>
		/// Last mode passed to OnDevEnvModeChanged; read by the drag-start and drag-over handlers
		/// to refuse drags while Online.
		/// </summary>
		private DevEnvMode m_savedMode;
		/// <summary>
		/// Pointer position at left-button-down, relative to the window root; the move handler
		/// measures drag distance from it.
		/// </summary>
		private System.Windows.Point m_mouseDownPoint;

		#endregion

		#region Construction / Destruction

		public PlaybackToolWindow()
		{
			m_viewModel = new PlaybackViewModel();
			m_viewModel.PropertyChanged += OnPlaybackViewModelPropertyChanged;

			InitializeComponent();

			this.DataContext = m_viewModel;
			this.Title = Properties.Resources.Playback;
		}

		/// <summary>
		/// Unsubscribes before disposing, so no change raised while the view model is disposed
		/// reaches this window.
		/// </summary>
		void IDisposable.Dispose()
		{
			m_viewModel.PropertyChanged -= this.OnPlaybackViewModelPropertyChanged;

			m_viewModel.Dispose();
		}
		#endregion

		#region Development Handlers

		private void OnPlaybackViewModelPropertyChanged(Object sender, PropertyChangedEventArgs e)
		{
			// Property names are matched as exact strings; "RecordingImageSet" scrolls to
			// CurrentImageSet, not to a property of that name.
			if (e.PropertyName == "RecordingImageSet")
			{
				ScrollToImageSet(m_viewModel.CurrentImageSet);
			}
			else if (e.PropertyName == "NewImageSet")
			{
				ScrollToImageSet(m_viewModel.NewImageSet);
			}
		}

		protected override void OnDevEnvModeChanged(Object sender, DevEnvModeChangedEventArgs args)
		{
			// Online and any other mode disable the window; the mode is stored either way so the
			// drag handlers can check it.
			this.IsEnabled = args.Mode == DevEnvMode.Offline || args.Mode == DevEnvMode.Sequencing;
			m_savedMode = args.Mode;
		}

		protected override void OnEditorChanged()
		{
			base.OnEditorChanged();
			m_viewModel.OnEditorChanged();
		}

		#endregion

		#region Mouse and Drop Handling

		private void ctlImageSets_MouseDoubleClick(Object sender, MouseButtonEventArgs e)
		{
			ContentPresenter cp = null;

			// The loop body runs at most once; each break is an early exit. ContainerFromElement
			// gives null when the click is outside any item, and then nothing is selected.
			while (cp == null)
			{
				cp = ItemsControl.ContainerFromElement(this.ctlImageSets, e.OriginalSource as DependencyObject) as ContentPresenter;
				if (cp == null)
				{
					break;
				}

				ImageSet imageSet;

				// The DataContext is passed on as is, even when it is not an ImageSet and the cast
				// gives null.
				imageSet = cp.DataContext as ImageSet;
				m_viewModel.OnImageSetSelected(imageSet);

				break;
			}
		}

		/// <summary>
		/// Removing before adding keeps at most one move handler attached, even if two button-down
		/// events arrive without a button-up.
		/// </summary>
		void PlaybackImageControl_OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			m_mouseDownPoint = e.GetPosition(null);
			(sender as Image).PreviewMouseMove -= PlaybackImageControl_OnPreviewMouseMove;
			(sender as Image).PreviewMouseMove += PlaybackImageControl_OnPreviewMouseMove;
		}

		/// <summary>
		/// Detaching here means plain mouse movement with the button released never starts a drag.
		/// </summary>
		void PlaybackImageControl_OnPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			(sender as Image).PreviewMouseMove -= PlaybackImageControl_OnPreviewMouseMove;
		}

		void PlaybackImageControl_OnPreviewMouseMove(object sender, MouseEventArgs e)
		{
			// No dragging while online.
			if (m_savedMode == DevEnvMode.Online)
			{
				return;
			}

			System.Windows.Point position = e.GetPosition(null);
			// A drag starts only once either axis exceeds the system threshold; with a horizontal
			// threshold of 4, moving 5 pixels left or right starts it.
			Vector diff = m_mouseDownPoint - position;

			if (e.LeftButton == MouseButtonState.Pressed &&
				(Math.Abs(diff.X) > SystemParameters.MinimumHorizontalDragDistance ||
				Math.Abs(diff.Y) > SystemParameters.MinimumVerticalDragDistance))
			{
				Image srcImage = sender as Image;

				PlaybackImage dragImage = srcImage.DataContext as PlaybackImage;
				// Placeholders are not dragged.
				if (dragImage != null && dragImage.IsPlaceholder == false)
				{
					DataObject data;
					// Other applications receive a file drop of the image's path; lists in this
					// window also get the PlaybackImage, used by the drop handler to remove the
					// source on a move.
					data = new DataObject(DataFormats.FileDrop, new String[] { dragImage.Path } );

					// Pass the playback image along as well for drag/drop playback image operations.
					data.SetData(PlaybackImage.PlaybackImageControlName, dragImage);

					// Blocks until the drop finishes; the target's drop handler may remove the
					// source image during this call.
					DragDrop.DoDragDrop(srcImage,
										data,
										DragDropEffects.Copy | DragDropEffects.Move);
				}
			}
		}

		/// <summary>
		/// Single-pass loop: true only when the upper-cased extension equals cPlaybackFileExt or
		/// ".VPP", so "a.vpp" matches. A path without an extension yields an empty string and
		/// returns false.
		/// </summary>
		private Boolean IsValidImageExtension(String path)
		{
			Boolean retVal = false;

			while (true)
			{
				// If we don't get a positive match, default to returning false.
				retVal = false;

				String extension = Path.GetExtension(path);
				if (extension == null)
				{
					break;
				}

				extension = extension.ToUpperInvariant();

				// These are PlaybackImages we are moving about.
				if (extension == PlaybackImage.cPlaybackFileExt) 
				{
					retVal = true;
					break;
				}

				// This is a "standard" file we will copy in.
				if (extension == ".VPP")
				{
					retVal = true;
					break;
				}

				break;
			}

			return retVal;
		}

		private void ctlImageSets_DragOver(Object sender, DragEventArgs e)
		{
			// No dragging while online.
			if (m_savedMode == DevEnvMode.Online)
			{
				return;
			}

			// Holding Ctrl offers Copy; otherwise the drag is offered as a Move.
			Boolean control = (e.KeyStates & DragDropKeyStates.ControlKey) != 0;

			DragDropEffects defaultDragDropEffect = control ? DragDropEffects.Copy : DragDropEffects.Move;

			// Restrict destination areas for dragging operations.
			ItemsControl targetItemsControl = sender as ItemsControl;
			if (targetItemsControl == null)
			{
				return;
			}

			// The list's DataContext must be a CameraImages that is writable and has room;
			// otherwise the drop is refused and the event stops here.
			CameraImages target = targetItemsControl.DataContext as CameraImages;

			// Fix 16620: Can't drag images to a read-only imageset,
			// nor if the imageset is unbounded or past the max.
			if (target == null || target.IsWritable == false || target.HasRoom == false)
			{
				e.Effects = DragDropEffects.None;
				e.Handled = true;
				return;
			}

			var dropItems = e.Data.GetFormats();

			String[] filenames;

			// A file was dropped in.
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				filenames = e.Data.GetData(DataFormats.FileDrop) as String[];
			}
			else if (e.Data.GetDataPresent(DataFormats.UnicodeText))
			{
				// Text drops are always offered as Copy; doForced is false, so only the temp-file
				// name is built and nothing is written.
				defaultDragDropEffect = DragDropEffects.Copy;
				filenames = GetDroppedFilenames(e, false);
			}
			else
			{
				//
				// Stop the drag from propagating.
				//
				e.Effects = DragDropEffects.None;
				e.Handled = true;
				return;
			}

			// At least one of the dropped files must be a valid playback image.
			bool retVal = false;
			// A null name array counts as having no valid file.
			for (int i = 0; filenames != null && i < filenames.Length; i++)
			{
				String filename = filenames[i];
				if (IsValidImageExtension(filename) == true)
				{
					retVal = true;
					break;
				}
			}

			if (retVal == true)
			{
				MPL area;
				// A placeholder accepts a drop anywhere on it; other images accept only their left
				// or right thirds. An empty list gives a null image with Center, so the drop is
				// refused.
				PlaybackImage image = FindPointOnPlaybackImage(targetItemsControl, e, out area);

				if (image != null && image.IsPlaceholder == true)
				{
					e.Effects = defaultDragDropEffect;
				}
				else if (area == MPL.Left || area == MPL.Right)
				{
					e.Effects = defaultDragDropEffect;
				}
				else
				{
					e.Effects = DragDropEffects.None;
				}
			}
			else
			{
				e.Effects = DragDropEffects.None;
			}
			// Every path that reaches here marks the event handled, whatever effect was chosen.
			e.Handled = true;
		}

		/// <summary>
		/// Reads the first 512 bytes of the Text stream, maps each byte from offset 76 up to the
		/// first zero byte to one char, and joins the result to the temp path. With doForced true
		/// it also writes the PlaybackImageControlName data to that file. Returns null only when
		/// there is no Text stream.
		/// </summary>
		private String[] GetDroppedFilenames(DragEventArgs e, Boolean doForced)
		{
			String[] retVal = null;

			Stream stream = e.Data.GetData(DataFormats.Text) as Stream;
			if (stream == null)
			{
				return retVal;
			}
			Byte[] rawFilenameBytes = new Byte[512];
			stream.Read(rawFilenameBytes, 0, 512);

			StringBuilder sb = new StringBuilder("");
			Int32 index = 76;

			while (rawFilenameBytes[index] != 0)
			{
				sb.Append(Convert.ToChar(rawFilenameBytes[index]));
				index++;
			}
			stream.Close();

			String outFilename;
			outFilename = Path.Combine(Path.GetTempPath(), sb.ToString());

			if (doForced == true)
			{
				// Fetched with auto-conversion and cast to MemoryStream; its whole content is
				// copied from position 0.
				using (MemoryStream memStream = (MemoryStream)e.Data.GetData(PlaybackImage.PlaybackImageControlName, true))
				{
					Byte[] fileContents;
					fileContents = new Byte[memStream.Length];
					memStream.Position = 0;
					memStream.Read(fileContents, 0, (Int32)memStream.Length);
					// Fix MOSS 9476: The file was still showing in use after dragging it to a different folder.
					using (FileStream fileStream = new FileStream(outFilename, FileMode.Create))
					{
						fileStream.Write(fileContents, 0, fileContents.Length);
						fileStream.Close();
					}
				}
			}

			if (String.IsNullOrEmpty(outFilename) == false)
			{
				retVal = new string[] { outFilename };
			}
			return retVal;
		}

		/// <summary>
		/// Invalid extensions, a full list or an empty CopyLocalIfNecessary result skip a file
		/// without using up the first-file slot. For [a.jpg, b.vpp], b.vpp becomes the first file.
		/// HasRoom is rechecked per file, so files after the list fills are skipped.
		/// </summary>
		private void AddFilenames(CameraImages targetCameraImages, PlaybackImage spot, MPL eArea, String[] files)
		{
			Boolean firstFile = true;

			PlaybackImage refImage = spot;
			String filename;
			String localFilename;
			Int32 fileIndex;

			fileIndex = 0;
			while (fileIndex < files.Length)
			{
				filename = files[fileIndex];

				Boolean isValidExtension = this.IsValidImageExtension(filename);

				if (isValidExtension == true && targetCameraImages.HasRoom == true)
				{
					localFilename = targetCameraImages.CopyLocalIfNecessary(filename);

					if (String.IsNullOrEmpty(localFilename) == false)
					{
						// The first file fills a placeholder in place, or is added with true for
						// Left and false for Right. refImage then moves to each added image, and
						// every later file is added after it with false, keeping the dropped
						// order.
						if (firstFile == true)
						{
							if (refImage.IsPlaceholder == true)
							{
								//
								// Fix 11803: Switch out the path of the image *in place* on the collection
								// so we maintain the links to broken images.
								//
								refImage.Path = localFilename;
							}
							else if (eArea == MPL.Left)
							{
								PlaybackImage leftImage = new PlaybackImage();
								leftImage.Path = localFilename;
								targetCameraImages.Add(refImage, true, leftImage);
								refImage = leftImage;
							}
							else if (eArea == MPL.Right)
							{
								PlaybackImage rightImage = new PlaybackImage();
								rightImage.Path = localFilename;
								targetCameraImages.Add(refImage, false, rightImage);
								refImage = rightImage;
							}

							firstFile = false;
						}
						else
						{
							PlaybackImage nextImage = new PlaybackImage() { Path = localFilename };
							targetCameraImages.Add(refImage, false, nextImage);
							refImage = nextImage;
						}
					}
				}
				fileIndex++;
			}
		}

		/// <summary>
		/// Acts only on a writable CameraImages list; room is checked per file inside AddFilenames.
		/// </summary>
		private void ctlImageSets_Drop(Object sender, DragEventArgs e)
		{
			ItemsControl itemsControl = sender as ItemsControl;
			CameraImages target = null;
			MPL globalMousePosition = MPL.Center;
			PlaybackImage image = null;
			String[] filenames = null;
			PlaybackImage sourceImage;

			if (itemsControl != null)
			{
				target = itemsControl.DataContext as CameraImages;
				if (target != null && target.IsWritable == true)
				{
					image = FindPointOnPlaybackImage(itemsControl,
														e,
														out globalMousePosition);

					//
					// Are we dragging disk files?
					//
					if (e.Data.GetDataPresent(DataFormats.FileDrop))
					{
						filenames = e.Data.GetData(DataFormats.FileDrop) as String[];
						// Files are added before the source is removed, so a move removes the
						// source only after its copy is placed.
						if (image != null)
						{
							AddFilenames(target, image, globalMousePosition, filenames);
							e.Handled = true;

							//
							// Without the control key this is a move, so remove the
							// dragged playback image from its source.
							//
							if ((e.KeyStates & DragDropKeyStates.ControlKey) == 0 &&
								e.Data.GetDataPresent(PlaybackImage.PlaybackImageControlName))
							{
								sourceImage = e.Data.GetData(PlaybackImage.PlaybackImageControlName) as PlaybackImage;
								if (sourceImage != null && sourceImage.CanRemove() == true)
								{
									sourceImage.OnRemove();
								}
							}
						}
					}
					else if (e.Data.GetDataPresent(DataFormats.UnicodeText))
					{
						// The temp file is written here, then added like any other dropped file.
						String[] filenames2 = GetDroppedFilenames(e, true);
						if (filenames2 != null)
						{
							AddFilenames(target, image, globalMousePosition, filenames2);
							e.Handled = true;
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Returns the first image in layout order whose right edge is past the pointer, with
		/// mplArea set to the third the pointer is in. For a 64-wide image at x=0, thirds end at
		/// about 21.3, 42.7 and 64. If the pointer is past every image, the last item comes back
		/// with Right.
		/// </summary>
		private PlaybackImage FindPointOnPlaybackImage(System.Windows.Controls.ItemsControl itemsControl, DragEventArgs e, out MPL mplArea)
		{
			PlaybackImage retVal = null;

			mplArea = MPL.Center;
			if (itemsControl != null)
			{
				foreach (object item in itemsControl.Items)
				{
					FrameworkElement currentElement =
						itemsControl.ItemContainerGenerator.ContainerFromItem(item) as FrameworkElement;

					// Items without a generated container are skipped.
					if (currentElement != null)
					{
						// Finds the named Image inside the item's container, then maps its
						// top-left corner into the list's coordinates so it can be compared with
						// the pointer.
						Image srcImage = itemsControl.ItemTemplate.FindName(PlaybackImage.cImagePlayback, currentElement) as Image;

						System.Windows.Point position =
							srcImage.TranslatePoint(new System.Windows.Point(0.0, 0.0), itemsControl);

						System.Windows.Rect imageRect = new System.Windows.Rect(position,
															new System.Windows.Size(srcImage.ActualWidth,
																					srcImage.ActualHeight));
						System.Windows.Point curMousePos = e.GetPosition(itemsControl);

						// Set before the thirds are tested, so an item the pointer is past stays
						// the result with Right until a later item matches.
						retVal = item as PlaybackImage;
						mplArea = MPL.Right;
						
						//
						// Tells whether we are inserting *on* the
						// image or near/around it.
						//
						if (curMousePos.X < imageRect.Left + imageRect.Width / 3d)
						{
							mplArea = MPL.Left;
							break;
						}
						else if (curMousePos.X < imageRect.Left + (imageRect.Width * 2d) / 3d)
						{
							mplArea = MPL.Center;
							break;
						}
						else if (curMousePos.X < imageRect.Right)
						{
							mplArea = MPL.Right;
							break;
						}
					}
				}
			}
			return retVal;
		}

		#endregion

		#region Thumbnail Grid Scrolling

		/// <summary>
		/// Brings the thumbnails of an image set into view, on the UI thread.
		/// </summary>
		/// <param name="imageSet"></param>
		private void ScrollToImageSet(ImageSet imageSet)
		{
			if (imageSet == null)
			{
				return;
			}

			// Property changes may arrive off the UI thread; Invoke runs the scroll synchronously
			// on the dispatcher, so the caller waits for it to finish.
			if (this.Dispatcher.CheckAccess() == false)
			{
				Action action = () => { this.BringImageSetIntoView(imageSet); };
				this.Dispatcher.Invoke(action);
				return;
			}

			BringImageSetIntoView(imageSet);
		}

		private void BringImageSetIntoView(ImageSet imageSet)
		{
			// The container is null when the set has no generated container; then nothing scrolls.
			FrameworkElement thumbnail = this.ctlImageSets.ItemContainerGenerator.ContainerFromItem(imageSet) as FrameworkElement;

			if (thumbnail != null)
			{
				thumbnail.BringIntoView();
			}
		}

		#endregion
	}
}
