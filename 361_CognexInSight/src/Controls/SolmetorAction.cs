namespace Cognex.InSight.Controls
{
	using System;
	using System.Reflection;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Runtime.InteropServices;

	/*
		SolmetorAction connects actions (the user's intended operations on data) to controls and menu items.
		A single action can correspond to one or more MenuItems and controls.  You typically specify these
		by assigning a handler-method to a SolmetorAction and passing them to the Bind( obj, "prop", "event" ) method.
	*/

	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces(typeof(Internal.ComInterop.ISolmetorActionEvents))]
	[Guid("D19193E6-8BF6-4AE9-94AE-4884525A3F84")]
	public class SolmetorAction : Internal.ComInterop.ISolmetorAction, IDisposable
	{
		#region Static Constructor

		static SolmetorAction()
		{
			// see if the user provides an override for the default RethrowExecuteExceptions value
			string rethrowString = System.Configuration.ConfigurationManager.AppSettings["RethrowExecuteExceptions"];
			// A value that Convert.ToBoolean rejects is ignored, leaving the default false.
			if( rethrowString != null )
			{
				try
				{
					RethrowExecuteExceptions = Convert.ToBoolean( rethrowString );
				}
				catch( Exception )
				{
					// just ignore
				}
			}
		}

		#endregion

		#region Constructors

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public SolmetorAction()
		{
		}

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public SolmetorAction( ActionHandler handler )
		{
			this.Handler = handler;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public SolmetorAction( object parent, string methodName )
			: this( (ActionHandler)Delegate.CreateDelegate( typeof( ActionHandler ), parent, methodName ) )
		{
		}

		#endregion	// Constructors.


		//*********************************************************
		// Delegates
		//*********************************************************
		// The delegate that gets executed when the corresponding MenuItem is clicked
		//
		[ ComVisible( false ) ]
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public delegate void ActionHandler();
		// The delegate that gets executed when a bound object needs to be enabled or disabled
		//
		private delegate void EnabledHandler( bool value );


		//*********************************************************
		// Properties
		//*********************************************************
		[ ComVisible( false ) ]
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public ActionHandler Handler
		{
			get
			{
				return mActionHandler;
			}
			set
			{
				mActionHandler = value;
			}
		}


		//*********************************************************
		// Events
		//*********************************************************
		public event EventHandler EnabledChanged;


		//*********************************************************
		// Methods
		//*********************************************************

		
		#region IDisposable Members

		public void Dispose()
		{
			this.Dispose( true );
		}

		public virtual void Dispose( bool disposing )
		{
			if( !this.disposed )
			{
				if( disposing )
				{
					if( mToolBarButtons != null )
					{
						foreach( ToolBarButton btn in mToolBarButtons )
						{
							// Detaches from each button's toolbar so the toolbar no longer holds
							// this action alive.
							btn.Parent.ButtonClick -= new ToolBarButtonClickEventHandler( OnButtonClick );
						}
						mToolBarButtons.Clear();
					}
					this.Handler = null;
					mActionHandler = null;
					mEnabledHandler = null;
					this.EnabledChanged = null;
					if( actionObject != null )
					{
						actionObject.Activate -= new EventHandler( OnClick );
					}
					if (mHiddenControls != null)
						mHiddenControls.Clear();
					mShortcutKeys = null;
					if (mNextShortcutAction != null)
					{
						// Disposing also disposes the rest of the shortcut chain that follows this
						// node.
						mNextShortcutAction.Dispose( disposing );
						mNextShortcutAction = null;
					}
					mEnabledImage16 = null;
					mDisabledImage16 = null;
					mEnabledImage32 = null;
					mDisabledImage32 = null;
					mIsDisposed = true;
					mEnabled = false;
				}
				this.disposed = true;
			}
		}

		#endregion // IDisposable Members


		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool Equals( object obj )
		{
 			return base.Equals( obj );
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override int GetHashCode()
		{
 			return base.GetHashCode();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override string ToString()
		{
		 	return base.ToString ();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public Type GetType()
		{
			 return base.GetType ();
		}


		public bool Enabled
		{
			get
			{
				return mEnabled;
			}
		}

		public bool Suppressed
		{
			get
			{
				return mSuppressed;
			}
			set
			{
				// Suppression changes both enabled state and visibility; a disposed action ignores
				// it.
				if( !IsDisposed && mSuppressed != value )
				{
					mSuppressed = value;
					UpdateEnabledState();
					UpdateControlsVisibility();
				}
			}
		}

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public Keys[] ShortcutKeys
		{
			get
			{
				return mShortcutKeys;
			}
		}

		public string HintText
		{
			get;
			set;
		}


		public virtual void Execute()
		{
			// Does nothing while disabled or suppressed; Handler must be non-null once enabled.
			if( Enabled )
			{
				Handler();
			}
		}

		//*********************************************************
		// BINDING
		//*********************************************************

		#region Bind Methods

		[ComVisible( false )]
		public void Bind( object obj, string propertyName, string eventName )
		{
			if( this.IsDisposed )
			{
				throw new System.ObjectDisposedException( "SolmetorAction" );
			}
			if( obj == null )
			{
				throw new ArgumentNullException( "obj" );
			}

			BeforeBind( obj );

			if( propertyName != null )
			{
				EnabledHandler propsetter;

				// perform the equivalent of "propsetter = (EnabledHandler) Delegate.CreateDelegate( typeof( EnabledHandler ), obj, "set_" + propertyName );"
				try
				{
					// Binding to a property works by making a delegate to its setter, which must
					// take a single bool. Any failure is reported as a missing member carrying the
					// property name.
					propsetter = (EnabledHandler) Delegate.CreateDelegate( typeof( EnabledHandler ), obj, "set_" + propertyName );
				}
				catch( Exception )
				{
					throw new System.MissingMemberException( obj.GetType().Name, propertyName );
				}

				mEnabledHandler += propsetter;
				// Pushes the current state onto the new control at once, so it matches the action
				// without waiting for the next state change.
				propsetter( Enabled );      // execute the property setter for the first time
				UpdateControlVisibility( obj );
				UpdateControlIcon( obj );
			}

			if( eventName != null )
			{
				if( obj is ToolBarButton )
				{
					ToolBarButton btn = (ToolBarButton)obj;
					if( mToolBarButtons == null )
					{
						mToolBarButtons = new List<ToolBarButton>();
					}
					bool attached = mToolBarButtons.Exists( b => b.Parent == btn.Parent );
					mToolBarButtons.Add( btn );
					// ToolBarButtons raise no click of their own; the handler goes on the parent
					// ToolBar, and OnButtonClick filters by the button list. The handler is added
					// once per toolbar.
					if( !attached )
					{
						btn.Parent.ButtonClick +=new ToolBarButtonClickEventHandler( OnButtonClick );
					}
				}
				else
				{
					bool foundEvent = false;
					EventInfo ei = obj.GetType().GetEvent( eventName );
					if( ei != null )
					{
						try
						{
							// Events whose delegate type is not EventHandler make AddEventHandler
							// throw; that failure is swallowed here and reported below as a
							// missing member.
							ei.AddEventHandler( obj, new EventHandler( OnClick ) );
							foundEvent = true;
						}
						catch
						{
						}
					}
					if( !foundEvent )
					{
						throw new System.MissingMemberException( obj.GetType().Name, eventName );
					}
				}
			}
		}


		[ComVisible( false )]
		public void Bind( params object[] objects )
		{
			if( this.IsDisposed )
			{
				throw new System.ObjectDisposedException( "SolmetorAction" );
			}
			foreach( object obj in objects )
			{
				// Objects from a "TD." namespace are bound through their Activate event, check
				// boxes through CheckedChanged, and everything else through Click. Namespace is
				// null for types outside any namespace, which would throw here.
				if( obj.GetType().Namespace.StartsWith( "TD." ) )
				{
					// binding to a UI component
					Bind( obj, "Enabled", "Activate" );
				}
				else if( obj is CheckBox )
				{
					Bind( obj, "Enabled", "CheckedChanged" );
				}
				else
				{
					Bind( obj, "Enabled", "Click" );
				}
			}
		}


		[ComVisible( false )]
		public void Bind( ISolmetorActionObject obj )
		{
			if( this.IsDisposed )
			{
				throw new System.ObjectDisposedException( "SolmetorAction" );
			}
			if( obj == null )
			{
				throw new ArgumentNullException( "obj" );
			}
			BeforeBind( obj );
			if( obj.BindToEnabled )
			{
				EnabledHandler propsetter;
				string propertyName = "Enabled";

				// perform the equivalent of "propsetter = (EnabledHandler) Delegate.CreateDelegate( typeof( EnabledHandler ), obj, "set_" + propertyName );"
				try
				{
					propsetter = (EnabledHandler) Delegate.CreateDelegate( typeof( EnabledHandler ), obj, "set_" + propertyName );
				}
				catch( Exception )
				{
					throw new System.MissingMemberException( obj.GetType().Name, propertyName );
				}

				mEnabledHandler += propsetter;
				propsetter( Enabled );      // execute the property setter for the first time
				UpdateControlVisibility( obj );
				UpdateControlIcon( obj );
			}
			if( obj.BindToEvent )
			{
				actionObject = obj;
				obj.Activate += new EventHandler( OnClick );
			}
		}

		internal virtual void BeforeBind( object obj )
		{
		}

		#endregion

		#region Unbind Methods

		internal ArrayList GetEnabledObjects()
		{
			ArrayList objs = new ArrayList();
			if( mEnabledHandler != null && !IsDisposed )
			{
				Delegate[] dels = mEnabledHandler.GetInvocationList();
				foreach( Delegate del2 in dels )
				{
					// Each setter delegate's target is the bound object, so this lists every
					// object bound to Enabled, once per binding.
					objs.Add( del2.Target );
				}
			}
			return objs;
		}


		public void Unbind( object obj, string propertyName, string eventName )
		{
			if( propertyName != null )
			{
				mEnabledHandler -= (EnabledHandler)Delegate.CreateDelegate( typeof( EnabledHandler ), obj, "set_" + propertyName );
			}
			if( eventName != null )
			{
				if( obj is ToolBarButton )
				{
					ToolBarButton btn = (ToolBarButton)obj;
					if( mToolBarButtons != null )
					{
						mToolBarButtons.Remove( btn );
					}
					if( mToolBarButtons == null || !mToolBarButtons.Exists( b => b.Parent == btn.Parent ) )
					{
						btn.Parent.ButtonClick -= new ToolBarButtonClickEventHandler( OnButtonClick );
					}
				}
				else
				{
					EventInfo ei = obj.GetType().GetEvent( eventName );
					ei.RemoveEventHandler( obj, new EventHandler( OnClick ) );
				}
			}
		}


		public void Unbind( params object[] objects )
		{
			foreach( object obj in objects )
			{
				// Unbinds through the same event that the params Bind overload chose.
				if( obj.GetType().Namespace != null && obj.GetType().Namespace.StartsWith( "TD." ) )
				{
					this.Unbind( obj, "Enabled", "Activate" );
				}
				else if( obj is CheckBox )
				{
					this.Unbind( obj, "Enabled", "CheckedChanged" );
				}
				else
				{
					this.Unbind( obj, "Enabled", "Click" );
				}
			}
		}


		public void Unbind( ISolmetorActionObject obj )
		{
			if( obj.BindToEnabled )
			{
				mEnabledHandler -= (EnabledHandler)Delegate.CreateDelegate( typeof( EnabledHandler ), obj, "set_Enabled" );
			}
			if( obj.BindToEvent )
			{
				obj.Activate -= new EventHandler( OnClick );
			}
		}
		#endregion //Unbind Methods

		/// <summary>
		/// RethrowExecuteExceptions is a mechanism that can be used to disable the exception handling of the OnClick function.
		/// Setting this to true is useful for debugging issues with an exception being thrown during Execute.
		/// By default, any exception caught during Execute will be displayed to the user via a broad catch.
		/// Allowing the exception to escape Execute allows the overall UnhandledException trap in the framework to catch
		/// the exception and display the call stack in an edit box.  This allows the exception to be noticed more easily,
		/// and the information in the call stack can be copied and communicated more easily to the support staff.
		/// </summary>
		public static bool RethrowExecuteExceptions 
		{ 
			get
			{
				return SolmetorAction.sRethrowExecuteExceptions;
			}
			set
			{
				SolmetorAction.sRethrowExecuteExceptions = value;
			}
		}
		#region Static Methods


		private class SolmetorActionInfo
		{
			public SolmetorAction Action
			{
				get;
				set;
			}

			public PropertyInfo Property
			{
				get;
				set;
			}

			public FieldInfo Field
			{
				get;
				set;
			}
		}


		private static IEnumerable<SolmetorActionInfo> GetAllActionInfo( object parent )
		{
			foreach( PropertyInfo prop in parent.GetType().GetProperties() )
			{
				if( prop.PropertyType == typeof( SolmetorAction ) || prop.PropertyType == typeof( SolmetorActionToggle ) )
				{
					// The backing field must be named "_" plus the property name; a SolmetorAction or
					// SolmetorActionToggle property without one stops the enumeration with
					// MissingFieldException.
					FieldInfo field = parent.GetType().GetField( "_" + prop.Name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance );
					if( field == null )
					{
						throw new MissingFieldException( parent.GetType().Name, "_" + prop.Name );
					}
					yield return new SolmetorActionInfo() { Action = field.GetValue( parent ) as SolmetorAction, Property = prop, Field = field };
				}
			}
		}


		[EditorBrowsable( EditorBrowsableState.Never )]
		public static IEnumerable<SolmetorAction> GetAllActions( object parent )
		{
			foreach( SolmetorActionInfo actionInfo in GetAllActionInfo( parent ) )
			{
				yield return actionInfo.Action;
			}
		}

		// This method eliminates the need to write non-generalizable tool-specific
		// code in SolmetorToolControl.

		// It iterates through all SolmetorAction and SolmetorActionToggle properties of the derived class
		// and initializes their backing fields.

		// 1. The backing field of each such property is named "_" followed by the property name
		// 2. If the field is not set, we will construct it.
		// 3. Note that Shortcuts on the properties would be accounted for in a combined Hashtable,
		//		which is returned

		// Shortcut keys and menu text is very hard to change at runtime, hence we handle it this way
		// All shortcut keys are properties of the derived class and are declared at initialization.

		[EditorBrowsable( EditorBrowsableState.Never )]
		public static Hashtable InitializeActionFields( object parent )
		{
			Hashtable shortcutTable = new Hashtable();

			foreach( SolmetorActionInfo actionInfo in GetAllActionInfo( parent ) )
			{
				PropertyInfo prop = actionInfo.Property;
				SolmetorAction action = actionInfo.Action;
				FieldInfo field = actionInfo.Field;

				if( action == null )
				{
					if( prop.PropertyType == typeof( SolmetorAction ) )
					{
						// The handler method must be named "Do" plus the property name on the
						// parent; CreateDelegate throws if it is absent or has the wrong
						// signature.
						action = new SolmetorAction( parent, "Do" + prop.Name );
					}
					else if( prop.PropertyType == typeof( SolmetorActionToggle ) )
					{
						// A toggle needs both "Do<Name>" and "Dont<Name>" methods on the parent.
						action = new SolmetorActionToggle( parent, "Do" + prop.Name, "Dont" + prop.Name );
					}
					field.SetValue( parent, action );
				}

				// Extract the menu text and keyboard shortcut
				object[] attributes = prop.GetCustomAttributes( typeof( SolmetorShortcutAttribute ), false );
				if( attributes != null )
				{
					// GetCustomAttributes returns an empty array when no attribute is present, so
					// an action without shortcuts ends up with a zero-length key array. Each
					// attribute overwrites HintText, so the last one wins.
					action.mShortcutKeys = new Keys[attributes.Length];
					for( int i = 0; i < attributes.Length; i++ )
					{
						SolmetorShortcutAttribute attr = attributes[i] as SolmetorShortcutAttribute;
						Keys k = attr.KeyData;
						action.mShortcutKeys[i] = k;

						string txt = attr.HintText;
						action.HintText = txt;
						//
						// load up the shortcut table
						//
						SolmetorAction item = (SolmetorAction)shortcutTable[k];
						if( item == null )
						{
							shortcutTable[k] = action;
						}
						else
						{
							// The new action is linked at the tail of the list for this key, unless
							// it is already in that list.
							while( item != action && item.mNextShortcutAction != null )
							{
								item = item.mNextShortcutAction;
							}
							if( item != action )
							{
								item.mNextShortcutAction = action;
							}
						}
					}
				}
			}
			return shortcutTable;
		}

		//
		// All items loaded by InitializeActionFields() should be manually disabled after
		// construction before using these methods
		//
		[EditorBrowsable( EditorBrowsableState.Never )]
		public static void DisableAllActionFields( object parent )
		{
			FieldInfo[] members = parent.GetType().GetFields( BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance );
			foreach( FieldInfo member in members )
			{
				// These loops cast each matching field's value and use it straight away, so every
				// SolmetorAction field on the parent must already hold an action, as
				// InitializeActionFields leaves them.
				if( member.FieldType == typeof( SolmetorAction ) || member.FieldType.IsSubclassOf( typeof( SolmetorAction ) ) )
				{
					SolmetorAction action = (SolmetorAction)member.GetValue( parent );
					action.mCanBeEnabled = false;
					action.UpdateEnabledState();
				}
			}
		}


		[EditorBrowsable( EditorBrowsableState.Never )]
		public static void DisposeAllActionFields( object parent )
		{
			FieldInfo[] members = parent.GetType().GetFields( BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance );
			foreach( FieldInfo member in members )
			{
				if( member.FieldType == typeof( SolmetorAction ) || member.FieldType.IsSubclassOf( typeof( SolmetorAction ) ) )
				{
					SolmetorAction action = (SolmetorAction)member.GetValue( parent );
					action.Dispose();
				}
			}
		}


		[EditorBrowsable( EditorBrowsableState.Never )]
		public static void UpdateAllSuppressedActionFields( object parent )
		{
			FieldInfo[] members = parent.GetType().GetFields( BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance );
			foreach( FieldInfo member in members )
			{
				if( member.FieldType == typeof( SolmetorAction ) || member.FieldType.IsSubclassOf( typeof( SolmetorAction ) ) )
				{
					SolmetorAction action = (SolmetorAction)member.GetValue( parent );
					action.UpdateControlsVisibility();
				}
			}
		}


		[EditorBrowsable( EditorBrowsableState.Never )]
		public static void SetEnabled( SolmetorAction action, bool enabled )
		{
			action.mCanBeEnabled = enabled;
			action.UpdateEnabledState();
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public void SetEnabled( bool enabled ) => SetEnabled( this, enabled );

		// For each new KeyDown event, we can get a hold of the shortcut element we're looking for
		// Execute from the head of the list
		//

		[EditorBrowsable( EditorBrowsableState.Never )]
		public static bool ProcessShortcutKey( Keys keyData, Hashtable shortcutTable )
		{
			// Actions that share a key form a singly linked list through mNextShortcutAction,
			// headed by the table entry. The first enabled node runs, and any later enabled node
			// on the same key throws instead of running both.
			for( SolmetorAction action = (SolmetorAction)shortcutTable[keyData]; action != null; action = action.mNextShortcutAction )
			{
				if( action.Enabled )
				{
					for( SolmetorAction action2 = action.mNextShortcutAction; action2 != null; action2 = action2.mNextShortcutAction )
					{
						if( action2.Enabled )
						{
							// devloper created multiple actions with the same shortcut key, enabled at the same time
							throw new InvalidOperationException( string.Format( global::Cognex.InSight.Resources.InSight.ActionMultipleActionsForShortcutKeyException, keyData.ToString() ) );
						}
					}


					SolmetorActionToggle toggle = action as SolmetorActionToggle;
					if( toggle != null )
					{
						// A toggle bound to a shortcut flips its Activated state rather than
						// calling Execute.
						toggle.Activated = !toggle.Activated;
					}
					else
					{
						action.Execute();
					}
					return true;
				}
			}
			return false;
		}


		// Sets the text on the SolmetorAction's controls
		// Eg. Connected, Connect, Connect/Disconnect
		[EditorBrowsable( EditorBrowsableState.Never )]
		public static void SetDynamicText( SolmetorAction action, string mainMenuItemText, string contextMenuItemText, string toolBarButtonToolTipText )
		{
			if( action.IsDisposed )
				return;
			foreach( object obj in action.GetEnabledObjects() )
			{
				MenuItem menu = obj as MenuItem;
				if( menu != null )
				{
					MainMenu mainMenu = menu.GetMainMenu();
					if( mainMenu != null )
					{
						if( mainMenuItemText != null )
						{
							menu.Text = mainMenuItemText;
						}
						// A menu item under the main menu takes only the main text, and one under
						// a context menu only the context text. A null text leaves the current
						// text unchanged.
						continue;
					}
					ContextMenu contextMenu = menu.GetContextMenu();
					if( contextMenu != null )
					{
						if( contextMenuItemText != null )
						{
							menu.Text = contextMenuItemText;
						}
						continue;
					}
				}

				ToolStripItem tsi = obj as ToolStripItem;
				if (tsi != null)
				{
					// Unlike the other cases, a null text is assigned here as it is.
					tsi.Text = mainMenuItemText;
					continue;
				}

				CheckBox chk = obj as CheckBox;
				if (chk != null)
				{
					if (mainMenuItemText != null)
					{
						chk.Text = mainMenuItemText;
					}
					continue;
				}

				ToolBarButton tbb = obj as ToolBarButton;
				if( tbb != null )
				{
					if( toolBarButtonToolTipText != null )
					{
						tbb.ToolTipText = toolBarButtonToolTipText;
					}
					continue;
				}

				// Set dynamic text on action object
				if (obj is ISolmetorActionObject)
				{
					ISolmetorActionObject ctlActionObj =  obj as ISolmetorActionObject;
					ctlActionObj.MenuText = mainMenuItemText;
					ctlActionObj.ContextMenuText = contextMenuItemText;
					ctlActionObj.ToolTipText = toolBarButtonToolTipText;
				}
			}
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public static void SetDynamicText( SolmetorAction action, string text )
		{
			// Ampersands mark menu mnemonics and are stripped from the tooltip. The text must not
			// be null.
			SetDynamicText( action, text, text, text.Replace( "&", "" ) );
		}


		// Sets the image index property of the tool bar buttons.
		// It is the developer's responsibility to set up the imagelist for the buttons
		// Eg. If an action is bound to 2 buttons, 1 each for Jog+ and Jog-, then Button 1 should have images 0 and 1; Button 2 has 2 and 3. Pass in the value 0 and 2 for Jog+ and Jog-.

		[EditorBrowsable( EditorBrowsableState.Never )]
		public static void SetDynamicImageIndex( SolmetorAction action, int imageIndex )
		{
			if( action.IsDisposed )
				return;
			action.SetDynamicImageIndex( imageIndex );
		}


		private void SetDynamicImageIndex( int imageIndex )
		{
			int mask;
			foreach( object obj in GetEnabledObjects() )
			{
				if( obj is MenuItem || obj is ToolStripItem || obj is Control )
				{
					// No Icons for these.
					continue;
				}
				else if( obj is ToolBarButton )
				{
					// The caller passes the base of an image pair; bit 0 is dropped and replaced
					// by the enabled state. Example: passing 2 gives 3 when enabled and 2 when
					// disabled, so Jog- uses images 2 and 3.
					mask = imageIndex & -2;
					((ToolBarButton)obj).ImageIndex = mask | ( mEnabled ? 1 : 0 );
				}
				else if( obj is ISolmetorActionObject)
				{
					ISolmetorActionObject ctrlActionObj = obj as ISolmetorActionObject;
					if( !mUseImages )
					{
						mask = imageIndex & -2;
						ctrlActionObj.ImageIndex = mask | (mEnabled ? 1 : 0);
					}
				}

			}
		}


		#region Visibility handling

		/// <summary>
		/// Call this static method to set the visibility of a control that follows the action's visibility.
		/// The control being passed in, may be a ToolBarButton, a MainMenu.MenuItem, or an ISolmetorAection.
		/// If the action has its Suppressed property set, the control will not be visible.
		/// However, if the action has its Suppressed property clear, the control can be set to hidden
		/// by calling the SetControlVisible method directly.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public static void SetControlVisible( SolmetorAction action, object control, bool visible )
		{
			if( action.IsDisposed )
				return;

			if( !visible )
			{
				// The list is created lazily, and each control is listed at most once.
				if( action.mHiddenControls == null )
				{
					action.mHiddenControls = new ArrayList();
				}
				if( !action.mHiddenControls.Contains( control ) )
				{
					action.mHiddenControls.Add( control );
				}
			}
			else
			{
				if( action.mHiddenControls != null )
				{
					action.mHiddenControls.Remove( control );
				}
			}
			action.UpdateControlsVisibility();
		}

		#endregion

		internal bool IsDisposed
		{
			get
			{
				return mIsDisposed;
			}
		}


		/// <summary>
		/// Shows error to the user 
		/// This can be configured to display a different message by setting this callback.
		/// </summary>
		[ComVisible( false )]
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public static Action<Exception> ErrorEncountered;
		[EditorBrowsable( EditorBrowsableState.Never )]
		public static void ShowError( Exception ex )
		{
			// Copied to a local so a concurrent reset to null cannot occur between the check and
			// the call.
			Action<Exception> ErrHandler = ErrorEncountered;
			if( ErrHandler != null )
			{
				ErrHandler( ex );
			}
			else
			{
				MessageBox.Show( ex.Message, global::Cognex.InSight.Resources.InSight.UnableToCompleteAction, MessageBoxButtons.OK, MessageBoxIcon.Hand );
			}
		}

		#endregion  // Static Methods

		#region ISolmetorAction Members  only necessary for returning to COM clients

		bool Cognex.InSight.Controls.Internal.ComInterop.ISolmetorAction.Enabled
		{
			get
			{
				return this.Enabled;
			}
		}

		bool Cognex.InSight.Controls.Internal.ComInterop.ISolmetorAction.Suppressed
		{
			get
			{
				return this.Suppressed;
			}
			set
			{
				this.Suppressed = value;
			}
		}

		void Cognex.InSight.Controls.Internal.ComInterop.ISolmetorAction.Execute()
		{
			this.Execute();
		}

		#endregion

		#region Event handlers

		internal virtual void OnClick( object sender, EventArgs e )
		{
			try
			{
				this.Execute();
			}
			catch( Exception ex )
			{
				// When set, the exception escapes to the application's unhandled-exception handler
				// instead of appearing in a message box.
				if( RethrowExecuteExceptions )
				{
					throw;
				}
				ShowError( ex );
			}
		}


		//
		// Only execute if the clicked button is bound to this action
		internal virtual void OnButtonClick( object sender, ToolBarButtonClickEventArgs e )
		{
			// A toolbar may still raise ButtonClick after disposal, because only the parents of
			// buttons still in the list are unhooked.
			if( IsDisposed )
			{
				// No point in running this function if this SolmetorAction is disposed.
				return;
			}
			if( BoundToButton( e.Button ) )
			{
				try
				{
					this.Execute();
				}
				catch( Exception ex )
				{
					if( SolmetorAction.RethrowExecuteExceptions )
					{
						throw;
					}
					SolmetorAction.ShowError( ex );
				}
			}
		}


		internal bool BoundToButton( ToolBarButton btn )
		{
			return ( mToolBarButtons != null && mToolBarButtons.Contains( btn ) );
		}

		private void UpdateEnabledState()
		{
			if( !IsDisposed )
			{
				// The effective state is mCanBeEnabled unless the action is suppressed. Setters,
				// icons and EnabledChanged run only when that state really changes, in this order,
				// so listeners see controls already updated.
				bool old_enabled_state = mCanBeEnabled;
				if( mSuppressed )
				{
					old_enabled_state = false;
				}
				if( mEnabled != old_enabled_state )
				{
					mEnabled = old_enabled_state;

					if( mEnabledHandler != null )
					{
						mEnabledHandler( old_enabled_state );
					}
					UpdateControlIcons();
					if( EnabledChanged != null )
					{
						EnabledChanged( this, EventArgs.Empty );
					}
				}
			}
		}

		// This function can be called to force a refresh of the icon state when the state
		// of the tool bar has changed
		protected void UpdateControlIcons()
		{
			if( !IsDisposed )
			{
				foreach( object obj in GetEnabledObjects() )
				{
					UpdateControlIcon( obj );
				}
			}
		}


		private void UpdateControlIcon( object obj )
		{
			int mask;
			if( obj is MenuItem || obj is ToolStripItem || obj is Control )
			{
				// No Icons for these.
				return;
			}
			else if( obj is ToolBarButton )
			{
				// Clears bit 0 of the current index and sets it from mEnabled, so images come in
				// pairs: even index is the disabled image, the next odd one the enabled image.
				// Example: index 6 or 7 becomes 7 when enabled and 6 when disabled.
				if( ( (ToolBarButton)obj ).ImageIndex < 0 )
				{
					return;
				}
				mask = ( (ToolBarButton)obj ).ImageIndex & -2;
				( (ToolBarButton)obj ).ImageIndex = mask | (mEnabled ? 1 : 0);
				return;
			}
			else if( obj is ISolmetorActionObject )
			{
				ISolmetorActionObject ctrlActionObj = obj as ISolmetorActionObject;
				if( mUseImages )
				{
					// Only an exact 32x32 icon size gets the large images; any other size gets the
					// 16-pixel pair.
					if( ctrlActionObj.IconSize.Width == 32 && ctrlActionObj.IconSize.Height == 32 )
					{
						ctrlActionObj.Image = mEnabled ? mEnabledImage32 : mDisabledImage32;
					}
					else
					{
						ctrlActionObj.Image = mEnabled ? mEnabledImage16 : mDisabledImage16;
					}
				}
				else
				{
					mask = ctrlActionObj.ImageIndex & -2;
					ctrlActionObj.ImageIndex = mask | (mEnabled ? 1 : 0);
				}
			}
		}

		private void UpdateControlsVisibility()
		{
			if( !IsDisposed )
			{
				foreach( object obj in GetEnabledObjects() )
				{
					UpdateControlVisibility( obj );
				}
			}
		}


		private void UpdateControlVisibility( object obj )
		{
			// Menu items fall through, but they are not ISolmetorActionObject, so only Suppressed
			// affects them. SetControlVisible's hidden list applies only to ISolmetorActionObject.
			if( obj is MenuItem )
			{
				( (MenuItem)obj ).Visible = !mSuppressed;
			}

			if (obj is ToolStripItem)
			{
				((ToolStripItem)obj).Visible = !mSuppressed;
				return;
			}


			if( obj is ISolmetorActionObject )
			{
				ISolmetorActionObject ctl = obj as ISolmetorActionObject;
				// A suppressed action hides the control regardless of the hidden list.
				ctl.Visible = !mSuppressed && !IsHidden( obj );
			}
		}


		private bool IsHidden( object control )
		{
			return ( mHiddenControls != null && mHiddenControls.Contains( control ) );
		}

		#endregion // Handlers.

		readonly bool mUseImages;

		SolmetorAction.ActionHandler mActionHandler;
		SolmetorAction.EnabledHandler mEnabledHandler;

		ISolmetorActionObject actionObject = null;

		bool mEnabled = false;
		bool mCanBeEnabled = false;
		bool mSuppressed = false;
		bool mIsDisposed = false;

		ArrayList mHiddenControls = null;
		List<ToolBarButton> mToolBarButtons = null;
		Keys[] mShortcutKeys;       // Unlike a toolite, an action can have more than one bound keys. They all mean the same thing.
		// we use the SolmetorAction as a node for a linked list.
		SolmetorAction mNextShortcutAction;

		private Bitmap mEnabledImage16;        // These images are used for
		private Bitmap mDisabledImage16;       // ISolmetorActionObjects
		private Bitmap mEnabledImage32;
		private Bitmap mDisabledImage32;

		private bool disposed = false;

		// See notes in RethrowExecuteExceptions
		static bool sRethrowExecuteExceptions = false;
	}
}
