#region Using directives

using System;

#endregion

namespace Cognex.Telvaren.Serialization
{
	/// <summary>
	/// Attribute indicating a member is not serialized
	/// </summary>
	public sealed class TelvarenNonSerializedAttribute : Attribute
	{
		/// <summary>
		/// Marks a member to be left out; TelvarenColor uses it on its derived properties.
		/// </summary>
		public TelvarenNonSerializedAttribute() : base()
		{
		}
	}
}
