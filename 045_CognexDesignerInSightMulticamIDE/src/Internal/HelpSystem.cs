/*
 * Supplies the InSight help content for the multicam IDE. The constructor points the base help
 * system at a compiled HTML help file and fills ContentMappings, which pairs namespace-qualified
 * type names of views, editors, models and controllers with topic pages. Several names share one
 * page, such as the independent I/O topic.
 */
namespace Cognex.Designer.InSight.Multicam.IDE.Internal
{
    using System.Composition;
    using System.IO;
    using System.Reflection;


    /// <summary>
    /// Exported through System.Composition under the IHelpSystem contract.
    /// </summary>
    [Export(typeof(Cognex.Documentation.IHelpSystem))]
    internal class HelpSystem : HelpSystemBase
    {
        private string AssemblyDirectory
        {
            get
            {
                // CodeBase is a file URI rather than a plain path, so it is converted to a local
                // path first.
                return Path.GetDirectoryName(new System.Uri(typeof(HelpSystem).Assembly.CodeBase).LocalPath);
            }
        }

        public HelpSystem()
        {
            // The help file is looked up in an InSight subfolder of this assembly's directory, so
            // it must be deployed at that relative location.
            this.HelpFilePath = Path.Combine(this.AssemblyDirectory, "InSight", "AllProducts.chm");

            this.DefaultTopic = "InSight-ProductsAndComparison.html";

            // The wildcard entry takes the value DefaultTopic holds at this point, so it names the
            // same page as the default topic.
            this.ContentMappings.Add("*", this.DefaultTopic);

            // Keys are type names held as plain strings, so they do not follow a type when it is
            // renamed or moved to another namespace.
            this.ContentMappings.Add("Cognex.Designer.InSight.3DRobotCalibration.InSight3DCalibrationController", "InSightClassicTools.html");

            this.ContentMappings.Add("Cognex.Designer.InSight.D900.D900Connection", "MulticamProductOverview.html");

            this.ContentMappings.Add("Cognex.Designer.InSight.Multicam.IDE.Internal.CoaxiaAdvancedNodeView", "MulticamFavoredExplorer.html");

            this.ContentMappings.Add("Cognex.Designer.InSight.Multicam.IDE.Internal.CoaxiaAdvancedSettingsPageView", "MulticamDeviceSettings.html");

            this.ContentMappings.Add("Cognex.Designer.InSight.Multicam.IDE.Internal.DiscreteIOGluelessVisionSettingsView", "MulticamDefaultIOGlueless.html");

            this.ContentMappings.Add("Cognex.Designer.InSight.Multicam.IDE.Internal.DiscreteIOIndependentLines", "MulticamDefaultIOIndependent.html");

            this.ContentMappings.Add("Cognex.Designer.InSight.Multicam.IDE.Internal.MulticamDeviceExplorer", "MulticamFavoredExplorer.html");

            this.ContentMappings.Add("Cognex.Designer.InSight.Multicam.IDE.Internal.MulticamIndependentIOEditor", "MulticamDefaultIOIndependent.html");

            this.ContentMappings.Add("Cognex.Designer.InSight.Multicam.IDE.Internal.MulticamIndependentIOSettingsView", "MulticamDefaultIOIndependent.html");

            this.ContentMappings.Add("Cognex.Designer.InSight.Multicam.IDE.RequestImageToolEditor", "MulticamDefaultRequestImageTools.html");

            this.ContentMappings.Add("Cognex.Designer.InSight.Multicam.IO.IDE.MulticamIndependentIOSettingsController", "MulticamDefaultIOIndependent.html");

            this.ContentMappings.Add("Cognex.Designer.InSight.Multicam.RequestImage.IDE.OIRequestImageToolModel", "MulticamExternalTriggerStaticRequestImageExternal.html");
        }
    }
}
