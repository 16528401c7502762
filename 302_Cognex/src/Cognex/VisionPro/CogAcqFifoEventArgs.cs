#pragma warning disable
using System;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
	/// <summary>
	/// This class provides data for the Complete event of <see cref="ICogAcqFifo"/>.
	/// </summary>
	[CogDocSummary(Summary="This class provides data for the Complete event of <see cref=\"T:Cognex.VisionPro.ICogAcqFifo\"/>.")]
	public class CogCompleteEventArgs : System.EventArgs
	{
		/// <summary>
		/// The ticket and trigger number are stored exactly as passed in; no check is made that
		/// they match an acquisition.
		/// </summary>
		private int _ticket;
		private int _triggerNumber;

		/// <summary>
		/// Constructor for these EventArgs.  You typically will not need to use this method.
		/// </summary>
		[CogDocSummary(Summary="Constructor for these EventArgs.  You typically will not need to use this method.")]
		public CogCompleteEventArgs(int ticket, int triggerNumber)
		{
			// Both values are fixed at construction and can only be read afterwards.
			_ticket = ticket;
			_triggerNumber = triggerNumber;
		}

		/// <summary>
		/// The ticket returned by StartAcquire.  You can use this value to determine which acquisition request
		/// fired this event. If this acquisition was automatically triggered (not by StartAcquire), then the value
		/// of <see name="Ticket"/> is undefined.
		/// </summary>
		[CogDocSummary(Summary="The ticket returned by StartAcquire.  You can use this value to determine which acquisition request fired this event. If this acquisition was automatically triggered (not by StartAcquire), then the value of Ticket is undefined.")]
		public int Ticket
		{
			get
			{
				// When the acquisition was triggered automatically rather than by StartAcquire,
				// this value is undefined and should not be used to match requests.
				return _ticket;
			}
		}

		/// <summary>
		/// The trigger sequence number of the completed acquisition.
		/// </summary>
		[CogDocSummary(Summary="The trigger sequence number of the completed acquisition.")]
		public int TriggerNumber
		{
			get
			{
				return _triggerNumber;
			}
		}
	}

	/// <summary>
	/// This class provides data for the MovePart event of <see cref="ICogAcqFifo"/>.
	/// </summary>
	[CogDocSummary(Summary="This class provides data for the MovePart event of <see cref=\"T:Cognex.VisionPro.ICogAcqFifo\"/>.")]
	public class CogMovePartEventArgs : System.EventArgs
	{
		/// <summary>
		/// Holds the same two values as the Complete event data, but for the MovePart event.
		/// </summary>
		private int _ticket;
		private int _triggerNumber;

		/// <summary>
		/// Constructor for these EventArgs.  You typically will not need to use this method.
		/// </summary>
		[CogDocSummary(Summary="Constructor for these EventArgs.  You typically will not need to use this method.")]
		public CogMovePartEventArgs(int ticket, int triggerNumber)
		{
			// Both values are fixed at construction and can only be read afterwards.
			_ticket = ticket;
			_triggerNumber = triggerNumber;
		}

		/// <summary>
		/// The ticket returned by StartAcquire.  You can use this value to determine which acquisition request
		/// fired this event. If this acquisition was automatically triggered (not by StartAcquire), then the value
		/// of <see name="Ticket"/> is undefined.
		/// </summary>
		[CogDocSummary(Summary="The ticket returned by StartAcquire.  You can use this value to determine which acquisition request fired this event. If this acquisition was automatically triggered (not by StartAcquire), then the value of Ticket is undefined.")]
		public int Ticket
		{
			get
			{
				return _ticket;
			}
		}

		/// <summary>
		/// The trigger sequence number of the acquisition.
		/// </summary>
		[CogDocSummary(Summary="The trigger sequence number of the acquisition.")]
		public int TriggerNumber
		{
			get
			{
				return _triggerNumber;
			}
		}
	}

	/// <summary>
	/// This class provides data for the Overrun event of <see cref="ICogAcqFifo"/>.
	/// </summary>
	[CogDocSummary(Summary="This class provides data for the Overrun event of <see cref=\"T:Cognex.VisionPro.ICogAcqFifo\"/>.")]
	public class CogOverrunEventArgs : System.EventArgs
	{
		/// <summary>
		/// Zero and nonzero tickets mean different things here, so handlers must check the ticket
		/// before treating it as a request id.
		/// </summary>
		private int _ticket;
		private int _triggerNumber;

		/// <summary>
		/// Constructor for these EventArgs.  You typically will not need to use this method.
		/// </summary>
		[CogDocSummary(Summary="Constructor for these EventArgs.  You typically will not need to use this method.")]
		public CogOverrunEventArgs(int ticket, int triggerNumber)
		{
			// Both values are stored as passed in; the constructor does not enforce the
			// zero-for-missed-trigger rule.
			_ticket = ticket;
			_triggerNumber = triggerNumber;
		}

		/// <summary>
		/// If the event fired because of a missed trigger, this value will be zero.
		/// If the event fired because of a Fifo overrun, this value will be the nonzero ticket returned by StartAcquire.
		/// You can use this value to determine which acquisition request
		/// fired this event. If this acquisition was automatically triggered (not by StartAcquire), then the value
		/// of <see name="Ticket"/> is undefined.
		/// </summary>
		[CogDocSummary(Summary="If the event fired because of a missed trigger, this value will be zero.  If the event fired because of a Fifo overrun, this value will be the nonzero ticket returned by StartAcquire.  You can use this value to determine which acquisition request fired this event. If this acquisition was automatically triggered (not by StartAcquire), then the value of Ticket is undefined.")]
		public int Ticket
		{
			get
			{
				// Zero means a missed trigger, and a nonzero value is a StartAcquire ticket from a
				// Fifo overrun.
				return _ticket;
			}
		}

		/// <summary>
		/// The trigger sequence number of the acquisition.
		/// </summary>
		[CogDocSummary(Summary="The trigger sequence number of the acquisition.")]
		public int TriggerNumber
		{
			get
			{
				return _triggerNumber;
			}
		}
	}
}
