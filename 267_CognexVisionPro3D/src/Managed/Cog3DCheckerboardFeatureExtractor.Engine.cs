// Stand-in for the engine half of the checkerboard feature extractor: finding the checkerboard's corners in
// one image and labelling them (by fiducial or DataMatrix codes) is done by the native 3D engine, which is not
// part of this build, and no part holds it. The extractor keeps its settings (Cog3DCheckerboardFeatureExtractor.cs);
// extracting throws, so the base class's Execute over poses and cameras reports the image as failed.
using System;
using Cognex.VisionPro;

namespace Cognex.VisionPro3D
{
	public partial class Cog3DCheckerboardFeatureExtractor
	{
		public override Cog3DCrspFeaturesCollection Execute(ICogImage image)
		{
			if (image == null)
				throw new ArgumentNullException("image");
			throw new NotSupportedException("Extracting checkerboard features needs the 3D engine, which is not part of this build.");
		}
	}
}
