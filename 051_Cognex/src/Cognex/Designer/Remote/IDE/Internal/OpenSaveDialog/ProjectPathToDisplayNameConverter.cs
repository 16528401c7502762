/*
 * Turns a project path bound in the dialog into display text: local file paths are shown
 * unchanged, while other URIs are shown as resource text around a device caption followed by the
 * URI's local path. Values that are not strings pass through untouched.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Cognex.Designer.Remote.IDE.Internal.OpenSaveDialog
{
	public class ProjectPathToDisplayNameConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (!(value is string text))
			{
				return value;
			}
			Uri uri = new Uri(text);
			if (uri.IsFile)
			{
				return text;
			}
			return ResourceStrings.StringResources.QW4BSahs73(5090) + Cognex.Designer.Remote.IDE.Properties.Resources.PathConverterDeviceCaption + ResourceStrings.StringResources.QW4BSahs73(5096) + uri.LocalPath;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
