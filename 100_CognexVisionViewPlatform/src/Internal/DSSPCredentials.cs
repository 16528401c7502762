using System.Runtime.InteropServices;

namespace Cognex.VisionView.Platform.Internal
{
    /// <summary>
    /// The user name and password that the native DSSP services of CogPlatform.dll pass to the
    /// verify callbacks: two NUL-padded ASCII fields of 256 bytes each.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct DSSPCredentials
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] UserName;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] Password;
    }
}
