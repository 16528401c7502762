/*
 * Holds a settable array of Type values, stored and returned as given without copying or checks.
 */
namespace Cognex.Designer.IDE.Visualization
{
	using System;

	internal class VisualizerMetadata
	{
		private Type[] supportedTypes;

		public Type[] SupportedTypes
		{
			get
			{
				return this.supportedTypes;
			}

			set
			{
				this.supportedTypes = value;
			}
		}
	}
}
