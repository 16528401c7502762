/*
 * Carries a log change action and its item, both fixed at construction; the item is null when the
 * log is cleared.
 */
namespace Cognex.InSight.Opc.Server
{
	using System;

	/// <exclude/>
	[Serializable]
	public class OpcEventLogChangedEventArgs
	{
		public readonly OpcEventLogChangedAction Action;
		public readonly OpcEventLogItem Item;
		
		internal OpcEventLogChangedEventArgs
		(
			OpcEventLogChangedAction action,
			OpcEventLogItem item
		)
		{
			Action = action;
			Item = item;
		}
	}
}
