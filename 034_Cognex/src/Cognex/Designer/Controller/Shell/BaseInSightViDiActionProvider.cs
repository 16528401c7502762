/*
 * Builds the set of target actions offered for a device, picking one of two subclass-supplied sets
 * depending on whether the device identifier reports a fault. Subclasses implement
 * GetNonFaultedActions and GetFaultedActions and assemble their lists with the protected helpers:
 * a web HMI launcher, a file management dialog, a connect action put at the front of the list, a
 * secure connection configurator and local reset launchers. A connect action needs the feature
 * locator to return an entry point for the device, and a reset launcher needs the device API
 * version to map to a runtime subfolder holding the executable. Helpers that cannot build an
 * action log the reason and return null or skip adding it, so callers get a shorter list instead
 * of an exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using Cognex.Designer.Controller.Shell.Internal;
using Cognex.Designer.Controller.Utilities;
using Cognex.Designer.Controller.Shell.Properties;
using Cognex.Diagnostics.Logging;
using Cognex.Explorer.Common;
using Cognex.Explorer.Common.Actions;
using Cognex.Utilities.Sdk;

namespace Cognex.Designer.Controller.Shell
{
    public abstract class BaseInSightViDiActionProvider
    {
        public const string DesignerFeatureName = "Designer";
        /// <summary>
        /// One static logger, named after the base type, is shared by every subclass instance.
        /// </summary>
        protected static readonly ILogger Logger = LogManager.GetLogger (typeof (BaseInSightViDiActionProvider) );

        private readonly IEntryPointLocator featureLocator;
        private readonly DeviceModel device;
        private readonly UtilityActions utilityActions;

        /// <summary>
        /// The three dependencies are stored as given with no null check and are exposed read-only,
        /// so they stay fixed for the provider's lifetime.
        /// </summary>
        protected BaseInSightViDiActionProvider (UtilityActions utilityActions, IEntryPointLocator featureLocator, DeviceModel device)
        {
            this.utilityActions = utilityActions;
            this.featureLocator = featureLocator;
            this.device = device;
        }

        protected IEntryPointLocator FeatureLocator
        {
            get { return this.featureLocator; }
        }

        protected DeviceModel Device
        {
            get { return this.device; }
        }

        protected UtilityActions UtilityActions
        {
            get { return this.utilityActions; }
        }

        protected abstract IEnumerable <ITargetAction> GetNonFaultedActions ();

        protected abstract IEnumerable <ITargetAction> GetFaultedActions ();

        /// <summary>
        /// The fault state is read on every call, not cached, so the same provider can return
        /// different sets as the device state changes. The subclass sequence is returned as it is,
        /// so any deferred evaluation in it runs when the caller enumerates.
        /// </summary>
        public IEnumerable <ITargetAction> GetActions ()
        {
            if (!Device.AsDeviceIdentifier ().IsFaulted ())
            {
                return GetNonFaultedActions ();
            }
            return GetFaultedActions ();
        }

        /// <summary>
        /// Marked default and enabled, and the executable path format comes from a fixed string,
        /// with no per-device check that anything exists at that path.
        /// </summary>
        protected ExecutableTargetAction CreateLaunchWebHmiAction ()
        {
            ExecutableTargetAction action = new ExecutableTargetAction ()
            {
                Name                     = ClWj2lOjeesNJeOpZF.rb6H98NIu6nSkjWH00.F3hRqJK1tJ(76),
                UniqueId                 = ClWj2lOjeesNJeOpZF.rb6H98NIu6nSkjWH00.F3hRqJK1tJ(116),
                DisplayName              = Shell.Properties.Resources.OpenHMI,
                Description              = Shell.Properties.Resources.OpenHmiActionDescription,
                AccessMode               = TargetAccessMode.ReadWrite,
                IsEnabled                = true,
            };
            action.IsDefault            = true;
            action.ExecutablePathFormat = ClWj2lOjeesNJeOpZF.rb6H98NIu6nSkjWH00.F3hRqJK1tJ(192);
            action.Icon                 = Internal.ImageCache.GetImage (Internal.UtilityActions.GetActionUri (ClWj2lOjeesNJeOpZF.rb6H98NIu6nSkjWH00.F3hRqJK1tJ(254) ) );

            return action;
        }

        /// <summary>
        /// Runs as an out-of-process dialog whose entry point is the assembly that defines
        /// TargetDevice. It opens at a fixed 800 by 600 size, can be resized with a grip, is never
        /// default, and uses the same string for Name and UniqueId.
        /// </summary>
        protected XProcDialogAction CreateFileManagementAction ()
        {
            XProcDialogAction fileLoaderAction = new XProcDialogAction
            {
                DisplayName              = Shell.Properties.Resources.FileManagement,
                Icon                     = Internal.ImageCache.GetImage (Internal.UtilityActions.GetActionUri (ClWj2lOjeesNJeOpZF.rb6H98NIu6nSkjWH00.F3hRqJK1tJ(288) ) ),
                Name                     = ClWj2lOjeesNJeOpZF.rb6H98NIu6nSkjWH00.F3hRqJK1tJ(312),
                UniqueId                 = ClWj2lOjeesNJeOpZF.rb6H98NIu6nSkjWH00.F3hRqJK1tJ(312),
                EntryPoint               = typeof (TargetDevice).Assembly.Location,
                IsDefault                = false,
                Is32Bit                  = false,
                MultiTargetMode          = MultiTargetMode.None,
                IsEnabled                = true,
                WindowWidth              = 800,
                WindowHeight             = 600,
                AccessMode               = TargetAccessMode.ReadWrite,
                ResizeMode               = ResizeMode.CanResizeWithGrip
            };
            return fileLoaderAction;
        }

        /// <summary>
        /// Adds a connect action to the front of the list when the locator gives an entry point and
        /// the action can be built. Otherwise it marks fallbackAction as default, so the caller
        /// still has a default action. This method never adds fallbackAction to the list itself;
        /// the caller must do that.
        /// </summary>
        protected void TryAddConnectActionTo (List <ITargetAction> actionList, XProcAdapterAction fallbackAction)
        {
            string fallbackHliFunctionName = FeatureLocator.GetEntryPoint (Device, ClWj2lOjeesNJeOpZF.rb6H98NIu6nSkjWH00.F3hRqJK1tJ(344) );

            if (string.IsNullOrEmpty (fallbackHliFunctionName) )
            {
                Logger.Log (LogLevel.Debug, ClWj2lOjeesNJeOpZF.rb6H98NIu6nSkjWH00.F3hRqJK1tJ(364) );
                // A null or empty entry point means no connect action is possible, so the fallback
                // becomes the default.
                fallbackAction.IsDefault = true;
                return;
            }

            var connectAction = TryCreateXProcDocumentAction (fallbackHliFunctionName, Shell.Properties.Resources.ConnectsToTheSelectedController, true);

            if (connectAction != null)
            {
                actionList.Insert (0, connectAction);
                return;
            }

            // Reached when building the action failed and TryCreateXProcDocumentAction returned
            // null.
            fallbackAction.IsDefault = true;
        }

        /// <summary>
        /// Unlike the other overload, this one adds a connect action even when no entry point
        /// exists. The action is then disabled and its description explains why, so the user still
        /// sees Connect in the list.
        /// </summary>
        protected void TryAddConnectActionTo (List <ITargetAction> actionList)
        {
            var runnable    = true;
            var description = Shell.Properties.Resources.ConnectsToTheSelectedController;

            string fallbackHliFunctionName = FeatureLocator.GetEntryPoint (Device, ClWj2lOjeesNJeOpZF.rb6H98NIu6nSkjWH00.F3hRqJK1tJ(344) );

            if (string.IsNullOrEmpty (fallbackHliFunctionName) )
            {
                Logger.Log (LogLevel.Debug, ClWj2lOjeesNJeOpZF.rb6H98NIu6nSkjWH00.F3hRqJK1tJ(364) );
                // No entry point; the action is not runnable
                runnable    = false;
                // The description stays empty unless both version strings are present and one of
                // the hints below applies.
                description = String.Empty;

                // If difference in versions, provide a suggestion to the user
                if (!String.IsNullOrWhiteSpace (Device.ApiVersion) && !String.IsNullOrWhiteSpace (Device.RequestedApiVersion) )
                {
                    // Both strings must parse as System.Version. For example, ApiVersion 5.2 with
                    // RequestedApiVersion 5.3, or both equal, gives the firmware update hint,
                    // while 5.4 against 5.3 gives the incompatible-device hint.
                    if (new Version (Device.ApiVersion) <= new Version (Device.RequestedApiVersion) )
                    {
                        // Camera with an older API version
                        description = Shell.Properties.Resources.UpdateTheFirmwareOnTheDeviceOrInstallMatchingViDiApplication;
                    }
                    else if (new Version (Device.ApiVersion) > new Version (Device.RequestedApiVersion) )
                    {
                        // Camera with a newer API version
                        description = Shell.Properties.Resources.DeviceIsNotCompatibleWithViDiApplicationInstallAMoreRecentVersionOfViDi;
                    }
                }
            }

            // The entry point may be null or empty here, and the action is still built, disabled,
            // with whatever description was chosen.
            var connectAction = TryCreateXProcDocumentAction (fallbackHliFunctionName, description, runnable);

            if (connectAction != null)
            {
                // Inserting at index 0 keeps the connect action ahead of whatever the subclass
                // added before.
                actionList.Insert(0, connectAction);
            }
        }

        protected void AddConfigureSecureConnectionAction (List <ITargetAction> actionList)
        {
            // The action is appended only for devices that report support for secure mode
            // configuration, so the list is unchanged otherwise.
            if (this.Device.ConfigureSecureModeIsSupported ())
            {
                actionList.Add (this.UtilityActions.CreateConfigureSecureConnectionAction ());
            }
        }

        protected void AddResetActions (List <ITargetAction> actionList)
        {
            // Reset launchers are offered only for local targets. Factory reset is appended before
            // password reset, neither is default, and each is skipped if its creation returned
            // null.
            if (Device.IsTargetLocal () )
            {
                var factoryResetAction = CreateLaunchLocalConfigureAction (Shell.Properties.Resources.Factory_Reset, ClWj2lOjeesNJeOpZF.rb6H98NIu6nSkjWH00.F3hRqJK1tJ(406),
                  false, ClWj2lOjeesNJeOpZF.rb6H98NIu6nSkjWH00.F3hRqJK1tJ(436), ClWj2lOjeesNJeOpZF.rb6H98NIu6nSkjWH00.F3hRqJK1tJ(468) );

                var passwordResetAction = CreateLaunchLocalConfigureAction (Shell.Properties.Resources.Password_Reset,
                    ClWj2lOjeesNJeOpZF.rb6H98NIu6nSkjWH00.F3hRqJK1tJ(504), false, ClWj2lOjeesNJeOpZF.rb6H98NIu6nSkjWH00.F3hRqJK1tJ(536), ClWj2lOjeesNJeOpZF.rb6H98NIu6nSkjWH00.F3hRqJK1tJ(566) );
                if (factoryResetAction != null)
                {
                    actionList.Add (factoryResetAction);
                }
                if (passwordResetAction != null)
                {
                    actionList.Add (passwordResetAction);
                }
            }
        }

        /// <summary>
        /// Finds the local configuration executable for the device API version and wraps it in a
        /// launch action that passes command as a named argument. It returns null, after logging,
        /// when the version has no runtime subfolder, the file is missing, or any step in the
        /// lookup throws.
        /// </summary>
        protected ExecutableTargetAction CreateLaunchLocalConfigureAction (string name, string description, bool isDefault, string command, string image)
        {
            string executable;
            ExecutableTargetAction action;
            try
            {
                var runtimeSubFolder = ParseRuntimeSubFolder (Device.ApiVersion);

                if (runtimeSubFolder == null)
                {
                    Logger.Error (ClWj2lOjeesNJeOpZF.rb6H98NIu6nSkjWH00.F3hRqJK1tJ(604) );
                    return null;
                }

                // Exceptions from the runtime folder lookup or from Path.Combine are caught below
                // and turn into a null result.
                executable = Path.Combine (Cognex.Designer.Controller.Utilities.RuntimeFolderProvider.Get (runtimeSubFolder), ClWj2lOjeesNJeOpZF.rb6H98NIu6nSkjWH00.F3hRqJK1tJ(670) );

                if (!File.Exists (executable) )
                {
                    Logger.Error (ClWj2lOjeesNJeOpZF.rb6H98NIu6nSkjWH00.F3hRqJK1tJ(742) );
                    return null;
                }
            }
            catch (Exception e)
            {
                Logger.Error (ClWj2lOjeesNJeOpZF.rb6H98NIu6nSkjWH00.F3hRqJK1tJ(842) + e);
                return null;
            }

            action = new ExecutableTargetAction();
            action.Name = ClWj2lOjeesNJeOpZF.rb6H98NIu6nSkjWH00.F3hRqJK1tJ(948);
            // Appending command to the shared name keeps the factory and password reset actions'
            // ids distinct, while their Name stays the same.
            action.UniqueId = ClWj2lOjeesNJeOpZF.rb6H98NIu6nSkjWH00.F3hRqJK1tJ(948) + command;
            action.DisplayName = name;
            action.Description = description;
            action.AccessMode = TargetAccessMode.ReadWrite;
            action.IsEnabled = true;
            action.IsDefault = isDefault;
            action.ExecutablePathFormat = executable;
            action.ArgumentFormat = ClWj2lOjeesNJeOpZF.rb6H98NIu6nSkjWH00.F3hRqJK1tJ(998);
            action.Icon = Internal.ImageCache.GetImage (Internal.UtilityActions.GetActionUri (image) );
            // The named argument carries command into the argument format set above, so one
            // executable serves both reset operations.
            action.Arguments.Add (ClWj2lOjeesNJeOpZF.rb6H98NIu6nSkjWH00.F3hRqJK1tJ(1016), command);

            return action;
        }

        /// <summary>
        /// Only two exact API version strings map to a subfolder. Any other value, including null
        /// or a differently formatted equivalent version, returns null, and then no reset action is
        /// built.
        /// </summary>
        private string ParseRuntimeSubFolder (string apiVersion)
        {
            if (apiVersion == ClWj2lOjeesNJeOpZF.rb6H98NIu6nSkjWH00.F3hRqJK1tJ(1028))
            {
                return ClWj2lOjeesNJeOpZF.rb6H98NIu6nSkjWH00.F3hRqJK1tJ(1056);
            }
            if (apiVersion == ClWj2lOjeesNJeOpZF.rb6H98NIu6nSkjWH00.F3hRqJK1tJ(1042))
            {
                return ClWj2lOjeesNJeOpZF.rb6H98NIu6nSkjWH00.F3hRqJK1tJ(1070);
            }
            return null;
        }

        /// <summary>
        /// Builds the Connect document action, always marked default, with IsEnabled taken from
        /// runnable. Any exception while building it, such as from the icon lookup, is logged and
        /// gives null, which both TryAddConnectActionTo overloads treat as "no connect action".
        /// </summary>
        private XProcDocumentAction TryCreateXProcDocumentAction (string entryPoint, string description, bool runnable)
        {
            try
            {
                return new XProcDocumentAction
                {
                    DisplayName = Shell.Properties.Resources.Connect,
                    Icon        = Internal.ImageCache.GetImage (Internal.UtilityActions.GetActionUri (ClWj2lOjeesNJeOpZF.rb6H98NIu6nSkjWH00.F3hRqJK1tJ(1084) ) ),
                    Name        = ClWj2lOjeesNJeOpZF.rb6H98NIu6nSkjWH00.F3hRqJK1tJ(1110),
                    EntryPoint  = entryPoint,
                    IsDefault   = true,
                    UniqueId    = ClWj2lOjeesNJeOpZF.rb6H98NIu6nSkjWH00.F3hRqJK1tJ(1110),
                    IsEnabled   = runnable,
                    Description = description
                };
            }
            catch (Exception e)
            {
                Logger.Log (LogLevel.Error, ClWj2lOjeesNJeOpZF.rb6H98NIu6nSkjWH00.F3hRqJK1tJ(1128), e);
                return null;
            }
        }
    }
}
