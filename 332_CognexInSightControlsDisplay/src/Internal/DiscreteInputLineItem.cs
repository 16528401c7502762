/*
 * Holds one row of discrete-input settings: line number, name, signal type, edge type and
 * forced-input text, each paired with a flag saying whether that field may be edited. There is no
 * logic, so every value starts at its type default until a caller sets it.
 */
using System;

namespace Cognex.InSight.Controls.Display.Internal
{
	public class DiscreteInputLineItem
	{
		#region Public properties
		public int Line
		{
			get;
			set;
		}

		public String Name
		{
			get;
			set;
		}

		public SolmetorInputSignalDisplayItem SignalType
		{
			get;
			set;
		}

		public SolmetorInputTypeDisplayItem EdgeType
		{
			get;
			set;
		}

		public String ForceInput
		{
			get;
			set;
		}

		public bool LineEditable
		{
			get;
			set;
		}

		public bool NameEditable
		{
			get;
			set;
		}

		public bool SignalTypeEditable
		{
			get;
			set;
		}

		public bool EdgeTypeEditable
		{
			get;
			set;
		}

		public bool ForceInputEditable
		{
			get;
			set;
		}
		#endregion Public properties

		#region Creation
		public DiscreteInputLineItem()
		{
		}
		#endregion Creation
	}
}
