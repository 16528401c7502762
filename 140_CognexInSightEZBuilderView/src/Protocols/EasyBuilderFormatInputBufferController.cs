/*
 * Extends the input-buffer format controller so that each device state change reruns the base
 * UpdateEnables and then decides whether the view's endian setting can be edited.
 */
using Cognex.InSight;
using Cognex.InSight.Controls.Display.Internal;

namespace Cognex.InSight.EZBuilderView.Protocols;

internal class EasyBuilderFormatInputBufferController : FormatInputBufferController
{
  private readonly IEasyBuilderFormatInputBufferView mView;

  public EasyBuilderFormatInputBufferController(
    IEasyBuilderFormatInputBufferView view)
    : base((IFormatInputBufferView) view)
  {
    this.mView = view;
  }

  public void OnInSightStateChanged()
  {
    this.UpdateEnables();
    SolmetorInSight inSight = this.InSight;
    // Endian editing stays off when no device is attached and in any state other than Offline.
    this.mView.EndianEnabled = (object) inSight != null && inSight.State == SolmetorInSightState.Offline;
  }
}
