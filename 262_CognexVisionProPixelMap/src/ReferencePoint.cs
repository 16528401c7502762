/*
 * Keeps one reference point as relative coordinates and derives absolute grey values by scaling
 * each axis by its own grey maximum, raising change flags that tell listeners whether the relative
 * or only the absolute value moved.
 */
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using System.Drawing.Design;

namespace Cognex.VisionPro.PixelMap
{
  internal class ReferencePoint: CogChangedEventBase
  {
    private const long Sf0 = 1;
    public const long SfX = 2;
    public const long SfY = 4;
    public const long SfXAbs = 8;
    public const long SfYAbs = 16;

    // X and Y are relative positions = 16 bit precise
    double xRel;
    double yRel;

    // calibration information for relative posu
    int      maxInGrey;
    int      maxOutGrey;

    public ReferencePoint(double x, 
                          double y)
    {
      xRel = x;
      yRel = y;

      // Defaults of 65536 input and 256 output levels hold until the owner assigns maxima from the
      // pixel map depths.
      maxInGrey  = 65536;
      maxOutGrey = 256;
    }

    //
    // Coordinates conversion
    //
    double Abs2Rel(int vAbs, int vMax)
    {
      return ((double)vAbs) / vMax;
    }

    /// <summary>
    /// Adds 0.1 before truncating: 0.5 × 256 gives 128.1, truncated to 128.
    /// </summary>
    int Rel2Abs(double vRel, int vMax)
    {
      // rounding
      return (int)(0.1 + vRel * vMax);
    }

    public double X
    {
      get
      {
        return xRel;
      }
      set
      {
        if (value != xRel)
        {
          xRel = value;   
          // The absolute value derives from xRel, so both flags fire; the owner copies SfX changes
          // into the pixel map.
          OnChanged(SfX | SfXAbs);
        }
      }
    }

    public double Y
    {
      get
      {
        return yRel;
      }
      set
      {
        if (value != yRel)
        {
          yRel = value;
          OnChanged(SfY | SfYAbs);
        }
      }
    }

    public int XAbs
    {
      get
      {
        return Rel2Abs(xRel, maxInGrey);
      }
      set
      {
        double vRel = Abs2Rel(value, maxInGrey);
        if (vRel != xRel)
        {
          xRel = vRel; 
          OnChanged(SfX | SfXAbs);
        }
      }
    }

    public int YAbs
    {
      get
      {
        return Rel2Abs(yRel, maxOutGrey);
      }
      set
      {
        double vRel = Abs2Rel(value, maxOutGrey);
        if (vRel != yRel)
        {
          yRel = vRel; 
          OnChanged(SfY | SfYAbs);
        }
      }
    }

    public int MaxOutGrey
    {
      get
      {
        return maxOutGrey;
      }
      set
      {
        if (maxOutGrey != value) 
        { 
          maxOutGrey = value;
          // Only the absolute flag fires because yRel is unchanged, so the owner does not write
          // this back into the pixel map.
          OnChanged((long)SfYAbs);
        }
      }
    }

    public int MaxInGrey
    {
      get
      {
        return maxInGrey;
      }
      set
      {
        if (maxInGrey != value) 
        { 
          maxInGrey = value;
          OnChanged((long)SfXAbs);
        }
      }
    }
  }
}
