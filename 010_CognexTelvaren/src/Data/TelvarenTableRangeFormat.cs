namespace Cognex.Telvaren.Data
{
  /// <summary>
  /// One entry of ITelvarenTableFormatting.TableRangeFormats: a range of cells paired with its
  /// format.
  /// </summary>
  public struct TelvarenTableRangeFormat
  {
    public TelvarenTableRange TableRange;
    public Drawing.ITelvarenDrawingFormat DrawingFormat;
  }
}
