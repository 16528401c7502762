/*
 * Does the same job for output buffers: on a device state change it refreshes the base enables,
 * then turns endian editing on only for an attached, offline device.
 */
using Cognex.InSight;
using Cognex.InSight.Controls.Display.Internal;

namespace Cognex.InSight.EZBuilderView.Protocols;

internal class EasyBuilderFormatOutputBufferController : FormatOutputBufferController
{
  /// <summary>
  /// Stored as the derived view type so EndianEnabled can be set; the base receives the same object
  /// cast to IFormatOutputBufferView.
  /// </summary>
  private readonly IEasyBuilderFormatOutputBufferView mView;

  public EasyBuilderFormatOutputBufferController(
    IEasyBuilderFormatOutputBufferView view)
    : base((IFormatOutputBufferView) view)
  {
    this.mView = view;
  }

  public void OnInSightStateChanged()
  {
    this.UpdateEnables();
    SolmetorInSight inSight = this.InSight;
    this.mView.EndianEnabled = (object) inSight != null && inSight.State == SolmetorInSightState.Offline;
  }
}
