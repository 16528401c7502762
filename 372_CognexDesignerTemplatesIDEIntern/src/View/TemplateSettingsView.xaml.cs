using System.ComponentModel;

namespace Cognex.Designer.Templates.IDE.Internal.View
{
    using Resources = Cognex.Designer.Templates.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Cognex.Designer.Editor;
    using Cognex.Designer.IDE.Controls;
    using Cognex.Designer.UI.Utils;
    using Properties;

    /// <summary>
    /// Interaction logic for TemplateSettingsView.xaml
    /// </summary>
    [Cognex.Designer.Core.DisplayName(typeof(Resources),
        nameof(Properties.Resources.TemplateSettingsHeading))]
    public partial class TemplateSettingsView : View
    {
        /// <summary>
        /// Constructor of Template settings view
        /// </summary>
        public TemplateSettingsView()
        {
            // Loads the XAML content. The heading for this view comes from the DisplayName
            // attribute's resource entry, not from anything set here.
            this.InitializeComponent();
        }
    }
}
