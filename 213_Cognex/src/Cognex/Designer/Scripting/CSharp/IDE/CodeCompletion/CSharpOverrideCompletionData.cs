/*
 * Offers a base-class member as an override candidate, with the inserted text set to the member's
 * signature built by an NRefactory C# ambience.
 */
using System;
using Cognex.Designer.Editor.Completion;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;
using ICSharpCode.NRefactory.CSharp;
using ICSharpCode.NRefactory.CSharp.TypeSystem;
using ICSharpCode.NRefactory.TypeSystem;

namespace Cognex.Designer.Scripting.CSharp.IDE.CodeCompletion
{    
    public class CSharpOverrideCompletionData : CSharpCompletionData
    {        
        private readonly int offset;
        private readonly CSharpTypeResolveContext resolveContext;

        public CSharpOverrideCompletionData(IMember member, CSharpTypeResolveContext resolveContext, int offset)
            : base(member)
        {
            this.resolveContext = resolveContext;
            this.offset = offset;

            // Only parameter list, parameter names and type parameter list are turned on, so other
            // parts that ConversionFlags controls are left out of the text.
            var ambience = new CSharpAmbience()
            {
                ConversionFlags = ConversionFlags.ShowParameterList | ConversionFlags.ShowParameterNames | ConversionFlags.ShowTypeParameterList
            };

            // Replaces the completion text that the base constructor would set.
            CompletionText = ambience.ConvertSymbol(member);
        }

        public override void Complete(TextArea textArea, ISegment completionSegment, EventArgs insertionRequestEventArgs)
        {            
        }        
    }
}
