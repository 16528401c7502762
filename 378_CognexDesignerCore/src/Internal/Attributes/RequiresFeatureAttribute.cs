namespace Cognex.Designer.Core.Internal.Attributes
{
	using System;

	/// <summary>
	/// Attribute to define a dependency on a feature from a method or class.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Property, AllowMultiple =
		false)]
	public sealed class RequiresFeatureAttribute : Attribute
	{
		/// <summary>
		/// Gets the name of the required feature.
		/// </summary>
		public string FeatureName { get; private set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="RequiresFeatureAttribute"/> class.
		/// </summary>
		/// <param name="featureName">Name of the required feature.</param>
		public RequiresFeatureAttribute(string featureName)
		{
			// The name is stored as given, with no check for null or empty, and with AllowMultiple
			// false a target can name only one required feature.
			this.FeatureName = featureName;
		}
	}
}
