namespace Cognex.Telvaren.DataMan
{
	using System;

	/// <summary>
	/// Custom EventArgs class that provides notification data for the
	/// GoodTriggerReceived event.
	/// </summary>
	class TriggerWaitArgs : EventArgs
	{
		/// <summary>
		/// Sets the designated <see cref="Counter"/>.
		/// </summary>
		public int Counter;
		/// <summary>
		/// Counter is stored exactly as given, with no range check.
		/// </summary>
		public TriggerWaitArgs(int counter)
		{
			Counter = counter;
		}
	}
}
