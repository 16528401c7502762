namespace Cognex.Designer.Scripting.Internal
{
    /// <summary>
    /// Adds a place holder object.
    /// </summary>
    public class PlaceHolderScriptObject : IScriptObject
    {
        /// <summary>
        /// Gets the name of the script.
        /// </summary>
        /// <value>The name of the script.</value>
        public string ScriptName
        {
            // This is an auto-property with no validation, so the name stays null until it is
            // assigned.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [rethrow exception].
        /// </summary>
        /// <value><c>true</c> if [rethrow exception]; otherwise, <c>false</c>.</value>
        public bool RethrowException
        {
            // This value is only stored here; Invoke never reads it.
            get;
            set;
        }

        /// <summary>
        /// Invokes the specified arguments.
        /// </summary>
        /// <param name="args">The arguments.</param>
        /// <returns>an object depending on what the script does with the arguments.</returns>
        public object Invoke(params object[] args)
        {
            // The placeholder runs nothing and always returns null, whatever arguments it is
            // given.
            return null;
        }
    }
}
