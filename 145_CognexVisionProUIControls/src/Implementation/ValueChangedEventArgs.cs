using System;

namespace Cognex.VisionProUI.Controls.Implementation
{

	/// <summary>
	/// Provide data for the ValueChanged event
	/// </summary>
	public class ValueChangedEventArgs : EventArgs
	{
        /// <summary>
        /// Marks that the change was delivered through a queue.
        /// </summary>
        public bool Queued { get; set;}
	}
}
