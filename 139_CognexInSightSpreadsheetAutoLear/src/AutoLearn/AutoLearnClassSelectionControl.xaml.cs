/*
 * Code-behind for a WPF control that mirrors its DataContext into a typed Context property and,
 * whenever the rename text box appears, moves keyboard focus to it. The string constants pair this
 * control's name with a part name, one per part.
 */
using Cognex.InSight.Spreadsheet.AutoLearn.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.InSight.Spreadsheet.AutoLearn.WPF.AutoLearn
{
    public partial class AutoLearnClassSelectionControl : UserControl
    {
        public static readonly string SelectClassAid = "AutoLearnClassSelectionControl_SelectClass";
        public static readonly string ClassImageCountAid = "AutoLearnClassSelectionControl_ClassImageCount";
        public static readonly string RenameClassButtonAid = "AutoLearnClassSelectionControl_RenameClassButton";
        public static readonly string RenameClassTextBoxAid = "AutoLearnClassSelectionControl_RenameClassTextBox";
        public static readonly string AngleArcAid = "AutoLearnClassSelectionControl_AngleArc";

        public AutoLearnClassSelectionControl()
        {
            InitializeComponent();
            // Context is set only through this handler, so it stays null until a DataContext is
            // first assigned or inherited.
            this.DataContextChanged += AutoLearnClassSelectionControl_DataContextChanged;

            RenameTextBox.IsVisibleChanged += RenameTextBox_IsVisibleChanged;
        }

        private void RenameTextBox_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var renameTextBox = sender as TextBox;

            if (renameTextBox.IsVisible && renameTextBox != null)
            {
                renameTextBox.Focus();
                // Selecting all text means the first keystroke replaces the current name.
                renameTextBox.SelectAll();
            }
        }

        public AutoLearnClassViewModel Context { get;private set; }

        private void AutoLearnClassSelectionControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The direct cast throws if DataContext is another type, while a null DataContext
            // simply clears Context.
            Context = (AutoLearnClassViewModel)this.DataContext;
        }
    }
}
