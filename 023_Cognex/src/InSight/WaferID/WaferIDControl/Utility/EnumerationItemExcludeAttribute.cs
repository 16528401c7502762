/*
 * Marker attribute allowed only on fields; it carries no data, so only its presence matters.
 */
using System;

namespace Cognex.InSight.WaferID.WaferIDControl.Utility
{
	/// <summary>
	/// Summary description for EnumerationItemExcludeAttribute.
	/// </summary>
	[AttributeUsage( AttributeTargets.Field )]
	public sealed class EnumerationItemExcludeAttribute : Attribute
	{
		public EnumerationItemExcludeAttribute()
		{
		}
	}
}
