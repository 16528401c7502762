namespace Cognex.Designer.Scripting.Internal
{
    /// <summary>
    /// This class is used when a Script Object class cannot be resolved at runtime.
    /// </summary>
    public class PlaceHolderScriptObject : IScriptObject
    {
        /// <inheritdoc/>
        public string ScriptName { get; set; }

        /// <inheritdoc/>
        public bool RethrowException { get; set; }

        /// <inheritdoc/>
        public object Invoke(params object[] args)
        {
            // No script body runs here; callers always get null back, whatever arguments they
            // pass.
            return null;
        }
    }
}
