/*
 * Exposes a settable camera frustum and near and far Z ROI settings, with change notification.
 */
using System.ComponentModel;
using Cognex.Tuna.Common;

namespace Cognex.ProfileDisplay
{
    public interface IRoiParameters : INotifyPropertyChanged
    {
        ICameraFrustum CameraFrustum { get; set; }

        /// <summary>
        /// Read-only here, unlike the settable CameraFrustum.
        /// </summary>
        double MinRoiDistZ { get; }

        IDoubleSetting ZRoiNear { get; }
        IDoubleSetting ZRoiFar { get; }
    }
}
