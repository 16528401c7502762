/*
 * Wraps a single 8-byte double. Assign passes target and source pointers to Module1.aqu.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct ccDegree
{
	private double m_value;

	public static unsafe void Assign(ccDegree* target, ccDegree* value)
	{
		Module1.aqu(target, value);
	}
}
