/*
 * Lazily renders a member's declaration into a WPF TextBlock, with the span chosen by CurrentIndex
 * in bold, and lazily converts and caches its XML documentation. CSharpAmbience writes the
 * declaration text through a SpanTrackingWriter, which also gives the start and length of the span
 * to bold. Changing CurrentIndex rebuilds the text only after the TextBlock has been created.
 */
using System.Text;
using System.Windows;
using System.Windows.Controls;
using ICSharpCode.AvalonEdit.Highlighting;
using ICSharpCode.NRefactory.CSharp;
using ICSharpCode.NRefactory.TypeSystem;
using Cognex.Designer.Scripting.CSharp.IDE.CodeCompletion;
using SpanTracking;

namespace Completion.Tooltips
{
    /// <summary>
    /// Builds the declaration, with the current argument in bold, and the documentation of a member for the quickinfo tooltip.
    /// </summary>
    internal class MemberTooltip
	{
		#region Private member

		readonly IParameterizedMember parameterizedMember;

		/// <summary>
		/// Null means not yet computed. An empty string marks a member with no documentation, so
		/// the check is not repeated.
		/// </summary>
		string documentation;

		TextBlock declaration;
        /// <summary>
        /// Stays -1 until a caller sets CurrentIndex. The value is passed to SpanTrackingWriter to
        /// choose the bold span.
        /// </summary>
        int argumentToHighlight = -1;

		#endregion Private member
		
		public MemberTooltip (IParameterizedMember member)
		{
			this.parameterizedMember = member;
		}
		
		public object TooltipControl
		{
			get 
			{
				if (declaration == null)
				{
                    // The TextBlock is assigned before BuildDeclaration runs, because that method
                    // writes its inlines into it.
                    declaration = new TextBlock();
                    BuildDeclaration();
                }
				return declaration;
			}
		}
		
		public object Documentation
		{
			get 
			{
				if (documentation == null)
				{
					if (parameterizedMember.Documentation != null)
					{
						documentation = CSharpCompletionData.GetXmlDocumentation(parameterizedMember.Documentation);
					}
					else
					{
						documentation = "";
					}
				}
				return documentation;
			}
		}
        
		public IParameterizedMember Member
        {
			get
			{
                return parameterizedMember;
            }
		}

	    public int CurrentIndex
	    {
            get { return argumentToHighlight;  }
            set
            {
                // An unchanged value skips the rebuild. If there is no TextBlock yet, the getter
                // builds it later using the stored index.
                if (value != argumentToHighlight)
                {
                    argumentToHighlight = value;
                    if (declaration != null)
                    {
                        BuildDeclaration();
                    }
                }
            }
	    }

        private void BuildDeclaration()
        {
            CSharpAmbience csa = new CSharpAmbience()
            {
                ConversionFlags = (ConversionFlags.ShowParameterList
                                   | ConversionFlags.ShowParameterNames
                                   | ConversionFlags.ShowAccessibility
                                   | ConversionFlags.ShowDefinitionKeyword
                                   | ConversionFlags.ShowModifiers
                                   | ConversionFlags.ShowReturnType
                                   | ConversionFlags.ShowTypeParameterList
                                   | ConversionFlags.ShowBody)
            };

            StringBuilder sb = new StringBuilder();
            SpanTrackingWriter tokenWriter = new SpanTrackingWriter(sb, CurrentIndex);

            csa.ConvertSymbol(parameterizedMember, tokenWriter, FormattingOptionsFactory.CreateSharpDevelop());

            HighlightedInlineBuilder b = new HighlightedInlineBuilder(sb.ToString());
            // These offsets refer to the text in sb, because the writer tracked them while that
            // text was written.
            b.SetFontWeight(tokenWriter.SpanStart, tokenWriter.SpanLength, FontWeights.Bold);

            // Clearing first makes a rebuild replace the old runs instead of adding to them.
            declaration.Inlines.Clear();
            declaration.Inlines.AddRange(b.CreateRuns());
        }
	}
}
