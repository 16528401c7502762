using System;
using Cognex.VisionPro.Implementation;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.ComponentModel;

namespace Cognex.VisionPro
{ 
	// <summary>
	// CogCheckBox Cognex-specific implementation of the .NET Framework class library's CheckBox class.
	// The controlling property may be Boolean, Int16, Int32 or, with BitFlag, an enumeration.
	// </summary>
	[DesignTimeVisible(true), ToolboxItem(true), ToolboxBitmap(typeof(CogCheckBox),"Bitmaps.CogCheckBox.bmp")]
	public class CogCheckBox : System.Windows.Forms.CheckBox, IWidgetBaseClass
	{							   
		// the component
		private bool		exited = false ;		   
		private CogWidgetBase	widget ;

		// Default value to be set when this CheckBox is checked.
		private int mCheckedValue = 1;

		// Default value to be set when this CheckBox is unchecked.
		private int mUnCheckedValue = 0;

		// The flag name. See comments for property BitFlag.
		private string mBitFlag = null;

		// the delegate to checkStateChange
		private updateValue mUpdateCheckDelegate ;

		//In order to apply multithreading
		private CogSyncObject mSync = null ;
		/// <summary>
		/// Starts true so that no Unlocked event replays a write before any checkbox change.
		/// CogCheckBox_CheckedChanged sets it false and sets it true once the write goes ahead. It
		/// stays false if the lock was refused, and mSync_Unlocked uses that to replay the write.
		/// </summary>
		private bool gotLock = true;

		// </summary>  constructor
		public CogCheckBox()
		{
			// The widget holds Subject and Path; its Changed event is how changes made on the tool
			// side reach this control.
			widget = new CogWidgetBase(this) ;
			widget.Changed += new CogEventCatch.CogCatchEventHandler(widget_Changed);
			this.CheckedChanged += new System.EventHandler(CogCheckBox_CheckedChanged);

			mUpdateCheckDelegate = new updateValue(checkStateChange);
		}

		// </summary> OnPaint
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
		{ 
			base.OnPaint(pe);
			widget.DrawElectric(typeof(CogCheckBox), this);
		}

		//
		// <summary>
		//    a cheap object that serve to lock the Tool and the display altogether before accessing the Tool
		// </summary>
		//
		// <param name="objSync">
		//    the cheap object
		// </param>
		//
		// <param name="autoUpdate">
		//    True: the control listens to the Unlocked event of the lock object.
		// </param>
		//
		public void ToolSyncObject(Cognex.VisionPro.Implementation.CogSyncObject objSync, bool autoUpdate)
		{
			// signal not valid subject
			if (objSync == null)
			{
				// Marks the control as detached. If the handler cannot be removed now,
				// mSync_Unlocked removes it and clears mSync on a later Unlocked event raised off
				// the UI thread.
				exited = true ;
				
				if (autoUpdate)
				{
					// The handler is removed only if the lock can be taken at once; a refused
					// TryLock leaves it attached.
					if ((mSync != null) && (mSync.TryLock()))
					{
						mSync.Unlocked -= new CogSyncObject.CogUnlockedEventHandler(mSync_Unlocked);
						mSync.Unlock();
					}
				}
				return;
			}
			
			// signal valid subject
			exited = false ;
			if (mSync != null)
			{
				mSync.Unlocked -= new CogSyncObject.CogUnlockedEventHandler(mSync_Unlocked);
			}
			mSync = objSync ;
			
			if (autoUpdate)
			{
				mSync.Unlocked += new CogSyncObject.CogUnlockedEventHandler(mSync_Unlocked);
			}
			

		}

		///////////////////////
		// implements IWidgetBaseClass
		///////////////////////

		// <summary> Subject Property
		// Set and answer targeted Tool
		// </summary>
		[Browsable(false)]
		public object Subject
		{
			get
			{
				return widget.Subject ;
			}
			set
			{
				widget.Subject = value ;
				if (!this.DesignMode)
				{
					// Outside design mode, the box is disabled whenever there is no subject.
					this.Enabled = (value != null) ;
				}

				this.SetCheckState() ;
			}
		} 
		
