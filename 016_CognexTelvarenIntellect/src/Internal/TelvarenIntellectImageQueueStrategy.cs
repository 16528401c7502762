namespace Cognex.Telvaren.Intellect.Internal
{
	/// <summary>
	/// Enumeration for queue insertion policies.
	/// </summary>
	internal enum TelvarenIntellectImageQueueStrategy : byte
	{
		///<summary>
		/// insert in reverse order by image time, select last in queue, latest timestamp.
		///</summary>
		Newest = 0,
		///<summary>
		/// insert in order by slot parent timestamp (i.e., strobe channel A, B, A, B)
		/// select next timestamp after dequeued image, looping to beginning of queue
		/// if we've reached the end.
		///</summary>
		Oldest = 1,
		///<summary>
		///high priority images are selected over low priority images.
		///insert according to priority then time, select last in queue
		///  per-priority.
		///</summary>
		NewestByPriority = 2,
		///<summary>
		///high priority images are selected over low priority images.
		///insert according to priority then slot parent timestamp, select
		///  by slot parent timestamp per-priority.
		///</summary>
		OldestByPriority = 3,
		///<summary>
		///windows-ce only.  low priority images can steal higher priority updates
		///from the OS image queue.
		///insert according to priority then time, select first in queue
		///  per-priority.
		///</summary>
		NewestByReversePriority = 4,
		///<summary>
		///windows-ce only.  low priority images can steal higher priority updates
		///from the OS image queue.
		///insert according to priority then slot parent timestamp, select
		///  by slot parent timestamp per-priority.
		///</summary>
		OldestByReversePriority = 5
	};
}
