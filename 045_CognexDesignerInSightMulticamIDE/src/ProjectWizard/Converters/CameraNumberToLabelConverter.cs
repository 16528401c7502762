/*
 * Picks a wizard label from a camera collection. It shows the image preview caption when exactly
 * one camera is present and the prompt to select cameras otherwise. A value that is not a camera
 * sequence gives null, and converting back is not supported.
 */
using Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.ViewModels.Interfaces;
using Cognex.Designer.InSight.Multicam.IDE.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;

namespace Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.Converters
{
	[ValueConversion(typeof(IEnumerable<ICameraViewModel>), typeof(string))]
	internal class CameraNumberToLabelConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			IEnumerable<ICameraViewModel> source = value as IEnumerable<ICameraViewModel>;
			if (source == null)
			{
				return null;
			}
			// Zero cameras and two or more cameras both reach this branch, and Count walks the
			// whole sequence.
			if (source.Count() != 1)
			{
				return Properties.Resources.SelectCameras;
			}
			return Properties.Resources.ImagePreview;
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
