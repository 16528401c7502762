using System;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.HMI.IDE.Actions.FindReplace;



namespace Cognex.Designer.HMI.IDE
{
    /// <summary>
    /// Interaction logic for SingleTagReplacer.xaml
    /// </summary>
    public partial class SingleTagReplacer : UserControl
    {
        /// <summary>
        /// Event args for when a single replacement takes place
        /// </summary>
        public class SingleReplacementEventArgs : EventArgs
        {
            /// <summary>
            /// Default constructor
            /// </summary>
            /// <param name="instancesReplaced">Instances replaced</param>
            public SingleReplacementEventArgs(int instancesReplaced)
            {
                InstancesReplaced = instancesReplaced;
            }

            /// <summary>
            /// Gets the number of replacements done
            /// </summary>
            public int InstancesReplaced { get; set; }
        }

        private bool isInit;
        private string reference;

        /// <summary>
        /// Triggers when a replacement is done
        /// </summary>
        public event EventHandler<SingleReplacementEventArgs> SingleReferenceReplaced;

        /// <summary>
        /// Gets or sets the located references
        /// </summary>
        public LocatedReference[] LocatedReferences { get; set; }

        /// <summary>
        /// Gets or sets the reference that will be replaced
        /// </summary>
        public string Reference
        {
            get
            {
                return reference;
            }
            set
            {
                // Both boxes start with the current name, so an unedited click asks to rename a
                // reference to itself.
                reference = value;
                txtOriginal.Text = reference;
                txtNew.Text = reference;
            }
        }

        /// <summary>
        /// Only intializes components 
        /// </summary>
        public SingleTagReplacer()
        {
            InitializeComponent();
            HookEvents();
        }

        private void HookEvents()
        {
            // Guards against attaching the click handler twice, which would run the replace twice
            // per click.
            if (isInit)
                return;

            isInit = true;
            ReplaceButton.Click += ReplaceButton_OnClick;
        }

        private void ReplaceButton_OnClick(object sender, RoutedEventArgs e)
        {
            bool isApproved = false;
            // A false result does not end the replace: isApproved then decides between refusing
            // outright and asking the user to confirm before going on.
            if (!FindReplaceTool.IsReplaceValid(LocatedReferences, txtOriginal.Text, txtNew.Text, LocatedReferenceType.All, ref isApproved))
            {
                if (!isApproved)
                {
                    MessageBox.Show("The reference cannot be replaced.");
                    return;
                }
                // Only an explicit Yes goes on to replace; No or closing the dialog leaves every
                // reference untouched.
                if (MessageBox.Show(Properties.Resources.ReferenceReplacementConfirmation, Properties.Resources.ConfirmFunctionReplacementTitle, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                    return;
            }

            // Filled by Replace through the ref parameter and passed on in the event.
            int instancesReplaced = 0;
            FindReplaceTool.Replace(LocatedReferences, txtOriginal.Text, txtNew.Text, true, ref instancesReplaced);
            // Raised after every replace that gets this far, even when the count stays zero, so
            // listeners must check InstancesReplaced themselves.
            SingleReferenceReplaced?.Invoke(this, new SingleReplacementEventArgs(instancesReplaced));
        }
    }
}
