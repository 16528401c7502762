/*
 * Event data that holds the pin whose change is being reported.
 */
namespace Cognex.Designer.Sequences
{
	using System;

	public class PinChangedEventArgs : EventArgs
	{
		private readonly Pin mPin;

		public PinChangedEventArgs(Pin pin)
		{
			mPin = pin;
		}

		public Pin Pin => mPin;
	}
}
