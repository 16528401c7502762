/*
 * Reads, writes and triggers results addressed by a symbolic tag, and reports the tag list and its
 * changes. Each tag has metadata giving its type, a read-only flag, and whether it has an action.
 * The two-argument GetValue reports an error through an out flag.
 */
using System;
using Cognex.Telvaren.Data;

namespace Cognex.Telvaren.ComponentModel
{
  public interface ITelvarenTaggedResultMetadata
  {
    string BrowseName { get; }
    Type Type { get; }
    bool IsReadOnly { get; }
            bool HasAction { get; }

    /// <summary>
    /// Redeclares object.ToString so that it is part of the interface contract.
    /// </summary>
    string ToString();
  }

  public interface ITelvarenTaggedResultsService : ITelvarenToolResultService, ITelvarenUpdateControl
  {
    object GetValue(string symbolicTag);
    object GetValue(string symbolicTag, out bool error);
    void SetValue(string symbolicTag, object value);
    void PerformAction(string symbolicTag);

    ITelvarenTaggedResultMetadata GetSymbolicTagInfo(string symbolicTag);
    ITelvarenTaggedResultMetadata[] SymbolicTags { get; }

    event EventHandler SymbolicTagsChanged;

    [Obsolete("Use GetEditableBounds")]
    ITelvarenEditableValue GetEditableValue(string symbolicTag);
    ITelvarenEditableBounds GetEditableBounds(string symbolicTag);
  }
}
