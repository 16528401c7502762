/*
 * Exposes a CogNamer device description, a settable map from service names to ushort values, and
 * Start and Stop calls.
 */
using System.Collections.Generic;

using Cognex.VisionView.Platform.CogNamerApi;

namespace Cognex.VisionView.Platform.Services
{
    public interface ICogNamerDeviceService
    {
        CogNamerDevice CogNamerInfo { get; }
        Dictionary<string, ushort> Services { get; set; }
        void Start();
        void Stop();
    }
}
