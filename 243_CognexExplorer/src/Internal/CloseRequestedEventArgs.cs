namespace Cognex.Explorer.Internal
{
	using System;

	//// This can be used to track that a close is coming.
	internal class CloseRequestedEventArgs : EventArgs
	{
		private readonly bool force;

		/// <summary>
		/// Force is fixed at construction and cannot be changed by handlers.
		/// </summary>
		public CloseRequestedEventArgs(bool force)
		{
			this.force = force;
		}

		public bool Force => this.force;
	}
}
