using System;
using System.Windows.Forms;

namespace Cognex.InSight.Opc.Server 
{
	/// <summary>
	/// Simple arguments for the ParserEventArgs.  This allows tunneling the item
	/// or a bit state indicating what event has occured.
	/// </summary>
	public class ParseEventArgs : EventArgs
	{
		/// <summary>
		/// Constructor for this.
		/// </summary>
		/// <param name="item">Item associated with event.  Can be null.</param> 
		/// <param name="type">Type of noticiation event.</param> 
		public ParseEventArgs(IItem item, ParseEvent type)
		{
			// Item is null for NameChange and UpdateComplete events and set for ItemComplete
			// events.
			_Item = item;
			_Type = type;
		}

		/// <summary>
		/// Gets the item associated with event.  This can be null.
		/// </summary>
		public IItem Item
		{
			get
			{
				return _Item;
			}
		}

		/// <summary>
		/// Gets Type that explains the sub-event.
		/// </summary>
		public ParseEvent Type
		{
			get
			{
				return _Type;
			}
		}

		/// <summary>
		/// Item associated with event.  This can be null.
		/// </summary>
		private readonly IItem _Item;

		/// <summary>
		/// The type of sub-event.
		/// </summary>
		private readonly ParseEvent _Type;
	}
}
