/*
 * Code-behind whose only work is loading the view's markup through InitializeComponent.
 */
using Cognex.Designer.UI.Utils;
using Microsoft.Win32;

namespace Cognex.Designer.Scripting.CSharp.IDE
{
    public partial class ExternalAssemblyReferenceSettingsView : View
    {
        public ExternalAssemblyReferenceSettingsView()
        {
            InitializeComponent();
        }
    }
}
