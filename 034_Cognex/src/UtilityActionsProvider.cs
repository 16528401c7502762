/*
 * Supplies one provider's device utility actions, along with its display name and icon. The base
 * class calls CreateTargetActions to get the action array. Most entries come from the helper
 * returned by CreateHelper. The connect, HMI and project management actions are built here with
 * fixed names, ids, icons and entry points. Icons are loaded through ImageLoader from URIs built
 * by the base class or by UtilityActionsHelper.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;
using Cognex.Designer.Controller.Shell;
using Cognex.Designer.Controller.Shell.Properties;
using Cognex.Designer.Controller.Utilities;
using Cognex.Explorer.Common;
using Cognex.Explorer.Common.Actions;
using ImageResources;
using ResourceLookup;

internal class UtilityActionsProvider : ActionProviderBase
{
    /// <summary>
    /// Initializes a new instance of the <see cref="UtilityActionsProvider"/> class.
    /// </summary>
    public UtilityActionsProvider()
    {
    }

    /// <summary>
    /// Gets the actions provider name.
    /// </summary>
    /// <returns>
    /// The actions provider name.
    /// </returns>
    public override string GetProductName()
    {
        return Resources.InSightVC200MultiCamera;
    }

    /// <summary>
    /// Gets the icon.
    /// </summary>
    /// <returns>
    /// The icon image.
    /// </returns>
    public override BitmapSource LoadIcon()
    {
        try
        {
            // A provider that is not target-specific uses a shared location composed from three
            // resource strings; a target-specific one combines one resource string with the
            // current target name.
            if (!IsTargetSpecific())
            {
                return ImageLoader.LoadImage(ActionProviderBase.ComposeLocation(StringResources.GetString(3124), StringResources.GetString(3138), StringResources.GetString(2968)));
            }

            return ImageLoader.LoadImage(ActionProviderBase.ComposeTargetLocation(StringResources.GetString(3124), GetTargetName()));
        }
        catch (Exception)
        {
            // Any exception in either branch falls back to a default icon. This fallback load sits
            // outside the try, so an exception thrown by it reaches the caller.
            return ImageLoader.LoadImage(ActionProviderBase.ToFallbackUri(StringResources.GetString(3080)));
        }
    }

    /// <summary>
    /// Gets the list of action components belonging to this provider.
    /// </summary>
    /// <returns>
    /// The action components.
    /// </returns>
    protected override ITargetAction[] CreateTargetActions()
    {
        // The array order is the order in which actions are returned. Connect comes first and is
        // the only action built in this class with IsDefault set to true. Each helper-built action
        // makes its own CreateHelper() call.
        return new ITargetAction[]
               {
                   CreateConnectAction(),
                   CreateHelper().CreateFirwmareUpdateAction(),
                   CreateHelper().CreateBackupAction(),
                   CreateHelper().CreateRestoreAction(),
                   CreateHelper().CreateUserSettingsAction(),
                   CreateHelper().CreateStartupSettingsAction(),
                   CreateHelper().CreateNetworkSettingsAction(),
                   CreateHelper().CreateTimeSettingsAction(),
                   CreateHelper().CreateFactoryProtocolAction(),
                   CreateHelper().CreateIdentifyAction(),
                   CreateHelper().CreateRestartAction(),
                   CreateHelper().CreatePasswordResetAction(),
                   CreateHelper().CreateFactoryResetAction(),
                   CreateOpenHmiAction(),
                   CreateProjectManagementAction(),
               };
    }

    /// <summary>
    /// Open HMI action.
    /// </summary>
    /// <returns>The open HMI action.</returns>
    protected ExecutableTargetAction CreateOpenHmiAction()
    {
        // ExecutablePathFormat is a URL rather than a file path, with the $Target.IPAddress$ token
        // written as is before the fixed port 8080. AccessMode is Full, where project management
        // uses Read.
        return new ExecutableTargetAction
               {
                   Name = StringResources.GetString(3156),
                   UniqueId = "OMId$BdaZ22900ba2d4dc48d38070bd8c0b3b89ce",
                   DisplayName = Resources.OpenHMI,
                   Description = "OpenHMI",
                   AccessMode = TargetAccessMode.Full,
                   IsEnabled = true,
                   ExecutablePathFormat = "http://$Target.IPAddress$:8080",
                   Icon = ImageLoader.LoadImage(UtilityActionsHelper.GetActionUri("OpenHMI")),
               };
    }

    /// <summary>
    /// Connect action.
    /// </summary>
    /// <returns>The XProc action document.</returns>
    private XProcDocumentAction CreateConnectAction()
    {
        // The entry point is an .xproc document found through GetConnectEntryPoint. AccessMode is
        // left unset here, unlike the other two locally built actions.
        return new XProcDocumentAction
               {
                   DisplayName = Resources.Connect,
                   Icon = ImageLoader.LoadImage(UtilityActionsHelper.GetActionUri("ConnectCamera")),
                   Name = "Connect",
                   EntryPoint = GetConnectEntryPoint(),
                   IsDefault = true,
                   UniqueId = "OMId$ConnectCamera",
                   IsEnabled = true
               };
    }

    /// <summary>
    /// Project management action.
    /// </summary>
    /// <returns>The project management dialog action.</returns>
    protected XProcDialogAction CreateProjectManagementAction()
    {
        // The dialog opens at 800 by 600 and can be resized with a grip. Its entry point is the
        // file of the assembly that holds ActionsEntryPoint. Is32Bit is false, the multi-target
        // mode is Common, and it needs only Read access.
        return new XProcDialogAction
               {
                   DisplayName = Resources.ProjectManagement,
                   Icon = ImageLoader.LoadImage(UtilityActionsHelper.GetActionUri("ProjectManagement")),
                   Name = "ProjectManagement",
                   UniqueId = "OMId$ProjectManagement",
                   EntryPoint = typeof(ActionsEntryPoint).Assembly.Location,
                   IsDefault = false,
                   Is32Bit = false,
                   MultiTargetMode = Cognex.Explorer.Common.MultiTargetMode.Common,
                   IsEnabled = true,
                   WindowWidth = 800,
                   WindowHeight=600,
                   AccessMode = TargetAccessMode.Read,
                   ResizeMode = ResizeMode.CanResizeWithGrip
               };
    }

    private static string GetConnectEntryPoint()
    {
        // The path is resolved next to the assembly that holds AttachedController. For example, if
        // that assembly sits in folder D, the result is D\design\ActionControl.xproc.
        return Path.Combine(Path.GetDirectoryName(typeof(AttachedController).Assembly.Location), @"design\ActionControl.xproc");
    }
}
