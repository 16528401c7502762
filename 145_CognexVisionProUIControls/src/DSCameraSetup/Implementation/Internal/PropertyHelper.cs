/*
 * Returns the member name from a lambda whose body is a member access; other bodies throw
 * InvalidCastException.
 */
using System;

namespace Cognex.VisionProUI.Controls.DSCameraSetup.Implementation.Internal {
	public static class PropertyHelper {
		public static string GetPropertyName<T>(System.Linq.Expressions.Expression<System.Func<T>> expression) {
			return ((System.Linq.Expressions.MemberExpression)expression.Body).Member.Name;
		}

	}
}
