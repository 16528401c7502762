/*
 * Internal static Initialize hook with an empty body, so calling it changes nothing.
 */
namespace Cognex.Designer.Implementation.Internal;

internal class InitializationStub
{
	private static bool initialized;

	internal static void Initialize()
	{
	}
}
