/*
 * Shows an exception as a tree in a WPF window and lets the user copy or save a plain-text report
 * of it. The constructor builds a root node, and AddExceptionNode reads every public property of
 * the exception by reflection, adds a child node for each non-null value and recurses into
 * InnerException. Each call also appends one text block to _infoList. GetErrorText joins the user
 * message with those blocks, and both the clipboard and save handlers use it. Selecting a tree
 * item sets DetailedText, which raises PropertyChanged so bindings refresh.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using System.IO;
using Cognex.Designer.Utils;
#endregion

namespace Cognex.Designer.VisionPro.Runtime.Views
{
    /// <summary>
    /// Interaction logic for RuntimeExceptionMessageBox.xaml
    /// </summary>
        public partial class RuntimeExceptionMessageBox : Window, INotifyPropertyChanged
        {
        /// <summary>
        /// One text block per exception visited, filled in recursion order: an inner exception's
        /// block is added before its outer one, so one inner gives [inner, outer].
        /// </summary>
        private readonly List<string> _infoList = new List<string>();

        public RuntimeExceptionMessageBox(Exception e, string userExceptionMessage1)
        {
            InitializeComponent();

            var treeViewItem = new TreeViewItem { Header = Properties.Resources.StartUpErrors };
            UserExceptionMessage = userExceptionMessage1;
            treeViewItem.ExpandSubtree();

            // Fills the tree and _infoList, so it must run before the report can be copied or
            // saved.
            this.AddExceptionNode(e, treeViewItem);

            TreeView1.Items.Add(treeViewItem);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private string _detailedText;
        public string DetailedText
        {
            get => _detailedText;
            set
            {
                _detailedText = value;
                OnPropertyChanged("DetailedText");
            }
        }

        private string _userExceptionMessage;

        public string UserExceptionMessage
        {
            get => _userExceptionMessage;
            set
            {
                _userExceptionMessage = value;
                OnPropertyChanged("UserExceptionMessage");
            }
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            // Copying the delegate to a local first means a handler removed on another thread
            // can't leave a null reference between the check and the call.
            handler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void AddExceptionNode(Exception exception, TreeViewItem newItem)
        {
            // The report block starts with the type name, because the Type node added below is
            // never added to info.
            var info = $"{Environment.NewLine}{Convert.ToString(exception.GetType())}{Environment.NewLine}";
            // ExceptionNode is a plain object, so this makes its items show Header as their label
            // instead of ToString, which returns the value.
            newItem.DisplayMemberPath = "Header";

            var typeNode = new ExceptionNode { Header = "Type" };
            typeNode.SetTypeName(exception.GetType().ToString());
            newItem.Items.Add(typeNode);

            var properties = exception.GetType().GetProperties();

            for (var i = 0; i < properties.Length; ++i)
            {
                var p = properties[i];
                // Read as dynamic so any property type can be turned into text below. Null values
                // are skipped entirely.
                dynamic value = p.GetValue(exception, null);

                if (value == null)
                {
                    continue;
                }

                // The inner exception becomes a nested TreeViewItem and writes its own block
                // through recursion, so the outer block gets no line for it.
                if (p.Name == "InnerException")
                {
                    var child = new TreeViewItem { Header = p.Name };
                    AddExceptionNode(exception.InnerException, child);
                    newItem.Items.Add(child);
                }
                else
                {
                    var node = new ExceptionNode
                    {
                        Header = p.Name
                    };
                    node.SetTypeName((string)value.ToString());

                    newItem.Items.Add(node);
                    info += node.Header + Environment.NewLine + node.GetTypeName() + Environment.NewLine;
                }
            }

            _infoList.Add(info);
        }

        private void ExitBtn_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private string GetErrorText()
        {
            // Seeds the fold with the user message plus a newline, then appends each block in list
            // order.
            return _infoList.Aggregate(UserExceptionMessage + Environment.NewLine,
                                       (current, info) => current + info);
        }

        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            Clipboard.SetText(GetErrorText());
        }

        private void BtnSaveErrorClick(object sender, RoutedEventArgs e)
        {

            var file = new SaveFileDialog
            {
                FileName = AppUtil.GetDefaultErrorLogFileName(),
                DefaultExt = ".log",
            };
            file.Filter = Properties.Resources._01ConsultTheLogsForMoreDetails;

            var result = file.ShowDialog();

            // ShowDialog returns a nullable bool, and only true means the user confirmed a file
            // name.
            if (result == true)
            {
                var fileName = file.FileName;

                var text = GetErrorText();
                // Writes the whole report at once, replacing any existing file with that name.
                File.WriteAllText(fileName, text);
                MessageBox.Show(Properties.Resources.OneOrMoreErrorsOccurredDuringStartup,
                                Properties.Resources.Error, MessageBoxButton.OK,
                                MessageBoxImage.Asterisk);
            }
            
        }


        private void TreeView1_OnSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Group items such as the root or an InnerException node show the fixed start-up text.
            // Leaf nodes show their stored value.
            DetailedText = e.NewValue.GetType() == typeof(TreeViewItem) ? Properties.Resources.StartUpErrors : e.NewValue.ToString();
        }

        /// <summary>
        /// Holds one property name as Header and its value as text, which ToString returns for the
        /// detail view.
        /// </summary>
        private class ExceptionNode
        {
            private string _info;

            public string GetTypeName()
            {
                return _info;
            }

            public void SetTypeName(string value)
            {
                _info = value;
            }

            public string Header { get; set; }

            public override string ToString()
            {
                return GetTypeName();
            }
        }
    }
}
