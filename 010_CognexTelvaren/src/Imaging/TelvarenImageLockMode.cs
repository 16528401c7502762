/*
 * Buffer lock modes; ReadWrite (3) equals ReadOnly | WriteOnly numerically, and Read and Write are
 * aliases.
 */
namespace Cognex.Telvaren.Imaging
{
	public enum TelvarenImageLockMode
	{
		ReadOnly		= 1,
		WriteOnly		= 2,
		ReadWrite		= 3,
		Read = ReadOnly,
		Write = WriteOnly
	}
}
