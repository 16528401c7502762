/*
 * Offers image-file selection for an image file camera, both as an explorer context menu entry and
 * as an object editor. Every entry point finds the camera through GetTarget, which accepts the
 * camera itself or a device status monitor that wraps one. CanOpen also requires design mode,
 * while the menu item only needs a camera to be visible and is always enabled. OpenFileDialog
 * shows a playback selector filled with the camera's current file name and assigns the chosen
 * source back on confirmation.
 */
namespace Cognex.Designer.VisionPro.IDE.Internal.Editors.Context
{
  using Cognex.Designer.VisionPro.Internal;
  using Cognex.Designer.Core;
  using Cognex.Designer.Devices.Internal;
  using Cognex.Designer.Diagnostics;
  using Cognex.Designer.Editor.Modes;
  using Cognex.Designer.IDE.Documents;
  using Cognex.Designer.IDE.Explorer.ContextMenu;
  using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
  using Cognex.Designer.UI.Utils;
  using Cognex.Designer.VisionPro.Internal.Blocks.ImageSources;
  using Cognex.Designer.VisionPro.IDE.Internal.Views;
  using Cognex.Designer.VisionPro.IDE.Properties;
  using Cognex.VisionPro;
  using Cognex.VisionPro.Exceptions;
  using System;
  using System.Composition;
  using System.Runtime.CompilerServices;

  /// <summary>
  /// Provides a menu item for selecting an image file.
  /// </summary>
  [ExportContextMenuEntry(
    typeof(Resources),
    nameof(Resources._SelectImageSource),
    null,
    CategorySet = "0ImageFile",
    OrderSet = 1)]
  [Export(typeof(IObjectEditor))]
  internal partial class SelectImageFileMenuItem : SingleSubjectMenuItem, IObjectEditor
  {
    /// <inheritdoc />
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool CanOpen(IApplicationComponent subject, string path = "")
    {
      // Both conditions must hold, so outside design mode the editor declines even when a valid
      // camera is found.
      return this.ModeProvider.Mode == DevEnvMode.Design && GetTarget(subject) != null;
    }

    /// <inheritdoc />
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Open(IApplicationComponent subject, string path = "")
    {
      this.OpenFileDialog(subject);
    }

    /// <inheritdoc />
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void InternalExecuteDefault(object subject)
    {
      this.OpenFileDialog(subject);
    }

    /// <inheritdoc />
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override bool InternalGetIsEnabled(object subject)
    {
      return true;
    }

    /// <inheritdoc />
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override bool InternalGetIsVisible(object subject)
    {
      return GetTarget(subject) != null;
    }

    /// <summary>
    /// Returns the subject when it is an ImageFileCamera, or the monitored device when the subject
    /// is a DeviceStatusMonitor whose Device is such a camera. It returns null for anything else,
    /// including a monitor of another device type.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private ImageFileCamera GetTarget(object subject)
    {
      if (!(subject is ImageFileCamera camera))
      {
        if (subject is DeviceStatusMonitor monitor)
        {
          return monitor.Device as ImageFileCamera;
        }
        else
        {
          return null;
        }
      }
      else
      {
        return camera;
      }
    }

    /// <summary>
    /// Shows a dialog to select an image file.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OpenFileDialog(object subject)
    {
      while (true)
      {
        var imageFileSelector = new ImageFilePlaybackSelector(PlaybackOptions);
        // The target is dereferenced directly here, so this relies on GetTarget resolving a camera
        // for this subject, as CanOpen and the visibility check require.
        imageFileSelector.ImageSource = GetTarget(subject).Filename;

        bool? result = WindowManager.ShowCenteredDialog(imageFileSelector);

        if (result == true)
        {
          try
          {
            // Errors thrown by this assignment are caught here. A bad image format gets its own
            // message, and any other exception gets a generic message plus a log entry. In every
            // case the method then leaves the loop without showing the selector again.
            GetTarget(subject).Filename = imageFileSelector.ImageSource;
          }
          catch (CogBadFileFormatException)
          {
            MessageBoxHelper.ShowError(
              Resources.TheFileIsNotAValidImage,
              Resources.Error);
          }
          catch (Exception exception)
          {
            MessageBoxHelper.ShowError(
              Resources.AnUnexpectedErrorOccurredWhileAssigningANewImageFileSource,
              Resources.Error);

            Logger.ErrorException("Unhandled exception in SelectImageFile class.", exception);
          }

          break;
        }
        else
        {
          return;
        }
      }
    }
  }
}
