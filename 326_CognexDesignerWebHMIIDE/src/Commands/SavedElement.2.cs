/*
 * Immutable record that pairs a web element's project content with a parent string and a z-index,
 * all fixed at construction.
 */
namespace Cognex.Designer.WebHMI.IDE.Commands
{
    using Cognex.Designer.Core;

    internal class SavedElement
    {
        public SavedElement(string parent, ProjectContent content, int zIndex)
        {
            Parent = parent;
            Content = content;
            ZIndex = zIndex;
        }

        public string Parent { get; }
        public ProjectContent Content { get; }
        public int ZIndex { get; }
    }
}
