using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Tags;

namespace Cognex.Designer.VisionPro.Internal.Devices
{
    /// <summary>
    /// Extra address information for a camera tag.
    /// </summary>
    internal class CameraTagDetail : TagAddress
    {
		/// <summary>
		/// Gets or sets the category.
		/// </summary>
		/// <value>The category.</value>
		public string Category
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets the comment.
		/// </summary>
		/// <value>The comment.</value>
		public string Comment
		{
			get; set;
		}
	}
}
