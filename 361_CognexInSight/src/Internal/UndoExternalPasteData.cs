using System;
using Cognex.InSight.Extensions;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal
{
  /// <summary>
  /// Data container for data being used in external paste operations
  /// </summary>
  [ComVisible(false)]
  public sealed class UndoExternalPasteData
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="UndoExternalPasteData"/> class.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <param name="valueIsNumber">if set to <c>true</c> [value is number].</param>
    public UndoExternalPasteData(string value, bool valueIsNumber)
    {
      Value = value;
      ValueIsNumber = valueIsNumber;
    }

    /// <summary>
    /// Gets the value.
    /// </summary>
    /// <value>The value.</value>
    public string Value { get; private set; }

    /// <summary>
    /// Gets a value indicating whether this <see cref="UndoExternalPasteData"/> is number.
    /// </summary>
    /// <value><c>true</c> if number; otherwise, <c>false</c>.</value>
    public bool ValueIsNumber { get; private set; }

    private static bool IsFloatingPointNumber(string value)
    {
      try
      {
        double dummy = Double.Parse(value);
        return true;
      }
      catch (Exception)
      {
        return false;
      }
    }

    private static bool IsInteger(string value)
    {
      try
      {
        int dummy = Int32.Parse(value);
        return true;
      }
      catch (Exception)
      {
        return false;
      }
    }

    /// <summary>
    /// Converts the value to a cell expression.
    /// </summary>
    /// <param name="ispClient">The isp client.</param>
    /// <returns>The cell expression.</returns>
    public string ToInSightExpression(SolmetorIspClient ispClient)
    {
      // Newlines are replaced with spaces, so a multi-line value becomes a single cell expression.
      var sourceValue = Value.ReplaceNewLineWithSpace();

      bool numberParsed = this.ValueIsNumber;
      
      if (numberParsed)
      {
        if (IsInteger(sourceValue))
        {
          // This parses the original Value and not the version with newlines replaced, so
          // LastValidPosition is measured against the original text.
          SolmetorParse parsedValue = SolmetorParse.Parse(
            ispClient.FunctionTable,
            ispClient.ProcessorConstants,
            this.Value,
            0);

          // An integer that the cell parser does not fully accept is stored as text.
          if (parsedValue.LastValidPosition != sourceValue.Length)
            numberParsed = false;

        }
        else if (IsFloatingPointNumber(sourceValue))
        {
          SolmetorParse parsedValue = SolmetorParse.Parse(
            ispClient.FunctionTable,
            ispClient.ProcessorConstants,
            this.Value,
            0);

          // A floating point number that the cell parser does not fully accept is stored as text.
          if (parsedValue.LastValidPosition != sourceValue.Length)
            numberParsed = false;
        }
        else
        {
          numberParsed = false;
        }
      }

      if (!numberParsed)
        sourceValue = String.Format("'{0}", sourceValue);

      return sourceValue;
    }
  }
}
