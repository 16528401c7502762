namespace Cognex.Telvaren.ComponentModel
{
  /// <summary>
  /// A null result (no restart needed) and an empty one (never loadable) mean different things; a
  /// plain null-or-empty test merges the two cases.
  /// </summary>
  public interface ITelvarenLanguageSelectionService
  {
    /// <summary>
    /// Loads another language.  This method returns a string to use for restarting.
    /// If this method is called when a restart is not required, the return value may be null.
    /// A return value of an empty string indicates that the language file cannot ever be loaded.
    /// </summary>
    /// <param name="languageNumber">Language number as defined by TLangTableNum</param>
    /// <param name="languageFile">Full path to language file</param>
    /// <param name="onProgress">Progress handler that will be called periodically.  May be null.</param>
    /// <returns>Value to provide to core.Restart(), or an empty string if restart is unavailable.</returns>
    string LoadLanguageTable(int languageNumber, string languageFile, TelvarenProgressHandler onProgress);
  }
}
