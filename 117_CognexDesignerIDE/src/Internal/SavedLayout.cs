/*
 * Holds the layout stream it is given and returns that same stream.
 */
using System.IO;

namespace Cognex.Designer.IDE.Internal
{
	public class SavedLayout
	{
		private readonly Stream layout;

		public SavedLayout(Stream layout)
		{
			this.layout = layout;
		}

		public Stream Layout => this.layout;
	}
}
