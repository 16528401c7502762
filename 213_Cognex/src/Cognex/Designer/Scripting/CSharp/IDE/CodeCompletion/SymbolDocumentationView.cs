namespace Cognex.Designer.Scripting.CSharp.IDE.CodeCompletion
{
   using System.Text;
   using System.Windows;
   using System.Windows.Controls;
   using SpanTracking;
   using ICSharpCode.AvalonEdit.Highlighting;
   using ICSharpCode.NRefactory.CSharp;
   using ICSharpCode.NRefactory.TypeSystem;

   /// <summary>
   /// Signature and documentation view for a parameterized member.
   /// </summary>
   internal class SymbolDocumentationView
   {
      private readonly IParameterizedMember rootMember;
      private string description;
      private TextBlock descriptionView;
      /// <summary>
      /// -1 means no parameter has been chosen yet.
      /// </summary>
      private int cachedIndex = -1;

      /// <summary>
      /// Initializes a new instance of the <see cref="SymbolDocumentationView"/> class.
      /// </summary>
      /// <param name="pm">The <see cref="IParameterizedMember"/> member associated with this <see cref="SymbolDocumentationView"/>.</param>
      public SymbolDocumentationView(IParameterizedMember pm)
      {
         this.rootMember = pm;
      }

      /// <summary>
      /// Gets the signature of the member, with the current parameter in bold.
      /// </summary>
      public object Display
      {
         get
         {
            // The view is built lazily on first read and reused after that, so later index changes
            // update it in place.
            if (this.descriptionView == null)
            {
               this.descriptionView = new TextBlock();
               this.ConstructContent();
            }

            return this.descriptionView;
         }
      }

      /// <summary>
      /// Gets the documentation of the member, or an empty string if it has none.
      /// </summary>
      public object Documentation
      {
         get
         {
            // The documentation is computed once and cached; a member with no documentation caches
            // an empty string so it is not looked up again.
            if (this.description == null)
            {
               if (this.Member.Documentation != null)
               {
                  this.description = (string)CSharpCompletionData.GetXmlDocumentation(this.Member.Documentation);
               }
               else
               {
                  this.description = string.Empty;
               }
            }

            return this.description;
         }
      }

      /// <summary>
      /// Gets the <see cref="IParameterizedMember"/> member associated with this <see cref="SymbolDocumentationView"/>.
      /// </summary>
      public IParameterizedMember Member => this.rootMember;

      /// <summary>
      /// Gets or sets the index of the parameter that is shown in bold.
      /// </summary>
      public int CachedIndex
      {
         get { return this.cachedIndex; }
         set
         {
            // Setting the same index again does nothing, so the signature is not re-rendered when
            // the caret stays on one parameter.
            if (value == this.cachedIndex)
            {
               return;
            }

            this.cachedIndex = value;
            // Before Display is first read there is no view yet; the new index is picked up when
            // Display builds it.
            if (this.descriptionView != null)
            {
               this.ConstructContent();
            }
         }
      }

      /// <summary>
      /// Renders the signature of this <see cref="IParameterizedMember"/> into the display.
      /// </summary>
      private void ConstructContent()
      {
         var ambience = new CSharpAmbience();
         ambience.ConversionFlags = ConversionFlags.ShowParameterList | ConversionFlags.ShowParameterNames |
            ConversionFlags.ShowAccessibility | ConversionFlags.ShowDefinitionKeyword | ConversionFlags.ShowModifiers |
            ConversionFlags.ShowReturnType | ConversionFlags.ShowTypeParameterList | ConversionFlags.ShowBody;

         var builder = new StringBuilder();
         // The writer gets the current index so it can record where that parameter's text falls in
         // the output.
         var output = new SpanTrackingWriter(builder, this.CachedIndex);

         ambience.ConvertSymbol(this.rootMember, output, FormattingOptionsFactory.CreateSharpDevelop());

         var highlighter = new HighlightedInlineBuilder(builder.ToString());
         // The offsets come from the writer after conversion, so they only match the text captured
         // from this same builder.
         highlighter.SetFontWeight(output.SpanStart, output.SpanLength, FontWeights.Bold);

         // Clearing first keeps a re-render from appending a second copy of the signature.
         this.descriptionView.Inlines.Clear();
         this.descriptionView.Inlines.AddRange(highlighter.CreateRuns());
      }
   }
}
