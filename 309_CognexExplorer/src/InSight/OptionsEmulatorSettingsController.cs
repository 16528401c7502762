/*
 * Checks a vision controller emulator's camera slot list and trims it before it is applied.
 * ValidateCameraConfiguration fills ValidationErrors, keyed by slot index, and pushes them to the
 * view. CanApply reads that dictionary, and Apply drops unselected slots from the end of
 * Settings.CameraSelections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Explorer.InSight.Internal;
using Cognex.InSight.ExplorerPlugin.Resources;
using Cognex.InSight.Explorer.Resources;

namespace Cognex.Explorer.InSight
{
  public class OptionsEmulatorSettingsController
  {
    private readonly IOptionsEmulatorSettingsView mView;

    private Dictionary<EmulatorVisionControllerCameraType, string> mOptions;

    public VisionControllerEmulatorSettings Settings { get; set; } =
      new VisionControllerEmulatorSettings();

    public Dictionary<int, string> ValidationErrors { get; } =
      new Dictionary<int, string>();

    public OptionsEmulatorSettingsController(IOptionsEmulatorSettingsView view)
    {
      mView = view;
    }

    public Dictionary<EmulatorVisionControllerCameraType, string> CameraOptions
    {
      get
      {
        if (mOptions == null)
        {
          mOptions = new Dictionary<EmulatorVisionControllerCameraType, string>();
        }

        return mOptions;
      }
    }

    public bool CanApply
    {
      get
      {
        // Reflects only the last validation run; before any run the dictionary is empty, so this
        // is true.
        return ValidationErrors.Count == 0;
      }
    }

    public void ValidateCameraConfiguration()
    {
      ValidationErrors.Clear();

      var noMoreCameras = false;
      // Scans from the last slot back: trailing NoSelection slots are allowed, but once a selected
      // camera is found, every earlier NoSelection slot is an error. For [A, None, B, None], slot
      // 3 is skipped, slot 2 sets the flag and slot 1 gets an error.
      for (var i = Settings.CameraSelections.Count() - 1; i >= 0; i--)
      {
        if (!noMoreCameras)
        {
          noMoreCameras = Settings.CameraSelections[i].Camera !=
              EmulatorVisionControllerCameraType.NoSelection;
        }
        else if (Settings.CameraSelections[i].Camera ==
          EmulatorVisionControllerCameraType.NoSelection)

        {
          ValidationErrors.Add(i, InSightPlugin.VCCameraMustBeSelectedWarning);
        }
      }

      // A false flag here means no slot has a camera, and that is reported under key 0.
      if (!noMoreCameras)
      {
        ValidationErrors.Add(0, InSightPlugin.VCOneCameraMinimumWarning);
      }

      mView.DisplayValidationResults(ValidationErrors);
    }

    public void Apply()
    {
      // Removes NoSelection slots from the end up to the last selected camera, so [A, B, None,
      // None] becomes [A, B].
      for (var i = Settings.CameraSelections.Count - 1;
        Settings.CameraSelections[i].Camera ==
          EmulatorVisionControllerCameraType.NoSelection; i--)
      {
        Settings.CameraSelections.RemoveAt(i);
      }
    }
  }
}
