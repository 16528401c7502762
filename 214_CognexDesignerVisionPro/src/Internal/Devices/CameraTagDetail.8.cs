/*
 * Adds two free-text, settable properties, a category and a comment, to a tag address.
 */
using Cognex.Designer.Core.Tags;
namespace Cognex.Designer.VisionPro.Internal.Devices
{
	internal class CameraTagDetail : TagAddress
	{
		public string Category
		{
			get;
			set;
		}
		public string Comment
		{
			get;
			set;
		}
	}
}
