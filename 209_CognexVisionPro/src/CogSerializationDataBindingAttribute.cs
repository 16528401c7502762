using System;

namespace Cognex.VisionPro
{
#pragma warning disable 1591
	/// <summary>
	/// This attribute specifies that a field references a member of the same serializable object,
	/// such as a sub-object or a sub-tool.  The serialization system will track the location of
	/// the reference and fix it up to point to the right object when deserializing.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class CogSerializationDataBindingAttribute : Attribute
	{
		public CogSerializationDataBindingAttribute()
			: base()
		{
		}
	}
}
