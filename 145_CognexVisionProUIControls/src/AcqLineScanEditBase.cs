using MivaNix;
using MivaNix.Acquisition;
using Cognex.VisionProUI.Controls.Controls;
using Cognex.VisionProUI.Controls.Implementation.Internal;
using Cognex.VisionProUI.Implementation;
using System;
using System.Collections;
using System.Threading;
using System.Windows.Forms;

namespace Cognex.VisionProUI.Controls
{
	#region AcqLineScanEditBase

	/// <summary>
	/// Represents Control for Controling the line scan of the Acquisition Frame Grabbers
	/// </summary>
	public class AcqLineScanEditBase
		: EditControlBase
	{
		/// <summary>
		/// Create an instance
		/// </summary>
		public AcqLineScanEditBase()
			: this(false, false) { }

		/// <summary>
		/// Create an instance
		/// </summary>
		public AcqLineScanEditBase(bool subjectInUse, bool enableDelegateQueuing)
			: base(subjectInUse, enableDelegateQueuing, false)
		{ }

		/// <summary>
		/// Frame Grabbers this control will work with
		/// </summary>
		public IAcqFifo Subject
		{
			get
			{
				// A subject that is not an IAcqFifo throws InvalidCastException here rather than
				// returning null.
				return (IAcqFifo)this.GetSubject();
			}
			set
			{
				this.SetSubject(value);
			}
		}

		/// <summary>
		/// Enable/Disable Attributes on LineScan Tab
		/// </summary>
		/// <param name="status">Boolean value to determine if enabled.</param>
		public virtual void EnableLineScan(bool status)
		{

		}

		/// <summary>
		/// LineScanTab
		/// </summary>
		public virtual void LineScanTab()
		{

		}

		/// <summary>
		/// SttAcqOnEncderCount
		/// </summary>
		public virtual void UpdateStartAcqOnEncoderCount()
		{

		}

		/// <summary>
		/// Overridable hook with an empty body; derived editors supply the handling.
		/// </summary>
		public virtual void ValuesChanged(object sender, MivaNix.ChangedEventArgs e)
		{

		}

		/// <summary>
		/// Initialize AcqLineScanEdit from the subject.
		/// </summary>
		protected override void InitializeFromSubject()
		{
			base.InitializeFromSubject();
		}

		/// <summary>
		/// Thread safe enable/disable.
		/// </summary>
		protected override void SubjectInUseChanged()
		{
			base.SubjectInUseChanged();
		}
	}

	#endregion AcqLineScanEditBase

	#region AcqLineScanControl

	#region AcqLineScanControls

	#region AcqLineScanControl

	#region Event Args

	#endregion Event Args

	#region AddRemoveEvents

	/// <summary>
	/// Defines static routines to add and remove .Changed events
	/// </summary>
	internal class AddRemoveEvents
	{
		/// <summary>
		/// Adds event to object
		/// </summary>
		protected bool AddEvent(object o, object target, ArrayList source)
		{

			// Returns true only when a Changed event was found and hooked; the object is recorded
			// in source only in that case.
			try
			{
				Type sourcetype = o.GetType();
				System.Reflection.EventInfo[] einfo = sourcetype.GetEvents();

				foreach (System.Reflection.EventInfo ei in einfo)
				{
					if (ei.Name == "Changed")
					{
						if (source != null)
							source.Add(o);

						// CreateDelegate throws if target has no ChangedEvent method matching the
						// event's handler type; the catch shows a message and false is returned.
						ei.AddEventHandler(o, Delegate.CreateDelegate(ei.EventHandlerType, target, "ChangedEvent"));
						return true;
					}
				}
			}
			catch (Exception exc)
			{
				MessageBox.Show("Failed to add an event for " + o.GetType().Name + " because of the following error: " + exc.Message );
			}
			return false;
		}

		/// <summary>
		/// Removes event from object
		/// </summary>
		protected void RemoveEvent(object o, object target)
		{
			try
			{
				Type sourcetype = o.GetType();
				System.Reflection.EventInfo[] einfo = sourcetype.GetEvents();

				foreach (System.Reflection.EventInfo ei in einfo)
				{
					if (ei.Name == "Changed")
					{
						//Attempt to unsubscribe to Tool event

						ei.RemoveEventHandler(o, Delegate.CreateDelegate(ei.EventHandlerType, target, "ChangedEvent"));


						break;
					}
				}
			}
			catch (Exception exc)
			{
				MessageBox.Show("Failed to add an event for" + o.GetType().Name + " because of the following error: " + exc.Message);
			}
		}
	}

	#endregion AddRemoveEvents

	#endregion AcqLineScanControl

	#endregion AcqLineScanControls

	#endregion AcqLineScanControl
}
