using System;

namespace Cognex.VisionPro
{
#pragma warning disable 1591
	/// <summary>
	/// This assembly attribute specifies which serialization binder is to be used for the
	/// assembly: the LatestVersionBinder, a custom binder, or both.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly)]
	public class CogSerializationBinderAttribute : Attribute
	{
		public readonly bool UseLatestVersionBinder;
		public readonly string CustomBinder;

		/// <summary>
		/// This constructs an attribute with the default binder, the LatestVersionBinder.
		/// </summary>
		public CogSerializationBinderAttribute()
			: base()
		{
			UseLatestVersionBinder = true;
		}

		/// <summary>
		/// This constructs an attribute specifying a custom binder.
		/// </summary>
		/// <param name="binder">the full type name, including namespace but not including assembly identity,
		/// of a type from the executing assembly which will be used as the binder.</param>
		public CogSerializationBinderAttribute(string binder)
			: base()
		{
			UseLatestVersionBinder = false;
			CustomBinder = binder;
		}

		/// <summary>
		/// This constructs an attribute specifying either the LatestVersionBinder or a custom binder.
		/// </summary>
		/// <param name="binder">the full type name, including namespace but not including assembly identity,
		/// of a type from the executing assembly which will be used as the binder.</param>
		public CogSerializationBinderAttribute(string binder, bool useLatest)
			: base()
		{
			UseLatestVersionBinder = useLatest;
			CustomBinder = binder;
		}
	}
}
