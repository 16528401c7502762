/*
 * A tag address for a camera value that adds a category and a comment to the name and full path
 * held by TagAddress; both extra values can be changed after construction.
 */
using Cognex.Designer.Core.Tags;

namespace Cognex.Designer.VisionPro.Internal.Devices
{
    class CameraTagDetail : TagAddress
    {
        string category;
        string comment;

        public CameraTagDetail(string name, string fullpath, string category, string comment) : base(name, fullpath)
        {
            Category = category;
            Comment = comment;
        }

        public string Category
        {
            get { return category; }
            set { category = value; }
        }

        public string Comment
        {
            get { return comment; }
            set { comment = value; }
        }
    }
}
