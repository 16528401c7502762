namespace AlarmDocuments
{
  using Cognex.Designer.Alarms;
  using Cognex.Designer.Alarms.IDE.Documents;
  using Cognex.Designer.Core;
  using Cognex.Designer.IDE;
  using Cognex.Designer.IDE.Controls;
  using Cognex.Designer.IDE.Documents;
  using Cognex.Designer.IDE.ToolWindows;

  /// <summary>
  /// Document provider for alarms.
  /// </summary>
  internal class AlarmDocumentProvider : DocumentProvider
  {
    /// <summary>
    /// Determine if the provider can open the given path.
    /// </summary>
    /// <param name="subject">The current project engine.</param>
    /// <param name="path">The path of the document.</param>
    /// <returns>True if the subject is the alarm service and the path is not the current profile path.</returns>
    public override bool CanOpen(IApplicationComponent subject, string path)
    {
      // Both conditions must hold: the subject must be the alarm service, and the path must differ
      // from the current profile path, which this provider leaves to another provider. The
      // comparison is ordinal and case-sensitive, and a null path throws here.
      return subject is AlarmEventService && !path.Equals(QueueProfileDocument.CurrentProfilePath);
    }

    /// <summary>
    /// Edit the alarm events.
    /// </summary>
    /// <param name="subject">The engine.</param>
    /// <param name="path">The path to the alarms file.</param>
    /// <returns>An editor.</returns>
    public override DocumentEditor CreateDocument(IApplicationComponent subject, string path)
    {
      AlarmsEditor editor = new AlarmsEditor();

      editor.Subject = subject;
      // The given path is not kept; the editor always gets an empty path, whatever file was
      // requested.
      editor.Path = string.Empty;

      return editor;
    }

    /// <summary>
    /// Get the property window for the alarms editor.
    /// </summary>
    /// <returns>The property window.</returns>
    protected override EditorContent GetPropertyEdit()
    {
      // Returning null means no property panel is shown for the alarms editor.
      return null;
    }

    /// <summary>
    /// Get the toolbox for the alarms editor.
    /// </summary>
    /// <returns>The toolbox.</returns>
    protected override EditorContent GetToolboxEdit()
    {
      // Likewise, null means no toolbox panel is shown.
      return null;
    }
  }
}
