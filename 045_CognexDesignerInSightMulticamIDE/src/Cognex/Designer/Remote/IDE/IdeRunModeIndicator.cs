using System.ComponentModel;
using System.Windows.Controls;
using Cognex.Designer.Editor.Modes;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Remote.IDE
{
    /// <summary>
    /// The IDE's run-mode indicator (the view that IdeRunModeIndicatorTemplateProvider names for the
    /// status bar): a status text that shows the development environment's current mode and
    /// follows its changes. The text is the mode's name (no resource of the parts gives display
    /// texts for the modes).
    /// </summary>
    public class IdeRunModeIndicator : UserControl
    {
        internal TextBlock txtStatus;

        public IdeRunModeIndicator()
        {
            txtStatus = new TextBlock();
            Content = txtStatus;

            // In the designer no services are used.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            var modeProvider = Locator.Current.GetInstance<IDevEnvModeProvider>();
            txtStatus.Text = modeProvider.Mode.ToString();
            modeProvider.ModeChanged += (sender, e) => Dispatcher.BeginInvoke(new System.Action(() => txtStatus.Text = e.Mode.ToString()));
        }
    }
}
