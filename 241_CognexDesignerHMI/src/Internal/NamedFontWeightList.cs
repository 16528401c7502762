/*
 * Observable list that, when constructed, gets one NamedFontWeight for each public property of
 * FontWeights, named after that property.
 */
using System.Collections.ObjectModel;
using System.Reflection;
using System.Windows;

namespace Cognex.Designer.HMI.Internal
{
	internal class NamedFontWeightList : ObservableCollection<NamedFontWeight>
	{
		public NamedFontWeightList()
		{
			PropertyInfo[] properties = typeof(FontWeights).GetProperties();
			for (int i = 0; i < properties.Length; i++)
			{
				PropertyInfo propertyInfo = properties[i];
				// Null is passed as the target because the FontWeights properties are static.
				Add(new NamedFontWeight(propertyInfo.Name, (FontWeight)propertyInfo.GetValue(null, null)));
			}
		}
	}
}
