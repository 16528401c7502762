/*
 * Holds correspondence results as public fields: a list of int-to-int maps, nested feature counts,
 * model point and camera counts, and two RMS thresholds.
 */
using System;
using System.Collections.Generic;
using System.Security.Policy;

namespace Cognex.VisionPro3D
{
	[Serializable]
	internal class Cog3DCorresponderOutput
	{
		public List<Dictionary<int, int>> partCrsps;

		public List<List<int>> numOf2DFeatures;

		public int numOfModelPoints;

		public int numOfCameras;

		public double thresholdRMSPhys3D;

		public double thresholdRMSRaw2D;

		public Cog3DCorresponderOutput()
		{
			partCrsps = null;
			numOf2DFeatures = null;
			numOfModelPoints = 0;
			numOfCameras = 0;
			thresholdRMSPhys3D = 0.0;
			// Starts at -1.0, unlike thresholdRMSPhys3D, which starts at 0.0. Both lists start
			// null and must be allocated before use.
			thresholdRMSRaw2D = -1.0;
		}
	}
}
