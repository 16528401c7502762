using System.Drawing;

namespace Cognex.VisionPro.Implementation.Internal
{
	/// <summary>
	/// The tool tip of a tree node (no part held it; written from its callers, CogTreeNode and CogTreeView):
	/// its text, the style it is drawn in, and the image that an Image-style tip shows beside the text.
	/// </summary>
	public class CogTreeViewToolTip
	{
		public CogTreeViewToolTip(string text)
		{
			Text = text;
		}

		public string Text { get; set; }

		public CogTreeViewToolTipStyleConstants Style { get; set; }

		public Image Image { get; set; }
	}
}
