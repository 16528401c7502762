using System.Runtime.InteropServices;
#pragma warning disable 1591

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// Possible comments sent to the sensor to do WebFormat Parser sensor CRC fault tolerance.
	/// </summary>
	[ComVisible(false)]
	public enum CrcMsgType
	{
		/// <summary>
		/// Values run from 0 to 7 with no gaps. IS_CRC_MSG_LAST is the final value, 7.
		/// </summary>
		UPDATE = 0,
		GET_CURRENT = 1,
		INVALIDATE = 2,
		CHECK = 3,
		VALIDATE = 4,
		CHECK_AGAINST = 5,
		UPDATE_ON_DISCONNECT = 6,
		IS_CRC_MSG_LAST = 7,
		/// <summary>
		/// Asks the emulator for its current job (the explorer sends it before saving the job); no file gives its
		/// number: the next free one.
		/// </summary>
		GetJob = 8
	}
}
