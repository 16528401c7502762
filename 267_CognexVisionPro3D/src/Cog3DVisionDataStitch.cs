// Stand-in for the 3D engine's stitching operator (the engine is not part of this build; no part held this
// class). It keeps the settings its callers give it; Execute checks its input and throws, as no range
// image can be rendered into a shared space without the engine.
using System;

using Cognex.VisionPro;

namespace Cognex.VisionPro3D
{
	[Serializable]
	public class Cog3DVisionDataStitch
	{
		/// <summary>The 3D space that all inputs share.</summary>
		public string SharedSpaceName3D { get; set; }

		/// <summary>The 3D space the output is rendered in.</summary>
		public string OutputSpaceName3D { get; set; }

		/// <summary>The key of the input whose tree gives the output space.</summary>
		public string OutputSpaceSource { get; set; }

		/// <summary>The outputs made (range image, grey image).</summary>
		public Cog3DVisionDataStitchOutputConstants OutputEnable { get; set; }

		/// <summary>How the output image's scales are chosen.</summary>
		public Cog3DVisionDataStitchScaleModeConstants OutputImageScaleMode { get; set; }

		public double OutputImageXScale { get; set; }

		public double OutputImageYScale { get; set; }

		public double OutputImageZScale { get; set; }

		/// <summary>Stitches the inputs into one range image (and grey image): needs the 3D engine.</summary>
		public Cog3DVisionDataStitchResult Execute(PellaRioDataContainer inputVisionData)
		{
			if (inputVisionData == null)
				throw new ArgumentNullException("inputVisionData");
			if (inputVisionData.Count == 0)
				throw new ArgumentException("No input vision data to stitch.", "inputVisionData");
			throw new NotSupportedException("Stitching 3D vision data needs the 3D engine, which is not part of this build.");
		}
	}
}
