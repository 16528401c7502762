/*
 * Wraps a raw byte array, tagged with its class name through TypeName, with plain get and set.
 */
using Cognex.Diagnostics;

namespace Cognex.Designer.Core
{
  [TypeName(nameof (BinaryObject))]
  public class BinaryObject
  {
    private byte[] mRawData;

    public byte[] RawData
    {
      get => this.mRawData;
      set => this.mRawData = value;
    }
  }
}
