namespace Cognex.Designer.Scripting.Internal
{
  using System;

  /// <summary>
  /// Event arguments submitted when notifying interested parties that the collection of scripts has been modified.
  /// </summary>
  public class ScriptReferenceModifiedEventArgs : EventArgs
  {
    /// <summary>
    /// Immutable once constructed, so handlers cannot alter what other listeners see.
    /// </summary>
    private readonly ActionType modificationType;
    private readonly string scriptId;

    /// <summary>
    /// Enumeration of the potential modifications to a script.
    /// </summary>
    public enum ActionType
    {
      /// <summary>
      /// Raised for both new names and replacements of existing names.
      /// </summary>
      Attach,
      Detach,
    }

    /// <summary>
    /// Create a new instance of type ScriptReferenceModifiedEventArgs.
    /// </summary>
    /// <param name="scriptId">The identifier for the script that was modified.</param>
    /// <param name="modificationType">The exact way in which the script was modified.</param>
    public ScriptReferenceModifiedEventArgs(string scriptId, ActionType modificationType)
    {
      this.scriptId = scriptId;
      this.modificationType = modificationType;
    }

    /// <summary>
    /// Indicates how the script has been modified.
    /// </summary>
    public ActionType Action
    {
      get { return this.modificationType; }
    }

    /// <summary>
    /// The identifier for the script that was modified.
    /// </summary>
    public string ScriptID
    {
      // Holds the plain script name as attached, without the owner-handle prefix used for
      // ScriptName.
      get { return this.scriptId; }
    }
  }
}
