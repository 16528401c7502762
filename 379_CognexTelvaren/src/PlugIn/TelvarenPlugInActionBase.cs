using System;
using System.Drawing;

using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation.SystemGroup;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Platform;
using Cognex.Telvaren.Core;


namespace Cognex.Telvaren.PlugIn
{
    using Strings = Cognex.Telvaren.Core.Strings;
    /// <summary>
    /// A class representing a single plug-in that is handled by TELVAREN.
    /// </summary>
    public abstract class TelvarenPlugInActionBase : ITelvarenPlugInAction
    {
        // The index that is assigned to the action by the plug-in
        private Int32 _plugInIndex = 0;

        // The plug-in that defines this action
        ITelvarenPlugIn _plugIn;

        /// <summary>
        /// The TelvarenPlugInUsage that the action is expected to be hosted in.  This is used as
        /// a filter so that a given plugin will only be loaded in an appropriate context.
        /// </summary>
        private readonly TelvarenPlugInUsage _expectedUsage;

        /// <summary>
        /// The Plug-In Action name. Not shown in any UI, but used for access programatically.
        /// </summary>
        private string _name;

        /// <summary>
        /// The icon to display in the GUI
        /// </summary>
        private ITelvarenImage _icon;

        /// <summary>
        /// Actions may override this as a way to globally hide or force actions to appear
        /// instead of having to override the Visible property.
        /// </summary>
        private bool _shown;

        /// <summary>
        /// The license identifier key that may need to be validated by the license service running
        /// on the platform.
        /// </summary>
        private readonly String _license;
        
        /// <summary>
        /// The access credential that is required to allow the action to proceed.
        /// </summary>
        private string _accessCredential;

        /// <summary>
        /// Plug-in actions may choose to toggle the appearance of 'active' (i.e. working) in the GUI
        /// </summary>
        private bool _latched;

        /// <summary>
        /// The optional screen container that can be used to draw in from setup panels
        /// </summary>
        private ITelvarenScreenContainer _screenContainer;

        /// <summary>
        /// Data set by the host that this plug-in action might be able to make use of
        /// </summary>
        private Object _usageSpecificData;

        // Track the license state of the plug-in.
        private Boolean _licensed = true;

        // The systems this action is allowed to operate on, filled in by SetContext.
        private readonly TelvarenSystemGroup _system = new TelvarenSystemGroup(
            new TelvarenSystemInformation("telvaren-systemgroup://PlugInContext",
                null, string.Empty, string.Empty, string.Empty, "Context", "Context", null,
                string.Empty, null));

        /// <summary>
        /// Defaults every action to licensed and shown; a null name becomes "RUN", which is the
        /// name PerformAction matching will then compare against.
        /// </summary>
        public TelvarenPlugInActionBase(
            TelvarenPlugInUsage usage,
            String name,
            String license,
            String access,
            ITelvarenImage icon
            )
        {
            _expectedUsage = usage;
            _name = name ?? "RUN";
            _icon = icon;
            _license = license;
            _accessCredential = access;
            
            // Watch for changes in license state
            if (!String.IsNullOrEmpty(license))
            {
                // Checked before subscribing, so _licensed holds the real state from the start; an
                // action with no license key stays licensed and never subscribes.
                CheckLicense();
                ILicenseService ls = TelvarenPlatformServices.GetService<ILicenseService>();
                if (ls != null)
                {
                    // The handler is never removed, so the license service keeps a reference to
                    // this action for as long as the service lives.
                    ls.LicenseStateChanged += new EventHandler(ls_LicenseStateChanged);
                }
            }
        }

        #region ITelvarenPlugInAction Members

        String ITelvarenPlugInAction.Name
        {
            get { return this.Name; }
        }

        /// <summary>
        /// If the plug-in action needs to customize it's name in the UI based on state information from
        /// any settings it has, it should override this as well.
        /// </summary>
        protected virtual String Name
        {
            get { return _name; }
            set { _name = value; }
        }

        String ITelvarenPlugInAction.Label
        {
            get { return this.Label; }
        }

        protected abstract String Label { get; }

        String ITelvarenPlugInAction.Description
        {
            get { return this.Description; }
        }

        protected virtual String Description
        {
            // A null Label is replaced by an empty string, so the formatted description never
            // contains the text of a null argument.
            get { return String.Format(Strings._0_PlugInAction, Label ?? String.Empty); }
        }

        ITelvarenImage ITelvarenPlugInAction.Icon
        {
            get { return this.Icon; }
        }

        protected virtual ITelvarenImage Icon
        {
            get { return _icon; }
            set
            {
                // Only a different instance raises VisibleStateChanged; assigning the same image
                // object again does nothing.
                if (!Object.ReferenceEquals(_icon, value))
                {
                    _icon = value;
                    OnVisibleStateChanged();
                }
            }
        }

        Boolean ITelvarenPlugInAction.Enabled
        {
            get { return this.Enabled; }
        }

        protected virtual Boolean Enabled
        {
            get { return true; }
        }

