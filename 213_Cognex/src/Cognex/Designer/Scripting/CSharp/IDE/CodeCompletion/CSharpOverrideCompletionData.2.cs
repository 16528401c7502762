/*
 * Builds an override completion entry whose completion text is the member's signature as rendered
 * by CSharpAmbience, including parameter names, accessibility and return type; the resolve context
 * and declaration offset are stored with it.
 */
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;
using ICSharpCode.NRefactory.CSharp;
using ICSharpCode.NRefactory.CSharp.TypeSystem;
using ICSharpCode.NRefactory.TypeSystem;
using System;

namespace Cognex.Designer.Scripting.CSharp.IDE.CodeCompletion;
public class CSharpOverrideCompletionData : CSharpCompletionData
{
  private readonly int declarationOffset;
  private readonly CSharpTypeResolveContext resolveContext;

  public CSharpOverrideCompletionData(IMember member, CSharpTypeResolveContext resolveContext, int offset) :
    base(member)
  {
    CSharpAmbience cSharpAmbience =
      new CSharpAmbience() { ConversionFlags = (ConversionFlags.ShowParameterNames | ConversionFlags.ShowAccessibility | ConversionFlags.ShowReturnType) };
    this.resolveContext = resolveContext;
    declarationOffset = offset;
    // Replaces any completion text from the base constructor with that rendered signature.
    CompletionText = cSharpAmbience.ConvertSymbol(member);
  }

  public override void Complete(TextArea textArea, ISegment completionSegment, EventArgs insertionRequestEventArgs)
  {
  }
}
