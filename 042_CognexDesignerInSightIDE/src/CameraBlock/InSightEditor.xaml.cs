/*
 * Hosts an InSight display inside a WPF document editor and keeps it in step with the editor's
 * state. A subject change stops live acquisition and points the display at the new device's
 * InSight. Changes to run mode and to which document is current switch the display's run mode,
 * user input and live acquisition. Remove detaches and disposes the hosted display.
 */
using System;
using System.Windows;
using System.Windows.Forms.Integration;
using Cognex.Common.Wpf.Extensions;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.InSight.Controls.Display;
using EventArgs = System.EventArgs;
using InSightDevice = Cognex.Designer.InSight.Multicam.Device.InSightDevice;

namespace Cognex.Designer.InSight.IDE.CameraBlock;

/// <summary>
/// Interaction logic for InSightEditor.xaml
/// </summary>
public partial class InSightEditor : DocumentEditor, IRunModeAllowed
{
  private SolmetorInSightDisplay display;
  private InSightDevice device;

  public SolmetorInSightDisplay Display => display;

  public bool IsRunModeAllowed
  {
    get
    {
      bool flag;
      // Run mode is allowed only while the display is online and live acquisition is off.
      if (Display.State == SolmetorDisplayState.Online)
      {
        flag = !Display.Edit.LiveAcquire.Activated;
      }
      else
      {
        flag = false;
      }
      return flag;
    }
  }

  public override void Remove()
  {
    using IDisposable disposable = TracePlugIn.Info.TraceFunction("Remove");
    base.Remove();
    this.DataContext = null;
    if (wfHost != null)
    {
      // The child is detached before the host is disposed, so the display is disposed separately
      // below.
      wfHost.Child = null;
      wfHost.Dispose();
      wfHost = null;
    }
    // A second call finds display null and stops here.
    if (display == null)
      return;
    display.Dispose();
    display = null;
  }

  protected override void OnSubjectChanged()
  {
    using IDisposable disposable = TracePlugIn.Info.TraceFunction(nameof (OnSubjectChanged));
    base.OnSubjectChanged();
    // Live acquisition is stopped before the display's InSight source is replaced.
    if (Display.Edit.LiveAcquire.Enabled && Display.Edit.LiveAcquire.Activated)
      Display.Edit.LiveAcquire.Activated = false;
    if (this.Subject != null)
    {
      // The subject must be an InSightDevice, because the as-cast gives null for any other type.
      device = this.Subject as InSightDevice;
      Display.InSight = device.InSight;
    }
    else
    {
      device = null;
      Display.InSight = null;
    }
  }

  protected override bool GetIsVisibleInTestMode() => false;

  protected override void OnCurrentDocumentChanged(bool isCurrent)
  {
    if (!isCurrent)
    {
      // When another document becomes current, live acquisition stops and user input is blocked.
      if (Display.Edit.LiveAcquire.Activated)
        Display.Edit.LiveAcquire.Activated = false;
    }
    Display.DisableUserInput = !isCurrent;
  }

  protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
  {
    base.OnDevEnvModeChanged(sender, args);
    if (Display == null)
      return;
    Display.RunMode = args.Mode == DevEnvMode.Run;
  }

  private void SolmetorInSightDisplay_StatusInformationChanged(object sender, EventArgs e)
  {
    Status.Content = Display.StatusInformation;
  }

  private void SolmetorInSightDisplay_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
  {
    // Key presses in the hosted display are converted and re-raised as WPF KeyDown events, and
    // skipped when conversion returns null.
    System.Windows.Input.KeyEventArgs keyEventArgs = WinFormsToWpfExtensions.ToWpfKeyEventArgs(e, this, UIElement.KeyDownEvent);
    if (keyEventArgs == null)
      return;
    this.RaiseEvent(keyEventArgs);
  }
}
