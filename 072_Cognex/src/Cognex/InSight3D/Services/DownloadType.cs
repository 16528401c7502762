/*
 * Enumerates two download kinds, HighRes as 0 and Texture as 1.
 */
namespace Cognex.InSight3D.Services
{
    public enum DownloadType
    {
        HighRes = 0,
        Texture = 1
    }
}
