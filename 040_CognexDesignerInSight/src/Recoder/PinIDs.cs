namespace Cognex.Designer.InSight.Recoder
{
	/// <summary>
	/// The names of the image recorder block's pins.
	/// </summary>
	internal static class PinIDs
	{
		/// <summary>The local directory the images are saved into (the name the recorder blocks give this pin).</summary>
		public const string In_Directory = "Directory";

		/// <summary>The device directory the images are saved into (the name the recorder blocks give this pin).</summary>
		public const string In_Remote = "RemoteDirectory";

		// values not in the sources: the pins' own names
		/// <summary>The full path of the last image saved locally.</summary>
		public const string Out_FullPathName = "FullPathName";

		/// <summary>The last image saved on the device.</summary>
		public const string Out_Last = "Last";
	}
}
