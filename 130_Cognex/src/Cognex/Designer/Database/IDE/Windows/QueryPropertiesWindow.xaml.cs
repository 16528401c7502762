/*
 * Dialog for editing query publishing settings: callers set the properties before showing it and
 * read them back after OK. Check boxes map to bool properties, and text boxes are parsed to int
 * properties. Input and value events on the text boxes rerun validation, which enables or disables
 * OK. Clicking OK sets DialogResult to true.
 */
using System;
using System.Windows;
using Cognex.Designer;
using Cognex.Designer.Themes.Controls;


namespace Cognex.Designer.Database.IDE.Windows
{
    /// <summary>
    /// Interaction logic for QueryPropertiesWindow.xaml
    /// </summary>
    internal partial class QueryPropertiesWindow : DesignerDialogWindow
    {
        public QueryPropertiesWindow()
        {
            // Must run before the handlers below are attached, because it creates the controls
            // they reference.
            InitializeComponent();

            OkButtonClicked += OnOkButtonClicked;

            // handle UI changes - setting OkButtonIsEnabled
            this.txtRowsToPublish.PreviewTextInput += (oSender, oArgs) => HandleOkButtonEnabled();
            // PreviewTextInput and PreviewKeyDown fire before the keystroke changes the text, so
            // they validate the old text; key-up and ValueChanged rerun the check with the updated
            // text.
            this.txtRowsToPublish.PreviewKeyDown += (oSender, oArgs) => HandleOkButtonEnabled();
            this.txtRowsToPublish.PreviewKeyUp += (oSender, oArgs) => HandleOkButtonEnabled();
            this.txtRowsToPublish.ValueChanged += (oSender, oArgs) => HandleOkButtonEnabled();
            this.txtParameterChangedPeriod.PreviewKeyUp += (oSender, oArgs) => HandleOkButtonEnabled();
        }

        public bool AutoPublishRows
        {
            // A null IsChecked (indeterminate) converts to false.
            get { return Convert.ToBoolean(this.chkAutoPublishRows.IsChecked); }
            set { this.chkAutoPublishRows.IsChecked = value; }
        }

        public int ParameterChangedPeriod
        {
            // Int32.Parse throws when the text is not an integer.
            get { return Int32.Parse((string)this.txtParameterChangedPeriod.Text); }
            set { this.txtParameterChangedPeriod.Text = value.ToString(); }
        }

        public bool ReverseRowIndex
        {
            get { return Convert.ToBoolean(this.chkReverseRowIndex.IsChecked); }
            set { this.chkReverseRowIndex.IsChecked = value; }
        }
        public int RowsToPublish
        {
            get { return Int32.Parse((string)this.txtRowsToPublish.Text); }
            set { this.txtRowsToPublish.Text = value.ToString(); }
        }
        public bool UseParameterChanged
        {
            get { return Convert.ToBoolean(this.chkParameterChanged.IsChecked); }
            set { this.chkParameterChanged.IsChecked = value; }
        }

        private void OnOkButtonClicked(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }
        private void HandleOkButtonEnabled()
        {
            // For example, "5" with Minimum 1 and Maximum 10 enables OK, while "abc" or "20"
            // disables it; the period text only has to parse, with no range check.
            var enabled = Int32.TryParse(this.txtRowsToPublish.Text, out var value) &&
                          value >= this.txtRowsToPublish.Minimum && value <= this.txtRowsToPublish.Maximum &&
                          Int32.TryParse(this.txtParameterChangedPeriod.Text, out _);

            if (enabled)
                OkButtonIsEnabled = true;
            else
                OkButtonIsEnabled = false;
        }
    }
}
