namespace Cognex.Designer.IDE.Internal
{
	/// <summary>
	/// Class that defines a DataObject format.
	/// </summary>
	public struct DataObjectFormat
	{
		/// <summary>
		/// <see cref="string"/> representing the format for TagAddressLists
		/// </summary>
		public const string TagAddressList = "TagAddressListFormat";
		/// <summary>
		/// <see cref="string"/> representing the format for BrowserBaseAddressLists
		/// </summary>
		public const string BrowserBaseAddressList = "BrowserBaseAddressListFormat";
	}
}
