using Cognex.VisionProUI.Implementation.Internal;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Cognex.VisionProUI.Controls
{
	/// <summary>
	/// A check box bound to a property of its subject
	/// </summary>
	[ToolboxItem(true)]
	[DesignTimeVisible(true)]
	[ToolboxBitmap(typeof(CheckBox), "Bitmaps.CheckBox.bmp")]
	public class CheckBox : System.Windows.Forms.CheckBox, IWidgetBaseClass
	{
		#region Private Member Variables

		private WidgetBase widget;
		private bool exited = false;

		private string m_BitFlag;
		private UpdateValue m_UpdateCheckDelegate;
		private VisionProUI.Implementation.Internal.SyncObject m_Sync;

		// Set to true so that it won't release a syncobject's unfinished lock on exit.
		private bool gotLock = true;

		#endregion Private Member Variables

		#region Public Properties

		/// <summary>
		/// CheckedValue
		/// The targetted property value will be set to this value when the CheckBox is checked.
		///
		/// This can be a int16, int32, or boolean type
		/// </summary>
		[Description("The targetted property value will be set to this value when the CheckBox is checked. It supports int16, int32, and boolean types.")]
		[Category("Cognex")]
		public int CheckedValue { get; set; } = 1;

		#endregion Public Properties

		/// <summary>
		/// Default Constructor
		/// </summary>
		public CheckBox()
		{
			widget = new WidgetBase(this);
			widget.Changed += new EventCatch.CatchEventHandler(widget_Changed);
			CheckedChanged += new EventHandler(CheckBox_CheckedChanged);
			m_UpdateCheckDelegate = new UpdateValue(CheckStateChange);
		}

		/// <summary>
		/// Sync object with the tool.
		/// </summary>
		public void ToolSyncObject( VisionProUI.Implementation.Internal.SyncObject objSync, bool autoUpdate)
		{
			if (objSync != null)
			{
				// A non-null sync object re-arms the box; with autoUpdate, each unlock of the sync
				// triggers a write back to the tool.
				exited = false;
				if (m_Sync != null)
					m_Sync.Unlocked -= new VisionProUI.Implementation.Internal.SyncObject.UnlockedEventHandler(this.mSync_Unlocked);
				m_Sync = objSync;
				if (autoUpdate)
					m_Sync.Unlocked += new VisionProUI.Implementation.Internal.SyncObject.UnlockedEventHandler(this.mSync_Unlocked);
			}
			else
			{
				// Passing null marks the box as exited; the Unlocked handler is removed only if
				// the lock can be taken at that moment.
				exited = true;
				if (autoUpdate)
				{
					if (m_Sync != null)
					{
						if (m_Sync.TryLock())
						{
							m_Sync.Unlocked -= new VisionProUI.Implementation.Internal.SyncObject.UnlockedEventHandler(this.mSync_Unlocked);
							m_Sync.Unlock();
						}
					}
				}
			}
		}

		/// <summary>
		/// Override for OnPaint.
		/// </summary>
		/// <param name="pe">paint event.</param>
		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint (pe);
			widget.DrawElectric(typeof(CheckBox), this);
		}

		#region SyncObject events

		/// <summary>
		/// Relock the sync object and update the edit controls.
		/// </summary>
		private void mSync_Unlocked(object sender, EventArgs e)
		{
			if (this.InvokeRequired)
			{
				try
				{
					// gotLock is false only after a check change that could not get the lock, so
					// the pending write is replayed on the UI thread now that the sync is free.
					if (!gotLock)
					{
						IAsyncResult ar = this.BeginInvoke(new MethodInvoker(ReflectGui));
						do
						{ } while (!ar.IsCompleted && !ar.AsyncWaitHandle.WaitOne(300, false));
						this.EndInvoke(ar);
					}
				}
				catch
				{ exited = true; }

				// After an exit or a failed invoke, the handler is removed and the sync dropped,
				// so later unlocks do nothing.
				if (exited)
				{
					if (m_Sync != null)
						m_Sync.Unlocked -= new VisionProUI.Implementation.Internal.SyncObject.UnlockedEventHandler(this.mSync_Unlocked);

					m_Sync = null;
				}
			}
		}

		#endregion SyncObject events

		private void ReflectGui()
		{
			gotLock = true;
			try
			{
				UpdateTool();
			}
			catch (Exception exc)
			{
				System.Windows.Forms.MessageBox.Show("Unexpected error (" + exc.Message + ") has occurred.");
			}
		}

		#region Public Properties - Cognex

		/// <summary>
		/// Subject
		/// The object that we monitor
		/// </summary>
		[Browsable(false)]
		public object Subject
		{
			get
			{ return widget.Subject; }

			set
			{
				widget.Subject = value;

				if ( !DesignMode )
				{
					// At run time a null subject disables the box; the designer leaves it enabled.
					this.Enabled = ( value != null )? true : false;
				}

				SetCheckState();
			}
		}

		/// <summary>
		/// Path
		/// The  path to the member of the Subject.
		/// If this path leads to a method, then the value returned by
		/// the method or property will be used to indicate the monitored value.
		/// </summary>
		[Category("Cognex")]
		public string Path
		{
			get
			{ return widget.Path; }

			set
			{
				widget.Path = value;

				SetCheckState();
			}
		}

		/// <summary>
		/// ToolTipText
		/// </summary>
		[Category("Cognex")]
		public string ToolTipText
		{
			get { return widget.ToolTipText; }
			set { widget.ToolTipText = value; }
		}

		/// <summary>
		/// ShowToolTips
		/// </summary>
		[Category("Cognex")]
		public bool ShowToolTips
		{
			get
			{ return widget.ShowToolTips; }

			set
			{ widget.ShowToolTips = value; }
		}

		/// <summary>
		/// Electric
		/// Marks whether to automatically update the tool or not.
		/// </summary>
		[Category("Cognex")]
		public bool Electric
		{
			get { return widget.Electric; }
			set
			{
				// The electric marker is erased only when turning from on to off; turning on
				// repaints it.
				if (widget.Electric && !value)
				{
					widget.EraseElectric(typeof(CheckBox), this);
				}

				widget.Electric = value;

				if (value)
				{
					Invalidate();
				}
			}
		}

		/// <summary>
		/// BitFlag
		/// This field has become optional since the binary format GUI is supported.
		/// Treats Subject.Path as a bit-field of an enumeration.
		/// It takes the name of an enumeration field rather than an actual value.
		///
		/// both CheckedValue and UnCheckedValue fields are ignored when this is set.
		/// </summary>
		[Description("Treats Subject.Path as a bit-field of an enumeration.It takes the name of an enumeration field rather than an actual value. Both CheckedValue and UnCheckedValue fields are ignored when this is set.")]
		[Category("Cognex")]
		public string BitFlag
		{
			get
			{
				return m_BitFlag;
			}
			set
			{
				// Only the last part of the given name is kept.
				m_BitFlag = widget.LastString(value);
			}
		}

		/// <summary>
		/// UnCheckedValue
		/// the targetted property value will be set to this value when the CheckBox is unchecked.
		/// This can be a int16, int32, or boolean type.
		/// </summary>
		[Description("The targetted property value will be set to this value when the CheckBox is unchecked. It supports int16, int32, and boolean types.")]
		[Category("Cognex")]
		public int UnCheckedValue { get; set; } = 0;

		#endregion Public Properties - Cognex

		private bool CheckLegalTypes()
		{
			object o = widget.ParentProperty.GetValue(widget.ParentSource, null);
			if ((o is bool) || (o is Int16) || (o is Int32))
			{
				return true;
			}

			System.Windows.Forms.MessageBox.Show("An illegal type is used for the CheckBox. It only supports the following three types: Boolean, Int16, and Int32");
			return false;
		}

		private void SetCheckState()
		{
			if (Subject == null)
				return;

			if (Path == null)
				return;

			try
			{
				PropertyInfo pi = widget.ParentProperty;

				if (pi == null)
					return;

				if (BitFlag != null && BitFlag != string.Empty)
				{
					// IsDefined checks the name before Parse; a name that is not defined shows a
					// message and leaves the check state unchanged.
					if (!Enum.IsDefined(pi.PropertyType, BitFlag))
					{
						System.Windows.Forms.MessageBox.Show("BitFlag (" + BitFlag + ") is not a legal enumeration type.");
						return;
					}

					if (pi.PropertyType.IsEnum)
					{
						// Checked means every bit of the flag is set, e.g. flag 0x6 against value
						// 0x7 gives true, against 0x4 gives false.
						uint flag = (uint)Enum.Parse(pi.PropertyType, BitFlag);
						bool check = (((uint)pi.GetValue(widget.ParentSource, null) & flag) == flag);

						// The handler is detached while Checked is set from the tool, so the read
						// does not write back.
						CheckedChanged -= new EventHandler(CheckBox_CheckedChanged);
						this.Checked = check;
						CheckedChanged += new EventHandler(CheckBox_CheckedChanged);
					}
				}
				else
				{
					if (!CheckLegalTypes())
						return;

					bool isChecked = false;
					if (pi.GetValue(widget.ParentSource, null) is bool)
					{
						// For bool properties CheckedValue counts as true when non-zero, e.g.
						// CheckedValue 1 and property true gives checked.
						isChecked = ((bool)pi.GetValue(widget.ParentSource, null) == (CheckedValue != 0));
					}
					else
					{
						// Int16 and Int32 properties are converted to int here.
						isChecked = ( Convert.ToInt32(pi.GetValue(widget.ParentSource, null)) == CheckedValue );
					}

					CheckedChanged -= new EventHandler(CheckBox_CheckedChanged);
					this.Checked = isChecked;
					CheckedChanged += new EventHandler(CheckBox_CheckedChanged);
				}
			}
			catch (Exception exc)
			{
				System.Windows.Forms.MessageBox.Show("Unexpected error (" + exc.Message + ") has occurred.");
			}
		}

		/// <summary>
		/// Write the check state to the subject's property.
		/// </summary>
		private void UpdateTool()
		{
			PropertyInfo pi = widget.ParentProperty;
			if (pi == null)
			{
				return;
			}

			if (BitFlag != null && BitFlag != string.Empty)
			{
				if (pi.PropertyType.IsEnum)
				{
					uint flag = (uint)Enum.Parse(pi.PropertyType, BitFlag);

					uint curValue = (uint)pi.GetValue(widget.ParentSource, null);

					if (this.Checked)
						curValue |= flag;
					else
						curValue &= ~flag;

					// GuiChanged is set before the write so the widget can tell the change came
					// from this box.
					widget.GuiChanged = true;
					// The new number goes back through Enum.Parse on its decimal string to get a
					// value of the property's enum type.
					pi.SetValue(widget.ParentSource, Enum.Parse(pi.PropertyType, curValue.ToString()), null);
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("Illegal type found. This field only supports the Enumeration type.");
				}
			}
			else
			{
				object val;
				if (pi.PropertyType == typeof(bool))
					val = this.Checked;
				else if (pi.PropertyType == typeof(Int16))
					val = (Int16)((this.Checked) ? CheckedValue : UnCheckedValue);
				else
					val = (this.Checked) ? CheckedValue : UnCheckedValue;

				widget.GuiChanged = true;
				pi.SetValue(widget.ParentSource, val, null);
			}

			// When electric, each edit runs the subject by calling its public method named Run.
			if (Electric)
			{
				Subject.GetType().InvokeMember("Run", BindingFlags.InvokeMethod,
					null, Subject, null);
			}
		}

		private void CheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// gotLock is reset on each change; mSync_Unlocked uses false to replay a write that
			// was skipped.
			gotLock = false;
			bool unlockNeeded = false;

			try
			{
				if (m_Sync != null)
				{
					// The lock is only taken from a thread other than the one holding the sync; on
					// that thread the write goes ahead directly.
					if (m_Sync.ThreadID != Thread.CurrentThread.ManagedThreadId)
					{
						gotLock = m_Sync.TryLock();
						// If the lock is busy the write is skipped and replayed when the sync
						// unlocks.
						if (!gotLock)
							return;
						unlockNeeded = true;
					}
				}

				gotLock = true;
				UpdateTool();
			}
			catch (Exception exc)
			{
				if (Subject != null)
				{
					// Errors are only reported while a subject is set.
					System.Windows.Forms.MessageBox.Show("Unexpected error (" + exc.Message + ") has occurred.");
				}
			}
			finally
			{
				// The finally unlocks only what this call locked.
				if (unlockNeeded)
				{
					m_Sync.Unlock();
				}
			}
		}

		/// <summary>
		/// Update the check state from the subject's property.
		/// </summary>
		private void CheckStateChange()
		{
			try
			{
				PropertyInfo pi = widget.ParentProperty;
				if (pi == null)
				{
					return;
				}

				if (BitFlag != null && BitFlag != string.Empty)
				{
					if (pi.PropertyType.IsEnum)
					{
						uint flag = (uint)Enum.Parse(pi.PropertyType, BitFlag);
						uint curValue = (uint)pi.GetValue(widget.ParentSource, null);

						CheckedChanged -= new EventHandler(CheckBox_CheckedChanged);
						Checked = ((curValue & flag) == flag);
						CheckedChanged += new EventHandler(CheckBox_CheckedChanged);
					}
					else
					{
						System.Windows.Forms.MessageBox.Show("Illegal type found. This field only supports the Enumeration type.");
					}
				}
				else
				{
					object val = pi.GetValue(widget.ParentSource, null);

					CheckedChanged -= new EventHandler(CheckBox_CheckedChanged);
					if (val is bool)
						Checked = (bool)val;
					else
						Checked = (Convert.ToInt32(val) == CheckedValue);

					CheckedChanged += new EventHandler(CheckBox_CheckedChanged);
				}
			}
			catch (Exception exc)
			{
				System.Windows.Forms.MessageBox.Show("Unexpected error (" + exc.Message + ") has occurred.");
			}
		}

		private delegate void UpdateValue();

		private void widget_Changed(object sender, EventArgs e)
		{
			// Unfortunately, the following check for threads isn't fool proof
			//  --> there is a very small window between InvokeRequired and when the thread actually gets
			//      spawned when a bug can occur.  So, we'll do this until a better method to grad this info migrates.
			if (this.InvokeRequired)
			{
				// Tool changes from a worker thread are marshalled to the UI thread and waited on
				// in 300 ms steps.
				IAsyncResult ar = this.BeginInvoke(m_UpdateCheckDelegate);
				do
				{ } while (!ar.IsCompleted && !ar.AsyncWaitHandle.WaitOne(300, false));
				this.EndInvoke(ar);
			}
			else
				CheckStateChange();
		}

	}//end class
}//end namespace
