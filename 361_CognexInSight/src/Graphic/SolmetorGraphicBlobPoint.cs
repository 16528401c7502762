/*
 * One step of a blob chain code, pairing a direction with a distance. GetLocation applies the step
 * to the previous outline point. SolmetorGraphicBlob builds these steps while decoding its data
 * and chains GetLocation calls to walk the outline.
 */
namespace Cognex.InSight.Graphic
{
  using System;
  using System.Runtime.InteropServices;

  [Serializable]
  [Guid("B3761533-714F-4A18-9367-0B0EF3B25FC8")]
  public struct SolmetorGraphicBlobPoint
  {
    private readonly SolmetorGraphicBlobDirection direction;
    private readonly int distance;

    public SolmetorGraphicBlobDirection Direction
    {
      get { return direction; }
    }
    public int Distance
    {
      get { return distance; }
    }

    internal SolmetorGraphicBlobPoint(SolmetorGraphicBlobDirection direction, int distance)
    {
      this.direction = direction;
      this.distance = distance;
    }

    public SolmetorImageLocation GetLocation(SolmetorImageLocation previousPoint)
    {
      // North lowers the row and south raises it; east raises the column and west lowers it.
      // Diagonals move both by the full Distance: ChainNE with distance 3 from row 10, column 10
      // gives row 7, column 13. A direction matching no case returns the point unchanged.
      SolmetorImageLocation result = previousPoint;
      switch (this.Direction)
      {
        case SolmetorGraphicBlobDirection.ChainNW:
          {
            result.Row -= this.Distance;
            result.Column -= this.Distance;
            break;
          }
        case SolmetorGraphicBlobDirection.ChainN:
          {
            result.Row -= this.Distance;
            break;
          }
        case SolmetorGraphicBlobDirection.ChainNE:
          {
            result.Row -= this.Distance;
            result.Column += this.Distance;
            break;
          }
        case SolmetorGraphicBlobDirection.ChainE:
          {
            result.Column += this.Distance;
            break;
          }
        case SolmetorGraphicBlobDirection.ChainSE:
          {
            result.Row += this.Distance;
            result.Column += this.Distance;
            break;
          }
        case SolmetorGraphicBlobDirection.ChainS:
          {
            result.Row += this.Distance;
            break;
          }
        case SolmetorGraphicBlobDirection.ChainSW:
          {
            result.Row += this.Distance;
            result.Column -= this.Distance;
            break;
          }
        case SolmetorGraphicBlobDirection.ChainW:
          {
            result.Column -= this.Distance;
            break;
          }
      }
      return result;
    }
  }
}
