namespace Cognex.Explorer.Views.Settings
{
    /// <summary>
    /// Interaction logic for RemoteSubnetView.xaml
    /// </summary>
    public partial class RemoteSubnetView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RemoteSubnetView"/> class.
        /// </summary>
        public RemoteSubnetView()
        {
            // This loads the control's markup, so it must run before any of its elements are used.
            InitializeComponent();
        }
    }
}
