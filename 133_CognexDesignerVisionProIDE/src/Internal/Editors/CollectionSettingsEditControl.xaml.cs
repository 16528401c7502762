// Written for this build: no part held the IDE's editor of the pin collection settings (its type editor,
// CollectionSettingsEditor, names it); it follows part 352's editor of the sequences' settings.
namespace Cognex.Designer.VisionPro.IDE.Internal.Editors
{
    using Cognex.Designer.VisionPro.IDE.Internal.Views;
    using Cognex.Designer.VisionPro.Internal.Helpers;

    /// <summary>
    /// A button that opens the collection settings window on <see cref="Value"/>.
    /// </summary>
    public partial class CollectionSettingsEditControl : System.Windows.Controls.UserControl
    {
        public static readonly System.Windows.DependencyProperty ValueProperty = System.Windows.DependencyProperty.Register(
            "Value",
            typeof(PinCollectionVisibilitySettings),
            typeof(CollectionSettingsEditControl),
            new System.Windows.PropertyMetadata(null));

        public CollectionSettingsEditControl()
        {
            InitializeComponent();
        }

        public PinCollectionVisibilitySettings Value
        {
            get { return (PinCollectionVisibilitySettings)this.GetValue(ValueProperty); }
            set { this.SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Opens the settings window modally; the settings are written back only when it closes with OK.
        /// </summary>
        void OnOpenWindowButtonClick(object sender, System.Windows.RoutedEventArgs e)
        {
            var window = new CollectionSettingsWindow(Value);
            if (window.ShowDialog() == true)
            {
                this.Value = window.Settings;
            }
        }
    }
}
