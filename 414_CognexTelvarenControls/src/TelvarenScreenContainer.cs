using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.Controls
{
	/// <summary>
	/// This is Cognex'es flavor of the Microsoft SmartDevice.Net Control. Provides screen
	/// handling and closure, and handles gracefully synchronizing with potential
	/// updates from multiple threads.
	/// </summary>
    public class TelvarenScreenContainer : TelvarenControl, ITelvarenScreenContainer
	{
		#region Constructors

		/// <summary>
		/// Creates the screen container.
		/// </summary>
		public TelvarenScreenContainer() : base()
		{
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// Returns the top screen in the hierarchy.
		/// May return null if no screens are showing.
		/// </summary>
		public ITelvarenScreen CurrentScreen
		{
			// No thread safety requirement - volatile.
			get
			{
				// An empty stack means no screen is showing, and the status message is painted
				// instead.
				if (_screens.Count == 0)
					return null;
				
				// The last screen added is the top of the stack and the one the user sees.
				return _screens[_screens.Count - 1];
			}
		}
		#endregion

        #region Public Events

		/// <summary>
		/// Event raised when the current screen is changed.
		/// </summary>
		public event EventHandler CurrentScreenChanged;

		/// <summary>
		/// Invokes the CurrentScreenChanged event.
		/// </summary>
		protected virtual void OnCurrentScreenChanged()
		{
			if (this.CurrentScreenChanged != null)
				this.CurrentScreenChanged(this, EventArgs.Empty);
		}

        /// <summary>
        /// This is called when a screen is closed.
        /// </summary>
        protected virtual void OnScreenClosed()
        {
        }
		#endregion

        #region Public Methods

        /// <summary>
        /// This will close all running screens and replace them with the specified screen.
        /// </summary>
        /// <param name="screen">The screen to switch to.</param>
        protected void ShowMainScreen(ITelvarenScreen screen)
        {
            // Every stacked screen is closed with Cancel before the new one becomes the only
            // screen.
            this.CloseAllScreens(TelvarenDialogResult.Cancel);
            ShowScreen(screen, null);
        }


        /// <summary>
        /// String to display to the user in the event that this control
        /// cannot display a screen.
        /// </summary>
        /// <remarks>
        /// If this status message is null, no GDI paint calls will be made.
        /// </remarks>
        /// <seealso cref="Invalidate"/>
        public string StatusMessage
        {
            get
            {
                return _statusMessage;
            }
            set
            {
                _statusMessage = value;
                // Repaint so the message appears or changes when no screen is showing.
                this.Invalidate();
            }
        }

        /// <summary>
        /// This is overridden to erase the background if no screens are showing.
        /// Also, any IcnxPaintable class attached to this screen will be painted.
        /// </summary>
        /// <param name="surface"> ITelvarenSurface which provides
        /// the paint canvas.</param>
        protected override void OnPaintBackground(ITelvarenSurface surface)
        {
            base.OnPaintBackground(surface);

            // Status text is drawn only when the stack is empty; a null message draws nothing at
            // all.
            if ((this.CurrentScreen == null) && (_statusMessage != null))
            {
                // Congratulations, you've found where the status text is displayed.
                TelvarenRectangleF bounds = new TelvarenRectangleF(10, 10, Width - 20, 30);
                surface.DrawString(_statusMessage,
                    TelvarenFonts.SansSerifBold3, TelvarenBrushes.Amber, bounds, default(TelvarenStringFormat));
            }
        }

        /// <summary>
        /// Erase the background, using our background paint routines.
        /// We use this approach intentionally because of bugs associated with
        /// drawing a TelvarenControl onto ourselves using the Windows Forms canvas
        /// rather than our own canvas. If those issues ever go away, we should
        /// try drawing the background on all of the controls directly.
        /// </summary>
        private void WipeBackground()
        {
            // this is no longer necessary, as this method was provided to work around
            // a bug in earlier windows, but is no longer required
        }


        /// <summary>
        /// This will show another screen modally (no events can occur while
        /// the screen is being displayed), and when that screen closes with
        /// the specified result code, the pushed screen will be removed and
        /// the original screen returned to.
        /// </summary>
        /// <param name="screen">The screen to be explicitly pushed.</param>
        /// <param name="onClosed">may be null</param>
        public void ShowScreen(ITelvarenScreen screen, TelvarenScreenClosedHandler onClosed)
        {
            // A handler is stored per screen; showing the same screen again with a handler
            // replaces the earlier one.
            if (onClosed != null)
                _closedHandlers[screen] = onClosed;

            if (!screen.QuickTransition)
            {
                WipeBackground();
            }
            
            // Disable the current screen - it will be re-enabled when the new screen closes.
            if (this.CurrentScreen != null)
            {
                // The screen underneath is locked until the new one closes; Screen_Closed unlocks
                // it.
                this.CurrentScreen.AllowUserInput = false;
            }

            TelvarenControl previousScreen = this.CurrentScreen as TelvarenControl;

            // The new screen takes no input until layout and the change event are done.
            screen.AllowUserInput = false;
            screen.ScreenContainer = this;
            _screens.Add(screen);
            TelvarenControl swinScreen = (TelvarenControl)screen;
            // Clears a closed flag left from an earlier showing, so a reused screen can be shown
            // again.
            screen.IsClosed = false;
            // Screen_Closed unsubscribes itself, so each showing adds exactly one subscription.
            screen.Closed += new EventHandler(Screen_Closed);

            // Stop the layout from updating while we perform the layout
            swinScreen.BeginUpdate();
            // By modifying the Dock style to none, we are able to get our base controls to 
            // layout correctly.  If we don't set Dock to none, the Location gets set to 
            // none and Size will be set to clientSize.  This has the negative side effect
            // of getting the local control dock style reset to none.  We have to remember 
            // the initial Dock setting and set it back after the layout is completed.  Controls
            // that would otherwise have been set to none continue to work.  Controls that would
            // have had their dock style set to something other than none, now behave correctly.
            // Something to be aware of is a change in behavior of Anchoring.  Anchoring=Bottom will
            // not work correctly when Dock is set to none.
            DockStyle dock = swinScreen.Dock;
            // The original Dock is stored in dock and restored after the control is added and
            // focused.
            swinScreen.Dock = DockStyle.None;

            this.Controls.Add(swinScreen);
            swinScreen.BringToFront();
            swinScreen.Visible = true;
            if (previousScreen != null)
            {
                // A full-screen overlay hides the screen below; a partial one leaves it visible
                // but disabled.
                if (dock == DockStyle.Fill)
                    previousScreen.Visible = false;
                else
                    previousScreen.Enabled = false;
            }
            swinScreen.Focus();

            // Since the Dock style was changed to none, we need to restore it.
            swinScreen.Dock = dock;
            // This should force a layout to kick off.
            swinScreen.EndUpdate();

            // The event fires after the new screen is top, so CurrentScreen already returns it.
            OnCurrentScreenChanged();            
            screen.AllowUserInput = true;
        }


        /// <summary>
        /// This function will try to close all open screens.
        /// </summary>
        /// <returns>
        /// It returns true if it closes at least one screen.
        /// </returns>
        public bool CloseAllScreens(TelvarenDialogResult dialogResult)
        {
            // While set, Screen_Closed does not re-enable the screen below each closed one.
            _closingAllScreens = true;
            try
            {
                //hide all screens before closing them to reduce the odds
                //of one of them getting into a bad state based on user
                //input and events
                foreach (ITelvarenScreen screen in this._screens)
                {
                    // Every screen is hidden and locked first so none flashes or takes input
                    // mid-teardown.
                    screen.AllowUserInput = false;
                    ((Control)screen).Visible = false;
                }

                bool ret = false;

                // Each Close removes the top screen through Screen_Closed; if a screen stayed on
                // the stack this would loop forever.
                while (CurrentScreen != null)
                {
                    CurrentScreen.Close(dialogResult);
                    ret = true;
                }

                return ret;
            }
            finally
            {
                _closingAllScreens = false;
            }
        }


        /// <summary>
        /// This function will be called when an screen is closed (after the close has occurred).
        /// </summary>
        /// <param name="sender">The screen that was closed.</param>
        /// <param name="e">The arguments passed.</param>
        private void Screen_Closed(object sender, EventArgs e)
        {
            try
            {
                ITelvarenScreen screen = (ITelvarenScreen)sender;
                if (screen == null)
                {
                    return;
                }

                if (!screen.QuickTransition)
                {
                    WipeBackground();
                }

                // Unsubscribed first so closing the screens above cannot call this handler again
                // for the same screen.
                screen.Closed -= new EventHandler(Screen_Closed);
                int index = _screens.IndexOf(screen);
                if (index >= 0)
                {
                    // Any screen stacked above the closed one is closed too, with Destroyed, and
                    // recursively everything above it.
                    if (index + 1 < _screens.Count)
                    {
                        _screens[index + 1].Close(TelvarenDialogResult.Destroyed);
                    }
                }
                _screens.Remove(screen);
                screen.ScreenContainer = null;

                // Some telvaren controls that are added to the top level TelvarenScreenContainer (TelvarenArrow)
                // will throw an exception if the Dock property is changed to something other
                // than .Fill.  The exception is from the Click Event Handler, which will toggle 
                Control screenControl = screen as Control;
                // Left as None for a disposed screen; the finally block only restores Dock on live
                // screens.
                DockStyle dockStyle = DockStyle.None;
                if (!screen.IsDisposed)
                {
                    dockStyle = screenControl.Dock;
                    screenControl.Visible = false;

                    // resetting to 'none', like clicking back to the screen view fixes a bug
                    // opening 'TelvarenScreen' layouts after 'Dock = Bottom' layout is invoked
                    if (screenControl.Dock != DockStyle.Fill)
                    {
                        screenControl.Dock = DockStyle.None;
                    }
                }
                    
                // Read after removal, so this is the screen that was below the closed one, or
                // null.
                TelvarenControl swinCurrentScreen = (TelvarenControl)this.CurrentScreen;

                try
                {
                    //During dispose of TelvarenScreenContainer, the screen is asynchronously being
                    //disposed at the same time.  There is can become a race condition in 
                    //screen.Enabled or screen.Visible where the screen.InvokeRequired becomes false.  
                    //At that point Control.Invoke(...) will throw an exception.  This issue is encountered
                    //when you call TelvarenScreenContainer.Dispose() directly or though the Driver.ResetMainScreen.
                    if (!IsDisposed && Controls.Contains(swinCurrentScreen) && _closingAllScreens == false && swinCurrentScreen != null && !swinCurrentScreen.IsDisposed)
                    {
                        swinCurrentScreen.Enabled = true;
                        //who knows what the screen does to hide itself, so we
                        //have to make sure it is visible that but don't bring it to the front
                        //until the end
                        swinCurrentScreen.Visible = true;
                        swinCurrentScreen.BringToFront();
                        swinCurrentScreen.Focus();
                        this.CurrentScreen.AllowUserInput = true;
                    }

                    //During Dispose of TelvarenScreenContainer, the screens are also being disposed at the same
                    //time. Since both TelvarenScreenContainer.Dispose() and TelvarenScreen.OnClosed are permitted to 
                    //be executed on another thread, there is a race condition.  This could happen in addition
                    //to other race conditions.  The only way to remove this race condition, the entire 
                    //execution order of the code would have to consider control dispose order.
                    //In standard event execution, it assumes that Controls are not removed but rather disposed,
                    //which brings them into a semi-dead state, but the object is still alive (e.g. does 
                    //Control.InvokeRequired still return true).
                    //As noted in TelvarenInputManger.cs, a cross-thread exception using control.Removed and 
                    //control.Added events will crash on some apps (SmartDialog).
                    if (!IsDisposed && Controls.Contains(screenControl) && screen.IsClosed && screen != null && !screen.IsDisposed)
                    {
                        // Only a screen still open and alive is removed here; a disposed control
                        // is left alone.
                        Controls.Remove(screenControl);
                    }
                }
                catch (ObjectDisposedException)
                {
                }
                finally
                {
                    if (!screen.IsDisposed)
                    {
                        // Revert back to it's original value so that we don't leave the object in a bad state.
                        screenControl.Dock = dockStyle;
                    }
                }

                TelvarenScreenClosedHandler foo;
                // The handler is removed before it runs, so it is called at most once per showing.
                if (_closedHandlers.TryGetValue(screen, out foo))
                {
                    _closedHandlers.Remove(screen);
                    try
                    {
                        // The handler gets the result passed to Close; a throw is logged and does
                        // not stop the container.
                        foo(screen.DialogResult);
                    }
                    catch (Exception ex)//This is implicit invocation, don't want people's exceptions proliferating
                    {
                        TelvarenTrace.TraceError("Exception in dialog Closed event handler\r\n" + ex);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged so an error in closing one screen does not propagate to
                // the caller of Close.
                TelvarenApplication.LogCriticalException("Screen_Disposed", ex);
            }

            // Runs even when the close handling above failed or the sender was null.
            OnScreenClosed();
        }

		/// <summary>
		/// Refreshes this control and all of its child controls.
		/// </summary>
		public override void Refresh()
		{
			base.Refresh();
			foreach (Control control in this.Controls)
			{
				control.Refresh();
			}
        }

        #endregion
        #region Private / Protected Fields

        private string _statusMessage;
        private bool _closingAllScreens = false;
        private readonly List<ITelvarenScreen> _screens = new List<ITelvarenScreen>();
		private readonly Dictionary<ITelvarenScreen, TelvarenScreenClosedHandler> _closedHandlers = new Dictionary<ITelvarenScreen, TelvarenScreenClosedHandler>();

		#endregion
	}
}
