namespace Cognex.Designer.Remote.IDE.Properties;

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
public class Resources
{
    private static global::System.Resources.ResourceManager resourceMan;

    private static global::System.Globalization.CultureInfo resourceCulture;

    internal Resources()
    {
    }

    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public static global::System.Resources.ResourceManager ResourceManager
    {
        get => resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("Cognex.Designer.Remote.IDE.Properties.Resources", typeof(Resources).Assembly));
    }

    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public static global::System.Globalization.CultureInfo Culture
    {
        get => resourceCulture;
        set => resourceCulture = value;
    }

    public static string AlreadyExistsWouldYouLikeToReplaceIt
    {
        get => ResourceManager.GetString("AlreadyExistsWouldYouLikeToReplaceIt", resourceCulture);
    }

    public static string AvailableFreeSpace
    {
        get => ResourceManager.GetString("AvailableFreeSpace", resourceCulture);
    }

    public static string CalculatingAvailableFreeSpace
    {
        get => ResourceManager.GetString("CalculatingAvailableFreeSpace", resourceCulture);
    }

    public static string Cancel
    {
        get => ResourceManager.GetString("Cancel", resourceCulture);
    }

    public static string ConfirmSaveAs
    {
        get => ResourceManager.GetString("ConfirmSaveAs", resourceCulture);
    }

    public static string CouldNotFind0PleaseCheckSpellingAndTryAgain
    {
        get => ResourceManager.GetString("CouldNotFind0PleaseCheckSpellingAndTryAgain", resourceCulture);
    }

    public static string Desktop
    {
        get => ResourceManager.GetString("Desktop", resourceCulture);
    }

    public static string Device
    {
        get => ResourceManager.GetString("Device", resourceCulture);
    }

    public static string DeviceFolderFormatter
    {
        get => ResourceManager.GetString("DeviceFolderFormatter", resourceCulture);
    }

    public static string Downloads
    {
        get => ResourceManager.GetString("Downloads", resourceCulture);
    }

    public static string EnableCommunicationsAndTriggerAndIOProcessing
    {
        get => ResourceManager.GetString("EnableCommunicationsAndTriggerAndIOProcessing", resourceCulture);
    }

    public static string FileName
    {
        get => ResourceManager.GetString("FileName", resourceCulture);
    }

    public static string JobPassword
    {
        get => ResourceManager.GetString("JobPassword", resourceCulture);
    }

    public static string LastModification
    {
        get => ResourceManager.GetString("LastModification", resourceCulture);
    }

    public static string LoactionLabel
    {
        get => ResourceManager.GetString("LoactionLabel", resourceCulture);
    }

    public static string ModelNull
    {
        get => ResourceManager.GetString("ModelNull", resourceCulture);
    }

    public static string MyJobs
    {
        get => ResourceManager.GetString("MyJobs", resourceCulture);
    }

    public static string Name
    {
        get => ResourceManager.GetString("Name", resourceCulture);
    }

    public static string Network
    {
        get => ResourceManager.GetString("Network", resourceCulture);
    }

    public static string NoSuchJobFile
    {
        get => ResourceManager.GetString("NoSuchJobFile", resourceCulture);
    }

    public static string Offline
    {
        get => ResourceManager.GetString("Offline", resourceCulture);
    }

    public static string Online
    {
        get => ResourceManager.GetString("Online", resourceCulture);
    }

    public static string Open
    {
        get => ResourceManager.GetString("Open", resourceCulture);
    }

    public static string OpenFileDialogCaption
    {
        get => ResourceManager.GetString("OpenFileDialogCaption", resourceCulture);
    }

    public static string PasswordDoNotMatch
    {
        get => ResourceManager.GetString("PasswordDoNotMatch", resourceCulture);
    }

    public static string PathConverterDeviceCaption
    {
        get => ResourceManager.GetString("PathConverterDeviceCaption", resourceCulture);
    }

    public static string Paused
    {
        get => ResourceManager.GetString("Paused", resourceCulture);
    }

    public static string Recent
    {
        get => ResourceManager.GetString("Recent", resourceCulture);
    }

    public static string RecentListFileDoesNotExistsAnymore
    {
        get => ResourceManager.GetString("RecentListFileDoesNotExistsAnymore", resourceCulture);
    }

    public static string RecentListFileDoesNotExistsAnymoreCaption
    {
        get => ResourceManager.GetString("RecentListFileDoesNotExistsAnymoreCaption", resourceCulture);
    }

    public static string ReenterPassword
    {
        get => ResourceManager.GetString("ReenterPassword", resourceCulture);
    }

    public static string Running
    {
        get => ResourceManager.GetString("Running", resourceCulture);
    }

    public static string Save
    {
        get => ResourceManager.GetString("Save", resourceCulture);
    }

    public static string SaveFileDialogCaption
    {
        get => ResourceManager.GetString("SaveFileDialogCaption", resourceCulture);
    }

    public static string Seconds
    {
        get => ResourceManager.GetString("Seconds", resourceCulture);
    }

    public static string Size
    {
        get => ResourceManager.GetString("Size", resourceCulture);
    }

    public static string Stopped
    {
        get => ResourceManager.GetString("Stopped", resourceCulture);
    }

    public static string ThisPC
    {
        get => ResourceManager.GetString("ThisPC", resourceCulture);
    }

    public static string WhileOnlineSavePersistentTagsEvery
    {
        get => ResourceManager.GetString("WhileOnlineSavePersistentTagsEvery", resourceCulture);
    }
}
