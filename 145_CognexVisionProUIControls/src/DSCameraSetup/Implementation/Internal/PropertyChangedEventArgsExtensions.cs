/*
 * Tests change args against a property lambda such as () => X, comparing the extracted name with
 * PropertyName ordinally.
 */
using System;

namespace Cognex.VisionProUI.Controls.DSCameraSetup.Implementation.Internal {
	internal static class PropertyChangedEventArgsExtensions {
		internal static bool NameEquals<T>(this System.ComponentModel.PropertyChangedEventArgs eventArgs, System.Linq.Expressions.Expression<System.Func<T>> action) {
			return PropertyHelper.GetPropertyName(action) == eventArgs.PropertyName;
		}
		
	}
}