        Boolean ITelvarenPlugInAction.Visible
        {
            get { return this.Visible; }
        }

        protected virtual Boolean Visible
        {
            // Both the per-index show flag and the license must allow it, so an unlicensed action
            // stays hidden even when the user asked to show it.
            get { return Show && this.Licensed; }
        }

        TelvarenPlugInUsage ITelvarenPlugInAction.UsageHint
        {
            get { return UsageHint; }
        }
        
        protected virtual TelvarenPlugInUsage UsageHint
        {
            get { return _expectedUsage; }
        }

        Boolean ITelvarenPlugInAction.Latched
        {
            get { return Latched; }
        }

        /// <summary>
        /// Typically used by a plug-in action that when clicked is going to do something
        /// that will require time before it is completed. This allows the host to notice
        /// and display something cues regarding the status of the action.
        /// </summary>
        protected virtual Boolean Latched
        {
            get { return _latched; }
            set
            {
                if (_latched != value)
                {
                    _latched = value;
                    OnVisibleStateChanged();
                }
            }
        }

        String ITelvarenPlugInAction.AccessCredential
        {
            get { return this.AccessCredential; }
        }

        /// <summary>
        /// Allows actions to specify or change an access credential required to allow the 
        /// action to proceed.
        /// </summary>
        protected virtual String AccessCredential
        {
            get { return _accessCredential; }
            set
            { _accessCredential = value; }
        }

        /// <summary>
        /// Used internally to determine whether an action should be visible. The action may only set this as a means of 
        /// hiding itself, and should never reject in a request to be visible if things are nominal.
        /// </summary>
        Boolean ITelvarenPlugInAction.Show
        {
            get { return Show; }
            set { Show = value; }
        }

        /// <summary>
        /// The action may override this as a way to globally hide or force actions to appear
        /// instead of having to override the Visible property.
        /// </summary>
        protected virtual Boolean Show
        {
            get
            {
                bool value;
                // Without a plug-in or with settings of another type, the action is always shown.
                if ((_plugIn != null) && (_plugIn.Settings is TelvarenPlugInSettingsBase))
                    value = (_plugIn.Settings as TelvarenPlugInSettingsBase).GetShowFlag(_plugInIndex);
                else
                    value = true;
                // Reading Show refreshes the cached _shown, so Shown is only current after Show
                // has been read at least once.
                _shown = value;
                return Shown;
            }

            set
            {
                // Reading Show here also refreshes _shown before the compare, so setting the value
                // it already has neither raises the event nor saves.
                if ((_plugIn != null) && (Show != value))
                {
                    TelvarenPlugInSettingsBase settings = _plugIn.Settings as TelvarenPlugInSettingsBase;
                    if (settings != null)
                    {
                        // The flag lives in the plug-in's settings, not in the action, so it is
                        // persisted and restored along with those settings.
                        settings.SetShowFlag(_plugInIndex, value);
                        OnVisibleStateChanged();

                        // Save the settings in case they're changed.
                        _plugIn.SaveSettings();
                    }
                }
            }
        }


        /// <summary>
        /// Returns the internal state of the 'Show' property, and can be used as a shorthand in derived classes
        /// to avoid reading the plug-in settings.
        /// </summary>
        protected Boolean Shown
        {
            get { return _shown; }
            set { _shown = value; }
        }

        TelvarenColor ITelvarenPlugInAction.ForeColor
        {
            get { return this.ForeColor; }
        }

        /// <summary>
        /// This is an optional way for the plug-in action to override the color of the action if it's going to be
        /// displayed in a 'button' type UI. Unless the action requires a different color than what is displayed by the host
        /// (such as text on top of a red background), then populating this with TelvarenColors.Empty is fine.
        /// </summary>
        protected virtual TelvarenColor ForeColor
        {
            get { return TelvarenColors.Empty; }
        }

        TelvarenColor ITelvarenPlugInAction.BackColor
        {
            get { return this.BackColor; }
        }

        /// <summary>
        /// This is an optional way for the plug-in action to override the color of the action if it's going to be
        /// displayed in a 'button' type UI. Unless the action requires a different color than what is displayed by the host
        /// (such as text on top of a red background), then populating this with TelvarenColors.Empty is fine.
        /// </summary>
        protected virtual TelvarenColor BackColor
        {
            get { return TelvarenColors.Empty; }
        }

        /// <summary>
        /// The action will either be set by a single plug-in, or could also be 
        /// overridden by any other plug-ins or TELVAREN UI code that wants to emulate and invoke the PerformAction
        /// method directly. This is done to make certain actions reusable in the future.
        /// If overriding, an implementor should call the base implementation before anything else is done.
        /// </summary>
        ITelvarenPlugIn ITelvarenPlugInAction.PlugIn
        {
            get
            {
                return this.PlugIn;
            }
            set
            {
                this.PlugIn = value;
            }
        }