		// <summary> Path Property
		// Set and answer targeted property path
		// </summary>
		[Category("Cognex")]
		public string Path
		{
			get
			{
				return widget.Path ;
			}
			set
			{
				widget.Path = value ;
				this.SetCheckState() ;
			}
		} 

		// <summary> ToolTipText Property
		// </summary>
		[Category("Cognex")]
		public string ToolTipText
		{
			get
			{
				return widget.ToolTipText ;
			}
			set
			{
				widget.ToolTipText = value ;
			}
		}


		// <summary> ShowToolTips Property
        // </summary>
        [Category("Cognex")]
        public bool ShowToolTips
		{
			get
			{
				return widget.ShowToolTips ;
			}
			set
			{
				widget.ShowToolTips = value ;
			}
		}

		// <summary> Electric Property
		// Set and answer Electric Property
		// </summary>
		[Category("Cognex")]
		public bool Electric
		{
			get
			{
				return widget.Electric ;
			}
			set
			{
				if (widget.Electric && value == false)
				{
					widget.EraseElectric(typeof(CogCheckBox), this) ;
				}

				widget.Electric = value ;
				if (value)
				{
					this.Invalidate() ;
				}
			}
		}

		#region "Cognex defined properties."

		/// <summary>
		/// Treats Subject.Path as a bit-field of an enumeration. It takes the name of an enumeration field rather than an 
		/// actual value. Both CheckedValue and UnCheckedValue fields are ignored when this is set.
		/// </summary>
		[Category("Cognex"),
		Description("Treats Subject.Path as a bit-field of an enumeration." 
		+ "It takes the name of an enumeration field rather than an actual value. Both CheckedValue and UnCheckedValue fields are ignored when this is set.")]
		public string BitFlag
		{
			get {return mBitFlag;}
			set {mBitFlag = widget.LastString(value);}
		}

		/// <summary>
		/// The targetted property value will be set to this value when the CogCheckBox is checked.
		/// It supports int16, int32, and boolean types.
		/// </summary>
		[Category("Cognex"),
		Description("The targetted property value will be set to this value when the CogCheckBox is checked. " +
		"It supports int16, int32, and boolean types.")]
		public int CheckedValue
		{
			get {return mCheckedValue;}
			set {mCheckedValue = value;}
		}

		
		/// <summary>
		/// The targetted property value will be set to this value when the CogCheckBox is unchecked.
		/// It supports int16, int32, and boolean types.
		/// </summary>
		[Category("Cognex"),
		Description("The targetted property value will be set to this value when the CogCheckBox is unchecked. "+
		"It supports int16, int32, and boolean types.")]
		public int UnCheckedValue
		{
			get {return mUnCheckedValue;}
			set {mUnCheckedValue = value;}
		}

		#endregion
		
		/// <summary>
		/// Tests the runtime type of the current value, not the declared property type, so a null
		/// value fails. A failure also shows a message box.
		/// </summary>
		private bool CheckLegalTypes()
		{
			PropertyInfo PropertyInfo = widget.ParentProperty;
			object type = PropertyInfo.GetValue(widget.ParentSource, null);
			
			if((type is bool)|| (type is System.Int16) || (type is System.Int32))
			{
				return true;
			}
			MessageBox.Show("An illegal type is used for the CogCheckBox. It only supports the following three types: Boolean, Int16, and Int32");			
			return false;
		}

