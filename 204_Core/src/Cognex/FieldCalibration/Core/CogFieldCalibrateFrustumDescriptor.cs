using System;

namespace Cognex.FieldCalibration.Core
{
	/// <summary>Defines the reference geometry of a frustum used as a calibration object.</summary>
	public struct CogFieldCalibrateFrustumDescriptor
	{
		public double topSideLength;

		public double zFrustumHeight;

		public double zBaseHeight;

		public CogFieldCalibrateFrustumDescriptor(double topSideLength, double zFrustumHeight, double zBaseHeight)
		{
			// All three dimensions must be strictly positive, so zero or negative values are
			// rejected.
			if (topSideLength <= 0.0)
			{
				throw new ArgumentOutOfRangeException("topSideLength");
			}
			if (zFrustumHeight <= 0.0)
			{
				throw new ArgumentOutOfRangeException("zFrustumHeight");
			}
			if (zBaseHeight <= 0.0)
			{
				throw new ArgumentOutOfRangeException("zBaseHeight");
			}
			this.topSideLength = topSideLength;
			this.zFrustumHeight = zFrustumHeight;
			this.zBaseHeight = zBaseHeight;
		}
	}
}