        /// <summary>
        /// The action will either be set by a single plug-in, or could also be 
        /// overridden by any other plug-ins or TELVAREN UI code that wants to emulate and invoke the PerformAction
        /// method directly. This is done to make certain actions reusable in the future.
        /// If overriding, an implementor should call the base implementation before anything else is done.
        /// </summary>
        protected virtual ITelvarenPlugIn PlugIn
        {
            get { return _plugIn; }
            set { _plugIn = value; }
        }

        Int32 ITelvarenPlugInAction.PlugInIndex
        {
            get { return PlugInIndex; }
            set
            { PlugInIndex = value; }
        }


        /// <summary>
        /// Plug-Ins are assumed a unique index by the manager. This index
        /// is used later on and is unique across multiple instances of plug-ins that
        /// are independently loaded from disk.
        /// </summary>
        protected virtual Int32 PlugInIndex
        {
            get { return _plugInIndex; }
            set { _plugInIndex = value; }
        }
        
        Boolean ITelvarenPlugInAction.SupportsSetup
        {
            get { return SupportsSetup; }
        }

        protected virtual Boolean SupportsSetup
        {
            get { return false; }
        }

        void ITelvarenPlugInAction.Setup(ITelvarenScreenContainer container)
        {
            Setup(container);
        }

        protected virtual void Setup(ITelvarenScreenContainer container)
        {

        }

        void ITelvarenPlugInAction.SetContext(TelvarenPlugInContext context)
        {
            SetContext(context);
        }

        /// <summary>
        /// Allows plug-in actions to specify which systems they're allowed to operate on.
        /// Some do nothing, some clone just one, some clone the entire list. Filtering of the list
        /// is also allowed. If overriding, an implementor should call the base implementation before
        /// anything else is done.
        /// </summary>
        /// <param name="context"></param>
        protected virtual void SetContext(TelvarenPlugInContext context)
        {
            // The group is cleared first so connections from an earlier context never carry over,
            // even when the new context has none.
            SysGroup.ClearConnections();

            if (context.Connections != null && context.Connections.Length > 0)
            {
                // Elements that are not TelvarenSystemConnection make the cast yield null rather
                // than throw.
                SysGroup.AddConnections(context.Connections as TelvarenSystemConnection[]);
            }

            _screenContainer = context.ScreenContainer;
            _usageSpecificData = context.UsageSpecificData;

            // When the context is changed we need to ensure the UI gets updated with possibly xisible/invisible property changes.
            if (_shown != Show)
            {
                // _shown still holds the value from the last Show read; comparing it to a fresh
                // read detects a visibility change caused by the new context.
                OnVisibleStateChanged();
            }
        }

        void ITelvarenPlugInAction.PerformAction()
        {
            PerformAction();
        }

        protected abstract void PerformAction();

        /// <summary>
        /// The plug-in that has been invoked has completed its task.
        /// This information is used to clear 'latch' like effect buttons,
        /// or reset the status of the part of the UI while things are
        /// 'in-progress'. This overrides the C# event pattern as we
        /// also allow C# to VB.Net interop, whereby events are not
        /// standard.
        /// </summary>
        event EventHandler ITelvarenPlugInAction.ActionCompleted
        {
            add { _actionCompleted += value; }
            remove { _actionCompleted -= value; }
        }

        private event EventHandler _actionCompleted;

        event EventHandler ITelvarenPlugInAction.VisibleStateChanged
        {
            add { _visibleStateChanged += value; }
            remove { _visibleStateChanged -= value; }
        }

        private event EventHandler _visibleStateChanged;

        protected internal void OnVisibleStateChanged()
        {
            // Raised on the calling thread with no marshalling; handlers that touch the UI must
            // cope with that.
            if (_visibleStateChanged != null)
            {
                _visibleStateChanged(this, EventArgs.Empty);
            }
        }

        protected internal void OnActionCompleted()
        {
            if (_actionCompleted != null)
            {
                _actionCompleted(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Licensing and system support

        internal Boolean CheckLicense()
        {
            Boolean bHasLicense = true;
            if (!String.IsNullOrEmpty(_license))
            {
                ILicenseService svcLic = TelvarenPlatformServices.GetService<ILicenseService>();
                // No license service counts as unlicensed when a key is required.
                bHasLicense = svcLic != null && svcLic.IsLicensed(_license, String.Empty);
            }

            // Only a change in state raises the event, so repeated checks with the same result
            // stay quiet.
            if (bHasLicense != _licensed)
            {
                _licensed = bHasLicense;
                OnVisibleStateChanged();
            }

            return _licensed;
        }

        internal void ls_LicenseStateChanged(Object sender, EventArgs e)
        {
            Boolean prevState = _licensed;

            // CheckLicense already raises VisibleStateChanged on a change, so a change here raises
            // it twice.
            if (CheckLicense() != prevState)
            {
                OnVisibleStateChanged();
            }
        }

        protected bool Licensed
        {
            get { return _licensed; }
        }

        protected TelvarenSystemGroup SysGroup
        {
            get { return _system; }
        }

        protected ITelvarenScreenContainer ScreenContainer
        {
            get { return _screenContainer; }
        }
        protected Object UsageSpecificData
        {
            get { return _usageSpecificData; } 
        }


        #endregion
    }
}
