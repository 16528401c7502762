/*
 * Gives each tool kind a fixed integer; the values are the odd numbers from 1 to 23.
 */
namespace Cognex.Explorer
{
	public enum ToolsImageIndex
	{
		Blob = 1,
		Image = 3,
		WaferID = 5,
		PatternMatch = 7,
		OCVOCR = 9,
		Histogram = 11,
		Edge = 13,
		BarCode = 15,
		DataMatrix = 17,
		PDF417 = 19,
		QRCode = 21,
		Generic = 23
	}
}
