/*
 * Dialog for picking the two files to compare. Each Browse button opens a file picker limited by
 * FileFilter and writes the chosen path into its text box. FilePath1 and FilePath2 read and write
 * those text boxes directly, and WindowTitle wraps the window title. OK closes the window only
 * when both paths are filled in.
 */
using System.Windows;

namespace Cognex.Diff.UI
{
    public partial class InputDialogBox : Window
    {
        /// <summary>
        /// Uses the OpenFileDialog filter format, where label and pattern alternate separated by
        /// '|'. FilterIndex 1 below selects the first pair.
        /// </summary>
        public string FileFilter { get; set; } = "VisionPro Persistence Files|*.vpp|All Files|*.*";
        public InputDialogBox()
        {
            InitializeComponent();
            base.WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }
        public string FilePath1
        {
            get
            {
                return this.textBox1.Text;
            }
            set
            {
                this.textBox1.Text = value;
            }
        }
        public string FilePath2
        {
            get
            {
                return this.textBox2.Text;
            }
            set
            {
                this.textBox2.Text = value;
            }
        }
        public string WindowTitle
        {
            get
            {
                return this.Title;
            }
            set
            {
                this.Title = value;
            }
        }
        private void browseFile1_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();
            openFileDialog.Filter = this.FileFilter;
            openFileDialog.FilterIndex = 1;
            bool? flag = openFileDialog.ShowDialog();
            // Cancelling or closing the picker clears the box instead of keeping the previous
            // path.
            if (flag.HasValue && flag.Value && openFileDialog.FileName != "")
            {
                this.textBox1.Text = openFileDialog.FileName;
                return;
            }
            this.textBox1.Text = "";
        }
        private void browseFile2_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();
            openFileDialog.Filter = this.FileFilter;
            openFileDialog.FilterIndex = 1;
            bool? flag = openFileDialog.ShowDialog();
            // Same rule as the first picker: no choice clears the box.
            if (flag.HasValue && flag.Value && openFileDialog.FileName != "")
            {
                this.textBox2.Text = openFileDialog.FileName;
                return;
            }
            this.textBox2.Text = "";
        }
        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            // If either path is empty or whitespace, the window is hidden rather than closed, so
            // the instance and its text stay usable. Otherwise the window is closed.
            if (string.IsNullOrWhiteSpace(this.FilePath1) || string.IsNullOrWhiteSpace(this.FilePath2))
            {
                base.Hide();
                return;
            }
            base.Close();
        }
    }
}
