/*
 * Declares a data-free marker attribute that can be applied only to classes.
 */
using System;

namespace Cognex.Designer.Core.Internal {
	/// <summary>
	/// Applying this attribute to anything other than a class is a compile error.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class UIThreadServiceAttribute : Attribute {
		public UIThreadServiceAttribute() {
		}
	}
}
