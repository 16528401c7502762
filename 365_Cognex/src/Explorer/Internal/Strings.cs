/*
 * Returns user-facing messages from the string resources by fixed id, filling in an argument where
 * one is given. NL returns its input unchanged.
 */
namespace Cognex.Explorer.Internal
{
	internal sealed class Strings
	{
		private Strings () { }

		public static string NL (string s)
		{
			return s;
		}

		public static string WrongCredentials ()
		{
			return StringResources.GetString ("WrongCredentials");
		}

		public static string CouldntDetermineIfAdmin (object arg0)
		{
			return StringResources.GetString ("CouldntDetermineIfAdmin", arg0);
		}
	}
}
