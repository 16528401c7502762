/*
 * Type editor that edits int properties with the Xceed IntegerUpDown spinner. Attach sets
 * commit-on-Enter and clipping to the limits, reads an optional minimum, maximum and increment
 * from options, and hooks button clicks so the shown text and Value stay in step.
 * SetValueDependencyProperty tells the base class which property carries the value.
 */
using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using Xceed.Wpf.Toolkit;

namespace Cognex.Designer.IDE.TypeEditors.Internal
{
    [ExportTypeEditor("int", typeof(int))]
    class IntegerEditor : TypeEditor<IntegerUpDown>
    {
        public override void Attach(object initialValue, Type expectedDataType, object[] options)
        {
            base.Attach(initialValue, expectedDataType, options);

            this.Editor.UpdateValueOnEnterKey = true;
            this.Editor.ClipValueToMinMax = true;

            if (options != null)
            {
                // Limits apply only when both are given, so a single option is ignored; a third
                // option sets the step, as in {0, 100, 5}.
                if (options.Length >= 2)
                {
                    this.Editor.Minimum = Convert.ToInt32(options[0]);
                    this.Editor.Maximum = Convert.ToInt32(options[1]);

                    if (options.Length >= 3)
                    {
                        this.Editor.Increment = Convert.ToInt32(options[2]);
                    }
                }
            }

            // Passing true as the last argument still delivers clicks that another handler has
            // already marked handled.
            this.Editor.AddHandler(ButtonBase.ClickEvent,
                new RoutedEventHandler(
                    delegate (object sender, RoutedEventArgs e)
                    {
                        IntegerUpDown updown = sender as IntegerUpDown;

                        if (updown != null)
                        {
                            string valueText = updown.Text;
                            int number;

                            // update the text box - otherwise it doesn't show the underlying value
                            updown.Value = int.TryParse(valueText, out number) ? number : updown.Value;
                        }
                    }),
                true);
        }

        protected override void SetValueDependencyProperty()
        {
            ValueProperty = Xceed.Wpf.Toolkit.IntegerUpDown.ValueProperty;
        }
    }
}
