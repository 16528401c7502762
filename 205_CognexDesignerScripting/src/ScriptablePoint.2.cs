using System;
using Cognex.Designer.Core.Functions;

namespace Cognex.Designer.Scripting
{
    /// <summary>
    /// Represents a scriptable function.
    /// </summary>
    [Serializable]
    public class ScriptablePoint
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptablePoint"/> class.
        /// </summary>
        public ScriptablePoint()
        {
            // Start with an empty array rather than null, so callers can enumerate Arguments on an
            // instance built for deserialization without a null check.
            Arguments = new ArgumentDescriptor[0];
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptablePoint"/> class.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="displayName">The display name.</param>
        /// <param name="description">The description.</param>
        /// <param name="runParameters">The run parameters.</param>
        /// <param name="returnType">The return type.</param>
        /// <param name="isFrequent">if set to <c>true</c> [is frequent].</param>
        public ScriptablePoint(string id, string displayName, string description, ArgumentDescriptor[] runParameters, Type returnType, bool isFrequent = false)
        {
            // This empty array is replaced two lines later by runParameters, so Arguments becomes
            // null whenever a null runParameters is passed in.
            Arguments = new ArgumentDescriptor[0];
            Id = id;
            DisplayName = displayName;
            Description = description;
            // The caller's array is stored as-is rather than copied, so any later change to that
            // array also shows up in this point.
            Arguments = runParameters;
            ReturnType = returnType;
            IsFrequent = isFrequent;
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Gets or sets the arguments.
        /// </summary>
        /// <value>The arguments.</value>
        public ArgumentDescriptor[] Arguments { get; set; }

        /// <summary>
        /// Gets or sets the default references.
        /// </summary>
        /// <value>The default references.</value>
        public string[] DefaultReferences { get; set; }

        /// <summary>
        /// Gets or sets the default imports.
        /// </summary>
        /// <value>The default imports.</value>
        public string[] DefaultImports { get; set; }

        /// <summary>
        /// Gets or sets the default code.
        /// </summary>
        /// <value>The default code.</value>
        public string[] DefaultCode { get; set; }

        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public string Id { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is editable.
        /// </summary>
        /// <value><c>true</c> if this instance is editable; otherwise, <c>false</c>.</value>
        public bool IsDefinitionEditable { get; set; }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        /// <value>The display name.</value>
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>The description.</value>
        public string Description { get; set; }

        /// <summary>
        /// Gets the type of the return.
        /// </summary>
        /// <value>The type of the return.</value>
        public Type ReturnType { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is frequent.
        /// </summary>
        /// <value><c>true</c> if this instance is frequent; otherwise, <c>false</c>.</value>
        public bool IsFrequent { get; set; }

        #endregion Properties
    }
}
