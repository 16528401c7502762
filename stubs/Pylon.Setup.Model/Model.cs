// Stands in for the setup model's texts (Pylon.Setup.Model.Properties.Resources: the texts are not in the sources,
// so each is read from its name; value not in the sources), its bundle data (Pylon.Setup.Model.BundleModels: the
// packages of the engine's BootstrapperApplicationData.xml beside the application) and its enum helper.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Pylon.Setup.Model
{
    public static class EnumExtensions
    {
        public static bool In<T>(this T value, params T[] values)
        {
            return values.Contains(value);
        }
    }
}

namespace Pylon.Setup.Model.Properties
{
    public static class Resources
    {
        public static string AppTitle => "{0} Setup {1}";
        public static string CancelConfirmationCaption => "Cancel";
        public static string Close => "Close";
        public static string CloseConfirmation => "Do you want to close the setup?";
        public static string Install => "Install";
        public static string LegacyInstallerDetectedCaption => "Legacy installer detected";
        public static string LegacyPylonUninstallCanceledText => "The uninstall of the legacy installation was canceled.";
        public static string LegacyPylonUninstallText => "Uninstalling the legacy installation";
        public static string PackageIsBeingInstalled => "{0} is being installed";
        public static string PackageIsBeingUninstalled => "{0} is being uninstalled";
        public static string PreparingToUninstallInstalledProducts => "Preparing to uninstall the installed products";
        public static string RestartQuestion => "A restart is required. Restart now?";
        public static string Warning => "Warning";
    }
}

namespace Pylon.Setup.Model.BundleModels
{
    public class BundlePackage
    {
        public string Id { get; set; }

        public string DisplayName { get; set; }
    }

    public class BundleData
    {
        public List<BundlePackage> Packages { get; } = new List<BundlePackage>();
    }

    public class BootstrapperApplicationData
    {
        public BootstrapperApplicationData()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BootstrapperApplicationData.xml");
            if (File.Exists(file))
            {
                foreach (XElement package in XDocument.Load(file).Root.Elements().Where(x => x.Name.LocalName == "WixPackageProperties"))
                {
                    Data.Packages.Add(new BundlePackage { Id = (string)package.Attribute("Package"), DisplayName = (string)package.Attribute("DisplayName") });
                }
            }
        }

        public BundleData Data { get; } = new BundleData();
    }
}
