namespace Cognex.Explorer.Views.Settings
{
    /// <summary>
    /// Interaction logic for ManageRemoteSubnetView.xaml
    /// </summary>
    public partial class ManageRemoteSubnetView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ManageRemoteSubnetView"/> class.
        /// </summary>
        public ManageRemoteSubnetView()
        {
            // This builds the name, address and mask text boxes, so it must run before they are
            // used.
            InitializeComponent();
        }
    }
}
