/*
 * Exports a single shared IStartupInfo whose behaviour all comes from the StartupInfo base class.
 */
using Cognex.Designer.Core;
using Cognex.Designer.VisionPro.Implementation;
using System.Composition;
using System.Windows.Controls;
using System.Windows;
using Cognex.Designer.Plugin;
using Cognex.VisionPro;
using Cognex.Designer.Core.Serialization;

namespace AppStartup
{
    [Shared, Export(typeof(IStartupInfo))]
    internal class AppStartupInfo : StartupInfo
    { }
}
