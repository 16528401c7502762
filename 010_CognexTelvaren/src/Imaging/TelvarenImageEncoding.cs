/*
 * Image payload encodings; Raw (0) is the default value and Png is 1.
 */
namespace Cognex.Telvaren.Imaging
{
	public enum TelvarenImageEncoding
	{
		Raw = 0,
		Png = 1
	}
}
