namespace Cognex.Designer.VisionPro.Internal.Devices
{
    using Cognex.Designer.Core.Tags;

    /// <summary>
    /// Camera tag Detail
    /// </summary>
    internal class CameraTagDetail : TagAddress
    {
        /// <summary>
        /// Plain storage for the extra descriptive fields that this tag carries on top of the base
        /// name and full path.
        /// </summary>
        private string category;
        private string comment;

        /// <summary>
        /// Initializes a new instance of the <see cref="CameraTagDetail"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="fullpath">The fullpath.</param>
        /// <param name="category">The category.</param>
        /// <param name="comment">The comment.</param>
        public CameraTagDetail(string name, string fullpath, string category, string comment)
            : base(name, fullpath)
        {
            // Category and comment are not validated and may be null; they are stored exactly as
            // passed.
            this.Category = category;
            this.Comment = comment;
        }

        /// <summary>
        /// Gets or sets the category.
        /// </summary>
        /// <value>The category.</value>
        public string Category
        {
            get
            {
                return this.category;
            }

            set
            {
                this.category = value;
            }
        }

        /// <summary>
        /// Gets or sets the comment.
        /// </summary>
        /// <value>The comment.</value>
        public string Comment
        {
            get
            {
                return this.comment;
            }

            set
            {
                this.comment = value;
            }
        }
    }
}
