using System;

namespace Cognex.InSight.Opc.Server
{
	/// <summary>
	/// Event arguments carrying the item that was updated.
	/// </summary>
	public class ItemUpdatedEventArgs : EventArgs
	{
		/// <summary>
		/// Item is read-only after construction; a null item is stored as given.
		/// </summary>
		public ItemUpdatedEventArgs (IItem item)
		{
			Item = item;
		}

		public IItem Item { get; }
	}
}
