namespace Cognex.Designer.VisionPro.IDE.Exports.Javascript
{
  using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Helpers;
  using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Providers;
  using System.Composition;

  /// <summary> Represents Promise library provider. </summary>
  [Export(typeof(ICodeCompletionProvider))]
  public class PromiseLibraryProvider : ResourceBasedProvider
  {
    /// <summary>
    /// Retrieves information about Promise Library for auto-completion
    /// </summary>
    /// <returns>Information about library</returns>
    public override string RetrieveSpecification()
    {
      // Promise completion data is offered only in the Script zone; other zones use the base
      // provider's specification.
      if (this.CurrentContext.Zone == ScriptZone.Script)
      {
        return Properties.Resources.promise;
      }
      else
      {
        return base.RetrieveSpecification();
      }
    }
  }
}
