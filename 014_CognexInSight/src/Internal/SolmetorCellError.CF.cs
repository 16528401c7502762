/*
 * Holds one error reported for a cell by a spreadsheet query. ReadBinary fills it from the binary
 * reply, and it must run before Location or ErrorString return read values.
 */
using System;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Internal
{
  /// <summary>
  /// Represents a cell error returned from a spreadsheet query.
  /// </summary>
  [System.Runtime.InteropServices.Guid("15ABD702-4A0E-4972-B68B-95D91AF377F2")]
  public class SolmetorCellError
  {
    /// <summary>
    /// Default constructor for <see cref="SolmetorCellError"/>.
    /// </summary>
    public SolmetorCellError()
    {

    }

    internal void ReadBinary(IspReader br)
    {
      mFlags = br.ReadUInt16();
      mLocation = br.ReadLocation();
      mErrorCode = br.ReadInt32();
      // The message is length-prefixed: a 32-bit count is read first, then passed to ReadString.
      int len = br.ReadInt32();
      mErrorString = br.ReadString(len);
    }

    public override int GetHashCode()
    {
      // Hashes by location only, so errors for the same cell share a hash code.
      return mLocation.GetHashCode();
    }

    public SolmetorCellLocation Location
    {
      get { return mLocation; }
    }

    public string ErrorString
    {
      get { return mErrorString; }
    }

    private Int32 mFlags;
    private Int32 mErrorCode;
    private SolmetorCellLocation mLocation;
    private string mErrorString = "";
  }
}
