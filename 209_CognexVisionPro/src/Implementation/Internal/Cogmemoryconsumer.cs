using System;
using System.Collections;
namespace Cognex.VisionPro.Implementation.Internal
{
	/// <summary>
	/// Test helper that holds byte arrays in a static list so they stay reachable until FreeAll.
	/// Not thread-safe: the lazy list creation and Add are unsynchronized.
	/// </summary>
	public class CogMemoryConsumer
	{
		private static ArrayList mConsumedMemoryList;

		public static void Consume(long bytes, bool touchMemory)
		{

			// Turn this off if you're running in application verifier or another
			// tool that does these kinds checks for you and tripping over it
			// Test for the existence of the variable, no need to consider the value
			String cogMCDisable = System.Environment.GetEnvironmentVariable("COGMC_DISABLE");
			if(cogMCDisable != null)	// disable switch found, exit
				return;

			// Check that we are consuming < 2G because a byte[] is limited to 2^31
			if(bytes >= (1L << 31))
				throw new Exception("Cannot allocate more than 2GBytes at any one time");

			if(mConsumedMemoryList == null)
				mConsumedMemoryList = new System.Collections.ArrayList();

			// Allocate the bytes
			byte[] newAlloc = new byte[bytes]; 

			// If we're consuming memory because we really want address space we should
			// touch the memory pages
			if(touchMemory == true)
			{
				// Touching one byte per 4096-byte page commits each page, e.g. 1 GB touches 262144
				// pages.
				for(long count = 0; count < bytes; count += 4096 /* one 4096 byte page */)
					newAlloc[count] = (byte)(count);	// Store something
			}

			// Keeping the reference is what holds the memory; without this the array becomes
			// collectable right after return.
			mConsumedMemoryList.Add(newAlloc); 
		}


		public static void FreeAll()
		{
			// Turn this off if you're running in application verifier or another
			// tool that does these kinds checks for you and tripping over it
			// Test for the existence of the variable, no need to consider the value
			String cogMCDisable = System.Environment.GetEnvironmentVariable("COGMC_DISABLE");
			if(cogMCDisable != null)	// disable switch found, exit
				return;

			// FreeAll before any Consume does nothing; the list is kept, so later Consume calls
			// reuse it.
			if(mConsumedMemoryList != null)
			{
				// Free ALL memories
				mConsumedMemoryList.Clear();

				// Force collection to avoid holding onto memory
				System.GC.Collect();

				// Don't set the reference to NULL, just allow all memories to be freed
			}


		}

		#region Architecture-specific functions
		public static void X64OnlyConsume(int gigaBytes, bool touchMemory)
		{

			// If we're running 64-bit, then the size of the IntPtr is 8 bytes
			bool is64bit = (System.IntPtr.Size == 8);

			if(is64bit)
			{
				// Each iteration allocates 1 GB, which is below the 2 GB per-call limit. Zero or
				// negative gigaBytes allocates nothing.
				for(int count = 0; count < gigaBytes; count++)
					Consume(1024 * 1024 /* KBytes to Bytes to MBytes*/ * 1024 /* MB to GBytes */, touchMemory);
			}
		}

		/// <summary>
		/// On 32-bit processes this does nothing, matching X64OnlyConsume.
		/// </summary>
		public static void X64OnlyFreeAll()
		{
			// If we're running 64-bit, then the size of the IntPtr is 8 bytes
			bool is64bit = (System.IntPtr.Size == 8);

			if(is64bit)
				FreeAll();
		}

		#endregion
	}
}
