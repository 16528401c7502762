/*
 * A typed view over a system resource's "illumination" child and one property of its "acq" child.
 * Detection, model, description, bank count, intensity range, always-on support, config validity,
 * warning text and exposure are read-only. Bank enables, internal and external enable and
 * intensity, always-on, external polarity and strobe-on-trigger can also be written. Each public
 * property passes straight through to a resource property wrapper built once in the constructor.
 * Three resource change notifications (min intensity, max intensity, exposure) are re-raised as
 * this model's own events with the same arguments. Dispose detaches those forwarding chains.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    using System;
    using System.ComponentModel;
    using Cognex.Telvaren.ComponentModel;
    using Cognex.Common;
    using Cognex.InSight.Controls.Display.Resources;
    using Cognex.InSight.Controls.Internal;
    using Cognex.InSight.Internal;

    internal sealed class LightSettingsModel : IDisposable
    {
        /// <summary>
        /// systemResource must not be null, because Child is called on it straight away; the child
        /// names and property names are fixed strings.
        /// </summary>
        public LightSettingsModel(ITelvarenResource systemResource)
        {
            ITelvarenResource illuminationResource = systemResource.Child("illumination");
            ITelvarenResource acqResource = systemResource.Child("acq");
            mIsDetected = new TelvarenResourceReadOnlyProperty<bool>(illuminationResource, "isDetected");
            mModel = new TelvarenResourceReadOnlyProperty<IlluminationAccessoryType>(illuminationResource, "model");
            mDescription = new TelvarenResourceReadOnlyProperty<String>(illuminationResource, "description");
            mNumBanks = new TelvarenResourceReadOnlyProperty<int>(illuminationResource, "numBanks");
            mMinInternalIntensity = new TelvarenResourceReadOnlyProperty<float>(illuminationResource, "minIntensity");
            mMaxInternalIntensity = new TelvarenResourceReadOnlyProperty<float>(illuminationResource, "maxIntensity");
            mBankEnables = new TelvarenResourceProperty<LightBankEnabledFlags>(illuminationResource, "bankEnables");
            mInternalEnabled = new TelvarenResourceProperty<bool>(illuminationResource, "internalEnable");
            mExternalEnabled = new TelvarenResourceProperty<bool>(illuminationResource, "externalEnable");
            mInternalIntensity = new TelvarenResourceProperty<float>(illuminationResource, "internalIntensity");
            mExternalIntensity = new TelvarenResourceProperty<float>(illuminationResource, "externalIntensity");
            mAlwaysOn = new TelvarenResourceProperty<bool>(illuminationResource, "alwaysOn");
            mAlwaysOnSupported = new TelvarenResourceReadOnlyProperty<bool>(illuminationResource, "alwaysOnSupported");
            mIsConfigValid = new TelvarenResourceReadOnlyProperty<bool>(illuminationResource, "isConfigValid");
            mWarningText = new TelvarenResourceReadOnlyProperty<String>(illuminationResource, "warningText");
            // Exposure is the only property read from the acquisition resource rather than the
            // illumination resource; its change event below comes from the same place.
            mExposure = new TelvarenResourceReadOnlyProperty<float>(acqResource, "exposure");
            mExternalPolarity = new TelvarenResourceProperty<bool>(illuminationResource, "externalPolarity");
            mStrobeOnTrigger = new TelvarenResourceProperty<bool>(illuminationResource, "strobeOnTrigger");

            // Each of the three subscriptions made here is undone in Dispose, in the same order.
            mMinIntensityChangedEvent = new TelvarenResourceChangedEvent<float>(illuminationResource, "minIntensityChanged");
            mMinIntensityChangedEvent.Changed += mMinIntensityChangedEvent_Changed;
            mMaxIntensityChangedEvent = new TelvarenResourceChangedEvent<float>(illuminationResource, "maxIntensityChanged");
            mMaxIntensityChangedEvent.Changed += mMaxIntensityChangedEvent_Changed;
            mExposureChangedEvent = new TelvarenResourceChangedEvent<float>(acqResource, "exposureChanged");
            mExposureChangedEvent.Changed += mExposureChangedEvent_Changed;
        }

        /// <summary>
        /// Every getter reads its wrapper's Value on each call, and this class keeps no cached
        /// copy.
        /// </summary>
        public Boolean IsDetected { get { return mIsDetected.Value; } }
        public IlluminationAccessoryType Model { get { return mModel.Value; } }
        public String Description { get { return mDescription.Value; } }
        public int NumBanks { get { return mNumBanks.Value; } }
        public float MinInternalIntensity { get { return mMinInternalIntensity.Value; } }
        public float MaxInternalIntensity { get { return mMaxInternalIntensity.Value; } }
        /// <summary>
        /// Setters write straight to the resource wrapper; any range checks on the values are left
        /// to the wrapper or the device.
        /// </summary>
        public LightBankEnabledFlags BankEnables { get { return mBankEnables.Value; } set { mBankEnables.Value = value; } }
        public Boolean IsInternal { get { return mInternalEnabled.Value; } set { mInternalEnabled.Value = value; } }
        public Boolean IsExternal { get { return mExternalEnabled.Value; } set { mExternalEnabled.Value = value; } }
        public float InternalIntensity { get { return mInternalIntensity.Value; } set { mInternalIntensity.Value = value; } }
        public float ExternalIntensity { get { return mExternalIntensity.Value; } set { mExternalIntensity.Value = value; } }
        public Boolean AlwaysOn { get { return mAlwaysOn.Value; } set { mAlwaysOn.Value = value; } }
        public Boolean AlwaysOnSupported { get { return mAlwaysOnSupported.Value; } }
        public Boolean IsConfigValid { get { return mIsConfigValid.Value; } }
        public String WarningText { get { return mWarningText.Value; } }
        public float Exposure { get { return mExposure.Value; } }
        public Boolean ExternalPolarity { get { return mExternalPolarity.Value; } set { mExternalPolarity.Value = value; } }
        public Boolean StrobeOnTrigger { get { return mStrobeOnTrigger.Value; } set { mStrobeOnTrigger.Value = value; } }

        /// <summary>
        /// Raised with this model as the sender and the resource's own ValueEventArgs passed
        /// through unchanged.
        /// </summary>
        public event ValueEventHandler<float> MinIntensityChanged;
        public event ValueEventHandler<float> MaxIntensityChanged;
        public event ValueEventHandler<float> ExposureChanged;

        private void OnMinIntensityChanged(ValueEventArgs<float> e)
        {
            // Copying the delegate to a local first means a subscriber removed between the null
            // check and the call cannot cause a null invocation.
            var handler = MinIntensityChanged;
            if (handler != null)
                handler(this, e);
        }

        private void OnMaxIntensityChanged(ValueEventArgs<float> e)
        {
            var handler = MaxIntensityChanged;
            if (handler != null)
                handler(this, e);
        }

        private void OnExposureChanged(ValueEventArgs<float> e)
        {
            var handler = ExposureChanged;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Drops the resource's sender and re-raises the same arguments, so subscribers only see
        /// this model.
        /// </summary>
        void mMinIntensityChangedEvent_Changed(object sender, ValueEventArgs<float> e)
        {
            OnMinIntensityChanged(e);
        }

        void mMaxIntensityChangedEvent_Changed(object sender, ValueEventArgs<float> e)
        {
            OnMaxIntensityChanged(e);
        }

        void mExposureChangedEvent_Changed(object sender, ValueEventArgs<float> e)
        {
            OnExposureChanged(e);
        }

        /// <summary>
        /// Our handlers are detached from each event wrapper first, and then each wrapper removes
        /// its own handler. Afterwards the three events are no longer forwarded, while the property
        /// wrappers stay usable.
        /// </summary>
        public void Dispose()
        {
            mMinIntensityChangedEvent.Changed -= mMinIntensityChangedEvent_Changed;
            mMaxIntensityChangedEvent.Changed -= mMaxIntensityChangedEvent_Changed;
            mExposureChangedEvent.Changed -= mExposureChangedEvent_Changed;

            mMinIntensityChangedEvent.RemoveEventHandler();
            mMaxIntensityChangedEvent.RemoveEventHandler();
            mExposureChangedEvent.RemoveEventHandler();
        }

        private readonly TelvarenResourceReadOnlyProperty<Boolean> mIsDetected;
        private readonly TelvarenResourceReadOnlyProperty<IlluminationAccessoryType> mModel;
        private readonly TelvarenResourceReadOnlyProperty<String> mDescription;
        private readonly TelvarenResourceReadOnlyProperty<int> mNumBanks;
        private readonly TelvarenResourceReadOnlyProperty<float> mMaxInternalIntensity;
        private readonly TelvarenResourceReadOnlyProperty<float> mMinInternalIntensity;
        private readonly TelvarenResourceProperty<LightBankEnabledFlags> mBankEnables;
        private readonly TelvarenResourceProperty<Boolean> mInternalEnabled;
        private readonly TelvarenResourceProperty<Boolean> mExternalEnabled;
        private readonly TelvarenResourceProperty<float> mInternalIntensity;
        private readonly TelvarenResourceProperty<float> mExternalIntensity;
        private readonly TelvarenResourceProperty<Boolean> mAlwaysOn;
        private readonly TelvarenResourceReadOnlyProperty<Boolean> mAlwaysOnSupported;
        private readonly TelvarenResourceReadOnlyProperty<Boolean> mIsConfigValid;
        private readonly TelvarenResourceReadOnlyProperty<String> mWarningText;
        private readonly TelvarenResourceReadOnlyProperty<float> mExposure;
        private readonly TelvarenResourceProperty<Boolean> mExternalPolarity;
        private readonly TelvarenResourceProperty<Boolean> mStrobeOnTrigger;

        /// <summary>
        /// Kept as fields so that Dispose can reach the same event wrappers that the constructor
        /// subscribed to.
        /// </summary>
        private readonly TelvarenResourceChangedEvent<float> mMinIntensityChangedEvent;
        private readonly TelvarenResourceChangedEvent<float> mMaxIntensityChangedEvent;
        private readonly TelvarenResourceChangedEvent<float> mExposureChangedEvent;
    }
}
