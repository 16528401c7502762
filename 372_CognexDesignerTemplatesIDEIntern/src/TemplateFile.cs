using Cognex.Designer.IDE.Internal.Templating;

namespace Cognex.Designer.Templates.IDE.Internal
{
  /// <summary>
  /// The template file's name rules that the library watcher reads. No file of the sources holds it; written from its caller.
  /// </summary>
  internal static class TemplateFile
  {
    /// <summary>Extension of a template file (the one Template writes).</summary>
    public const string TemplateFileExtension = Template.FileExtension;
  }
}
