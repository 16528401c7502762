namespace AuditTrailViews
{
    /// <summary>
    /// Interaction logic for AuditTrailView.xaml
    /// </summary>
    internal partial class AuditTrailView : Cognex.Designer.UI.Utils.View
    {
        /// <summary>
        /// Holds no logic; the initializer pairs this view with AuditTrailSettingsViewModel.
        /// </summary>
        public AuditTrailView()
        {
            InitializeComponent();
        }
    }
}
