namespace Cognex.Designer.Remote.Editor.Wizard.View
{
    /// <summary>
    /// Interaction logic for WizardView.xaml
    /// </summary>
    public partial class WizardView
    {
        public WizardView()
        {
            this.InitializeComponent();
        }
    }
}
