namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Providers
{
    /// <summary>
    /// A completion provider whose specification is a fixed text (a Tern JS definition file kept as a
    /// resource): derived classes give it by overriding <see cref="Data"/> or through the constructor. No file
    /// of the sources holds it; written from its callers.
    /// </summary>
    public abstract class ResourceBasedProvider : ComponentCompletionProvider
    {
        private readonly string data;

        protected ResourceBasedProvider()
        {
        }

        protected ResourceBasedProvider(string data)
        {
            this.data = data;
        }

        /// <summary>The specification text.</summary>
        protected virtual string Data => data;

        public override string RetrieveSpecification() => Data;

        /// <summary>The specification does not depend on the script being edited.</summary>
        protected override void ComponentContextChanged()
        {
        }
    }
}
