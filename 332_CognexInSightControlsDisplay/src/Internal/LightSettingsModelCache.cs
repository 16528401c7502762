using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;

using Cognex.InSight.Controls.UI;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal {
    /// <summary>
    /// A snapshot of the light settings model plus exposure, written back in one ordered pass only
    /// when IsDirty is set.
    /// </summary>
    internal sealed class LightSettingsModelCache {
        private readonly LightSettingsModel mModel;
        private readonly SolmetorAcquisitionExposure mExposure;

        public LightSettingsModelCache(LightSettingsModel model, SolmetorAcquisitionExposure exposure) {
            IsDirty = false;
            mModel = model;
            mExposure = exposure;
            Cache();
        }

        public bool IsDirty {
            get;
            set;
        }

        /// <summary>
        /// Read live from the model each time rather than cached.
        /// </summary>
        public bool AlwaysOnSupported {
            get { return mModel.TryGet(m => m.AlwaysOnSupported, false); }
        }

        public float Exposure {
            get;
            private set;
        }

        public LightBankEnabledFlags BankEnables {
            get;
            private set;
        }

        public bool IsInternal {
            get;
            private set;
        }

        public bool IsExternal {
            get;
            private set;
        }

        public float InternalIntensity {
            get;
            private set;
        }

        public float ExternalIntensity {
            get;
            private set;
        }

        public bool ExternalPolarity {
            get;
            private set;
        }

        public bool AlwaysOn {
            get;
            private set;
        }

        public bool StrobeOnTrigger {
            get;
            private set;
        }

        public void Cache() {
            // Each default here is used only when the model read fails.
            Exposure = mModel.TryGet(m => m.Exposure, 8f);
            BankEnables = mModel.TryGet(m => m.BankEnables, LightBankEnabledFlags.None);
            IsInternal = mModel.TryGet(m => m.IsInternal, false);
            IsExternal = mModel.TryGet(m => m.IsExternal, true);
            InternalIntensity = mModel.TryGet(m => m.InternalIntensity, 100f);
            ExternalIntensity = mModel.TryGet(m => m.ExternalIntensity, 100f);
            ExternalPolarity = mModel.TryGet(m => m.ExternalPolarity, false);
            // When always-on is not supported, AlwaysOn keeps its last value, which starts as
            // false.
            if (AlwaysOnSupported) {
                AlwaysOn = mModel.TryGet(m => m.AlwaysOn, false);
            }
            StrobeOnTrigger = mModel.TryGet(m => m.StrobeOnTrigger, false);
        }

        public void Apply() {
            // Apply does not clear IsDirty; the caller has to reset it.
            if (IsDirty) {
                // -- start by turning both types on if they are both off, so that when we get to 
                // -- setting the priority options they will not cause confusion within the sensor
                mModel.TrySet(m => m.IsInternal, true);
                // The settings below are written while both internal and external lighting are
                // enabled; the enables are set to their cached values only at the end.
                mModel.TrySet(m => m.BankEnables, BankEnables);
                mModel.TrySet(m => m.InternalIntensity, InternalIntensity);
                if (AlwaysOnSupported) {
                    mModel.TrySet(m => m.AlwaysOn, AlwaysOn);
                }
                mModel.TrySet(m => m.IsExternal, true);
                mModel.TrySet(m => m.ExternalIntensity, ExternalIntensity);
                mModel.TrySet(m => m.ExternalPolarity, ExternalPolarity);
                mModel.TrySet(m => m.StrobeOnTrigger, StrobeOnTrigger);
                // -- wait, we have messed them on, turn them off as appropriate
                mModel.TrySet(m => m.IsExternal, IsExternal);
                mModel.TrySet(m => m.IsInternal, IsInternal);
                // Exposure goes last and goes through the acquisition object, not the light model.
                mExposure.TrySet(Exposure);
            }
        }
    }

    /// <summary>
    /// Contains information denoting whether or not persistent light setting information is valid.
    /// </summary>
    internal class LightSettingsValidEventArgs : EventArgs {
        /// <summary>
        /// Initializes a new instance of the <see cref="LightSettingsValidEventArgs"/> class.
        /// </summary>
        /// <param name="isValid">Whether or not persistent light settings are valid.</param>
        /// <param name="warningText"><see cref="LightSettingsModel.WarningText"/>.</param>
        public LightSettingsValidEventArgs(bool isValid, string warningText) {
            IsValid = isValid;
            WarningText = warningText;
        }

        /// <summary>
        /// Gets whether or not the persistent light settings are valid.
        /// </summary>
        public bool IsValid {
            get;
            private set;
        }

        /// <summary>
        /// Gets the textual warning displayed if the current settings combination is questionable.
        /// </summary>
        public string WarningText {
            get;
            private set;
        }
    }
}
