/*
 * Declares one assembly-internal check reporting whether the platform is licensed.
 */
namespace Cognex.Telvaren.Platform.Implementation
{
	internal interface ITelvarenLicense
	{
		bool IsLicensed();
	}
}
