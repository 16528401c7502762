using Cognex.InSight;
using Cognex.InSight.Internal;
using Cognex.Designer.Utils;
using Cognex.InSight.EasyBuilder.ViewModels;
using Cognex.InSight.EasyBuilder.ViewModels.SnippetUpdate;

using Newtonsoft.Json.Linq;

using System;
using System.Linq;

namespace SnippetUpdates
{
  class SnippetUpdater : ISnippetUpdate
  {
    public SnippetUpdater(PasteBuffer pasteBuffer, SnippetLocalizer localizer, SolmetorFunctionTable functionsTable, IExpressionConstants expressionConstants)
    {
      _conversionBuffer = pasteBuffer;
      _localizer = localizer;
      _functionsTable = functionsTable;
      _expressionConstants = expressionConstants;
    }


    public PasteBuffer Apply(PasteBuffer pasteBuffer)
    {
      PasteBuffer newPasteBuffer = _conversionBuffer.Clone();

      bool nonSharedCellsCorrected = false;
      foreach (PasteBufferCell sourceCell in pasteBuffer.Cells)
      {
        string functionName = SolmetorParse.FindIdentifier(sourceCell.Expression);

        // only cells calling one of the known tool functions are carried over
        if (!_updatableFunctions.Contains(functionName, StringComparer.OrdinalIgnoreCase))
          continue;

        string qualifiedName = sourceCell.Name;

        // unnamed cells are matched by the function they call
        if (string.IsNullOrEmpty(qualifiedName))
        {
          PasteBufferCell functionCell = newPasteBuffer.GetCellWithFunction(functionName);
          if (functionCell == null)
            continue;

          functionCell.Value = sourceCell.Value;
          functionCell.Data = sourceCell.Data;
          continue;
        }

        var nameParts = qualifiedName.Split('.');

        if (nameParts.Length != 2)
          continue;

        string toolName = nameParts[0];
        // A leading local marker is stripped so the tool name is stored without it; Substring(1)
        // assumes the marker is one character long.
        if (toolName.StartsWith(LookupString(908)))
          toolName = toolName.Substring(1);

        // Runs once, on the first cell with a two-part name, so the tool name of that cell
        // qualifies every cell of the template.
        if (!nonSharedCellsCorrected)
        {
          CorrectForNonSharedCells(newPasteBuffer, toolName);
          nonSharedCellsCorrected = true;
        }

        // Placed after the correction so that a name with an empty second part still fixes the
        // tool name, while that cell itself is not copied.
        if (string.IsNullOrEmpty(nameParts[1]))
          continue;

        PasteBufferCell destCell = newPasteBuffer.GetCellWithName(qualifiedName);
        if (destCell == null)
          continue;

        // Values are copied only when the template cell calls the same function, compared
        // case-sensitively, unlike the filter above.
        if (SolmetorParse.FindIdentifier(destCell.Expression) != functionName)
          continue;

        destCell.Value = sourceCell.Value;

        // this function only takes over its function choice, the rest of its data stays
        if (functionName == LookupString(1314))
          destCell.Data[LookupString(1388)] = sourceCell.Data[LookupString(1388)];
        else
          destCell.Data = sourceCell.Data;

        // Applied after CorrectForNonSharedCells renamed the template cells, so the cell keeps the
        // name it had in the source snippet.
        destCell.Name = qualifiedName;
      }

      // Localizing comes before relocation and restoring, so restored expressions keep their
      // original text.
      _localizer.Localize(newPasteBuffer, false);

      // cells that need to have their expressions restored in order to conform to new rules
      RelocateForNewRules(pasteBuffer, newPasteBuffer);

      return newPasteBuffer;
    }

    void RelocateForNewRules(PasteBuffer pasteBuffer, PasteBuffer newPasteBuffer)
    {
      // task here is to locate all cells that reference cells outside of the snippet.
      // Relocation would shift those references, so such cells get their original
      // expression back.

      SolmetorCellRange currentRange = pasteBuffer.Range;
      SolmetorCellRange pasteBufferRange;
      {
        // Moves the new buffer to the source origin before any expression is restored; restored
        // expressions are therefore not shifted again.
        newPasteBuffer.Relocate(pasteBuffer.Origin, _functionsTable, _expressionConstants);
        pasteBufferRange = new SolmetorCellRange(LookupString(31644));
      }

      // update any references to cells used in this block
      foreach (var cell in pasteBuffer.Cells)
      {
        var cellName = cell.Name;
        if (string.IsNullOrEmpty(cellName))
          continue;

        var cellExpression = cell.Expression;
        var location = SolmetorCellLocation.TryParse(cell.Location);

        if (!location.IsValid)
          continue;

        bool matches = false;
        // One reference outside the source range is enough to restore the whole original
        // expression.
        foreach (var parse in SolmetorParse.Parse(_functionsTable, _expressionConstants, cellExpression, cellExpression.Length, null, -1, null, null).CellReferences)
        {
          var range = parse.Range;
          // References equal to this fixed range are ignored and never count as pointing outside
          // the snippet.
          if (range.Equals(pasteBufferRange))
            continue;

          // if the reference is out of range, earmark this cell as one needing correcting
          if (!currentRange.Contains(parse.Range))
          {
            matches = true;
            break;
          }
        }

        if (!matches)
          continue;

        // Cells are matched by name only, so a source name missing from the new buffer is skipped.
        var receivingCell = newPasteBuffer.GetCellWithName(cellName);

        if (receivingCell == null)
          continue;

        if (receivingCell.Expression != cellExpression)
          receivingCell.Expression = cellExpression;
      }
    }

    // the first qualified cell carries the tool name; local cells lose their local prefix
    // and all named cells get qualified with the tool name
    void CorrectForNonSharedCells(PasteBuffer pasteBuffer, string toolName)
    {
      // FirstOrDefault gives null when no cell name contains the looked-up string, and the next
      // line then throws; the template is expected to hold such a cell.
      PasteBufferCell firstCell = pasteBuffer.Cells.FirstOrDefault((cell) => { return cell.Name != null && cell.Name.LastIndexOf(LookupString(1052)) != -1; });

      firstCell.Value = (JToken)toolName;
      firstCell.Data[LookupString(1388)] = (JToken)toolName;

      pasteBuffer.Cells.ForEach((cell) =>
      {
        string name = cell.Name;

        if ((name == null) || (name == ""))
          return;

        bool isLocal = name.StartsWith(LookupString(908), StringComparison.Ordinal);
        if (isLocal)
          name = name.Substring(LookupString(908).Length);

        cell.Name = EzSnippet.AssembleFullCellName(toolName, name, isLocal);
      });
    }

    static string LookupString(int id)
    {
      return ResourceStrings.ShQpdN13MC(id);
    }


    static readonly string[] _updatableFunctions = new string[]
    {
      LookupString(31652),
      LookupString(31682),
      LookupString(31702),
      LookupString(31732),
      LookupString(31750),
      LookupString(31772),
      LookupString(31798),
      LookupString(31840),
      LookupString(1314),
      LookupString(31864),
      LookupString(31888),
      LookupString(31906),
      LookupString(2836),
      LookupString(2868),
      LookupString(31946)
    };

    SolmetorFunctionTable _functionsTable;
    IExpressionConstants _expressionConstants;
    PasteBuffer _conversionBuffer;
    SnippetLocalizer _localizer;
  }
}
