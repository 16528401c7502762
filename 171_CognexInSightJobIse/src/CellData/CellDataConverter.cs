/*
 * Base for named converters that read one typed cell value from a binary stream and hand it out
 * boxed as object.
 */
using System.IO;

namespace Cognex.InSight.Job.Ise.CellData
{
  public abstract class CellDataConverter<T> : ICellDataConverter
  {
    public string Name { get; }

    protected CellDataConverter(string name)
    {
      Name = name;
    }


    public object Read(BinaryReader reader) => ReadInternal( reader );

    protected abstract T ReadInternal(BinaryReader reader);
  }

}
