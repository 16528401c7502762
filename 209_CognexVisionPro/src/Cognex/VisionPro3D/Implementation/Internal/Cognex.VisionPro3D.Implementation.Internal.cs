/*
 * Declares one COM-visible, IUnknown-based interface whose single method passes a native pointer
 * in.
 */
using System;
using System.Runtime.InteropServices;

namespace Cognex.VisionPro3D.Implementation.Internal
{
    [ComVisible(true), Guid("1321195A-7C34-4794-BF36-569F6CBB3923")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICog3DPointCloudMeshLegacy
    {
        void SetInternal(IntPtr ComData);
    }
}
