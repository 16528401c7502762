using System.Collections.Generic;

namespace Cognex.Designer.Scripting.CSharp.Internal
{
    /// <summary>
    /// Class CompileResultsEventArgs.
    /// </summary>
    public class CompileResultsEventArgs
	{
		private readonly IEnumerable<CompilationStep> _steps;
        /// <summary>
        /// Initializes a new instance of the <see cref="CompileResultsEventArgs"/> class.
        /// </summary>
        /// <param name="steps">The steps.</param>
        public CompileResultsEventArgs(IEnumerable<CompilationStep> steps)
        {
            // The sequence is stored as given, not copied. A lazy sequence is enumerated again on
            // every read of Steps.
            _steps = steps;
        }
        /// <summary>
        /// Gets the steps.
        /// </summary>
        /// <value>The steps.</value>
        public IEnumerable<CompilationStep> Steps { get { return _steps; } }
	}
}
