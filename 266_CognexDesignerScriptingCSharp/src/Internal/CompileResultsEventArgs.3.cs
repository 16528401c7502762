using System.Collections.Generic;

namespace Cognex.Designer.Scripting.CSharp.Internal
{
    /// <summary>
    /// Event arguments holding the compiled script steps.
    /// </summary>
    public class CompileResultsEventArgs
    {
        /// <summary>
        /// The sequence is stored as given, not copied; a lazy sequence is enumerated again on
        /// every read of Steps.
        /// </summary>
        readonly IEnumerable<CompilationStep> m_compiledSteps;

        /// <summary>
        /// Initializes a new instance of the <see cref="CompileResultsEventArgs"/> class.
        /// </summary>
        /// <param name="steps">The compiled steps.</param>
        public CompileResultsEventArgs(IEnumerable<CompilationStep> steps)
        {
            // Null is accepted here, so Steps may be null.
            m_compiledSteps = steps;
        }

        /// <summary>
        /// Gets the compiled scripts.
        /// </summary>
        /// <value>
        /// The compiled scripts.
        /// </value>
        public IEnumerable<CompilationStep> Steps => m_compiledSteps;
    }
}
