/*
 * Attribute for properties that holds two ConfigurationOption values, the allowed options and the
 * default options, both set once by the constructor and then read-only.
 */
using System;

namespace Cognex.Designer.Sequences {
	[AttributeUsage(AttributeTargets.Property)]
	public class BlockPropertyAttribute : Attribute {
		public BlockPropertyAttribute(ConfigurationOption allowedOptions, ConfigurationOption defaultOptions) {
			AllowedConfiguration = allowedOptions;
			DefaultOptions = defaultOptions;
		}

		public ConfigurationOption AllowedConfiguration { get; }
		public ConfigurationOption DefaultOptions { get; }
	}
}
