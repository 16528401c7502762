namespace Cognex.InSight.EasyBuilder.ViewModels
{
    using System.Resources;

    /// <summary>
    /// Gives a snippet's tool cells their names in the user's language: a cell name is a key of the resources, and
    /// the localized text is qualified with the tool's name.
    /// </summary>
    public class SnippetLocalizer
    {
        private readonly ResourceManager resourceManager;

        public SnippetLocalizer(ResourceManager resourceManager)
        {
            this.resourceManager = resourceManager;
        }

        /// <summary>
        /// The full name of the tool's cell <paramref name="cellName"/>, localized where the resources hold that key.
        /// </summary>
        public virtual string LocalizeToolCellName(string toolName, string cellName, bool isLocal)
        {
            string localized = resourceManager?.GetString(cellName) ?? cellName;
            return EzSnippet.AssembleFullCellName(toolName, localized, isLocal);
        }
    }
}
