namespace Cognex.SoftwareController.Common
{
	/// <summary>
	/// Product code data for InSight and IPS licenses
	/// </summary>
	public static class ProductCode
	{
		/// <summary>InSight Camera Limit (in sensor IDE)</summary>
		public const uint InSightCameraLimit = 65110;

		/// <summary>In-Sight Emulated Acquisition</summary>
		public const uint InSightEmulatedAcquistion = 65120;

		/// <summary>InSight Development Mode</summary>
		public const uint InSightDevMode = 67401;

		/// <summary>Advanced IDE</summary>
		public const uint AdvancedIDE = 67500;
	}
}
