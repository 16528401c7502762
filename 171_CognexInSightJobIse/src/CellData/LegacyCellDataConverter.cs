/*
 * Base for converters that read both the binary and the legacy text form of a value.
 */
namespace Cognex.InSight.Job.Ise.CellData
{
  public abstract class LegacyCellDataConverter<T> : CellDataConverter<T>, ILegacyCellDataConverter
  {
    protected LegacyCellDataConverter( string name ) : base( name ) { }

    /// <summary>
    /// Only the eight characters from index 8 reach the parser; shorter input throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public object ReadLegacyDataString( string legacyDataString ) => ReadLegacyDataStringInternal( legacyDataString.Substring( 8, 8 ) );

    protected abstract T ReadLegacyDataStringInternal(string legacyDataString);
  }
}