		// automatically sets the checked property to reflect value of the property the CogCheckBox is monitoring.
		private void SetCheckState()
		{
			if (Subject != null && Path != null)
			{
				try
				{
					PropertyInfo vPropInfo = widget.ParentProperty ;					
					if (vPropInfo == null)
					{
						return ;
					}

					bool vState ;

					if(BitFlag != null && BitFlag != System.String.Empty)
					{
						// Enum.IsDefined throws when the property type is not an enum, and the
						// catch below reports it.
						if (!Enum.IsDefined(vPropInfo.PropertyType,BitFlag))
						{
							MessageBox.Show("BitFlag (" +BitFlag + ") is not a legal enumeration type.") ;
							return ;
						} 
						else
						{
							if (vPropInfo.PropertyType.IsEnum)
							{
								// Unboxing to int succeeds only for enums whose underlying type is
								// int.
								int iFlagInt = (int) Enum.Parse(vPropInfo.PropertyType,BitFlag) ;
								// Every bit of the flag must be set. For example, flag 0x6 with
								// value 0x4 gives unchecked.
								vState = ((int)vPropInfo.GetValue(widget.ParentSource,null) & iFlagInt ) == iFlagInt ;
								// The handler is detached while Checked is set here, so that
								// showing the tool's value does not write it back to the tool.
								this.CheckedChanged -= new System.EventHandler(this.CogCheckBox_CheckedChanged) ;
								this.Checked = vState ;
								this.CheckedChanged += new System.EventHandler(this.CogCheckBox_CheckedChanged) ;
							}	
						}
					}
					else
					{
						if (CheckLegalTypes())
						{
							object type = vPropInfo.GetValue(widget.ParentSource,null);
							// For a bool, the box is checked when the value equals (CheckedValue
							// != 0). For an integer, it must equal CheckedValue exactly, so any
							// other value, including UnCheckedValue, shows unchecked.
							if (type is bool)
								vState = ((bool)type == (CheckedValue!= 0));
							else
								vState = (Convert.ToInt32(vPropInfo.GetValue(widget.ParentSource,null)) == CheckedValue);
							this.CheckedChanged -= new System.EventHandler(this.CogCheckBox_CheckedChanged) ;
							this.Checked = vState ;
							this.CheckedChanged += new System.EventHandler(this.CogCheckBox_CheckedChanged) ;
						}
						else
						{
							return;
						}
					}
				} 
				catch (Exception exp)
				{
					MessageBox.Show("Unexpected error (" + exp.Message + ") has occurred.") ;
					return ;
				}
			}
		}

		// <summary> updateTool
		// set all values of targeted property from controller
		/// </summary> 
		private void updateTool()
		{
			PropertyInfo vPropInfo = widget.ParentProperty;
			// Property is not valid
			if (vPropInfo == null)
			{
				return ;
			}

			//Bitflag is set we need to treat this as an bitwise operation.
			if(BitFlag != null && BitFlag != System.String.Empty)
			{
				if (vPropInfo.PropertyType.IsEnum)
				{
					int iFlagInt = (int) Enum.Parse(vPropInfo.PropertyType,BitFlag) ;
					int iSubjectInt = (int) vPropInfo.GetValue(widget.ParentSource,null) ;

					if (this.Checked)
					{
						iSubjectInt |= iFlagInt ;
					} 
					else
					{
						iSubjectInt &= ~iFlagInt ;
					}	
					// Set before SetValue, so it is already true while the write and any change it
					// raises run.
					widget.GUIChanged = true ;
					vPropInfo.SetValue(widget.ParentSource,Enum.Parse(vPropInfo.PropertyType,iSubjectInt.ToString()),null) ;
				} else
				{
					MessageBox.Show("Illegal type found. This field only supports the Enumeration type.");
				}
			} else
			{
				object type;
				// For a bool, CheckedValue and UnCheckedValue are ignored and Checked is written
				// as is. For Int16, the cast drops the high bits, so 70000 becomes 4464.
				if (vPropInfo.PropertyType == typeof(bool))
					type = Checked;
				else if (vPropInfo.PropertyType == typeof(short))
					type = (short)(Checked ? CheckedValue : UnCheckedValue);
				else
					type = (Checked ? CheckedValue : UnCheckedValue);
				widget.GUIChanged = true ;
				vPropInfo.SetValue(widget.ParentSource, type, null);
			}

			// Run is looked up by name on every write. An exception here reaches the caller's
			// catch.
			if (Electric) 
			{
				Subject.GetType().InvokeMember("Run",BindingFlags.InvokeMethod, null, Subject, null) ; 
			}
				
		}

