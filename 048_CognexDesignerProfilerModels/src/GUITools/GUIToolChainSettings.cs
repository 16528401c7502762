/*
 * Holds serializable display settings for a GUI tool chain: angle and distance precision plus a
 * master profile. Each property setter routes through SetBackingField, which stores the value and
 * raises SettingsChanged with the property's name only when the value actually differs.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using Cognex.Designer.EZ.Common.Data;
using Cognex.Designer.EZ.Models;
using Cognex.Designer.Profiler.Models.GUITools;
using Cognex.Designer.Profiler.Models.ProfilerTools;

namespace Cognex.Designer.Profiler.Models.GUITools
{
    [DataContract(Name = "GUIToolChainSettings")]
    public class GUIToolChainSettings : IGUIToolChainSettings
    {
        private int _anglePrecision;
        private int _distancePrecision;
        private IProfileData _masterProfile;

        public GUIToolChainSettings()
        {
            Reset();
        }

        public void Reset()
        {
            // These go through the property setters, so subscribers are notified when a reset
            // changes a value. MasterProfile is not touched by Reset.
            AnglePrecision = 1;
            DistancePrecision = 2;
        }
        
        [DataMember]
        public int AnglePrecision
        {
            get { return _anglePrecision; }
            set
            {
                SetBackingField(ref _anglePrecision, value);
            }
        }

        [DataMember]
        public int DistancePrecision
        {
            get { return _distancePrecision; }
            set
            {
                SetBackingField(ref _distancePrecision, value);
            }
        }

        [DataMember]
        public IProfileData MasterProfile
        {
            get { return _masterProfile; }
            set
            {
                SetBackingField(ref _masterProfile, value);
            }

        }

        /// <summary>
        /// Carries the changed property's name in PropertyChangedEventArgs.PropertyName.
        /// </summary>
        public event PropertyChangedEventHandler SettingsChanged;

        protected bool SetBackingField<TField, TValue>(ref TField backingField, TValue newValue,
            [CallerMemberName] string propertyName = null) where TValue : TField
        {
            // With AnglePrecision at 1, assigning 1 returns false and raises nothing. Assigning 3
            // stores 3 and raises SettingsChanged with "AnglePrecision", which CallerMemberName
            // fills in from the calling setter.
            if (EqualityComparer<TField>.Default.Equals(backingField, newValue))
                return false;
            backingField = newValue;
            OnSettingsChanged(propertyName);
            return true;
        }

        protected void OnSettingsChanged([CallerMemberName] string propertyName = null)
        {
            OnSettingsChanged(new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnSettingsChanged(PropertyChangedEventArgs e)
        {
            // The null-conditional call lets Reset run from the constructor before anyone has
            // subscribed.
            SettingsChanged?.Invoke(this, e);
        }
    }
}
