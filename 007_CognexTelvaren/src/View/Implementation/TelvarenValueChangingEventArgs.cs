using System;

namespace Cognex.Telvaren.View.Implementation
{
	/// <summary>
	/// EventArgs used within writing events
	/// </summary>
	public class TelvarenValueChangingEventArgs : System.ComponentModel.CancelEventArgs
	{
		/// <summary>
		/// Held as object so the same args type serves any value type; a handler can change
		/// NewValue or set Cancel.
		/// </summary>
		private object _newValue;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="newValue">The new proposed value</param>
		public TelvarenValueChangingEventArgs(object newValue)
		{
			_newValue = newValue;
		}

		/// <summary>
		/// Read/write access to the value
		/// </summary>
		public object NewValue
		{
			get
			{
				return _newValue;
			}
			set
			{
				_newValue = value;
			}
		}
	}
}
