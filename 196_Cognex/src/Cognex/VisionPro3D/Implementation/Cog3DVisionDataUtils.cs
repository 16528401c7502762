/*
 * Works out which kind of 3D input a vision data object holds and reads its coordinate-space tree
 * and selected space name. A range image counts either on its own or as one entry of a two-entry
 * container whose other entry is a CogImage16Grey. Otherwise a Cog3DPointCloudMesh is accepted.
 * Each method tests for a range image first, and unrecognized or null input gives null or None.
 */
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro3D.Implementation
{
  public class Cog3DVisionDataUtils
  {
    /// <summary>
    /// Example: a container holding [range, grey] or [grey, range] yields the range image. A
    /// container of any other length, or a plain grey image, yields null. A null argument fails
    /// every 'as' cast and also returns null.
    /// </summary>
    public static CogImage16Range GetRangeImageFromVisionData(IPellaRioData data)
    {
      CogImage16Range rng_img = data as CogImage16Range;
      if (rng_img != null)
      {
        return rng_img;
      }

      PellaRioDataContainer container = data as PellaRioDataContainer;
      if ((container != null) && (container.Count == 2))
      {
        if ((container[0] != null) || (container[1] != null))
        {
          if ((container[0] is CogImage16Range) && (container[1] is CogImage16Grey))
          {
            return container[0] as CogImage16Range;
          }
          else if ((container[1] is CogImage16Range) && (container[0] is CogImage16Grey))
          {
            return container[1] as CogImage16Range;
          }
        }
      }
      return null;
    }

    /// <summary>
    /// dataOut is set on every path, either to the recognized object or to null.
    /// </summary>
    public static Cog3DInputVisionDataTypes Get3DInputVisionData(IPellaRioData data, out IPellaRioData dataOut)
    {
      CogImage16Range rng_img = GetRangeImageFromVisionData(data);
      if (rng_img != null)
      {
        dataOut = rng_img;
        return Cog3DInputVisionDataTypes.RangeImage;
      }

      // Tried only when no range image was found, so a range image takes precedence.
      Cog3DPointCloudMesh pcm = data as Cog3DPointCloudMesh;
      if (pcm != null)
      {
        dataOut = pcm;
        return Cog3DInputVisionDataTypes.PointCloudMesh;
      }

      dataOut = null;
      return Cog3DInputVisionDataTypes.None;
    }

    public static bool Is3DInputVisionData(IPellaRioData data)
    {
      return ((GetRangeImageFromVisionData(data) != null) || ((data as Cog3DPointCloudMesh) != null));
    }

    public static Cog3DCoordinateSpaceTree GetCoordinateSpaceTree3D(IPellaRioData data)
    {
      Cog3DCoordinateSpaceTree spacetree = null;

      // Same precedence as Get3DInputVisionData: the mesh is tried only when no range image was
      // found, and the result stays null otherwise.
      CogImage16Range rng_img = GetRangeImageFromVisionData(data);
      if (rng_img == null)
      {
        Cog3DPointCloudMesh pcm = data as Cog3DPointCloudMesh;
        if (pcm != null)
        {
          spacetree = (pcm as Cog3DPointCloudMesh).CoordinateSpaceTree3D;
        }
      }
      else
      {
        spacetree = (rng_img as CogImage16Range).CoordinateSpaceTree3D;
      }

      return spacetree;
    }

    public static string GetSelectedSpaceName3D(IPellaRioData data)
    {
      string selection = null;

      // Follows the same order; a null result means the data is neither a range image nor a mesh.
      CogImage16Range rng_img = GetRangeImageFromVisionData(data);
      if (rng_img == null)
      {
        Cog3DPointCloudMesh pcm = data as Cog3DPointCloudMesh;
        if (pcm != null)
        {
          selection = (pcm as Cog3DPointCloudMesh).SelectedSpaceName3D;
        }
      }
      else
      {
        selection = (rng_img as CogImage16Range).SelectedSpaceName3D;
      }

      return selection;
    }
  }
}
