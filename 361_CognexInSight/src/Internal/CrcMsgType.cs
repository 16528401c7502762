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
		// The emulator's message before it saves a job (332); value not in the sources: the next free one.
		SCREEN_ZERO = 8,
		// 309's name for the same message (its emulator sends it before saving a job, as 332 does).
		GetJob = SCREEN_ZERO
	}
}
