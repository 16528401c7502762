/*
 * Composition export attribute whose metadata exposes SupportedTypes, a fixed array holding just
 * the VisualizerMetadata type.
 */
using System;
using System.Composition;

namespace Cognex.Designer.IDE.Visualization
{
	[MetadataAttribute]
	public class ExportVisualizerAttribute : ExportAttribute
	{
		private readonly Type[] _supportedTypes = { typeof(VisualizerMetadata) };

		public Type[] SupportedTypes
		{
			get { return _supportedTypes; }
		}
	}
}
