/*
 * A converter that can also parse a cell value from legacy text.
 */
namespace Cognex.InSight.Job.Ise.CellData
{
  internal interface ILegacyCellDataConverter : ICellDataConverter
  {
    object ReadLegacyDataString(string legacyDataString);
  }
}
