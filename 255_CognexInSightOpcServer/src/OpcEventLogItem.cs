/*
 * A serializable log entry holding a source, a time and a description. Each entry built with the
 * three-argument constructor takes the next number from a shared static counter, and equality and
 * hashing both use that number together with the time.
 */
namespace Cognex.InSight.Opc.Server
{
	using System;

	/// <exclude/>
	[Serializable]
	public class OpcEventLogItem
	{
		public readonly string Source;
		public readonly DateTime Time;
		public readonly string Description;
		public readonly int ID;
		
		private static int _NextID = 1;

		/// <summary>
		/// Leaves every field at its default, so ID is 0 and Source and Description are null.
		/// </summary>
		public OpcEventLogItem()
		{
		}
		
		public OpcEventLogItem
		(
			string source,
			DateTime time,
			string description
		)
		{
			Source = source;
			Time = time;
			Description = description;
			ID = _NextID++;
		}
		
		/// <exclude/>
		public override bool Equals(object obj)
		{
			// Objects that are not log items fall back to the base equality check.
			if (!(obj is OpcEventLogItem))
				return base.Equals(obj);

			OpcEventLogItem li = (OpcEventLogItem)obj;
			return li.ID == ID && li.Time == Time;
		}

		/// <exclude/>
		public override int GetHashCode()
		{
			return ID.GetHashCode() ^ Time.GetHashCode();
		}
	}
}
