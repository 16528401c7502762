/*
 * Contract for a named converter that reads one cell value from binary.
 */
namespace Cognex.InSight.Job.Ise.CellData
{
  using System.IO;

  public interface ICellDataConverter
  {
    string Name { get; }
    object Read(BinaryReader reader);
  }
}
