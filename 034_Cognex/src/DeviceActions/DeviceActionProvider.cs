/*
 * Builds the action list and the diagnostic report for one device, with subclasses supplying the
 * title, image and default actions. GetActions gives a device in the Rebooted state the limited
 * set, and otherwise gives the custom or default set depending on HasCustomActions. FillReport
 * copies the Device fields into a report, skips optional fields that are blank, and nests one
 * child node per connected device. The static helpers build keys from localized format strings
 * fetched by numeric id. Device and UtilityActions are dereferenced without null checks, so both
 * must be assigned before the instance methods run.
 */
using Cognex.Designer.Controller.Shell.Internal;
using Cognex.Designer.Controller.Shell.Properties;
using Cognex.Explorer.Common;
using Cognex.Explorer.Common.Actions;
using System.Collections.Generic;
using System.Linq;
using Cognex.Launcher.Sdk;
using Localization;

namespace DeviceActions
{
    internal abstract class DeviceActionProvider
    {
        /// <summary>
        /// GetActions, FillReport and the action builders read this without a null check, so it
        /// must be set first.
        /// </summary>
        public DeviceModel Device { get; set; }

        /// <summary>
        /// Factory for every action returned by CreateFullActions and CreateLimitedActions.
        /// </summary>
        public UtilityActionsHelper UtilityActions { get; set; }

        public abstract string GetTitle();

        public abstract System.Windows.Media.Imaging.BitmapSource GetProductImage();

        /// <summary>
        /// When true, GetActions goes through GetCustomActions instead of calling GetDefaultActions
        /// directly.
        /// </summary>
        protected abstract bool HasCustomActions { get; }

        protected abstract ITargetAction[] GetDefaultActions();

        /// <summary>
        /// Gets the collection of actions that the sensor can take.
        /// </summary>
        public ITargetAction[] GetActions()
        {
            // The Rebooted check comes first, so a rebooted device gets the limited set even when
            // the subclass has custom actions.
            if (this.Device.CurrentState == DeviceModel.State.Rebooted)
            {
                return this.CreateLimitedActions();
            }

            return this.HasCustomActions ? this.GetCustomActions() : this.GetDefaultActions();
        }

        /// <summary>
        /// Returns the context menu associated with this device.
        /// </summary>
        /// <returns>Array of ITargetAction interfaces.</returns>
        protected virtual ITargetAction[] GetCustomActions()
        {
            // This base version falls back to the defaults, so a subclass that reports custom
            // actions without overriding this gets the same list as one that does not.
            return this.GetDefaultActions();
        }

        public string GetEmptyLabel()
        {
            return string.Empty;
        }

        /// <summary>
        /// Adds the device's fields to the device report.
        /// </summary>
        public virtual void FillReport(Cognex.Explorer.Common.Report.TargetReport report)
        {
            // The four rows from here on are always written; a null IP address or string becomes
            // an empty value rather than an exception.
            report.Add(Resources.IpAddress, this.Device.IPAddress?.ToString() ?? string.Empty);
            report.Add(Resources.MacId, this.Device.MacAddress ?? string.Empty);
            report.Add(Resources.Version, this.Device.VersionString ?? string.Empty);
            report.Add(Resources.CurrentState, this.Device.CurrentStateString ?? string.Empty);
            // Optional fields are added only when non-blank, so they are left out of the report
            // instead of appearing empty.
            if (!string.IsNullOrWhiteSpace(this.Device.SerialNumber))
            {
                report.Add(Resources.SerialNumber, this.Device.SerialNumber);
            }
            if (!string.IsNullOrWhiteSpace(this.Device.Model))
            {
                report.Add(Resources.Model, this.Device.Model);
            }
            // User and location are written only as a pair; if either is blank, neither row
            // appears.
            if (!string.IsNullOrWhiteSpace(this.Device.User) &&
                !string.IsNullOrWhiteSpace(this.Device.UserLocation))
            {
                report.Add(Resources.User, this.Device.User);
                report.Add(Resources.UserLocation, this.Device.UserLocation);
            }

            // In the context of what is being conducted, this is deemed the primary action being 
            // done to the device.
            if (this.Device.CurrentUserUse == DeviceModel.UsageType.Edit)
            {
                report.Add(Resources.UserAction, Resources.UserIsMakingChanges);
            }
            else if (this.Device.CurrentUserUse == DeviceModel.UsageType.Maintenance)
            {
                report.Add(Resources.UserAction, Resources.MaintenanceIsOccuring);
            }
            else if (this.Device.CurrentUserUse == DeviceModel.UsageType.Monitor)
            {
                report.Add(Resources.UserAction, Resources.UserIsMonitoring);
            }

            // Usage values other than Edit, Maintenance and Monitor add no UserAction row. The
            // project rows use the same blank-skipping rule as above.
            if (!string.IsNullOrWhiteSpace(this.Device.CurrentlyRunningProjectOrJob))
            {
                report.Add(Resources.CurrentProject, this.Device.CurrentlyRunningProjectOrJob);
            }
            if (!string.IsNullOrWhiteSpace(this.Device.StartupProjectOrJob))
            {
                report.Add(Resources.StartupProject, this.Device.StartupProjectOrJob);
            }
            // Each capability becomes its own row; a null value is passed on as null because of
            // the null-conditional ToString.
            foreach (KeyValuePair<string, object> kvp in this.Device.Capabilties)
            {
                report.Add(kvp.Key, kvp.Value?.ToString());
            }

            // A null list and an empty list both take the else branch.
            if (this.Device.ConnectedDevices != null && this.Device.ConnectedDevices.Any())
            {
                var sensorNode = 
                    new Cognex.Explorer.Common.Report.TargetReportNode(Resources.Sensors);
                
                // The count row precedes the per-device children; three connected devices give the
                // value "3".
                sensorNode.Add(
                    Resources.AttachDevices, 
                    this.Device.ConnectedDevices.Count().ToString());
                foreach (var sens in this.Device.ConnectedDevices)
                {
                    // The node title is the Sensor resource text joined directly to the host name,
                    // with no separator added here.
                    var subNode =
                        new Cognex.Explorer.Common.Report.TargetReportNode(Resources.Sensor + sens.HostName);

                    subNode.Add(Resources.Model, sens.Model);

                    subNode.Add(Resources.Version, sens.VersionString);

                    subNode.Add(
                        Resources.MacId,
                        sens.MacAddress);

                    subNode.Add(Resources.SerialNumber, sens.SerialNumber);

                    sensorNode.Children.Add(subNode);
                }

                report.Children.Add(sensorNode);
            } else
            {
                // With no connected devices, the six listed states report NotAvailable and every
                // other state reports None.
                report.Add(
                    Resources.AttachDevices,
                    (this.Device.CurrentState == DeviceModel.State.Rebooted ||
                     this.Device.CurrentState == DeviceModel.State.ToBeRebooted ||
                     this.Device.CurrentState == DeviceModel.State.BadFirmwareUpdate ||
                     this.Device.CurrentState == DeviceModel.State.Updating ||
                     this.Device.CurrentState == DeviceModel.State.NoNetworkConnect ||
                     this.Device.CurrentState == DeviceModel.State.NoNetworkCommunication) ?
                    Resources.NotAvailable : Resources.None);
            }
        }

