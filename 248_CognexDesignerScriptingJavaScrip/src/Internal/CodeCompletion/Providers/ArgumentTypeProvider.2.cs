/*
 * Feeds code completion with the inputs of the current scriptable point. Each argument becomes a
 * named entry under the library root, with a type mapped from its .NET type through the script
 * type definitions. Argument types and any non-void return type are also registered with the
 * library. Update rebuilds this content, and RetrieveSpecification serializes it in the Tern JS
 * format.
 */
using System;
using System.Composition;
using Cognex.Designer.Scripting.IDE.Internal.CodeCompletion;
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Helpers;

namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Providers
{
  [Export(typeof(ICodeCompletionProvider))]
  public class ArgumentTypeProvider : ICodeCompletionProvider
  {
    #region Private Fields

    private readonly IScriptTypeDefinitions scriptTypeDefinitions;
    private readonly CodeCompletionLibrary library;

    #endregion

    #region Public Members

    public string RetrieveSpecification()
    {
      return library.ToTernJsSpecification();
    }

    /// <inheritdoc />
    public void Update(ScriptContext newContext)
    {
      // A context without a scriptable point returns before the clear below, so the previous
      // completions stay in place.
      if (newContext.ScriptablePoint == null)
      {
        return;
      }

      library.ClearCompletions();
      var point = newContext.ScriptablePoint;

      var args = point.Arguments;
      for (int i = 0; i < args.Length; i++)
      {
        var arg = args[i];

        // The argument name is what the script sees as a completion. Its type comes from mapping
        // the .NET type.
        library.Root.Children.Add(new CodeCompletionEntity(arg.Name, null)
        {
          Type = DotNetToTypeSpecification.GetTypeSpecificationFor(scriptTypeDefinitions, arg.Type)
        });

        library.RegisterCustomType(arg.Type);
      }

      // The return type is only registered as a type. Unlike the arguments, it gets no named root
      // entry.
      if (point.ReturnType != null && point.ReturnType != typeof(void))
      {
        library.RegisterCustomType(point.ReturnType);
      }
    }

    /// <inheritdoc />
    public int LoadPriority => 1;

    #endregion
  }
}
