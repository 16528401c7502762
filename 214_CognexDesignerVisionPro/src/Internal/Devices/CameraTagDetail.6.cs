/*
 * Extends TagAddress with two free-text values, Category and Comment, each kept in its own field
 * without checks, so null or empty strings are stored as given.
 */
using Cognex.Designer.Core.Tags;

namespace Cognex.Designer.VisionPro.Internal.Devices
{
    internal class CameraTagDetail : TagAddress
    {
        private string m_Category;

        private string m_Comment;

        public string Category
        {
            get
            {
                return this.m_Category;
            }
            set
            {
                this.m_Category = value;
            }
        }

        public string Comment
        {
            get
            {
                return this.m_Comment;
            }
            set
            {
                this.m_Comment = value;
            }
        }
    }
}