		/// <summary>
		/// If this thread already owns the lock, the write goes ahead and nothing is unlocked.
		/// Otherwise a refused TryLock skips the write and leaves gotLock false, so the write is
		/// replayed on Unlocked.
		/// </summary>
		private void CogCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			gotLock = false ;
			bool unlockNeeded = false ;
			try
			{
				if ((mSync != null) && (mSync.ThreadID != System.Threading.Thread.CurrentThread.ManagedThreadId)) 
				{
					gotLock = mSync.TryLock();
					// did not get lock
					if (! gotLock) 
					{			
						return ;
					}
					unlockNeeded = true ;
				}
				gotLock = true ;
				updateTool() ;
			} 
			catch (Exception exp)
			{
				// Errors are reported only while a subject is set.
				if (Subject != null)
				{
					MessageBox.Show("Unexpected error (" + exp.Message + ") has occurred.") ;
				}
			} 
			finally
			{
				if (unlockNeeded) 
				{
					mSync.Unlock();
				}   
			} 			 
		}

		/// <summary>
		/// Unlike SetCheckState, a bool is shown as is here, without comparing it to CheckedValue.
		/// </summary>
		private void checkStateChange()
		{
			try
			{
				PropertyInfo vPropInfo = widget.ParentProperty;
				// Property is not valid
				if (vPropInfo == null)
				{
					return ;
				}

				if(BitFlag != null && BitFlag != System.String.Empty)
				{
					if (vPropInfo.PropertyType.IsEnum)
					{
						int iFlagInt = (int) Enum.Parse(vPropInfo.PropertyType,BitFlag) ;
						int iSubjectInt = (int) vPropInfo.GetValue(widget.ParentSource,null);
						this.CheckedChanged -= new System.EventHandler(this.CogCheckBox_CheckedChanged) ;
						this.Checked = (iSubjectInt & iFlagInt ) == iFlagInt ;
						this.CheckedChanged += new System.EventHandler(this.CogCheckBox_CheckedChanged) ;
					} else
					{
						MessageBox.Show("Illegal type found. This field only supports the Enumeration type.");
					}
				}
				else
				{
					object objVal = vPropInfo.GetValue(widget.ParentSource,null);
					this.CheckedChanged -= new System.EventHandler(this.CogCheckBox_CheckedChanged) ;
					if (objVal is bool)
					{
						this.Checked = (bool)objVal;		
					}
					else
					this.Checked = (Convert.ToInt32(objVal) == CheckedValue);
					this.CheckedChanged += new System.EventHandler(this.CogCheckBox_CheckedChanged) ;
				}
			} 
			catch (Exception exp)
			{
				MessageBox.Show("Unexpected error (" + exp.Message + ") has occurred.") ;				
			}			
		}

		private void widget_Changed(object sender, EventArgs e) 
		{
			if (this.InvokeRequired)
			{
				// Blocks the raising thread until the UI thread has applied the value, polling in
				// 300 ms slices.
				IAsyncResult result = this.BeginInvoke(mUpdateCheckDelegate);
				while (!result.IsCompleted && !result.AsyncWaitHandle.WaitOne(300, false));
				this.EndInvoke(result);
				return;
			}
			else
				checkStateChange();

		}

		private void reflectGUI()
		{
			// Setting this first marks the pending write as done, so later Unlocked events do not
			// replay it.
			gotLock = true ;
			try
			{
				updateTool();
			}
			catch (Exception exp)
			{
				MessageBox.Show("Unexpected error (" + exp.Message + ") has occurred.") ;
			}
		}
		
		/// <summary>
		/// Acts only when raised off the UI thread. A failure to marshal the replayed write marks
		/// the control exited, which detaches the handler and drops mSync.
		/// </summary>
		private void mSync_Unlocked(object sender, EventArgs e)
		{ 
			//On another thread...
			if (this.InvokeRequired) 
			{  
				try
				{
					// only when the lock has not been obtained
					if (!gotLock) 
					{			
						IAsyncResult result = this.BeginInvoke(new MethodInvoker(reflectGUI));
						while (!result.IsCompleted && !result.AsyncWaitHandle.WaitOne(300, false));
						this.EndInvoke(result);
					}
				} 
				catch 
				{
					exited = true;
				}
			
				if (exited) 
				{
					if (mSync != null)
					{
						mSync.Unlocked -= new CogSyncObject.CogUnlockedEventHandler(mSync_Unlocked);
					}
		
					mSync = null;
				}
			}
		}

		private delegate void updateValue();
	}
}
