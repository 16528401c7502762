/*
 * Edits int values in an IntegerUpDown and clips input to an optional range. Typed text is
 * committed when Enter is pressed or a spinner button is clicked. Attach runs the base attach
 * first, then configures the control. Options are read by position as minimum, maximum and
 * increment.
 */
namespace Cognex.Designer.IDE.TypeEditors.Internal
{
    using System;
    using System.Windows;
    using System.Windows.Controls.Primitives;

    using Xceed.Wpf.Toolkit;
    using Xceed.Wpf.Toolkit.Primitives;

    [ExportTypeEditor("int", typeof(int))]
    internal class IntegerEditor : TypeEditor<IntegerUpDown>
    {
        public override void Attach(object initialValue, Type expectedDataType, object[] options)
        {
            base.Attach(initialValue, expectedDataType, options);

            // Turn on clip to min/max.  We restrict the range below, and
            // don't want values to fail to paste due to this restriction.
            this.Editor.ClipValueToMinMax = true;
            this.Editor.UpdateValueOnEnterKey = true;
            // Passing true for handledEventsToo makes the handler run even after the control has
            // already marked the button click handled.
            this.Editor.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(this.OnEditorButtonClick), true);

            // If options include a min, max, set the range
            if (options != null)
            {
                // Both bounds are needed, so a single option is ignored. Without a format
                // provider, string options are parsed with the current culture.
                if (options.Length >= 2)
                {
                    this.Editor.Minimum = Convert.ToInt32(options[0]);
                    this.Editor.Maximum = Convert.ToInt32(options[1]);
                }

                if (options.Length >= 3)
                {
                    this.Editor.Increment = Convert.ToInt32(options[2]);
                }
            }
        }

        /// <summary>
        /// Copies the displayed text into Value when it parses as an int, so a button click acts on
        /// what was typed. Text that doesn't parse leaves Value unchanged.
        /// </summary>
        private void OnEditorButtonClick(object sender, RoutedEventArgs e)
        {
            if (!(sender is IntegerUpDown editorButton))
            {
                return;
            }

            if (Int32.TryParse(editorButton.Text, out int editorValue))
            {
                editorButton.Value = editorValue;
            }
        }

        protected override void SetValueDependencyProperty()
        {
            this.ValueProperty = UpDownBase<int?>.ValueProperty;
        }
    }
}
