/*
 * Immutable pair of a display name and a WPF FontWeight, exposed through read-only properties.
 */
using System.Windows;

namespace Cognex.Designer.HMI.Internal
{
	internal class NamedFontWeight
	{
		private readonly FontWeight fontWeight;

		private readonly string name;

		public FontWeight FontWeight => fontWeight;

		public string Name => name;

		public NamedFontWeight(string name, FontWeight fontWeight)
		{
			this.name = name;
			this.fontWeight = fontWeight;
		}
	}
}
