namespace GeneratedHelpers
{
	/// <summary>
	/// Automatically generated code helper class
	/// </summary>
	internal class GeneratedCodeHelper
	{
		/// <exclude />
		internal static void Initialize()
		{
		}

		public GeneratedCodeHelper()
		{
		}

		/// <summary>
		/// An explicit static constructor makes the type initialize exactly at first access.
		/// </summary>
		static GeneratedCodeHelper()
		{
		}

		private static bool initialized;
	}
}
