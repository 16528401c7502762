/*
 * Byte-sized processor codes 0 to 6, plus Unknwon at 255; ModelType maps some to older models.
 */
namespace Cognex.Telvaren.Intellect.Internal
{
	////	enumerates the various CPU types.
	internal enum TelvarenIntellectCpuType
		: byte
	{
		MC68EC030			= 0,
		MC68030				= 1,
		MC68360				= 2,
		MPC860				= 3,
		X86					= 4,
		SH7750				= 5,
		DSPBIOS				= 6,
		Unknwon				= 255,
	}
}
