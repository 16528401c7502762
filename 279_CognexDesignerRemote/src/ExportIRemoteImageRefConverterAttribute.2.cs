/*
 * Lets a class be exported through System.Composition under the IRemoteImageRefConverter contract
 * type.
 */
using Cognex.Designer.Remote.Interfaces;
using Cognex.Designer.Utils;
using System;
using System.Composition;

namespace Cognex.Designer.Remote
{
	/// <summary>
	/// AllowMultiple lets this attribute be applied more than once to one class.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class ExportIRemoteImageRefConverterAttribute : ExportAttribute
	{
		public ExportIRemoteImageRefConverterAttribute()
			: base(typeof(IRemoteImageRefConverter))
		{
		}
	}
}
