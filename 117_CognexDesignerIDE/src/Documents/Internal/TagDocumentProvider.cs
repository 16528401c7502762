/*
 * Registers, through composition, one shared document provider for MemoryTagService subjects. Each
 * CreateDocument call builds a new TagEditor for the given subject and path. The editor reuses the
 * mode provider and supported-types service held by this provider.
 */
namespace Cognex.Designer.IDE.Documents.Internal
{
   using System.Composition;
   using Cognex.Designer.Core;
   using Cognex.Designer.Core.Internal.TypeLoader;
   using Cognex.Designer.Editor.Modes;
   using Cognex.Designer.Implementation.Tags;
   using Cognex.Designer.IDE.ToolWindows;
   using Cognex.Designer.IDE.ToolWindows.Internal;

   [Shared]
   [Export(typeof(IDocumentProvider))]
   internal class TagDocumentProvider : DocumentProvider<MemoryTagService>
   {
      private readonly ISupportedTypes _supportedTypes;

      [ImportingConstructor]
      public TagDocumentProvider(IDevEnvModeProvider modeProvider, ISupportedTypes typeProvider)
          : base(modeProvider, false)
      {
         _supportedTypes = typeProvider;
      }

      public override DocumentEditor CreateDocument(IApplicationComponent subject, string path)
      {
         var doc = new TagEditor(ModeProvider, _supportedTypes) { Subject = subject };
         doc.Path = path;

         return doc;
      }
      /// <summary>
      /// Property editing uses a TagProperties panel bound to the same mode provider.
      /// </summary>
      protected override EditorContent GetPropertyEdit()
      {
         return new TagProperties(ModeProvider);
      }
      /// <summary>
      /// Tag documents supply no toolbox content, so null is returned.
      /// </summary>
      protected override EditorContent GetToolboxEdit()
      {
         return null;
      }
   }
}
