using System.Diagnostics.CodeAnalysis;
using Mono.Cecil;

namespace Cognex.Designer.Scripting.CSharp.Internal.TypeProvider
{
    /// <summary>
    /// Represents a CLR Generic Parameter
    /// </summary>
    public class CustomGenericParameter
    {

        #region Constructors and Destructors

        /// <summary>
        /// Copies only the name, the full name and whether constraints exist; the constraint types
        /// themselves are not kept.
        /// </summary>
        public CustomGenericParameter(GenericParameter p)
        {
            this.FullName = p.FullName;
            this.HasConstraint = p.HasConstraints;
            this.Name = p.Name;
        }

        #endregion

        #region Public Properties

        public string FullName { get; private set; }

        /// <summary>
        /// True when the Cecil parameter declares any constraints, e.g. "where T : class".
        /// </summary>
        public bool HasConstraint { get; private set; }

        /// <summary>
        /// Gets the name of the generic parameter e.g. T.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; private set; }

        #endregion
    }
}
