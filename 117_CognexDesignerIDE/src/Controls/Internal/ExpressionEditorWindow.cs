using System;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Core.Expressions;

namespace Cognex.Designer.IDE.Controls.Internal
{
    /// <summary>
    /// The dialog that edits the expression a property (or an alarm) is bound to. OK with an empty text leaves
    /// ExpressionData null (the caller unbinds); otherwise the text is parsed as an ExpressionData expecting
    /// ExpectedType, and a text that does not parse keeps the dialog open with the parser's message.
    /// </summary>
    public class ExpressionEditorWindow : Window
    {
        private readonly TextBox expressionText;
        private readonly TextBlock errorText;
        private ExpressionData expressionData;

        public ExpressionEditorWindow()
        {
            Title = "Expression";
            Width = 500;
            SizeToContent = SizeToContent.Height;
            ShowInTaskbar = false;
            expressionText = new TextBox { AcceptsReturn = true, MinHeight = 80, TextWrapping = TextWrapping.Wrap, Margin = new Thickness(8) };
            errorText = new TextBlock { Margin = new Thickness(8, 0, 8, 0), TextWrapping = TextWrapping.Wrap };
            var ok = new Button { Content = "OK", IsDefault = true, MinWidth = 75, Margin = new Thickness(4) };
            ok.Click += (s, e) => Accept();
            var cancel = new Button { Content = "Cancel", IsCancel = true, MinWidth = 75, Margin = new Thickness(4) };
            var buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(4) };
            buttons.Children.Add(ok);
            buttons.Children.Add(cancel);
            var panel = new StackPanel();
            panel.Children.Add(expressionText);
            panel.Children.Add(errorText);
            panel.Children.Add(buttons);
            Content = panel;
        }

        /// <summary>The type the expression must give (its ExpressionData's ExpectedReturnType).</summary>
        public Type ExpectedType { get; set; }

        /// <summary>The name of what the expression is bound to, shown in the title.</summary>
        public string SubjectName
        {
            get { return subjectName; }
            set
            {
                subjectName = value;
                Title = string.IsNullOrEmpty(value) ? "Expression" : "Expression - " + value;
            }
        }

        private string subjectName;

        /// <summary>The editor type and options of the bound property.</summary>
        public string EditorType { get; set; }

        public object[] EditorOptions { get; set; }

        /// <summary>The zone of the component whose property is bound, in which the expression's names are looked up.</summary>
        public string Zone { get; set; }

        /// <summary>The edited expression: set before showing, read after OK (null when the text was cleared).</summary>
        public ExpressionData ExpressionData
        {
            get { return expressionData; }
            set
            {
                expressionData = value;
                expressionText.Text = value?.Expression ?? string.Empty;
            }
        }

        private void Accept()
        {
            var text = expressionText.Text.Trim();
            if (text.Length == 0)
            {
                expressionData = null;
                DialogResult = true;
                return;
            }

            var data = new ExpressionData { ExpectedReturnType = ExpectedType, Expression = text };
            try
            {
                // The tree getter parses again and throws the parser's error for a text that does not parse.
                if (data.ExpressionTree == null)
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                errorText.Text = ex.Message;
                return;
            }

            expressionData = data;
            DialogResult = true;
        }
    }
}
