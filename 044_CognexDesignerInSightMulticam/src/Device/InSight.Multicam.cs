/*
 * Camera-control operations for an In-Sight device: a manual trigger, locking or unlocking the
 * focus editors, starting autofocus, and several methods that each read one acquisition setting
 * from the camera and publish it as a notifying property. Each read method first follows InSight,
 * its socket and the socket's acquisition object, and returns without doing anything if any of
 * them is null or the camera state equals the enum's default value. The reads run inside a
 * busyCounter scope and wait on the task's Result. The value is stored in a field, a change
 * notification is raised, and any failure is logged rather than thrown.
 */
using Cognex.Common;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Devices;
using Cognex.Designer.Editor;
using Cognex.Designer.IDE;
using Cognex.Designer.InSight;
using Cognex.Diagnostics.Logging;
using Cognex.InSight;
using Cognex.InSight.Remoting.Serialization;
using System;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.InSight.Multicam.Device
{
    public partial class InSightDevice
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ExecuteManualTrigger()
        {
            // The trace scope is opened before the check so that the whole attempt is covered,
            // including the case where nothing is sent. The finally block disposes it even if
            // ManualTrigger throws.
            IDisposable scope = BeginTraceScope((string)GetResourceString(4212));
            try
            {
                // The trigger is sent only when a camera is attached and its state differs from
                // the enum default; otherwise the call does nothing.
                if (InSight != null && GetCameraState(InSight) != default(SolmetorInSightState))
                {
                    ((SolmetorCogSocketAcq)GetAcquisitionObject(InSight.CogSocket)).ManualTrigger(false);
                }
            }
            finally
            {
                if (scope != null)
                {
                    DisposeObject(scope);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EnableFocusControls(bool enabled)
        {
            // Without focus settings both focus properties are left unchanged, so this call does
            // nothing on such a device.
            if (!HasFocusSettings)
            {
                return;
            }
            // Both properties receive the inverse flag: enabled true makes them editable and false
            // makes them read-only. Each property is looked up by resource key in
            // customPropertiesTable.
            SetRegionPropertyReadOnly((FocusRegionProperty)GetDynamicProperty(customPropertiesTable, GetResourceString(1898)), !enabled);
            SetAutofocusPropertyReadOnly((AutofocusProperty)GetDynamicProperty(customPropertiesTable, GetResourceString(1676)), !enabled);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [AsyncStateMachine(typeof(AutofocusStateMachine))]
        public void Autofocus()
        {
            // Autofocus returns to its caller as an async void method, and the work runs in
            // AutofocusStateMachine, started here with state -1. Callers therefore cannot await
            // completion, and exceptions from the machine do not reach them.
            AutofocusStateMachine stateMachine = default(AutofocusStateMachine);
            stateMachine.Device = this;
            stateMachine.Builder = CreateAsyncVoidBuilder();
            stateMachine.State = -1;
            AsyncVoidMethodBuilder builder = stateMachine.Builder;
            builder.Start<AutofocusStateMachine>(ref stateMachine);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshExposure()
        {
            SolmetorInSight inSight = InSight;
            Cognex.InSight.Internal.SolmetorCogSocket socket = inSight != null ? inSight.CogSocket : null;
            object acquisition = socket != null ? GetSocketAcquisition(socket) : null;
            // Same guard as in the other read methods: a missing InSight, socket or acquisition,
            // or a default state, keeps the cached value and sends no notification.
            if (acquisition == null || InSight.State == default(SolmetorInSightState))
            {
                return;
            }
            try
            {
                // The busyCounter stays raised for the read and the notification. It drops again
                // when the scope is disposed, also when an exception leaves the block.
                using ((IDisposable)IncrementScopedCounter(busyCounter))
                {
                    // Result blocks the calling thread until the camera answers. The value is
                    // cached first and the notification then sends that cached value.
                    CachedFocusPosition = ((SolmetorCogSocketAcq)GetAcquisitionObject(GetCogSocket2(InSight))).GetAcqSetting<double>(FormatResourceText((string)GetResourceString(3984))).Result;
                    this.SetValueAndNotify<double>(CachedFocusPosition, SecureResourceLoader.DecryptString(4004));
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, so a failed read leaves the previous CachedFocusPosition
                // in place.
                LogErrorException(_log, GetResourceString(4258), ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadFocusRegion()
        {
            SolmetorInSight inSight = InSight;
            Cognex.InSight.Internal.SolmetorCogSocket socket = inSight != null ? inSight.CogSocket : null;
            object acquisition = socket != null ? GetSocketAcquisition(socket) : null;
            if (acquisition == null || InSight.State == default(SolmetorInSightState))
            {
                return;
            }
            try
            {
                using ((IDisposable)IncrementScopedCounter(busyCounter))
                {
                    SolmetorCogRegion region = ((Cognex.InSight.Internal.SolmetorCogSocket)GetCogSocket2(InSight)).Acq.GetAcqSetting<SolmetorCogRegion>((string)ResolveResourceText(GetResourceString(4346))).Result;
                    // Each load wraps the camera region in a new ToolboxAdjustableRegion, which
                    // replaces the previous focusRegion object rather than updating it.
                    focusRegion = new ToolboxAdjustableRegion(region);
                    this.SetValueAndNotify<ToolboxAdjustableRegion>(focusRegion, (string)GetResourceString(1898));
                }
            }
            catch (Exception ex)
            {
                LogErrorException(_log, SecureResourceLoader.DecryptString(4362), ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshGain()
        {
            SolmetorInSight inSight = InSight;
            // This variant reaches the socket through GetCogSocket and the state through
            // GetCameraState instead of the properties, but applies the same null and
            // default-state guard.
            object socket = inSight != null ? GetCogSocket(inSight) : null;
            object acquisition = socket != null ? GetSocketAcquisition(socket) : null;
            if (acquisition == null || GetCameraState(InSight) == default(SolmetorInSightState))
            {
                return;
            }
            try
            {
                using (IDisposable counterScope = busyCounter.Increment())
                {
                    CachedIlluminationIntensity = ((SolmetorCogSocketAcq)GetAcquisitionObject(InSight.CogSocket)).GetAcqSetting<double>((string)ResolveDisplayText(SecureResourceLoader.DecryptString(4144))).Result;
                    this.SetValueAndNotify<double>(CachedIlluminationIntensity, (string)GetResourceString(4166));
                }
            }
            catch (Exception ex)
            {
                _log.ErrorException((string)GetResourceString(4446), ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadIlluminationMode()
        {
            SolmetorInSight inSight = InSight;
            Cognex.InSight.Internal.SolmetorCogSocket socket = inSight != null ? inSight.CogSocket : null;
            object acquisition = socket != null ? GetSocketAcquisition(socket) : null;
            if (acquisition == null || InSight.State == default(SolmetorInSightState))
            {
                return;
            }
            try
            {
                using ((IDisposable)IncrementScopedCounter(busyCounter))
                {
                    // The setting arrives as a long and is converted to int before it is checked.
                    int mode = (int)((Cognex.InSight.Internal.SolmetorCogSocket)GetCogSocket2(InSight)).Acq.GetAcqSetting<long>((string)ResolveDisplayText(SecureResourceLoader.DecryptString(4034))).Result;
                    // The mode is accepted only if its decimal text is a key of
                    // IlluminationModeValues; for example, mode 2 must appear as the key "2". An
                    // unknown value is ignored, so illuminationMode keeps its old value and no
                    // notification is raised.
                    if (((SolmetorCogIlluminationSettings)ReadIllumination(acquisitionSettings)).IlluminationModeValues.ContainsKey(mode.ToString()))
                    {
                        illuminationMode = (IlluminationMode)mode;
                        this.SetValueAndNotify<IlluminationMode>(illuminationMode, (string)GetResourceString(4046));
                    }
                }
            }
            catch (Exception ex)
            {
                LogErrorException(_log, SecureResourceLoader.DecryptString(4550), ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshIntegerSetting()
        {
            SolmetorInSight inSight = InSight;
            object socket = inSight != null ? GetCogSocket(inSight) : null;
            object acquisition = socket != null ? GetSocketAcquisition(socket) : null;
            if (acquisition == null || GetCameraState(InSight) == default(SolmetorInSightState))
            {
                return;
            }
            // When the illumination settings report no support for bank enables, the method
            // returns before the busy counter is raised or the camera is read.
            if (!GetBankEnablesSupported(ReadIllumination(acquisitionSettings)))
            {
                return;
            }
            try
            {
                using ((IDisposable)IncrementScopedCounter(busyCounter))
                {
                    CachedLightBankEnables = (int)((SolmetorCogSocketAcq)GetAcquisitionObject(InSight.CogSocket)).GetAcqSetting<long>((string)ResolveDisplayText(SecureResourceLoader.DecryptString(4082))).Result;
                    this.SetValueAndNotify<int>(CachedLightBankEnables, (string)GetResourceString(4108));
                }
            }
            catch (Exception ex)
            {
                LogErrorException(_log, GetResourceString(4644), ex);
            }
        }
    }
}
