/*
 * Merges two resource dictionaries into the given one, first by absolute pack URI, then by
 * relative component path; the later one wins on duplicate keys.
 */
using System;
using System.Windows;

namespace Cognex.Designer.Spreadsheet.ViDi.IDE
{
	public abstract class ThemeResources
	{
		public static void AddThemeResources(ResourceDictionary resourceDictionary)
		{
			resourceDictionary.MergedDictionaries.Add(
				   new ResourceDictionary { Source = new Uri("pack://application:,,,/Spreadsheet.ViDi.Toolblock;C", UriKind.Absolute) });
			resourceDictionary.MergedDictionaries.Add(
				new ResourceDictionary { Source = new Uri("/Spreadsheet.ViDi.Toolblock;C;component/resources/convertedtoolIcon.xaml", UriKind.Relative) });
		}
	}
}
