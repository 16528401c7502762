/*
 * Offers a context-menu entry and object editor that lets an author choose the image file played
 * back by an image-file camera. The subject may be the camera itself or a device status monitor
 * wrapping one. GetImageFileCamera resolves either form and returns null for anything else, which
 * hides the entry and makes CanOpen false. Both the menu command and Open show a centered playback
 * selector preloaded with the current file. The chosen file is assigned only when the dialog
 * returns true.
 */
using System;
using System.Composition;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.VisionPro.Exceptions;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;
namespace Cognex.Designer.VisionPro.IDE.Internal.Editors.Context
{
[Export(typeof(IObjectEditor))]
	[ExportContextMenuEntry(typeof(Properties.Resources), nameof(Properties.Resources._SelectImageSource), null, OrderSet = 1.0, CategorySet = "0ImageFile")]
	internal class SelectImageFileMenuItem : SingleSubjectMenuItem, IObjectEditor
	{
		[ImportingConstructor]
		public SelectImageFileMenuItem(IDevEnvModeProvider modeProvider, IWindowManager windowManager, IEnvironmentPathConverter pathConverter) : base(modeProvider)
		{
			_logger = LogManager.GetLogger<SelectImageFileMenuItem>();
			_pathConverter = pathConverter;
			_windowManager = windowManager;
		}
		public bool CanOpen(IApplicationComponent subject, string path = "")
		{
			// Opening is allowed only in Author mode, while visibility below ignores the mode.
			return base.ModeProvider.Mode == DevEnvMode.Author && GetImageFileCamera(subject) != null;
		}
		public void Open(IApplicationComponent subject, string path = "")
		{
			SelectImageFileCamera(subject);
		}
		protected override void InternalExecuteDefault(object subject)
		{
			SelectImageFileCamera(subject);
		}
		protected override bool InternalGetIsEnabled(object subject)
		{
			// The entry is enabled whenever it is shown.
			return true;
		}
		protected override bool InternalGetIsVisible(object subject)
		{
			return GetImageFileCamera(subject) != null;
		}
		private ImageFileCamera GetImageFileCamera(object subject)
		{
			ImageFileCamera imageFileCamera = subject as ImageFileCamera;
			if (imageFileCamera == null)
			{
				DeviceStatusMonitor deviceStatusMonitor = subject as DeviceStatusMonitor;
				if (deviceStatusMonitor != null)
				{
					return deviceStatusMonitor.Device as ImageFileCamera;
				}
				return null;
			}
			return imageFileCamera;
		}
		private void SelectImageFileCamera(object subject)
		{
			ImageFilePlaybackSelector imageSource = new ImageFilePlaybackSelector(_pathConverter);
			imageSource.ImageSource = GetImageFileCamera(subject).Filename;
			// A null dialog result counts as cancelled and leaves the filename unchanged.
			if (_windowManager.ShowCenteredDialog(imageSource).GetValueOrDefault())
			{
				try
				{
					// Assigning the filename may throw. A bad image format gets its own message,
					// any other exception gets a general one, and both are logged.
					GetImageFileCamera(subject).Filename = imageSource.ImageSource;
				}
				catch (CogBadFileFormatException ex)
				{
					_logger.ErrorException("Unable to load image file.", ex);
					MessageBoxHelper.ShowError(Properties.Resources.TheFileIsNotAValidImage, Properties.Resources.Error);
				}
				catch (Exception ex2)
				{
					MessageBoxHelper.ShowError(Properties.Resources.AnUnexpectedErrorOccurredWhileAssigningANewImageFileSource, Properties.Resources.Error);
					_logger.ErrorException("Unexpected error occurred.", ex2);
				}
			}
		}
		private readonly ILogger _logger;
		private readonly IEnvironmentPathConverter _pathConverter;
		private readonly IWindowManager _windowManager;
	}
}
