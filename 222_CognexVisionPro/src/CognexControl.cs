/*
 * Three adapter classes pass Change callbacks from interop types on to the object that owns them.
 * Each keeps the parent given at construction. On Change, it calls that parent's RaiseOnChange
 * with the parent as sender and new empty event arguments.
 */
using System;
using Cognex.VisionPro.Display;
using Cognex.VisionPro.Interop;


namespace Cognex.VisionPro
{
	public class CogRectangleEditEventMulticaster:Cognex.VisionPro.Interop.__CogRectangleEdit
	{
		/// <summary>
		/// Only the constructor sets this. A null parent fails only later, when Change dereferences
		/// it.
		/// </summary>
		private CogRectangleEdit parent;

		public CogRectangleEditEventMulticaster(CogRectangleEdit parent)
		{
			this.parent = parent;
		}

		public virtual void Change()
		{
			System.EventArgs e =  new EventArgs();
			// The parent, not this multicaster, is passed as the sender.
			parent.RaiseOnChange(parent,e);
		}
	};

	public class CogCoordinateAxesEditEventMulticaster:Cognex.VisionPro.Interop.__CogCoordinateAxesEdit
	{
		private CogCoordinateAxesEdit parent;

		public CogCoordinateAxesEditEventMulticaster(CogCoordinateAxesEdit parent)
		{
			this.parent = parent;
		}

		public virtual void Change()
		{
			System.EventArgs e =  new EventArgs();
			parent.RaiseOnChange(parent,e);
		}
	};

	public class CogSelectedSpaceNameEventMulticaster : Cognex.VisionPro.Interop.__CogSelectedSpaceName
	{
		private CogSelectedSpaceName parent;

		public CogSelectedSpaceNameEventMulticaster(CogSelectedSpaceName parent)
		{
			this.parent = parent;
		}

		public virtual void Change()
		{
			System.EventArgs e =  new EventArgs();
			parent.RaiseOnChange(parent,e);
		}
	};

}
