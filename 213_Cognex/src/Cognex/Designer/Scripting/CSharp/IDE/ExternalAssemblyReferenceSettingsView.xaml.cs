/*
 * Code-behind for the external assembly reference settings view; on construction it only loads the
 * layout defined in XAML.
 */
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Scripting.CSharp.IDE
{
    /// <summary>
    /// Interaction logic for ExternalAssemblyReferenceSettingsView
    /// </summary>
    public partial class ExternalAssemblyReferenceSettingsView : View
    {
        public ExternalAssemblyReferenceSettingsView()
        {
            InitializeComponent();
        }
    }
}
