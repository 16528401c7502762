/*
 * Serializable pointer to a large object: the constructor passes the LargeObjectValue to
 * Project.RegisterLargeObject, then keeps only that value's generated Path and a caller-supplied
 * data type, so the contract carries the key rather than the bytes.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using Cognex.Designer.ProjectConverter.Core;

namespace Cognex.Designer.ProjectConverter.DataContracts.Core
{
  [DataContract(Name = "LargeObjectReference")]
  public class LargeObjectReference
  {
    private string _path;

    private string _dataType;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public LargeObjectReference(LargeObjectValue largeObject, string dataType)
    {
      // Registration runs before either property is set, so if it throws, no reference is built.
      Project.RegisterLargeObject(largeObject);
      this.Path = largeObject.Path;
      this.DataType = dataType;
    }

    [DataMember]
    public string Path
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return this._path; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { this._path = value; }
    }

    [DataMember]
    public string DataType
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return this._dataType; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { this._dataType = value; }
    }
  }
}
