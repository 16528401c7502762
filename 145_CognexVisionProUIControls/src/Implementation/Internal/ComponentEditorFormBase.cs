using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

using MivaNix;
using ArgumentNullException = System.ArgumentNullException;
using EventArgs = System.EventArgs;
using MivaNix.Implementation;
using Cognex.VisionProUI.Implementation.Internal;
using System.Collections.Generic;
using Cognex.VisionProUI.Controls.Internal;
using Cognex.VisionProUI.Controls.Properties;

namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
	/// <summary>
	/// Form that hosts a component's edit control.
	/// </summary>
	public class ComponentEditorFormBase : System.Windows.Forms.Form, IMultiThreadedComponent
	{
		private readonly Control _mEditControl = null;
		private object _mComponent = null;

		private EventInfo _subjectChangingEventInfo = null;
		private EventInfo _subjectChangedEventInfo = null;
		private SyncObject _sync = null;

		private System.ComponentModel.Container _components = null;

		/// <summary>
		/// Occurs when the <see cref="Subject">Subject</see> is about to be changed.
		/// </summary>
		public event EventHandler SubjectChanging;

		/// <summary>
		/// Occurs when a new object is assigned to the <see cref="Subject">Subject</see>.
		/// </summary>
		public event EventHandler SubjectChanged;

		private ComponentSyncSteps _mFormClosing = ComponentSyncSteps.Idle;
		private ComponentSyncSteps _mSubjectChangingLock = ComponentSyncSteps.Idle;

		private readonly RegisterComponentImpl _mRegisterComponentImpl = null;

		private bool _mSubjectInUse = false;
		private bool _mEnableDelegateQueuing = false;

		private Queue _mDelegateQueue = new Queue();
		private Queue _mLoopSafeDelegateQueue = new Queue();

		/// <summary>
		/// Gets or sets the queue of delegates that should only run outside of any event loop.
		/// </summary>
		Queue IMultiThreadedComponent.DelegateQueue
		{
			get { return _mDelegateQueue; }
			set
			{
				// Move all of the delegates from the current queue onto the new queue
				foreach (DelegateQueueItem delegateQueueItem in _mDelegateQueue)
				{
					value.Enqueue(delegateQueueItem);
				}
				_mDelegateQueue.Clear();

				// Set the new queue
				_mDelegateQueue = value;

				// Push the delegate queue to any child components.
				_mRegisterComponentImpl.PushDelegateQueueToComponents();
			}
		}

		/// <summary>
		/// Gets or sets the queue of delegates that can be run safely from the event loop.
		/// </summary>
		Queue IMultiThreadedComponent.LoopSafeDelegateQueue
		{
			get { return _mLoopSafeDelegateQueue; }
			set
			{
				// Move all of the delegates from the current queue onto the new queue
				foreach (DelegateQueueItem delegateQueueItem in _mLoopSafeDelegateQueue)
				{
					value.Enqueue(delegateQueueItem);
				}
				_mLoopSafeDelegateQueue.Clear();

				// Set the new queue
				_mLoopSafeDelegateQueue = value;

				// Push the delegate queue to any child components.
				_mRegisterComponentImpl.PushLoopSafeDelegateQueueToComponents();
			}
		}

		private InUseFlag _mSafeFlag = new InUseFlag();

		/// <summary>
		/// Gets or sets the object that is used to make it safe to access the Subject and methods and properties of the component from another thread.
		/// </summary>
		InUseFlag IMultiThreadedComponent.SafeFlag
		{
			get { return _mSafeFlag; }
			set
			{
				_mSafeFlag = value;

				// Push the safe flag to any child components.
				_mRegisterComponentImpl.PushSafeFlagToComponents();
			}
		}

		/// <summary>
		/// Gets or sets whether or not the Subject is in use in another thread.
		/// </summary>
		bool IMultiThreadedComponent.SubjectInUse
		{
			get { return _mSubjectInUse; }
			set
			{
				if (_mSubjectInUse == value)
					return;

				_mSubjectInUse = value;

				// Push the flag state to any child components.
				_mRegisterComponentImpl.PushSubjectInUseToComponents();
			}
		}

		/// <summary>
		/// Gets or sets whether or not delegate queuing is enabled.
		/// </summary>
		bool IMultiThreadedComponent.EnableDelegateQueuing
		{
			get { return _mEnableDelegateQueuing; }
			set
			{
				if (_mEnableDelegateQueuing == value) return;
				_mEnableDelegateQueuing = value;

				// Push the flag state to any child components.
				_mRegisterComponentImpl.PushEnableDelegateQueuingToComponents();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (_mEditControl != null)
				{
					if (_mEditControl is IMultiThreadedComponent)
					{
						_mRegisterComponentImpl.UnregisterComponent(_mEditControl as IMultiThreadedComponent);
					}

					if (!_mEditControl.IsDisposed)
					{
						_mEditControl.Dispose();
					}
				}

				if (_components != null)
				{
					_components.Dispose();
				}
				this.Move -= ComponentEditorFormBase_Move;
				this.Resize -= new EventHandler(ComponentEditorFormBase_Resize);
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.ClientSize = new System.Drawing.Size(748, 352);
			this.Name = "ComponentEditorForm";
			this.Text = Resources.RkOpeningPleaseWait;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public SyncObject ToolSyncObject
		{
			get
			{
				if (_mEditControl != null)
				{
					var propInfo = _mEditControl.GetType().GetProperty("ToolSyncObject");
					if (propInfo != null && propInfo.PropertyType == typeof(SyncObject))
					{
						return propInfo.GetValue(_mEditControl) as SyncObject;
					}
					else
						return _sync;
				}
				return null;
			}
			set
			{
				if (_mEditControl != null)
				{
					var propInfo = _mEditControl.GetType().GetProperty("ToolSyncObject");
					if (propInfo != null && propInfo.PropertyType == typeof(SyncObject))
					{
						propInfo.SetValue(_mEditControl, value);
					}
					else
						_sync = value;
				}
			}
		}

		/// <summary>
		/// Returns the edit control that is being hosted.
		/// </summary>
		protected Control GetControl()
		{
			return _mEditControl;
		}

		/// <summary>
		/// Returns the object that is currently assigned to the <see cref="Subject">Subject</see>.
		/// </summary>
		/// <returns></returns>
		protected Object GetSubject()
		{
			return _mComponent;
		}

		// protect the OnClosing so dervied classes don't close the contained editor directly,
		// they must call this instance's Close() so that all checking occurs correctly
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// An EditControlBase editor skips the lock handshake below; its own AssertSafe check
			// guards the close instead.
			EditControlBase cbNew = _mEditControl as EditControlBase;
			if (cbNew != null)
			{
				// A cleared ControlBox marks the deferred second pass queued below, so the close
				// goes straight through.
				if (!this.ControlBox)
				{
					cbNew.AssertSafe();
					OnFinalFormClosing(e);
					return;
				}

				// If the subject is in use, we want to unlink the subject from the form then close
				// so that any user-defined results can get what they need without messages sent
				// to the Form Dispatch Loop
				if (((IMultiThreadedComponent)this).SubjectInUse)
				{
					// While another thread uses the subject, the close is cancelled, the form
					// hidden and Close queued on the loop-safe queue to retry once that thread is
					// done.
					e.Cancel = true;
					this.ControlBox = false;
					this.Visible = false;
					((IMultiThreadedComponent)this).LoopSafeDelegateQueue.Enqueue(new DelegateQueueItem(new MethodInvoker(Close), null));
				}
				else
				{
					OnFinalFormClosing(e);
				}

				return;
			}

			bool _lockObtained = false;
			try
			{
				// Starting means a previous close is still waiting on ToolSyncObject, so repeated
				// close requests are dropped until the lock frees.
				if (_mFormClosing == ComponentSyncSteps.Starting)
				{
					//OnClosing has been called multiple times quickly cancel further processing.
					e.Cancel = true;
					return;
				}
				else if (_mFormClosing == ComponentSyncSteps.Ending)
				{
					OnFinalFormClosing(e);
					return;
				}

				_mFormClosing = ComponentSyncSteps.Starting;

				if (ToolSyncObject != null)
				{
					// If the tool is busy, the close is cancelled and retried from
					// ToolSyncObject_Unlocked; the lock is held only through OnFinalFormClosing
					// and released in finally.
					_lockObtained = ToolSyncObject.TryLock();
					if (!_lockObtained)
					{
						ToolSyncObject.Unlocked += ToolSyncObject_Unlocked;
						e.Cancel = true;
						return;
					}
				}
				OnFinalFormClosing(e);
			}
			catch (Exception ex)
			{
				MessageBox.Show(@"Unexpected error : " + ex.Message + ex.StackTrace);
			}
			finally
			{
				if (_lockObtained)
				{
					ToolSyncObject.Unlock();
				}
			}
		}

		private void OnFinalFormClosing(FormClosingEventArgs e)
		{
			EditControlBase cbNew = _mEditControl as EditControlBase;
			if (cbNew != null)
			{
				cbNew.AssertSafe();
			}

			// Resetting to Idle lets a later close start a fresh handshake and makes a stale
			// FormClose call return early.
			_mFormClosing = ComponentSyncSteps.Idle;

			if (_mEditControl != null)
			{
				try
				{
					// The handlers are removed only in pairs, matching the constructor, which
					// attaches them only when both events exist.
					if (_subjectChangingEventInfo != null && _subjectChangedEventInfo != null)
					{
						_subjectChangingEventInfo.RemoveEventHandler(_mEditControl, new EventHandler(mEditControl_SubjectChanging));
						_subjectChangingEventInfo = null;

						_subjectChangedEventInfo.RemoveEventHandler(_mEditControl, new EventHandler(mEditControl_SubjectChanged));
						_subjectChangedEventInfo = null;
					}

					if (!(_mEditControl is EditControlBase))
					{
						// Other editors get a null Subject so they let go of the tool; failures
						// are swallowed so the form still closes.
						_mEditControl.GetType().InvokeMember("Subject", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.SetProperty, null, _mEditControl, new object[1]);
					}
				}
				catch
				{
				}

				_mEditControl.Resize -= new EventHandler(mEditControl_Resize);
			}
			// Unhooking Changed keeps the tool from holding this form alive and from retitling it
			// after close.
			if(_mComponent is ITool tool)
			{
				tool.Changed -= tool_Changed;
			}
			base.OnFormClosing(e);
		}

		/// <summary>
		/// OnLoad event fires when opening the form, and before Controls initialized.
		/// Load the Component into the editcontrol, and any other needed initialization
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			if (DesignMode) 
				return;

			// If the main control is a EditControlBase call the new method
			if (_mEditControl is EditControlBase)
			{
				base.OnLoad(e);
				_mSubjectChangingLock = ComponentSyncSteps.Starting;
				OnFinalLoad();
			}
			// otherwise assume the older behavior and block the Loading of the Form until the
			// tool that we are editing isn't being accessed by the AcqFifo Thread
			else
			{
				// A load already under way or waiting on the lock is not started twice.
				if (_mSubjectChangingLock != ComponentSyncSteps.Idle)
				{
					return;
				}

				base.OnLoad(e);

				bool _lockObtained = false;

				try
				{
					_mSubjectChangingLock = ComponentSyncSteps.Starting;

					if (ToolSyncObject != null)
					{
						// If the tool is busy, loading stops here and OnFinalLoad runs later on
						// the UI thread from ToolSyncObject_Unlocked.
						_lockObtained = ToolSyncObject.TryLock();
						if (!_lockObtained)
						{
							ToolSyncObject.Unlocked += ToolSyncObject_Unlocked;
							return;
						}
					}
					OnFinalLoad();
				}
				catch (Exception ex)
				{
					MessageBox.Show(@"Unexpected error: " + ex.Message);
				}
				finally
				{
					if (_lockObtained)
					{
						ToolSyncObject.Unlock();
					}
				}
			}
		}

		private void OnFinalLoad()
		{
			// Idle means no load is pending, so a late or repeated call does nothing.
			if (_mSubjectChangingLock == ComponentSyncSteps.Idle)
			{
				return;
			}

			// Shrinking the editor to 0x0 before docking makes MinimumSize equal to just the
			// frame, e.g. a 16x39 frame gives a 16x39 minimum.
			_mEditControl.Size = new System.Drawing.Size(0, 0);
			this.MinimumSize = this.Size - this.ClientSize + _mEditControl.Size;
			_mEditControl.Dock = System.Windows.Forms.DockStyle.Fill;

			if (_mEditControl != null)
			{
				object componentFromEditcontrol = null;
				try
				{
					componentFromEditcontrol = _mEditControl.GetType().InvokeMember("Subject", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.GetProperty, null, _mEditControl, null);
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, "Unable to get the Subject property of the tool's edit control.");
				}

				// The subject is set again only when the editor holds a different object, which
				// avoids another SubjectChanged round.
				if (!StaticUtilities.IsSameReference(_mComponent, componentFromEditcontrol))
				{
					try
					{
						_mEditControl.GetType().InvokeMember("Subject", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.SetProperty, null, _mEditControl, new object[] { _mComponent });
					}
					catch (Exception ex)
					{
						MessageBox.Show(ex.Message, "Unable to set the Subject property of the tool's edit control.");
					}
				}
			}
			var tool = _mComponent as ITool;
			// Saved settings are applied before the Move and Resize handlers are hooked, so
			// restoring them is not written back at once.
			UpdateUserData(tool);
			_mEditControl.Resize += new EventHandler(mEditControl_Resize);
			// moving or resizing the form saves the window settings
			this.Move += ComponentEditorFormBase_Move;
			this.Resize += new EventHandler(ComponentEditorFormBase_Resize);

			_mSubjectChangingLock = ComponentSyncSteps.Idle;
		}

		private void ComponentEditorFormBase_Move(object sender, EventArgs e)
		{
			ITool tool = _mComponent as ITool;
			if (tool != null)
			{
				try
				{
					var userSettingsContent = Settings.Default.ToolEditorsWindowSettings;

					var settingsUser = JsonHelper.ReadJsonFromFile(userSettingsContent);
					var toolName = tool.GetType().FullName;
					// An empty stored string or an unreadable dictionary means nothing is saved;
					// only an existing dictionary is updated.
					if (string.IsNullOrEmpty(userSettingsContent) || settingsUser == null || string.IsNullOrEmpty(toolName))
					{
						return;
					}
					if (settingsUser.ContainsKey(toolName))
					{//only set the value if the form wasn't closed before ever coming up.
						// Only a Normal window position is kept, so maximized or minimized
						// coordinates never replace the restore position.
						if (WindowState == FormWindowState.Normal)
						{
							settingsUser[toolName].Position = Location;
						}
					}
					else
					{
						var editorSettings = new ToolEditorWindowSettings() { Position = Location, Size = Size, State = WindowState };
						settingsUser.Add(toolName, editorSettings);
					}
					Settings.Default.ToolEditorsWindowSettings = JsonHelper.SerializeJsonFromDictionary(settingsUser);
					Settings.Default.Save();
				}
				catch (Exception ex)
				{
					System.Diagnostics.Trace.TraceError("ComponentEditorFormBase_Move: " + ex.Message + Environment.NewLine + ex.StackTrace);
				}
			}

		}

		private void ComponentEditorFormBase_Resize(object sender, EventArgs e)
		{
			ITool tool = _mComponent as ITool;
			if (tool != null)
			{
				try
				{
					var userSettingsContent = Settings.Default.ToolEditorsWindowSettings;

					var settingsUser = JsonHelper.ReadJsonFromFile(userSettingsContent);
					var toolName = tool.GetType().FullName;
					if (string.IsNullOrEmpty(userSettingsContent) || settingsUser == null || string.IsNullOrEmpty(toolName))
					{
						return;
					}
					if (settingsUser.ContainsKey(toolName))
					{//only set the value if the form wasn't closed before ever coming up.
						// Minimized is never stored, so a window reopens Normal or Maximized; size
						// is kept only in the Normal state.
						if (WindowState != FormWindowState.Minimized)
						{
							settingsUser[toolName].State = WindowState;
						}
						if (WindowState == FormWindowState.Normal)
						{
							settingsUser[toolName].Size = Size;
						}
					}
					else
					{
						var editorSettings = new ToolEditorWindowSettings() { Position = Location, Size = Size, State = WindowState };
						settingsUser.Add(toolName, editorSettings);
					}
					Settings.Default.ToolEditorsWindowSettings = JsonHelper.SerializeJsonFromDictionary(settingsUser);
					Settings.Default.Save();
				}
				catch (Exception ex)
				{
					System.Diagnostics.Trace.TraceError("ComponentEditorFormBase_Resize: " + ex.Message + Environment.NewLine + ex.StackTrace);
				}
			}
		}

		private void mEditControl_SubjectChanging(object sender, EventArgs e)
		{
			if (!this.Disposing)
			{
				OnSubjectChanging(e);
			}
		}

		private void mEditControl_SubjectChanged(object sender, EventArgs e)
		{
			if (!this.Disposing)
			{
				ITool tool = _mComponent as ITool;
				var shouldUpdateUserData = false;
				// Settings are written only when a previous tool was hooked, so the first
				// assignment does not overwrite the saved layout.
				if (tool != null)
				{
					tool.Changed -= tool_Changed;
					shouldUpdateUserData = true;
				}

				// The current subject is read back from the editor, since the editor, not this
				// form, owns the assignment.
				_mComponent = _mEditControl.GetType().InvokeMember("Subject", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.GetProperty, null, _mEditControl, null);

				tool = _mComponent as ITool;
				if (tool != null)
				{
					tool.Changed += tool_Changed;
					//this is for existing tools who's subject has changed
					if (shouldUpdateUserData)
					{
						try
						{
							var userSettingsContent = Settings.Default.ToolEditorsWindowSettings;

							var settingsUser = JsonHelper.ReadJsonFromFile(userSettingsContent);
							var toolName = tool.GetType().FullName;
							if (!string.IsNullOrEmpty(userSettingsContent) && settingsUser != null && !string.IsNullOrEmpty(toolName))
							{
								if (settingsUser.ContainsKey(toolName))
								{
									settingsUser[toolName].Position = Location;
									settingsUser[toolName].Size = Size;
									settingsUser[toolName].State = WindowState;
								}
								else
								{
									var editorSettings = new ToolEditorWindowSettings() { Position = Location, Size = Size, State = WindowState };
									settingsUser.Add(toolName, editorSettings);
								}
								Settings.Default.ToolEditorsWindowSettings = JsonHelper.SerializeJsonFromDictionary(settingsUser);
								Settings.Default.Save();
							}
						}
						catch (Exception ex)
						{
							System.Diagnostics.Trace.TraceError("mEditControl_SubjectChanged: " + ex.Message + Environment.NewLine + ex.StackTrace);
						}
					}
				}

				// While the subject is in use on another thread, the title update is queued to run
				// from the loop-safe queue.
				if (_mEditControl is IMultiThreadedComponent && ((IMultiThreadedComponent)this).SubjectInUse)
				{
					((IMultiThreadedComponent)this).LoopSafeDelegateQueue.Enqueue(new DelegateQueueItem(new MethodInvoker(InitFromSubject), null));
				}
				else
				{
					InitFromSubject();
				}

				OnSubjectChanged(e);
			}
		}
		private void InitFromSubject()
		{
			EditControlBase cbNew = _mEditControl as EditControlBase;
			if (cbNew != null)
			{
				cbNew.AssertSafe();
			}
			var tool = _mComponent as ITool;
			if (tool != null)
			{
				this.Text = tool.Name;
			}
		}

		private void UpdateTitle(string assignedText)
		{
			this.Text = assignedText;
		}
		private delegate void UpdateString(string text);

		private void tool_Changed(object sender, ChangedEventArgs e)
		{
			// Only bit 1 of StateFlags retitles the window; Invoke marshals the change when
			// Changed fires off the UI thread.
			if (sender is ITool tool
				&& (e.StateFlags & 1L) == 1L)
			{
				var str = tool.Name;
				if (this.InvokeRequired)
				{
					this.Invoke(new UpdateString(UpdateTitle), new object[] { str });
				}
				else
				{
					this.UpdateTitle(str);
				}
			}
		}

		/// <summary>
		/// OnSubjectChanged event fires when the subject has changed.
		/// </summary>
		/// <param name="e">EventArgs</param>
		protected virtual void OnSubjectChanged(EventArgs e)
		{
			if (SubjectChanged != null)
			{
				SubjectChanged(_mEditControl, e);
			}
		}

		/// <summary>
		/// OnSubjectChanging event fires when the subject is about to change.
		/// </summary>
		/// <param name="e">EventArgs</param>
		protected virtual void OnSubjectChanging(EventArgs e)
		{
			if (SubjectChanging != null)
			{
				SubjectChanging(_mEditControl, e);
			}
		}

		/// <summary>
		/// This constructor is for the Designer. Used ONLY by the designer.
		/// The Designer's underlying Load code will always call with the other overload.
		/// </summary>
		private ComponentEditorFormBase()
		{
			InitializeComponent();
		}

		/// <summary>
		/// This constructor is called by the derived classes to verify plumb 
		/// up the editcontrol and the component for the form's usage.
		/// </summary>
		/// <param name="component">Subject object to be edited</param>
		/// <param name="editControl">editor control to be shown on this form</param>
		/// <param name="subjectInUse">Boolean initial value of SubjectInUse</param>
		protected ComponentEditorFormBase(
			object component, Control editControl, bool subjectInUse, bool enableDelegateQueuing)
		{
			if (editControl == null)
			{
				throw new ArgumentNullException("editControl");
			}

			// The editor must be set before InitializeComponent and event lookup because both
			// readonly and the reflection below depend on it.
			_mEditControl = editControl;
			InitializeComponent();

			// Events are found by name through reflection, so any editor exposing SubjectChanging
			// and SubjectChanged plain EventHandler events gets linked.
			_subjectChangingEventInfo = _mEditControl.GetType().GetEvent("SubjectChanging");
			_subjectChangedEventInfo = _mEditControl.GetType().GetEvent("SubjectChanged");

			if (_subjectChangingEventInfo != null && _subjectChangedEventInfo != null)
			{
				_subjectChangingEventInfo.AddEventHandler(_mEditControl, new EventHandler(mEditControl_SubjectChanging));
				_subjectChangedEventInfo.AddEventHandler(_mEditControl, new EventHandler(mEditControl_SubjectChanged));
			}


			// init the Register Component Class so any component we add is registered
			_mRegisterComponentImpl = new RegisterComponentImpl(this);

			// Set appropriate initial values from the container and push them to any children.
			((IMultiThreadedComponent)this).EnableDelegateQueuing = enableDelegateQueuing;
			((IMultiThreadedComponent)this).SubjectInUse = subjectInUse;

			// Add any existing controls to the collection of controls that the container is tracking.
			if (_mEditControl is IMultiThreadedComponent)
			{
				((IMultiThreadedComponent)_mEditControl).EnableDelegateQueuing = enableDelegateQueuing;
				((IMultiThreadedComponent)_mEditControl).SubjectInUse = subjectInUse;

				_mRegisterComponentImpl.RegisterComponent(_mEditControl as IMultiThreadedComponent);
			}

			// make room for the Edit Control
			this.ClientSize = new Size((_mEditControl.Width > this.ClientSize.Width ? _mEditControl.Width : this.ClientSize.Width), (_mEditControl.Height > this.ClientSize.Height ? _mEditControl.Height : this.ClientSize.Height));

			// add the Edit control
			this.Controls.Add(_mEditControl);
			if (_mEditControl is AxHost)
			{
				// Reading Handle forces the ActiveX control to be created before it is docked.
				var h = _mEditControl.Handle;
				_mEditControl.Dock = System.Windows.Forms.DockStyle.Fill;
			}

			// assign the Subject
			try
			{
				// The subject is set last so the editor's SubjectChanged fires with this form
				// already hooked to it.
				_mEditControl.GetType().InvokeMember("Subject", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.SetProperty, null, _mEditControl, new object[] { component });
			}
			catch (Exception ex)
			{
				string message = ex.Message;
				if (ex.InnerException != null)
					message = message + " " + ex.InnerException.Message;

				MessageBox.Show(message + " ", "Unable to set the Subject property of the tool's edit control.");
			}
		}

		private enum ComponentSyncSteps { Idle, Starting, Ending }


		void ToolSyncObject_Unlocked(object sender, EventArgs e)
		{
			// SafeFlag marks this form as in use while the other thread signals, and only an
			// off-UI-thread call acts on the wait.
			using (((IMultiThreadedComponent)this).SafeFlag.StartUsing())
			{
				try
				{
					if (this.InvokeRequired)
					{
						// A pending load wins over a pending close; the handler is removed first
						// so each wait is retried once.
						if (_mSubjectChangingLock == ComponentSyncSteps.Starting)
						{
							ToolSyncObject.Unlocked -= ToolSyncObject_Unlocked;

							try
							{
								this.Invoke(new MethodInvoker(OnFinalLoad));
							}
							catch (Exception)
							{
								// ignore Invoke errors
							}
						}
						else if (_mFormClosing == ComponentSyncSteps.Starting)
						{
							ToolSyncObject.Unlocked -= ToolSyncObject_Unlocked;

							try
							{
								this.Invoke(new MethodInvoker(FormClose));
							}
							catch (Exception)
							{
								// ignore Invoke errors
							}
						}
					}
				}
				catch (Exception)
				{
					// ignore general errors
				}
			}
		}

		private void FormClose()
		{
			if (_mFormClosing == ComponentSyncSteps.Idle)
				return;

			// Ending lets the next OnFormClosing pass go straight to OnFinalFormClosing instead of
			// locking again.
			_mFormClosing = ComponentSyncSteps.Ending;
			this.Close();
		}

		private void mEditControl_Resize(object sender, EventArgs e)
		{
			// Maximized or minimized windows do not follow the editor's size.
			if (this.WindowState != FormWindowState.Normal)
				return;

			// size window to control size (adding margin from window frame)
			Size newWindowSize = (this.Size - this.ClientSize) + _mEditControl.Size;

			int newMinWidth = this.MinimumSize.Width;
			int newMinHeight = this.MinimumSize.Height;
			bool bChanged = false;

			// MinimumSize is lowered first when needed, otherwise it would stop the smaller window
			// size below from taking effect.
			if (newWindowSize.Width < this.MinimumSize.Width)
			{
				newMinWidth = newWindowSize.Width;
				bChanged = true;
			}
			if (newWindowSize.Height < this.MinimumSize.Height)
			{
				newMinHeight = newWindowSize.Height;
				bChanged = true;
			}

			if (bChanged)
			{
				MinimumSize = new Size(newMinWidth, newMinHeight);
			}

			if (this.Size != newWindowSize)
			{
				this.Size = newWindowSize;
			}
		}

		/// <summary>
		/// Only the top-left corner is tested, so a saved position on a screen no longer attached
		/// is ignored.
		/// </summary>
		private bool IsLocationWithinScreenBoundaries(Point point)
		{
			foreach (var screen in Screen.AllScreens)
			{
				if (screen.Bounds.Contains(point))
				{
					return true;
				}
			}
			return false;
		}

		private void UpdateUserData(ITool tool)
		{
			if (tool != null)
			{
				try
				{
					var userSettingsContent = Settings.Default.ToolEditorsWindowSettings;

					var settingsUser = JsonHelper.ReadJsonFromFile(userSettingsContent);
					var toolName = tool.GetType().FullName;
					if (string.IsNullOrEmpty(userSettingsContent) || settingsUser == null || string.IsNullOrEmpty(toolName))
					{
						return;
					}
					if (settingsUser.ContainsKey(toolName))
					{
						var editorSettings = settingsUser[toolName];
						// An empty position, or one off every screen, is replaced with the current
						// location instead of being applied.
						if (!editorSettings.Position.IsEmpty && IsLocationWithinScreenBoundaries(editorSettings.Position))
						{
							// Manual is needed or the form ignores the Location set before it is
							// shown.
							StartPosition = FormStartPosition.Manual; //user settings override the StartPosition property
							Location = editorSettings.Position;
						}
						else
						{
							editorSettings.Position = Location;
							Settings.Default.ToolEditorsWindowSettings = JsonHelper.SerializeJsonFromDictionary(settingsUser);
						}
						if (!editorSettings.Size.IsEmpty)
						{
							Size = editorSettings.Size;
						}
						else
						{
							editorSettings.Size = Size;
							Settings.Default.ToolEditorsWindowSettings = JsonHelper.SerializeJsonFromDictionary(settingsUser);
						}
						var windowState = editorSettings.State;
						// A saved Minimized state opens Normal so the editor does not appear
						// hidden.
						if (windowState == FormWindowState.Minimized)
						{
							WindowState = FormWindowState.Normal;
						}
						else
						{
							WindowState = windowState;
						}
					}
					else
					{
						//cache these values
						var editorSettings = new ToolEditorWindowSettings() { Position = Location, Size = Size, State = WindowState };
						settingsUser.Add(toolName, editorSettings);
						Settings.Default.ToolEditorsWindowSettings = JsonHelper.SerializeJsonFromDictionary(settingsUser);
					}
					Settings.Default.Save();
				}
				catch (Exception ex)
				{
					System.Diagnostics.Trace.TraceError("UpdateUserData: " + ex.Message + Environment.NewLine + ex.StackTrace);
				}
			}
		}
	}
}
