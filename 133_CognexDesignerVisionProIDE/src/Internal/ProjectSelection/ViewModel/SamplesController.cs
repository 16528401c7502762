namespace Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection.ViewModel
{
    /// <summary>
    /// The startup option that SampleProjectsProvider passes on to the plugin manager when it lists the plugins' samples.
    /// No part holds this class; the option's name is not in the sources: it is the plugin manager's
    /// plugin folder override (PluginManager.UpdateSettings), the one option it reads that may be given without a value.
    /// </summary>
    internal static class SamplesController
    {
        public const string SamplesStartupOption = "PluginFolderOverride";
    }
}
