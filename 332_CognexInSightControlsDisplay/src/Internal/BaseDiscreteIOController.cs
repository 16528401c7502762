/*
 * Abstract base for discrete I/O controllers: it holds the connected sensor and its settings, and
 * runs derived-class hooks when they are assigned. Assigning a non-null Settings runs
 * OnSettingsChanged and then InitializeControlGui. Assigning null is stored without notifying
 * anyone. IOSettings exposes the active I/O module lines of the current settings. A static
 * On/Off/None force list is shared by every instance.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.Controls.Display.Internal
{
    public abstract class BaseDiscreteIOController
    {
        protected abstract void InitializeControlGui();

        /// <summary>
        /// Built once by the static constructor in the order On, Off, None. Because it is static,
        /// any change to this list is seen by every controller.
        /// </summary>
        protected static readonly List<DiscreteIOForceDisplayItem> sForceItems;
       
        static BaseDiscreteIOController()
        {
            sForceItems = new List<DiscreteIOForceDisplayItem>();
            sForceItems.Add(new DiscreteIOForceDisplayItem() { Text = InSightDisplay.On, Type = DiscreteIOForce.On });
            sForceItems.Add(new DiscreteIOForceDisplayItem() { Text = InSightDisplay.Off, Type = DiscreteIOForce.Off });
            sForceItems.Add(new DiscreteIOForceDisplayItem() { Text = InSightDisplay.None, Type = DiscreteIOForce.None });
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual EasyBuilderSystem EZSystem { get; set; }

        #region Properties
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorInSight InSight
        {
            set
            {
                mInSight = value;
                // The hook runs only for a non-null sensor, so clearing InSight leaves derived
                // state untouched.
                if (mInSight != null)
                    OnInSightChanged();
            }
            get
            {
                return mInSight;
            }
        }
        private SolmetorSettings mSettings;
        public SolmetorSettings Settings
        {
            set
            {
                mSettings = value;
                if (mSettings != null)
                {
                    // OnSettingsChanged runs before InitializeControlGui, so a derived class can
                    // refresh its state from the new settings before its controls are rebuilt.
                    OnSettingsChanged();
                    InitializeControlGui();
                }
            }
            get
            {
                return mSettings;
            }
        }
        protected SolmetorDiscreteIOLines IOSettings
        {
            get
            {
                // With no settings there is no active module, so null comes back and callers must
                // check for it.
                if (mSettings != null)
                    return mSettings.ActiveIOModuleLines;            
                return null;
            }
        }
        #endregion

        private SolmetorInSight mInSight;        
        
        public abstract void OnOK();

        protected virtual void OnSettingsChanged()
        {
        }
        protected virtual void OnInSightChanged()
        {
        }
    }
}
