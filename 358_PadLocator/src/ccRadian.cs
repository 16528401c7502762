/*
 * Wraps a single 8-byte double. Assign passes target and source pointers to Module1.aqs.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct ccRadian
{
	private double m_value;

	public static unsafe void Assign(ccRadian* target, ccRadian* value)
	{
		Module1.aqs(target, value);
	}
}
