using System;

namespace Cognex.VisionPro.Implementation
{
	/// <summary>
	/// Marks a property whose node the property grid expands (or keeps collapsed) when it is shown.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class CogAutoExpandAttribute : Attribute
	{
		private readonly CogPropertyGridAutoExpandConstants mAutoExpand;

		public CogAutoExpandAttribute(CogPropertyGridAutoExpandConstants autoExpand)
		{
			mAutoExpand = autoExpand;
		}

		public CogPropertyGridAutoExpandConstants AutoExpand
		{
			get { return mAutoExpand; }
		}
	}
}
