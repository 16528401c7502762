using Cognex.Designer.Themes.Controls;
using System;
using System.Windows;
using System.Windows.Input;

namespace RowPublishingDialogs
{
    /// <summary>
    /// Interaction logic for GroupRowPublishingEdit.xaml
    /// </summary>
    internal partial class RowPublishingDialog : DesignerDialogWindow
    {
        /// <summary>
        /// Creates the dialog and wires validation so the OK button tracks whether the
        /// rows-to-publish text is a whole number within the control's Minimum and Maximum.
        /// </summary>
        public RowPublishingDialog()
        {
            InitializeComponent();

            this.OkButtonClicked += GroupRowPublishingEdit_OkButtonClicked;

            // Validation runs on text input, key down, key up and value change, so the OK button
            // is updated while the user types, not only after the value is committed.
            txtRowsToPublish.PreviewTextInput += Num_PreviewTextInput;
            txtRowsToPublish.PreviewKeyDown += Num_PreviewKeyDown;
            txtRowsToPublish.PreviewKeyUp += Num_PreviewKeyUp;
            txtRowsToPublish.ValueChanged += TxtRowsToPublish_ValueChanged;
            txtParameterChangedPeriod.PreviewKeyUp += Num_PreviewKeyUp;

        }

        /// <summary>
        /// Gets or sets whether rows are published automatically.
        /// </summary>
        public bool AutoPublishRows
        {
            get
            {
                return System.Convert.ToBoolean(chkAutoPublishRows.IsChecked);
            }
            set
            {
                chkAutoPublishRows.IsChecked = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of rows to publish.
        /// </summary>
        public int RowsToPublish
        {
            get
            {
                // Int32.Parse throws if the text is empty or not a number; OK is disabled in that
                // state, so read this after an accepted dialog.
                return Int32.Parse(txtRowsToPublish.Text);
            }
            set
            {
                txtRowsToPublish.Text = value.ToString();
            }
        }

        public int ParameterChangedPeriod
        {
            get
            {
                // OK is disabled while this text does not parse, so read this after an accepted
                // dialog.
                return Int32.Parse(txtParameterChangedPeriod.Text);
            }
            set
            {
                txtParameterChangedPeriod.Text = value.ToString();
            }
        }


        /// <summary>
        /// Gets or sets whether the row index should be reversed when publishing rows.
        /// </summary>
        public bool ReverseRowIndex
        {
            get
            {
                return System.Convert.ToBoolean(chkReverseRowIndex.IsChecked);
            }
            set
            {
                chkReverseRowIndex.IsChecked = value;
            }
        }
        /// <summary>
        /// Gets or sets whether the record set should republish when the value of a 
        /// parameter changes.
        /// </summary>
        public bool ParameterChanged
        {
            get
            {
                return System.Convert.ToBoolean(chkParameterChanged.IsChecked);
            }
            set
            {
                chkParameterChanged.IsChecked = value;
            }
        }

        void GroupRowPublishingEdit_OkButtonClicked(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult to true closes the dialog and reports acceptance to the caller.
            DialogResult = true;
        }

        private void TxtRowsToPublish_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            txtRowsToPublish_ValueChanged();
        }

        private void Num_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            txtRowsToPublish_ValueChanged();
        }

        private void Num_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            txtRowsToPublish_ValueChanged();
        }
        private void Num_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            txtRowsToPublish_ValueChanged();
        }

        /// <summary>
        /// Enables OK only when the text parses as an int and lies within Minimum..Maximum
        /// inclusive, and the period text parses as an int too. An empty or non-numeric text, or a
        /// value outside the range, disables it.
        /// </summary>
        private void txtRowsToPublish_ValueChanged()
        {
            int number;
            var min = txtRowsToPublish.Minimum;
            var max = txtRowsToPublish.Maximum;

            if (int.TryParse(txtRowsToPublish.Text, out number) && min <= number && max >= number
                && int.TryParse(txtParameterChangedPeriod.Text, out _))
            {
                OkButtonIsEnabled = true;
            }
            else
            {
                OkButtonIsEnabled = false;
            }
        }

    }
}
