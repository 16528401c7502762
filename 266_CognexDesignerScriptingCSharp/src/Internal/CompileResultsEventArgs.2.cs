/*
 * Event data for CompilationCompleted, holding the steps that a Compile run handled; the list is
 * empty when nothing was pending.
 */
using Cognex.Designer.Scripting.Internal;
using System;
using System.Collections.Generic;

namespace Cognex.Designer.Scripting.CSharp.Internal
{
  public class CompileResultsEventArgs : EventArgs
  {
    public CompileResultsEventArgs(IEnumerable<CompilationStep> steps)
    {
      this.Steps = steps;
    }

    public IEnumerable<CompilationStep> Steps { get; }
  }
}
