/*
 * Holds an edge profile result read from a stream: a positive and a negative threshold and a list
 * of integer edge values. It has no setters. A copy shares its source's edge value array, and
 * GetEdgeValues returns that same array.
 */
namespace Cognex.InSight.Graphic
{
  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.Runtime.InteropServices;

  using Cognex.InSight.Internal;

  [Serializable]
  [Guid("197479CC-F9A0-4336-BF5F-84A50E4B9FE1")]
  public sealed class SolmetorGraphicEdgeProfile : SolmetorGraphic
  {
    private int mPositiveThreshold;
    private int mNegativeThreshold;
    private int mNumEdgeValues;
    private int[] mEdgeValues;

    internal SolmetorGraphicEdgeProfile(IspReader br)
    {
      ReadBinary(br);
    }

    public SolmetorGraphicEdgeProfile(SolmetorGraphicEdgeProfile graphic)
      : base(graphic)
    {
      this.mPositiveThreshold = graphic.mPositiveThreshold;
      this.mNegativeThreshold = graphic.mNegativeThreshold;
      this.mNumEdgeValues = graphic.mNumEdgeValues;
      this.mEdgeValues = graphic.mEdgeValues;
    }

    internal override object InternalClone()
    {
      return new SolmetorGraphicEdgeProfile(this);
    }

    public int PositiveThreshold
    {
      get { return this.mPositiveThreshold; }
    }

    public int NegativeThreshold
    {
      get { return this.mNegativeThreshold; }
    }

    public int NumEdgeValues
    {
      get { return this.mNumEdgeValues; }
    }

    public int[] GetEdgeValues()
    {
      return this.mEdgeValues;
    }

    internal override void ReadBinary(IspReader br)
    {
      // call base implementation
      base.ReadBinary(br);

      // Read the profile results.
      this.mNumEdgeValues = br.ReadInt32();
      // Skips a 32-bit value stored between the count and the thresholds.
      var dummy = br.ReadInt32();
      this.mPositiveThreshold = br.ReadInt32();
      // Always stored as zero or less, so 25 and -25 both become -25. A stream value of
      // int.MinValue makes Math.Abs throw OverflowException.
      this.mNegativeThreshold = -Math.Abs(br.ReadInt32());
      // Checked only after all four header values are read. A count of zero gives an empty array.
      if (this.mNumEdgeValues < 0)
        throw new InvalidDataException("Invalid edge value count.");
      var edgeValues = new List<int>();
      for (int i = 0; i < this.mNumEdgeValues; i++)
      {
        edgeValues.Add(br.ReadInt32());
      }
      this.mEdgeValues = edgeValues.ToArray();
    }

  } // end class SolmetorGraphicEdgeProfile
}
