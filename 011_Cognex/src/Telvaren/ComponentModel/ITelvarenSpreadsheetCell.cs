using Cognex.Telvaren.Drawing;

namespace Cognex.Telvaren.ComponentModel
{
  /// <summary>
  /// A cell of a device spreadsheet: a tool whose result is the cell's value, with its
  /// expression and comment.
  /// </summary>
  public interface ITelvarenSpreadsheetCell : ITelvarenTool, ITelvarenOpcTag
  {
    string Comment { get; set; }

    TelvarenColor CommentFlagColor { get; set; }

    string ExpressionText { get; set; }
  }
}
