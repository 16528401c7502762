/*
 * Holds a fixed record of a parent name, a piece of project content and its z-index. All three
 * values are set once in the constructor and can only be read after that.
 */
using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI.IDE.Commands
{
    internal class SavedElement
    {
        public SavedElement(string parent, ProjectContent content, int zIndex)
        {
            _parent = parent;
            _content = content;
            _zIndex = zIndex;
        }
        public string Parent
        {
            get
            {
                return _parent;
            }
        }
        public ProjectContent Content
        {
            get
            {
                return _content;
            }
        }
        public int ZIndex
        {
            get
            {
                return _zIndex;
            }
        }
        private readonly string _parent;
        private readonly ProjectContent _content;
        private readonly int _zIndex;
    }
}
