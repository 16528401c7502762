namespace Cognex.Explorer.Adapters
{
    using System;

    /// <summary>
    /// Delivered with the AdapterInstalled event.
	/// </summary>
    public class AdapterInstalledEventArgs : EventArgs
    {
        /// <summary>
        /// Construct a new AdapterInstalledEventArgs instance.
        /// </summary>
		public AdapterInstalledEventArgs(IAdapter adapter)
		{
			// Stored exactly as passed, with no null check; the private setter means this
			// constructor is the only place Adapter gets assigned.
			Adapter = adapter;
		}

        /// <summary>
        /// The installed adaper instance.
        /// </summary>
        public IAdapter Adapter { get; private set; }
	}
}
