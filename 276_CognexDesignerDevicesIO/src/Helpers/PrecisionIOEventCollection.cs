/*
 * Event data for inserts into and removals from a precision IO event collection, each carrying the
 * affected item as an untyped Value.
 */
namespace Cognex.Designer.Devices.IO.Helpers
{
	using System;

	public abstract class PrecisionIOEventCollectionChangedEventArgs : EventArgs
	{
		public object Value { get; set; }
	}

	public class PrecisionIOEventCollectionInsertEventArgs : PrecisionIOEventCollectionChangedEventArgs
	{
	}

	public class PrecisionIOEventCollectionRemoveEventArgs : PrecisionIOEventCollectionChangedEventArgs
	{
	}
}
