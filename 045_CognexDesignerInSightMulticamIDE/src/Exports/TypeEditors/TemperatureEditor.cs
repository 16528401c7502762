/*
 * Edits a temperature as free text bound through the TextBox text property. Every text change is
 * parsed as a double, which turns the background yellow above 50 and restores the background seen
 * on the first change otherwise.
 */
namespace Cognex.Designer.InSight.Multicam.IDE.Exports.TypeEditors
{
    using System;
    using System.Windows.Controls;
    using System.Windows.Media;
    using Cognex.Designer.IDE.TypeEditors;

    [ExportTypeEditor("Temperature")]
    internal class TemperatureEditor : TypeEditor<TextBox>
    {
        Brush BackGroundWhenValid;

        public override void Attach(
            object initialValue,
            Type expectedDataType,
            object[] options
        )
        {
            base.Attach(initialValue, expectedDataType, options);
        }

        protected override void SetValueDependencyProperty()
        {
            this.ValueProperty = TextBox.TextProperty;
        }

        void InvalidTempInputToast(object sender, TextChangedEventArgs args)
        {
            // This is captured on the first change, before any yellow is applied, so a later valid
            // entry can restore it.
            if (this.BackGroundWhenValid == null)
                this.BackGroundWhenValid = base.Editor.Background;

            double usrInput;
            // Text that does not parse, such as an empty box, leaves the current background
            // unchanged. For example, "51" turns it yellow, while "50" restores it.
            if (double.TryParse(base.Editor.Text, out usrInput))
            {
                if (usrInput > 50)
                {
                    base.Editor.Background = Brushes.Yellow;
                    return;
                }
                base.Editor.Background = this.BackGroundWhenValid;
            }
        }

        public TemperatureEditor()
        {
            base.Editor.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
            base.Editor.TextChanged += InvalidTempInputToast;
        }

    }

}