        protected virtual ITargetAction[] CreateFullActions()
        {
            // The cast requires the factory to return an XProcBasicAction, otherwise it throws
            // InvalidCastException. Firmware update is first in the list and marked as the
            // default.
            XProcBasicAction bk = (XProcBasicAction)this.UtilityActions.CreateFirwmareUpdateAction();
            bk.IsDefault = true;
            return new ITargetAction[]
            {
                bk,
                this.UtilityActions.CreateBackupAction(),
                this.UtilityActions.CreateRestoreAction(),
                this.UtilityActions.CreateNetworkSettingsAction(),
                this.UtilityActions.CreateIdentifyAction(),
                this.UtilityActions.CreateRestartAction(),
                this.UtilityActions.CreatePasswordResetAction(),
                this.UtilityActions.CreateFactoryResetAction()
            };
        }

        protected virtual ITargetAction[] CreateLimitedActions()
        {
            // The same cast rule applies here, with network settings marked as the default action
            // of the limited set.
            XProcBasicAction network = (XProcBasicAction)this.UtilityActions.CreateNetworkSettingsAction();
            network.IsDefault = true;
            return new ITargetAction[]
            {
                network,
                this.UtilityActions.CreateNetworkSettingsAction(),
                this.UtilityActions.CreateIdentifyAction(),
                this.UtilityActions.CreateRestartAction(),
                this.UtilityActions.CreatePasswordResetAction(),
                this.UtilityActions.CreateFactoryResetAction()
            };
        }

        public static string LocalizeFormat(string text)
        {
            // Looks up a localized format string by id and fills it with the given text.
            return string.Format(GetResourceText(4026), text);
        }

        public static string BuildScopedKey(string name, DeviceModel device)
        {
            // The suffix comes from two tests: Edit versus any other usage, and Local versus any
            // other scope. That gives four resource ids; for example, Edit with Local picks 4204
            // and Monitor with a non-Local scope picks 4238.
            string suffix;
            if (device.CurrentUserUse == DeviceModel.UsageType.Edit)
            {
                suffix = device.NetworkScope == DeviceModel.Scope.Local
                    ? GetResourceText(4204)
                    : GetResourceText(4182);
            }
            else
            {
                suffix = device.NetworkScope == DeviceModel.Scope.Local
                    ? GetResourceText(4262)
                    : GetResourceText(4238);
            }

            // The state is passed as the enum member name produced by ToString.
            return BuildKey(name, device.CurrentState.ToString(), suffix);
        }

        public static string BuildKey(string name, string state, string suffix)
        {
            // The inner format is filled with name, state and suffix, and the result then goes
            // through LocalizeFormat, so the key is formatted twice.
            return LocalizeFormat(string.Format(GetResourceText(4278), name, state, suffix));
        }

        private static string GetResourceText(int id)
        {
            // Every resource lookup in this class goes through this single helper.
            return Localizer.EAaAhHlDxJ(id);
        }
    }
}
