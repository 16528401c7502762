/*
 * Shows module load records in a list with a continue button. Assigning ModuleInformation refills
 * the list. LoadLayout wires the button, once, to a true dialog result and adds a Loaded handler
 * that brings the window to the front.
 */
using System.Windows;
using Cognex.Designer.Implementation;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer
{
    /// <summary>
    /// Interaction logic for ModuleFailureWindow.xaml
    /// </summary>
    public partial class ModuleLoadFailureWindow : Window
    {
        private ModuleLoadInfo[] _moduleLoadInfo;
        private bool _layoutLoaded = false;

        public ModuleLoadInfo[] ModuleInformation
        {
            get { return this._moduleLoadInfo; }
            set
            {
                // Stored first because LoadInformation reads the field; a null array makes its
                // foreach throw.
                this._moduleLoadInfo = value;
                LoadInformation();
            }
        }

        private void LoadInformation()
        {
            // Clearing first keeps a repeated assignment from appending to the earlier entries.
            this.lstModules.Items.Clear();

            foreach (ModuleLoadInfo info in this._moduleLoadInfo)
            {
                this.lstModules.Items.Add(info);
            }
        }

        private void LoadLayout()
        {
            if (!this._layoutLoaded)
            {
                this.btnContinue.Click += delegate(object continue_sender, RoutedEventArgs continue_e)
                {
                    // Under ShowDialog, setting DialogResult also closes the window and returns
                    // true to the caller.
                    this.DialogResult = true;
                };

                this.Loaded += new RoutedEventHandler(ModuleLoadFailureWindow_Bring_To_Top);

                this._layoutLoaded = true;
            }
        }

        private void ModuleLoadFailureWindow_Bring_To_Top(object sender, RoutedEventArgs e)
        {
            WindowHelper.SetWindowToForeground(this);
        }
    }
}
