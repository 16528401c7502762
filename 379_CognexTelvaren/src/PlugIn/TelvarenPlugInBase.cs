using System;

using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Services;

using Cognex.Telvaren.PlugIn;
using Cognex.Telvaren.Platform;
using Cognex.Telvaren.ComponentModel.Implementation.SystemGroup;


namespace Cognex.Telvaren.PlugIn
{
    /// <summary>
    /// Implements a Telvaren component model plug in object, which serves as the container for a set of PlugInActions.
    /// The listing and ordering of the individual PlugInActions is accomplished in the PlugInManager, which scans disk
    /// for the presence of DLLs that implement this interface. The performActions method is called whenever this plug-in
    /// is requested to do something - sometimes this is on a per action basis, useful for plug-ins that have actions that
    /// have different usages. This plug in calls the perform methods on its actions whenever requested.
    /// </summary>
    public abstract class TelvarenPlugInBase : ITelvarenPlugIn
    {
        /// <summary>
        /// The custom derived plug in will return descendants of the TelvarenPlugInAction as necessary
        /// for those actions its interested in performing.
        /// </summary>
        protected abstract ITelvarenPlugInAction[] Actions { get; }

        public TelvarenPlugInBase()
        {
            // assign plug in and our index
            int i = 0;
            // Actions is read through the interface during base construction, so derived overrides
            // run before the derived constructor has set its fields; the array must be ready by
            // then. Indices follow array order, starting at 0.
            foreach (ITelvarenPlugInAction a in ((ITelvarenPlugIn)this).Actions)
            {
                a.PlugIn = this;
                a.PlugInIndex = i++;
            }

            // Called after indices are assigned, so loaded show flags line up with the action
            // indices.
            LoadSettings();
        }

        #region ITelvarenPlugIn Members

        ITelvarenPlugInAction[] ITelvarenPlugIn.Actions
        {
            get { return this.Actions; }
        }

        ICloneable ITelvarenPlugIn.Settings
        {
            get { return this.Settings; }
            set { this.Settings = value; }
        }

        /// <summary>
        /// Derived classes should override this in order to support settings capabilities.
        /// By default they are assumed to be null and not customizable.
        /// </summary>
        protected virtual ICloneable Settings
        {
            get { return null; }
            set { }
        }

        Int32 ITelvarenPlugIn.PerformAction(String name, TelvarenPlugInUsage usage, TelvarenPlugInContext context)
        {
            return PerformAction(name, usage, context);
        }

        /// <summary>
        /// This method is called whenever the host or plug in manager want the
        /// plug in to perform an action or have it change its own state in a way that
        /// may be tracked by its internal actions.
        /// </summary>
        /// <returns>Integer specifying number of actions stimulated due to this call</returns>
        protected virtual Int32 PerformAction(String name, TelvarenPlugInUsage usage, TelvarenPlugInContext context)
        {
            int cnt = 0;
            foreach (ITelvarenPlugInAction action in ((ITelvarenPlugIn)this).Actions)
            {
                // If the name of the action matches and the host usage is located inside the hint hints of the action,
                // then stimulate it.
                if (0 == String.Compare(name, action.Name, true)
                    && (usage & action.UsageHint) != 0)
                {
                    ++cnt;

                    // setup its context
                    action.SetContext(context);
                    
                    // and ask it to perform its task
                    action.PerformAction();
                }
            }

            return cnt;
        }

        void ITelvarenPlugIn.SaveSettings()
        {
            object rom_store = Settings;
            // Plug-ins without settings, or a platform without a storage service, silently skip
            // saving.
            if (rom_store == null)
                return;

            ITelvarenSettingsStorageService svc1 = TelvarenPlatformServices.GetService<ITelvarenSettingsStorageService>();
            if (svc1 == null)
                return;

            svc1.SaveSettings(rom_store);
        }
        
        /// <summary>
        /// Allows the derived class to load its specific settings, for example by calling
        /// LoadSettings(Type). Does nothing by default.
        /// </summary>
        protected virtual void LoadSettings()
        {
        }

        protected void LoadSettings(Type type)
        {
            ITelvarenSettingsStorageService svc = TelvarenPlatformServices.GetService<ITelvarenSettingsStorageService>();
            if (svc == null)
                return;

            // A stored object that is not ICloneable becomes null settings.
            Settings = svc.GetSettings(type) as ICloneable;
        }
 
         
        #endregion  
    }
}
