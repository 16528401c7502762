/*
 * Holds the new-project form and a LabelsWidthGroupName string dependency property, which is
 * registered once in the static constructor and defaults to null. When the control loads, the
 * project name text box receives focus.
 */
namespace Cognex.Designer.Remote.Editor.ProjectSelection.View
{

    using System.Windows;
    using System.Windows.Controls;
    using Remote;

    public partial class NewProjectViewBase
    {
        public static readonly DependencyProperty LabelsWidthGroupNameProperty;

        public NewProjectViewBase() {
            InitializeComponent();
            // Focus waits for Loaded because an element cannot take focus before it is in the
            // visual tree.
            this.Loaded += this.OnLoaded;
        }

        public string LabelsWidthGroupName {
            // The wrapper only forwards to GetValue and SetValue, so bindings and styles see the
            // same value.
            get => (string)GetValue(LabelsWidthGroupNameProperty);
            set => SetValue(LabelsWidthGroupNameProperty, value);
        }

        static NewProjectViewBase()
        {
            LabelsWidthGroupNameProperty = DependencyProperty.Register(
                "LabelsWidthGroupName",
                typeof(string),
                typeof(NewProjectViewBase),
                new FrameworkPropertyMetadata(default(string)));
        }

        private void OnLoaded(object sender, RoutedEventArgs e) {
            this.ProjectNameTextBox.Focus();
        }
    }
}
