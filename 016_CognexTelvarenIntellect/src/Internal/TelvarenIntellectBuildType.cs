namespace Cognex.Telvaren.Intellect.Internal
{
	////	enumerates the various build types.  Here for compatibility
	////	with DotNet distribution.
	internal enum TelvarenIntellectBuildType
		: byte
	{
		/// <summary>
		/// Values are numbered to match the build type byte used in firmware version data.
		/// </summary>
		Release				= 0,
		Beta				= 1,
		Alpha				= 2,
		Patch				= 3
	}
}
