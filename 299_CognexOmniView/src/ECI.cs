using System;
using System.Runtime.InteropServices;
//---------------------------------------------------------------
// Cognex.OmniView.ECI
// Description:	Health and welfare of coveci.dll.  It is NOT
//	required to call this API before using ECI functions.
//	coveci.dll does not normally need to know everything 
//	the message handler is doing, (i.e., its state), but 
//	this allows a caller to query and possibly modify 
//	behavior if situations arise that requires external
//	intervention (such as a broken communication stream) 
//	while the message handler is processing.
//---------------------------------------------------------------
namespace Cognex.OmniView
{
        /// <summary>
        /// Static wrapper over coveci.dll. Every native call here treats a return of 0 as success,
        /// and any other value as failure.
        /// </summary>
        public class ECI
	{
		#region External ECI functions

		//---------------------------------------------------------------
		//	Check the message handler's readiness for sending
		//	and/or receiving.
		//---------------------------------------------------------------
		[DllImport("coveci.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)] 
		private static extern uint cfOmniViewECIIsReady();
	

		//---------------------------------------------------------------
		//	Send a text string that can be interpreted by a 
		//	remote party.  Messages of any length can be sent, where
		//	the caller can resolve the len=0 and len>0 condidtions.
		//---------------------------------------------------------------
		[DllImport("coveci.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)] 
		private static extern uint cfOmniViewECISend(
			String	msg,				// Message to is sent
			uint		tag					// A tag to mark messages sent
			);
	

		//---------------------------------------------------------------
		//	Receive a text string from a remote party.  Messages
		//	can be of indeterminate length, and can result in serveral
		//	"receive" calls.
		//---------------------------------------------------------------
		[DllImport("coveci.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)] 
		private static extern unsafe uint cfOmniViewECIReceive(
			double			timeOut,			// How long to wait
			byte*				data,					// ptr to rcvd data
			uint				maxSize,			// data array size
			uint*				gotSize,			// what we got
			uint*				tag						// associated tag
			);
	
	
		//---------------------------------------------------------------
		//	How many messages are queued for retrieval?
		//---------------------------------------------------------------
		[DllImport("coveci.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)] 
		private static extern unsafe uint cfOmniViewECIQuery(
			uint*			count
			);
	

		//---------------------------------------------------------------
		//	Empty all of the queues of whatever is in them.
		//---------------------------------------------------------------
		[DllImport("coveci.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)] 
		private static extern void cfOmniViewECIFlush();

		#endregion // "External..."

		//---------------------------------------------------------------
		// 	Check the message handler's readiness for sending
		//	and/or receiving.
		//	Returns true	-	ECI message handler is open to send
		//				and receive data
		//			false	-	ECI message handler is closed for business.
		//---------------------------------------------------------------
		public static bool IsReady()
		{
			// A nonzero native result of any kind reports "not ready"; the particular code is not
			// passed on.
			return (cfOmniViewECIIsReady() == 0);
		}

		//---------------------------------------------------------------
		//	Send a text string that can be interpreted by a 
		// 	remote party.  Messages of any length can be sent, where
		//	the caller can resolve the len=0 and len>0 condidtions.
		//	Paramters:
		//		cmdStr			-	a string contain the command
		//							being sent ie "INFO?" or "SIZE?"
		//		uniqueCmdSeqTag	-	a uint value to identify a
		//							specific command to receive
		//							do to the possibility that
		//							more then one command could
		//							be sent before a response is
		//							received
		//	Returns:  true	- 	the message is sent successfully
		//			  false	-	there was an error and the 
		//							message won't be sent.
		//---------------------------------------------------------------
		public static bool Send(String cmdStr, uint uniqueCmdSeqTag)
		{
			// Only a native result of 0 counts as sent. Other codes collapse to false, so the
			// caller cannot tell why the send failed.
			return (cfOmniViewECISend(cmdStr, uniqueCmdSeqTag) == 0);
		}

		//---------------------------------------------------------------
		//	Receive a message from the remote party that is using
		//	Cognex's ECI library.  Single messages can be reconstructed
		//	from several "Receive" calls.
		//	Parameters:
		//		timeOut			-	Wait this much for a message to arrive
		//		uniqueCmdSeqTag	-	receives the tag of the message
		//		msg				-	receives the message text
		//	Returns:	True	-	Some data was received
		//				False	-	Nothing was received or an error occurred;
		//						the parameters are left unchanged.
		//---------------------------------------------------------------
		public static unsafe bool Receive(double timeOut, ref uint uniqueCmdSeqTag, ref String msg)
		{
			// This size counts chars, not bytes; the native call is told the byte size below.
			const uint USER_BUFFER_SIZE	= 0x4000;		// 16K

			// One char larger than what the native side may fill: 16385 chars (32770 bytes), of
			// which only 16384 chars (32768 bytes) are offered.
			char[]		buffer			= new char[USER_BUFFER_SIZE + 1];	// 32k + 2
			uint			gotSize			= 0; 
			uint			returnCode	= 0;
			uint rcvdTag;
			// Pins the array so the garbage collector cannot move it while native code writes
			// through the pointer.
			fixed (char* ptr = &buffer[0])
			{
				// maxSize and gotSize are byte counts: 0x4000 chars * 2 = 32768 bytes. A longer
				// message needs further Receive calls.
				returnCode = cfOmniViewECIReceive(timeOut, (byte*)ptr, USER_BUFFER_SIZE * sizeof(char), &gotSize, &rcvdTag);
				if (returnCode == 0)
				{
					// The text is built from gotSize, not from a terminator. Bytes convert to
					// chars by halving, e.g. 10 bytes give 5 chars, and an odd trailing byte would
					// be dropped. msg is replaced only on success.
					msg = new string(ptr, 0, (int)(gotSize / sizeof(char)));
				}
			}
			if (returnCode == 0)
			{
				// rcvdTag is copied only on success, so the caller's tag stays unchanged when
				// nothing arrived or an error occurred.
				uniqueCmdSeqTag = rcvdTag;
			}
			return (returnCode == 0);
		}


		//---------------------------------------------------------------
		//	How many messages are queued for retrieval?
		//	Returns a non-zero value when there are messages waiting
		//	to be retrieved.
		//---------------------------------------------------------------
		public static unsafe uint Query()
		{
			uint count;
			uint errorCode = 0;

			errorCode = cfOmniViewECIQuery(&count);
			if (errorCode != 0)
			{
				// On a native error, count may hold nothing meaningful, so 0 is returned instead.
				// A caller therefore sees a failure the same as an empty queue.
				count = 0;			// Never return error codes.
			}

			return count;
		}


		//---------------------------------------------------------------
		//	Empty all of the queues of whatever is in them...
		//---------------------------------------------------------------
		public static void Flush()
		{
			// The native flush reports no status, so no outcome can be returned.
			cfOmniViewECIFlush();
		}
	}
}
